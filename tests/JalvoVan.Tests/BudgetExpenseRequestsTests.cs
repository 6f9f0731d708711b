/*
 * Tests the expense-request data classes against the sifumgv database, each test reading its
 * results back through the same classes that wrote them. Helpers build current-year requests on
 * CR94.FUN94.CP94 through Novo and Linha, and Remove deletes them again in finally blocks, so a
 * failed assertion does not leave rows behind. Other tests only read or briefly touch the 2094
 * seed, and roll back or delete what they add. Many assertions expect exact lists in the order the
 * data classes return them, so they depend on both that order and the seed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using JalvoVan.DALVOTRO.GV.Base;
using JalvoVan.DALVOTRO.GV.Base.BE;
using JalvoVan.DALVOTRO.GV.Base.DS;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;
using static JalvoVan.Tests.BudgetDatabase;

namespace JalvoVan.Tests
{
    /// <summary>
    /// Expense requests (005 DS classes of the PDSP) on the sifumgv database: requests are made in
    /// the current year (the only one that takes new ones) on CR94.FUN94.CP94 by pedidos.pds and
    /// removed again; the processes read are the 2094 seed of 070_pedidos_despesa.sql.
    /// </summary>
    public class BudgetExpenseRequestsTests
    {
        /// <summary>
        /// Computed once, when the class loads, and cast to short because the entity Ano properties
        /// receive it directly.
        /// </summary>
        private static readonly short Ano = (short)DateTime.Today.Year;
        private const string Login = "pedidos.pds";

        /// <summary>
        /// Counts every request of the current year, whoever made it; the validation test compares
        /// this count before and after its failed saves to prove nothing stayed written.
        /// </summary>
        private static long PedidosDoAno()
        {
            DbCommand cmd = db.GetSqlStringCommand("SELECT count(*) FROM verbas.TB_PedidosDespesa WHERE Ano = @a");
            db.AddInParameter(cmd, "@a", DbType.Int32, (int)Ano);
            // The unboxing cast only succeeds if the provider returns count as a 64-bit integer;
            // any other boxed type would throw InvalidCastException.
            return (long)db.ExecuteScalar(cmd);
        }

        /// <summary>
        /// Single() throws unless the lookup returns exactly one supplier, so a seed without that
        /// code fails here rather than later.
        /// </summary>
        private static BEFornecedor Fornecedor(string codigo)
        {
            return new DSFornecedor().getListFornecedoresBE(codigo, 1).Single();
        }

        /// <summary>
        /// Builds a one-unit line whose VAT and total follow from the net price at 23%: a net of
        /// 200 gives ValorIVA 46 and Total 246. Because Quantidade is 1, PrecoUnitario equals
        /// PrecoLiquido.
        /// </summary>
        private static BEPedidosDespesaLinha Linha(string descricao, string cpv, decimal liquido)
        {
            return new BEPedidosDespesaLinha { Ano = Ano, CentroResponsabilidade = "CR94", Subcentro = "FUN94", SubcentroDescricao = "Funcionamento",
                ContaProjeto = "CP94", CPV = cpv, Quantidade = 1, PrecoUnitario = liquido, PrecoLiquido = liquido, TaxaIVA = 23,
                ValorIVA = liquido * 0.23m, Total = liquido * 1.23m, Descricao = descricao, CodigoClassificadorEconomico = "02.01.21",
                RubricaEntidadeFinanciadora = "7", DescricaoRubricaEntidadeFinanciadora = "Consumíveis" };
        }

        /// <summary>
        /// Saves a header with supplier 10001 and the given lines, then returns the header carrying
        /// the ID that the save assigned.
        /// </summary>
        private static BEPedidosDespesa Novo(params BEPedidosDespesaLinha[] linhas)
        {
            // ValorTotal is the sum of the line totals; lines of 200 and 100 give 246 + 123 = 369.
            var pd = new BEPedidosDespesa { Ano = Ano, Data = DateTime.Today, Estado = "EMITIDO", DataEstado = DateTime.Now, ValorTotal = linhas.Sum(l => l.Total),
                ProcedimentoCodigo = "AD", OrigemPDSP = "VERBAS", Entidade = "Papelaria Central, Lda.", LocalEntrega = "Sala 2.04" };
            List<BEPedidosDespesaLinha> lista = linhas.ToList();
            // pd and lista are passed by ref, so the save can replace them; the pd returned
            // afterwards is whatever the call left in the variable.
            new DSPedidosDespesa().saveNewPedidoDespesa(ref pd, new List<BEFornecedor> { Fornecedor("10001") }, ref lista, Login, false);
            return pd;
        }

        private static void Remove(BEPedidosDespesa pd)
        {
            // Skips null, when Novo threw before assignment, and skips an ID of zero or less. It
            // also skips requests that no longer exist, such as one the first test has already
            // deleted itself.
            if (pd != null && pd.ID > 0 && new DSPedidosDespesa().getOnePedidosDespesa(pd.ID, pd.Ano) != null)
                new DSPedidosDespesa().deletePedidoDespesaComDependencias(pd.Ano, pd.ID);
        }

        private static string[] Historico(BEPedidosDespesa pd)
        {
            // Formats each history row as Estado:MotivoEstado. Tests that use First, Last or Skip
            // rely on the order this list is returned in.
            return new DSPedidosDespesaHistorico().getListPedidosDespesaHistorico(pd.Ano, pd.ID).Select(h => h.Estado + ":" + h.MotivoEstado).ToArray();
        }

        [Fact]
        public void RequestIsMadeWithSuppliersLinesAndHistoryThenChangedAndRemoved()
        {
            var ds = new DSPedidosDespesa();
            var dsF = new DSPedidosDespesaFornecedor();
            var dsL = new DSPedidosDespesaLinha();
            BEPedidosDespesa pd = null;
            try
            {
                // Two lines netting 200 and 100, so the header total is 369.
                pd = Novo(Linha("Monitor", "30231300-0", 200), Linha("Teclado", "30231300-0", 100));
                BEPedidosDespesa lido = ds.getOnePedidosDespesa(pd.ID, Ano);
                Assert.Equal(new object[] { "EMITIDO", 369m, "Sala 2.04", false }, new object[] { lido.Estado, lido.ValorTotal, lido.LocalEntrega, lido.Centralizado });
                // Each supplier is reported with its NIF and its position; a lone supplier is
                // position 1.
                Assert.Equal(new[] { "10001:503504564:1" }, dsF.getListPedidosDespesaFornecedor(Ano, pd.ID).Select(f => f.FornecedorCodigoFornecedor + ":" + f.NIFFornecedor + ":" + f.Ordem));
                List<BEPedidosDespesaLinha> linhas = dsL.getListPedidoDespesaLinha(pd.ID, Ano);
                Assert.Equal(new[] { "Monitor:PENDENTE", "Teclado:PENDENTE" }, linhas.Select(l => l.Descricao + ":" + l.Estado));
                // Looking up the header through its second line's ID must return the same request.
                Assert.Equal(pd.ID, ds.getOnePedidosDespesa_ByIdLinha(linhas[1].ID, Ano).ID);
                Assert.Equal(new[] { "EMITIDO:Criação de Pedido de Despesa" }, Historico(pd));
                // The delivery suggestion for this login returns the LocalEntrega of the request
                // just made.
                Assert.Equal("Sala 2.04", ds.getSugestaoLocalEContatoEntregaBensServicos(Login).Morada);

                pd.Fundamento = "Substituição do equipamento";
                // 123 is the total of the single replacement line: 100 × 1.23.
                pd.ValorTotal = 123;
                Assert.True(ds.saveUpdatePedidoDespesa(pd, new List<BEFornecedor> { Fornecedor("10002"), Fornecedor("10001") },
                    new List<BEPedidosDespesaLinha> { Linha("Rato", "30231300-0", 100) }, Login));
                Assert.Equal("Substituição do equipamento", ds.getOnePedidosDespesa(pd.ID, Ano).Fundamento);
                Assert.Equal(new[] { "10002:1", "10001:2" }, dsF.getListPedidosDespesaFornecedor(Ano, pd.ID).Select(f => f.FornecedorCodigoFornecedor + ":" + f.Ordem));
                Assert.Equal(new[] { "Rato" }, dsL.getListPedidoDespesaLinha(pd.ID, Ano).Select(l => l.Descricao));
                Assert.Equal("EMITIDO:Alteração de Estado do Pedido de Despesa", Historico(pd).Last());

                // Deleted inside the test, so Remove in the finally block finds nothing and skips.
                Assert.True(ds.deletePedidoDespesaComDependencias(Ano, pd.ID));
                Assert.Null(ds.getOnePedidosDespesa(pd.ID, Ano));
                Assert.Empty(dsL.getListPedidoDespesaLinha(pd.ID, Ano));
            }
            finally
            {
                Remove(pd);
            }
        }

        [Fact]
        public void RequestRefusedByAValidationLeavesNothingBehind()
        {
            var dim = new DSDimensao();
            decimal pendente = dim.DaTotalPedidosDespesaPorProcessar(Ano, "CR94", "FUN94", "CP94");
            long pedidos = PedidosDoAno();
            // 4800 already awarded by the ERP to Papelaria Central on laptops, whose limit is 5000
            var e = Assert.Throws<GestaoVerbasException>(() => Novo(Linha("Portátil", "30213100-6", 201)));
            // Rejected on the award limit of the CPV for this supplier before the budget checks
            // run.
            Assert.Contains("O valor adjudicado no CPV 30213100-6 já ultrapassou o limite legal para o Fornecedor Papelaria Central, Lda.", e.Message);
            // within the award limit, past the balance of 2000 and the funder budget line of 1000
            e = Assert.Throws<GestaoVerbasException>(() => Novo(Linha("Portátil", "30213100-6", 200), Linha("Servidor", "30231300-0", 1500)));
            // Both messages belong to one exception: the dimension rejection also lists the
            // project without funder budget.
            Assert.Contains("O lançamento não é válido para as dimensões indicadas.", e.Message);
            Assert.Contains("Não existe saldo orçamental disponível para as Rubricas de Entidade Financiadora dos seguintes projetos: <br/> - CR94.FUN94.CP94", e.Message);
            // refused once the header and its supplier are written: all of it is undone
            BEPedidosDespesaLinha linha = Linha("Monitor", "30231300-0", 200);
            // Totals still come from the net price in Linha, so the amounts pass the earlier
            // checks. The zero quantity is caught only later, during the save.
            linha.Quantidade = 0;
            // xUnit's Assert.Throws matches the exact type, so this failure must be a plain
            // Exception and not a GestaoVerbasException like the two above.
            Exception erro = Assert.Throws<Exception>(() => Novo(linha));
            Assert.Contains("Quantidade deve ser superior a 0 (Monitor)", erro.Message);
            Assert.Equal(pendente, dim.DaTotalPedidosDespesaPorProcessar(Ano, "CR94", "FUN94", "CP94"));
            // An unchanged count shows that the header and supplier written before the refusal
            // were undone.
            Assert.Equal(pedidos, PedidosDoAno());
        }

        [Fact]
        public void StateChangesAndTheSubmissionThroughTheCeilingsAreKeptInTheHistory()
        {
            var ds = new DSPedidosDespesa();
            var dsH = new DSPedidosDespesaHistorico();
            BEPedidosDespesa pd = null;
            try
            {
                pd = Novo(Linha("Monitor", "30231300-0", 200));
                ds.SetEstadoPDSP(Ano, pd.ID, "CORRIGIDO", false, "", Login);
                using (DbConnection conn = db.CreateConnection())
                {
                    conn.Open();
                    DbTransaction trans = conn.BeginTransaction();
                    // The submission only uses the caller's transaction; the commit on the next
                    // line is what makes the new state visible to the later reads on other
                    // connections.
                    ds.SubmeteParaValidacaoPlafondUOEI(Ano, pd.ID, Login, trans);
                    trans.Commit();
                }
                Assert.Equal("SUBMETIDO_DFP", ds.getOnePedidosDespesa(pd.ID, Ano).Estado);
                // The true argument is what sets EncerradoManualmente, as the next line checks.
                ds.SetEstadoPDSP(Ano, pd.ID, "ENCERRADO", true, "", Login);
                Assert.True(ds.getOnePedidosDespesa(pd.ID, Ano).EncerradoManualmente);
                // This overload filters by document type CAB and document ID, so only header rows
                // appear, in order of creation.
                List<BEPedidosDespesaHistorico_Listagem> h = dsH.getListPedidosDespesaHistorico(Ano, pd.ID, "CAB", pd.ID);
                Assert.Equal(new[] { "EMITIDO:Criação de Pedido de Despesa", "CORRIGIDO:Edição do Pedido de Despesa",
                    "SUBMETIDO_DFP:Submissão do Pedido de Despesa à DFP", "ENCERRADO:Encerramento Manual do Pedido de Despesa" },
                    h.Select(x => x.Estado + ":" + x.MotivoEstado));
                // Every row resolves the same display name because every change was made by Login.
                Assert.All(h, x => Assert.Equal("Requerente de Pedidos", x.Nome));
                // Looks up the row by year, type, document ID given as a string, and state; it
                // must be the third row, the submission.
                Assert.Equal(h[2].ID, dsH.getOnePedidosDespesaHistorico(Ano, "CAB", pd.ID.ToString(), "SUBMETIDO_DFP").ID);
                // The single document text joins type, year and ID with dots, so request 17 of the
                // current year reads CAB.<year>.17.
                Assert.Equal("CAB." + Ano + "." + pd.ID, dsH.getListHistoricoDocumentos(Ano, pd.ID).Single().DocText);
            }
            finally
            {
                Remove(pd);
            }
        }

        [Fact]
        public void HistoryRowIsAddedChangedAndRemovedWithoutATransaction()
        {
            var dsH = new DSPedidosDespesaHistorico();
            // Works on seed request 3 of 2094 without a transaction, so every call commits on its
            // own and the row is deleted again at the end.
            dsH.insertPedidosDespesaHistorico(new BEPedidosDespesaHistorico { Ano = 2094, IDPedidoDespesa = 3, TipoDocumento = "CAB", IDDocumento = 3,
                Estado = "EMITIDO", MotivoEstado = "Nota", Data = DateTime.Now, Login = Login });
            // Takes Last() on the assumption that the row just inserted is listed after the seed
            // rows.
            BEPedidosDespesaHistorico h = dsH.getListPedidosDespesaHistorico(2094, 3).Last();
            Assert.Equal("Nota", h.MotivoEstado);
            h.MotivoEstado = "Nota corrigida";
            dsH.updatePedidosDespesaHistorico(h);
            Assert.Equal("Nota corrigida", dsH.getOnePedidosDespesaHistorico(h.ID).MotivoEstado);
            dsH.deletePedidosDespesaHistorico(h.ID);
            // Once deleted, the single-row lookup returns null instead of throwing.
            Assert.Null(dsH.getOnePedidosDespesaHistorico(h.ID));
            // an order note's step goes into the history of each request it orders
            using (DbConnection conn = db.CreateConnection())
            {
                conn.Open();
                DbTransaction trans = conn.BeginTransaction();
                // No IDPedidoDespesa is given: the rows go to each request that order note 1
                // orders, and request 1 is the one checked.
                dsH.insertPedidosDespesaHistorico_NEVariasPDSP(new BEPedidosDespesaHistorico { Ano = 2094, TipoDocumento = "NE", IDDocumento = 1,
                    Estado = "NOTA_ENCOMENDA_ENVIO_EMAIL", MotivoEstado = "Para: geral@papelaria.test", Data = DateTime.Now, Login = Login }, trans);
                // The read is given the same transaction so it sees the uncommitted row; the
                // rollback that follows leaves the seed unchanged.
                Assert.Equal("NE:1", dsH.getListPedidosDespesaHistorico(2094, 1, trans).Select(x => x.TipoDocumento + ":" + x.IDDocumento).Last());
                trans.Rollback();
            }
        }

        [Fact]
        public void PurchaseOrderProposalIsEmittedForARequestAuthorisedByTheDfp()
        {
            var ds = new DSPedidosDespesa();
            BEPedidosDespesa pd = null;
            try
            {
                pd = Novo(Linha("Monitor", "30231300-0", 200));
                // The request must be authorised before an order-note proposal can be emitted for
                // it.
                ds.SetEstadoPDSP(Ano, pd.ID, "AUTORIZADO_DFP", false, "", Login);
                string motivo;
                // True with this reason while no proposal has been recorded.
                Assert.True(ds.pedidoNotaEncomendaNaoLancadoACD(Ano, pd.ID, false, out motivo));
                Assert.Equal("O PNE não se encontra lançado na Gestão de Verbas.", motivo);
                using (DbConnection conn = db.CreateConnection())
                {
                    conn.Open();
                    DbTransaction trans = conn.BeginTransaction();
                    // With the true argument the call throws, while the same call with false
                    // succeeds in the same transaction.
                    Assert.Throws<GestaoVerbasException>(() => ds.insertPedidoNotaEncomenda(Ano, pd.ID, Login, "Entregar de manhã", true, trans));
                    ds.insertPedidoNotaEncomenda(Ano, pd.ID, Login, "Entregar de manhã", false, trans);
                    trans.Commit();
                }
                BEPedidosDespesa lido = ds.getOnePedidosDespesa(pd.ID, Ano);
                // The proposal value is taken from the request total: one line of 200 gives 246.
                Assert.Equal(new object[] { "PENDENTE", 246m, Login, "Entregar de manhã" },
                    new object[] { lido.EstadoPedidoCompromisso, lido.PedidoCompromissoValor, lido.PedidoCompromissoPor, lido.NotasPNE });
                // After emission the same check returns false, so the "not recorded" state has
                // cleared.
                Assert.False(ds.pedidoNotaEncomendaNaoLancadoACD(Ano, pd.ID, false, out motivo));
                Assert.Equal("PNE_EMITIDO:Emitido o Pedido de Nota de Encomenda", Historico(pd).Last());
                // Expects exactly this request, so any other pending current-year request for
                // supplier 10001 would break the assertion.
                Assert.Equal(new[] { pd.ID }, ds.getListPedidosDespesa_ByEstadoPedidoCompromisso_Fornecedor(Ano, "PENDENTE", "10001").Select(p => p.ID));
                Assert.Contains(new DSPedidosDespesaFornecedor().getListPedidosDespesaFornecedor_ByEstadoPedidoCompromisso_PNE(Ano, "VERBAS", Login, null), f => f.IDPedidoDespesa == pd.ID);

                lido.PedidoCompromissoValor = 200;
                // Emitting again updates the value and notes in place and adds a second
                // PNE_EMITIDO history row instead of replacing the first.
                Assert.True(ds.updatePedidosDespesa_EmitirPNE(lido, Login, "Entregar à tarde"));
                lido = ds.getOnePedidosDespesa(pd.ID, Ano);
                Assert.True(lido.PedidoCompromissoValor == 200m && lido.NotasPNE == "Entregar à tarde");
                Assert.Equal(2, Historico(pd).Count(x => x.StartsWith("PNE_EMITIDO:")));
            }
            finally
            {
                Remove(pd);
            }
        }

        [Fact]
        public void LinesAreAuthorisedByTheirDimensionAndUnitAndARefusalIsSentAgain()
        {
            var ds = new DSPedidosDespesa();
            var dsL = new DSPedidosDespesaLinha();
            BEPedidosDespesa pd = null;
            try
            {
                pd = Novo(Linha("Monitor", "30231300-0", 200), Linha("Teclado", "30231300-0", 100));
                pd.EstadoPedidoCompromisso = "PENDENTE";
                // Sets the header's proposal state to PENDENTE, with empty notes, before the lines
                // are authorised.
                ds.updatePedidosDespesa_EmitirPNE(pd, Login, "");
                List<BEPedidosDespesaLinha> linhas = dsL.getListPedidoDespesaLinha(pd.ID, Ano);
                linhas.ForEach(l => { l.Estado = "AUTORIZADA"; l.AutorizadaEm = DateTime.Today; l.AutorizadaPor = "resp.pds"; });
                // False marks the dimension authorisation. The header stays PENDENTE until the
                // unit also authorises, and each line adds its own history row.
                dsL.updateListaPedidosDespesaLinha(linhas, Ano, false, "resp.pds");
                Assert.Equal("PENDENTE", ds.getOnePedidosDespesa(pd.ID, Ano).EstadoPedidoCompromisso);
                Assert.Equal(2, Historico(pd).Count(x => x == "AUTORIZADO:Autorização de Dimensão (CR94.FUN94)"));
                linhas.ForEach(l => { l.EstadoUO = "AUTORIZADA"; l.AutorizadaEmUO = DateTime.Today; l.AutorizadaPorUO = "uo.pds"; });
                // With true the unit fields are saved; once every line is authorised at both
                // levels the header becomes AUTORIZADO.
                dsL.updateListaPedidosDespesaLinha(linhas, Ano, true, "uo.pds");
                Assert.Equal("AUTORIZADO", ds.getOnePedidosDespesa(pd.ID, Ano).EstadoPedidoCompromisso);
                Assert.Equal("uo.pds", dsL.getOnePedidosDespesaLinha(linhas[0].ID).AutorizadaPorUO);

                linhas[1].EstadoUO = "NAO_AUTORIZADA";
                // A unit refusal on a single line is enough to make the header NAO_AUTORIZADO and
                // clear PedidoCompromissoPor.
                dsL.updateListaPedidosDespesaLinha(new List<BEPedidosDespesaLinha> { linhas[1] }, Ano, true, "uo.pds");
                BEPedidosDespesa lido = ds.getOnePedidosDespesa(pd.ID, Ano);
                Assert.True(lido.EstadoPedidoCompromisso == "NAO_AUTORIZADO" && lido.PedidoCompromissoPor == null);
                linhas[1].Estado = "NAO_AUTORIZADA";
                // The dimension refusal of the same line is what writes the "Não Autorização"
                // history row.
                dsL.updateListaPedidosDespesaLinha(new List<BEPedidosDespesaLinha> { linhas[1] }, Ano, false, "resp.pds");
                Assert.Equal("NAO_AUTORIZADO:Não Autorização de Dimensão (CR94.FUN94)", Historico(pd).Last());

                // Resending puts the header back to PENDENTE with the given value and notes. Only
                // the refused line returns to PENDENTE at both levels, while the authorised line
                // keeps its states.
                dsL.updateListaPedidosDespesaLinha_Reenviar(pd.ID, Ano, Login, "Revisto com a unidade", "10001", "compras@papelaria.test", 369m);
                lido = ds.getOnePedidosDespesa(pd.ID, Ano);
                Assert.Equal(new object[] { "PENDENTE", 369m, "Revisto com a unidade" }, new object[] { lido.EstadoPedidoCompromisso, lido.PedidoCompromissoValor, lido.NotasPNE });
                Assert.Equal(new[] { "AUTORIZADA:AUTORIZADA", "PENDENTE:PENDENTE" }, dsL.getListPedidoDespesaLinha(pd.ID, Ano).Select(l => l.Estado + ":" + l.EstadoUO));
                Assert.Equal("PNE_EMITIDO:Reenviado o Pedido de Nota de Encomenda", Historico(pd).Last());
            }
            finally
            {
                Remove(pd);
            }
        }

        [Fact]
        public void LineCpvClassifierAndFunderBudgetLineAreChangedWithTheirHistory()
        {
            var ds = new DSPedidosDespesa();
            var dsL = new DSPedidosDespesaLinha();
            BEPedidosDespesa pd = null;
            try
            {
                pd = Novo(Linha("Monitor", "30231300-0", 200));
                BEPedidosDespesaLinha l = dsL.getListPedidoDespesaLinha(pd.ID, Ano).Single();
                // The old CPV is passed in so the history row can name both values.
                dsL.updatePedidosDespesaLinha_AlterarCPV(l.ID, "39121100-7", Ano, pd.ID, l.CPV, "EMITIDO", Login);
                dsL.updatePedidosDespesaLinha_AlterarCE(l.ID, "07.01.10", "Equipamento básico", "8", "Equipamento", Ano, pd.ID, "02.01.21", "7", "EMITIDO", Login, "CP94");
                dsL.updatePedidosDespesaLinha_AlterarREF(l.ID, "9", "Outros encargos");
                l = dsL.getOnePedidosDespesaLinha(l.ID);
                // ContaProjeto is asserted to show the classifier change left the project
                // unchanged at CP94.
                Assert.Equal(new[] { "39121100-7", "07.01.10", "Equipamento básico", "9", "Outros encargos", "CP94" },
                    new[] { l.CPV, l.CodigoClassificadorEconomico, l.DescricaoClassificadorEconomico, l.RubricaEntidadeFinanciadora, l.DescricaoRubricaEntidadeFinanciadora, l.ContaProjeto });
                Assert.Equal(new[] { "EMITIDO:Alteração do CPV de 30231300-0 para 39121100-7",
                    "EMITIDO:Alteração do Class. Económico de 02.01.21 para 07.01.10.<br/>Alteração do REF de 7 para 8" }, Historico(pd).Skip(1));

                // the whole line changed, with a history row; the request's PNE is no longer authorised
                l.IMOLocalizacao = "GUA"; l.IMOEdificio = "E01"; l.IMOPiso = "P1"; l.IMOSala = "1.01";
                // Saving the whole line writes a PENDENTE history row with the given reason and
                // turns the request's proposal state to NAO_AUTORIZADO.
                dsL.updatePedidosDespesaLinhaComHistorico(l, Login, "Local do equipamento");
                BEPedidosDespesaLinha_DadosIMO imo = dsL.getOnePedidosDespesaLinha_DadosIMO(l.ID);
                // The location, building, floor and room codes stored on the line are returned
                // with their descriptions.
                Assert.Equal(new[] { "Campus de Gualtar", "Edifício 1", "Piso 1", "Sala 1.01" }, new[] { imo.DescGLocalizacao, imo.DescGEdificio, imo.DescGPiso, imo.DescGSala });
                Assert.Equal("NAO_AUTORIZADO", ds.getOnePedidosDespesa(pd.ID, Ano).EstadoPedidoCompromisso);
                Assert.Equal("PENDENTE:Local do equipamento", Historico(pd).Last());
            }
            finally
            {
                Remove(pd);
            }
        }

        [Fact]
        public void StampsArePutOnARequestChangedAndRemoved()
        {
            var ds = new DSPedidosDespesaCarimbo();
            try
            {
                ds.insertPedidosDespesaCarimbo(2094, 3, 1, "<Carimbo><Data>2094-03-04</Data></Carimbo>", Login);
                BEPedidosDespesaCarimbo c = ds.getListPedidosDespesaCarimbo(2094, 3).Single();
                Assert.Equal(new[] { "Carimbo de cabimento", "~/Imagens/carimbo_cabimento.png" }, new[] { c.DescricaoCarimbo, c.CarimboURL });
                Assert.True(ds.existeTemplateInPedidosDespesaCarimbo(2094, 3, 1) && !ds.existeTemplateInPedidosDespesaCarimbo(2094, 3, 2));
                ds.updatePedidosDespesaCarimbo(c.ID, "<Carimbo><Data>2094-03-05</Data></Carimbo>", Login);
                Assert.Equal("<Carimbo><Data>2094-03-05</Data></Carimbo>", ds.getOnePedidosDespesaCarimbo(c.ID).InformacaoCarimboXML);
                ds.deletePedidosDespesaCarimbo(c.ID, Login);
                Assert.Empty(ds.getListPedidosDespesaCarimbo(2094, 3));
            }
            finally
            {
                // Deletes any stamp still present if an assertion failed before the delete above.
                foreach (BEPedidosDespesaCarimbo c in ds.getListPedidosDespesaCarimbo(2094, 3)) ds.deletePedidosDespesaCarimbo(c.ID, Login);
            }
        }

        [Fact]
        public void ProcessesAreSearchedAndTheirStateRulesApplied()
        {
            var ds = new DSProcessoDespesa();
            // Fixes year 2094 and the CR94 filter, and leaves only the varying filters as
            // arguments; returns the matching process IDs in list order.
            Func<string, int, string, int, string, bool, int, string, int[]> ids = (login, processo, compromisso, despesa, fornecedor, encerrados, comDespesas, refACD) =>
                ds.getListProcessosDespesa(2094, login, "", processo, compromisso, despesa, fornecedor, "", "CR94", "", "", encerrados, comDespesas, refACD).Select(p => p.ID).ToArray();
            List<BEProcessoDespesa> todos = ds.getListProcessosDespesa(2094, Login, "pedidos.pds", 0, "", 0, "", "", "", "", "", false, 0, "");
            // Only process 2094/1 has an order note, so only it shows an IDNE.
            Assert.Equal(new[] { "2094/1:2094/1", "2094/2:", "2094/3:" }, todos.Select(p => p.IDPDSP + ":" + p.IDNE));
            Assert.Equal(new object[] { "CMP 94/1", "NE 94/1", 246m, true, true, false }, new object[] { todos[0].CompromissoNE, todos[0].NumeroEncomenda,
                todos[0].ValorNE, todos[0].NEDisponibilizada, todos[0].Email_Enviado, todos[0].PermiteAlterarVerbas });
            Assert.Equal(new[] { 1 }, ids(Login, 0, "CMP 94/1", 0, "", false, 0, ""));
            Assert.Equal(new[] { 2 }, ids(Login, 0, "", 2, "999000", false, 0, ""));
            Assert.Equal(new[] { 3 }, ids(Login, 0, "", 0, "", false, 0, "ACD-2094-7"));
            // Asking for processes with expenses keeps 1 and 2 and drops 3.
            Assert.Equal(new[] { 1, 2 }, ids(Login, 0, "", 0, "", false, 1, ""));
            Assert.Equal(new[] { 1, 2, 3, 4 }, ids(Login, 0, "", 0, "", true, 0, ""));
            // A login with no access sees nothing, even with closed processes included.
            Assert.Empty(ids("ninguem.pds", 0, "", 0, "", true, 0, ""));
            // Returns a DataTable; only process 2 matches supplier search "extinta".
            Assert.Equal(new[] { 2 }, ds.GetListProcessosPassagemAno(2094, Login, "FORN", "extinta").Rows.Cast<DataRow>().Select(r => (int)r["ID"]));

            BEProcessoDespesa acd = ds.getOneProcessosDespesa(2094, 3);
            // Process 3, with no order note, can still be edited, removed and submitted, but not
            // charged or have a note requested.
            Assert.True(DSProcessoDespesa.podeEditar(acd) && DSProcessoDespesa.podeRemover(acd) && DSProcessoDespesa.podeSubmeter(acd));
            Assert.False(DSProcessoDespesa.podeLancarDespesa(acd) || DSProcessoDespesa.podeEfetuarPedidoNE(acd));
            BEProcessoDespesa ne = todos[0];
            // Process 1, with its order note, has the opposite rights.
            Assert.True(DSProcessoDespesa.podeLancarDespesa(ne) && DSProcessoDespesa.podeEfetuarPedidoNE(ne));
            Assert.False(DSProcessoDespesa.podeEditar(ne) || DSProcessoDespesa.podeRemover(ne) || DSProcessoDespesa.podeSubmeter(ne));
            // a returned request goes back to the DFP only when it is an ACD one
            acd.EstadoPDSP = ne.EstadoPDSP = "DEVOLVIDO_DFP";
            // Only process 3 may be resubmitted after DEVOLVIDO_DFP.
            Assert.True(DSProcessoDespesa.podeSubmeter(acd) && !DSProcessoDespesa.podeSubmeter(ne));
        }

        [Fact]
        public void ClosingARequestWaitsForItsExpensesAndTellsWhenTheirSupplierIsUnknown()
        {
            var ds = new DSPedidosDespesa();
            string erro, aviso;
            // Process 1 can be closed with no error.
            Assert.True(ds.PDSPPermiteEncerramento(2094, 1, Globals.EstadosPedidosDespesa.NOTA_ENCOMENDA_EMITIDA, out erro, out aviso));
            // Process 3 can be closed, with a warning about its travel-allowance expense.
            Assert.True(ds.PDSPPermiteEncerramento(2094, 3, Globals.EstadosPedidosDespesa.EMITIDO, out erro, out aviso));
            Assert.Contains("referente a Ajudas de Custo", aviso);
            // A process already ENCERRADO is refused with the message checked next.
            Assert.False(ds.PDSPPermiteEncerramento(2094, 4, Globals.EstadosPedidosDespesa.ENCERRADO, out erro, out aviso));
            Assert.Equal("O Pedido de Despesa já se encontra encerrado.", erro);
            // the processed expense of 2094/2 is of a supplier the ERP does not know
            Assert.False(ds.PDSPPermiteEncerramento(2094, 2, Globals.EstadosPedidosDespesa.AUTORIZADO_DFP, out erro, out aviso));
            // The error names both the supplier and the expense reference.
            Assert.Equal("Não foi possível encontrar a informação do fornecedor Gráfica Extinta, Lda. (DESP.2094.2).", erro);
        }

        [Fact]
        public void AccessToARequestNeedsExpensePermissionOnEachOfItsDimensions()
        {
            var ds = new DSPedidosDespesa();
            BEPedidosDespesa pd = null;
            try
            {
                pd = Novo(Linha("Monitor", "30231300-0", 200));
                string msg;
                // The creating login has expense permission on the line's dimension, so the
                // message stays empty.
                Assert.True(ds.ValidaAcessoDimensoesPedidoDespesa(pd.ID, Login, out msg));
                Assert.Equal("", msg);
                Assert.False(ds.ValidaAcessoDimensoesPedidoDespesa(pd.ID, "gestor.teste", out msg));
                // The refusal message names each dimension the login lacks.
                Assert.Contains("CR94.FUN94", msg);
            }
            finally
            {
                Remove(pd);
            }
        }

        [Fact]
        public void AttachmentsOfAProcessAreItsNoteAndItsExpensesDocuments()
        {
            // Attachments of process 2094/1 are listed by ORDEM: the order note first, then its
            // expense documents.
            List<BEProcessoDespesaAnexos> anexos = new DSProcessoDespesaAnexos().getListProcessoDespesaAnexos(2094, "2094/1");
            Assert.Equal(new[] { "1 NOTA_ENCOMENDA DOC-NE-94-1", "2 FATUFORNEC DOC-FT-94-7", "3 RESUMO_DESPESA DOC-RESUMO-94-1" },
                anexos.Select(a => a.ORDEM + " " + a.TIPO + " " + a.ZALREVAN_DOCUMENTO));
            Assert.All(anexos, a => Assert.Equal("N", a.RecuperaIVA));
            // An unknown process gives an empty list, not an error.
            Assert.Empty(new DSProcessoDespesaAnexos().getListProcessoDespesaAnexos(2094, "2094/9"));
            Assert.Equal(new[] { 1 }, new DSPedidosDespesa().getListPedidosDespesa_LinhasNE(2094, 1).Select(p => p.ID));
            // The creator's display name is resolved for the request created by Login.
            Assert.Equal("Requerente de Pedidos", new DSPedidosDespesa().getListPedidosDespesa_ByIDDesp_ComInfoCriacao(2094, 1).Single().InseridoPorNome);
        }
    }
}
