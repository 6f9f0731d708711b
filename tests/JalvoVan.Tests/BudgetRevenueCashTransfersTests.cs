/*
 * Exercises the revenue, cash desk, internal transfer and dashboard data services against the
 * seeded database. Each test builds its records with the static helpers below, drives them through
 * their state changes and reads them back. Rows a test creates are removed in finally blocks,
 * through the service's own delete or, where the service refuses, through raw SQL via Exec, so the
 * seeded figures other tests assert on stay as they were. Exec, db and Col come from
 * BudgetDatabase through the static import. A test that changes a shared seeded row, such as a
 * movement's payment mode, puts it back before it ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using JalvoVan.DALVOTRO.GV.Base;
using JalvoVan.DALVOTRO.GV.Base.BE;
using JalvoVan.DALVOTRO.GV.Base.DS;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;
using static JalvoVan.Tests.BudgetDatabase;

namespace JalvoVan.Tests
{
    /// <summary>
    /// Revenue, cash, internal transfers and the dashboard (005 DS classes) on the sifumgv database, as
    /// seeded in database/sifumgv/080_receita_caixa_transferencias.sql: CR93 of 2093 (FUN93, and PRS93
    /// managed by responsavel.receita), cash desk 93 and its day 2093-03-01, revenue 9301, debt 9301 in two
    /// instalments (9301 paid, 9302 not), invoice request 9301. Invoice requests made here are of the
    /// current year (EmitePFC takes no other); everything made here is removed.
    /// </summary>
    public class BudgetRevenueCashTransfersTests
    {
        /// <summary>
        /// The seeded cash day. Deposit and movement queries use it as is; the day-opening test
        /// uses the day after, so the states it adds never touch this day.
        /// </summary>
        private static readonly DateTime Dia = new DateTime(2093, 3, 1);
        /// <summary>
        /// Resp is responsible for the revenue and its dimension but not for the cash desk.
        /// Tesoureiro is the reverse. Tests use one against the other to check that each permission
        /// check refuses the wrong user.
        /// </summary>
        private const string Resp = "responsavel.receita", Tesoureiro = "tesoureiro.caixa";

        /// <summary>
        /// Builds a request for the seeded client on CR93 and revenue 9301, dated today because
        /// EmitePFC accepts only the current year. The marker goes into Observacoes so the request
        /// can be found again by that unique text.
        /// </summary>
        private static BEPedidosFactura Pedido(string marca)
        {
            // Valor 10 with ValorIVA 2.3 is 23% VAT. These header amounts are not checked against
            // the lines passed with them in these tests.
            return new BEPedidosFactura { Data = DateTime.Today, Utilizador = Resp, ClienteCodigoGIAF = "10001", ClienteNIF = "503504564",
                ClienteNome = "Papelaria Central, Lda.", Valor = 10m, ValorIVA = 2.3m, Observacoes = marca, CentroResponsabilidadeOrigem = "CR93",
                Estado = "EMITIDO", DataPrestacao = DateTime.Today, ServicoPrestado = true, UDATE = DateTime.Now, Receita = 9301 };
        }

        /// <summary>
        /// Builds a line on item 9302 at 2.5 per unit and 23% VAT. The VAT is 2.5 × 0.23 = 0.575,
        /// stored rounded to 0.58, so each unit totals 3.08. For a quantity of 4 that gives 10 net,
        /// 2.32 VAT and 12.32 in total, the figure the insert test reads back.
        /// </summary>
        private static BEPedidosFacturaLinha Linha(string subcentro, decimal quantidade)
        {
            return new BEPedidosFacturaLinha { Quantidade = quantidade, CodigoRubrica = "9302", DescricaoRubrica = "Encadernações", TxIvaRubrica = 23,
                Designacao = "Encadernação", PrecoUnitario = 2.5m, ValorIva = 0.58m * quantidade, PrecoLiquido = 2.5m * quantidade,
                Total = 3.08m * quantidade, CentroResponsabilidade = "CR93", Subcentro = subcentro };
        }

        /// <summary>
        /// Builds a receipt request for the instalment given as IDDivida. The value 61.5 matches
        /// the seeded unpaid instalment. The creator is a parameter so one test can use a login
        /// that the archive is made to refuse.
        /// </summary>
        private static BEPedidosRecibo Recibo(int prestacao, string criador)
        {
            return new BEPedidosRecibo { Ano = 2093, IDDivida = prestacao, Estado = "EMITIDO", CodCliente = "10001", NIFCliente = "503504564",
                NomeCliente = "Papelaria Central, Lda.", CodigoBanco = "CGD", Valor = 61.5m, DataEstado = DateTime.Now, CriadoPor = criador, CriadoEm = DateTime.Now };
        }

        /// <summary>
        /// The proof attachment is a short ASCII byte array that begins with a PDF header. Its
        /// content is not checked, only that it gets archived and later removed.
        /// </summary>
        private static byte[] Pdf()
        {
            return Encoding.ASCII.GetBytes("%PDF-1.4 comprovativo");
        }

        /// <summary>
        /// Builds an ERP deposit operation on cash desk 93 for the seeded day. The action INS_UPD
        /// inserts when id is null and updates the deposit with that id otherwise. ANUL cancels the
        /// deposit named by id.
        /// </summary>
        private static BECaixaDepositos_GIAF Deposito(string accao, string id, string banco, decimal valor, string modo, string numero = null)
        {
            return new BECaixaDepositos_GIAF { I_ACAO = accao, I_ANO = 2093, I_ID_DEP = id, I_DATA = Dia, I_TESOURARIA = 1, I_CAIXA = 93, I_BANCO = banco,
                I_VALOR = valor, I_NUM_DOC_GIAF = numero, I_MOD_PAG = modo, I_SINAL = "+", I_UTILIZADOR = Tesoureiro };
        }

        /// <summary>
        /// Detaches the day's movements from their deposits before deleting the deposits, so no
        /// movement is left pointing at a removed deposit and the movements count as not yet
        /// deposited again.
        /// </summary>
        private static void LimpaDepositos()
        {
            Exec("UPDATE giaf.caixas_movimentos SET id_dep = NULL WHERE caixa = @v", "93");
            Exec("DELETE FROM giaf.caixas_depositos WHERE caixa = @v", "93");
        }

        /// <summary>
        /// Builds a reinforcement from CR93.FUN93 to CR93.PRS93 on project P2093. The value and the
        /// observations vary per test; the observations also serve as a search marker.
        /// </summary>
        private static BETransferenciaInterna Transferencia(decimal valor, string observacoes)
        {
            return new BETransferenciaInterna { Ano = 2093, CentroResponsabilidadeDebito = "CR93", CentroResponsabilidadeDebitoDescricao = "Serviços de Documentação",
                SubCentroDebito = "FUN93", SubCentroDebitoDescricao = "Funcionamento", ContaProjetoDebito = "P2093", CentroResponsabilidadeCredito = "CR93",
                CentroResponsabilidadeCreditoDescricao = "Serviços de Documentação", SubCentroCredito = "PRS93", SubCentroCreditoDescricao = "Reprografia",
                ContaProjetoCredito = "P2093", Valor = valor, TipoTransferenciasInternas = "REFORCO", TipoTransferenciasInternasDescricao = "Reforço de dimensão",
                DataPretendidaEfectivacao = new DateTime(2093, 4, 1), Estado = "EMITIDO", Observacoes = observacoes, InseridoEm = DateTime.Now,
                InseridoPor_Nome = "Responsável Receita", InseridoPor = Resp, AlteradoEm = DateTime.Now, AlteradoPor_Nome = "Responsável Receita", AlteradoPor = Resp };
        }

        /// <summary>
        /// Walks an invoice request through emission with lines, dimension authorisation, unit
        /// validation, return by the unit, correction and deletion. It also checks that a failed
        /// emission leaves nothing behind.
        /// </summary>
        [Fact]
        public void InvoiceRequestWithLinesIsMadeApprovedByDimensionAndUnitReturnedChangedAndRemoved()
        {
            var ds = new DSPedidosFactura();
            var linhas = new DSPedidosFacturaLinha();
            short ano = (short)DateTime.Today.Year;
            // A GUID in the marker keeps this request apart from any other with the same
            // observations, which the final DoesNotContain check relies on.
            string marca = "PF rec " + Guid.NewGuid();
            // EmitePFC saves the header and both lines and returns the new request's ID. The lines
            // are read back in the order given.
            int id = ds.EmitePFC(Pedido(marca), new List<BEPedidosFacturaLinha> { Linha("PRS93", 2), Linha("PRS93", 3) });
            try
            {
                Assert.Equal(new[] { 2m, 3m }, linhas.getListPedidosFacturaLinha(id).Select(l => l.Quantidade));
                // Moves the request to SUBMETIDO_DIM first, since the dimension authorisation
                // below acts on a request waiting in that state.
                ds.UpdateEstado(id, Globals.EstadosPedidoFactura.SUBMETIDO_DIM.ToString(), null);
                // The treasurer is not responsible for CR93.PRS93, so the authorisation throws.
                // The responsible user on the next line succeeds.
                Assert.Contains("não é responsável", Assert.ThrowsAny<Exception>(() => ds.AutorizaDIM(id, Tesoureiro, DateTime.Now)).Message);
                ds.AutorizaDIM(id, Resp, DateTime.Now);
                BEPedidosFactura p = ds.getOnePedidosFactura(id, ano);
                // After the only dimension on the lines is authorised, the request moves on to
                // SUBMETIDO_UO. The summary names each dimension with its state and the approver's
                // display name.
                Assert.Equal(("SUBMETIDO_UO", "CR93.PRS93: SUBMETIDO_UO (Responsável Receita)"), (p.Estado, p.ResumoAutorizacaoDIM));
                // The unit validation has its own check: the treasurer is refused with "não
                // autoriza", while Resp validates and the state becomes SUBMETIDO.
                Assert.Contains("não autoriza", Assert.ThrowsAny<Exception>(() => ds.ValidaUO(id, Tesoureiro, DateTime.Now)).Message);
                ds.ValidaUO(id, Resp, DateTime.Now);
                p = ds.getOnePedidosFactura(id, ano);
                Assert.Equal(("SUBMETIDO", "Responsável Receita"), (p.Estado, p.ResponsavelUO_AutorizadoPorNome));
                // A submitted request can no longer be edited. UpdatePFC throws even with an empty
                // line list.
                Assert.Contains("já não pode ser alterado", Assert.ThrowsAny<Exception>(() => ds.UpdatePFC(p, new List<BEPedidosFacturaLinha>())).Message);
                // Returning the request with a reason moves it to DEVOLVIDO_UO, where editing is
                // allowed again.
                ds.DevolveUO(id, Resp, DateTime.Now, "Falta a morada");
                p = ds.getOnePedidosFactura(id, ano);
                Assert.Equal(("DEVOLVIDO_UO", "Falta a morada"), (p.Estado, p.MotivoDevolucaoUO));
                p.ClienteMorada = "Rua do Souto, 10";
                // UpdatePFC replaces the lines as well as the header, so the two PRS93 lines give
                // way to one FUN93 line, as the next check shows.
                ds.UpdatePFC(p, new List<BEPedidosFacturaLinha> { Linha("FUN93", 1) });
                Assert.Equal(new[] { "FUN93" }, linhas.getListPedidosFacturaLinha(id).Select(l => l.Subcentro));
                // The filters year, centre, ID, subcentre and state all match, so exactly one row
                // comes back. The subcentre filter matches on the new FUN93 line.
                BEPedidosFactura_ComDadosGIAF f = ds.getListPedidosFactura(ano, "CR93", null, id, "FUN93", "DEVOLVIDO_UO", null, null, null, null, Resp).Single();
                Assert.Equal(("Rua do Souto, 10", "Responsável Receita"), (f.ClienteMorada, f.EmitidoPor));
                // The same ID with a user who has no access returns nothing, so the list is
                // filtered by the caller's permissions.
                Assert.Empty(ds.getListPedidosFactura(ano, null, null, id, null, null, null, null, null, null, "ninguem"));
            }
            finally
            {
                // Deletes the lines together with the header, and runs even when an assertion
                // above fails.
                ds.deletePedidosFacturaComLinhas(id);
            }
            Assert.Null(ds.getOnePedidosFactura(id, ano));
            // a line on a dimension that does not exist undoes the request it came with
            Assert.ThrowsAny<Exception>(() => ds.EmitePFC(Pedido(marca), new List<BEPedidosFacturaLinha> { Linha("PRS93", 1), Linha("XX93", 1) }));
            // The failed emission with the unknown dimension XX93 leaves no request with this
            // marker, so the header insert was undone together with the lines.
            Assert.DoesNotContain(ds.getListPedidosFactura(ano), x => x.Observacoes == marca);
        }

        /// <summary>
        /// Reads the seeded invoice request 9301, which is linked to ERP invoice FT 2093/1,
        /// together with its receipts.
        /// </summary>
        [Fact]
        public void InvoiceRequestShowsTheErpInvoiceAndItsReceipts()
        {
            var ds = new DSPedidosFactura();
            // The search by client NIF and ERP document returns nothing for a user without access.
            // Resp gets exactly the one seeded request.
            BEPedidosFactura_ComDadosGIAF f = ds.getListPedidosFactura(2093, null, "503504564", 0, null, null, null, null, null, "FT 2093/1", "ninguem").SingleOrDefault();
            Assert.Null(f);
            f = ds.getListPedidosFactura(2093, null, "503504564", 0, null, null, null, null, null, "FT 2093/1", Resp).Single();
            // The request shows the invoice's PDF file name, and its payment date reads back as
            // DateTime.MinValue rather than a real date.
            Assert.Equal((9301, "FT_2093_1.pdf", DateTime.MinValue), (f.ID, f.PDF, f.DataPagamento));
            // Only the receipt for the paid instalment is listed against the invoice.
            Assert.Equal(new[] { "RC 2093/7" }, ds.getPedidosFactura_Recibos(2093, 9301).Select(r => r.CodigoDocumentoGIAF));
        }

        [Fact]
        public void InvoiceLineInsertedWithoutATransactionKeepsItsValues()
        {
            // The overload without a transaction sent the line's ID first, shifting every value.
            var ds = new DSPedidosFacturaLinha();
            // Quantity 4 gives a total of 4 × 3.08 = 12.32. Reading back that quantity, total and
            // subcentre together shows every value landed in its own column.
            BEPedidosFacturaLinha l = Linha("PRS93", 4);
            l.IDPedidoFactura = 9301;
            // A unique designation is the only way to pick this line out of request 9301, because
            // the insert without a transaction does not return the new ID here.
            l.Designacao = "Linha rec " + Guid.NewGuid();
            ds.insertPedidosFacturaLinha(l);
            BEPedidosFacturaLinha lida = ds.getListPedidosFacturaLinha(9301).Single(x => x.Designacao == l.Designacao);
            try
            {
                Assert.Equal((4m, 12.32m, "PRS93"), (lida.Quantidade, lida.Total, lida.Subcentro));
            }
            finally
            {
                ds.deletePedidosFacturaLinha(lida.ID);
            }
            Assert.Null(ds.getOnePedidosFacturaLinha(lida.ID));
        }

        /// <summary>
        /// Creates a receipt request for the unpaid instalment with a proof file archived under the
        /// debt's dimension. It then submits it, returns it, and deletes it together with its
        /// archived document.
        /// </summary>
        [Fact]
        public void ReceiptRequestIsMadeWithItsProofArchivedUnderTheDebtsDimensionAndRemoved()
        {
            var ds = new DSPedidosRecibo();
            // getDimensaoDivida returns the instalment's centre and subcentre joined by a dot.
            // That string is passed to the insert, which files the proof under it.
            string dim = ds.getDimensaoDivida(9302);
            Assert.Equal("CR93.PRS93", dim);
            // Instalment 9301 is already paid, so the insert is refused before any file is
            // involved; this is why a null proof is fine here.
            Assert.Contains("não está por pagar", Assert.ThrowsAny<Exception>(() => ds.insertPedidosRecibo(Recibo(9301, Resp), out string e, null, dim)).Message);
            BEPedidosRecibo p = Recibo(9302, Resp);
            // On success the insert fills p.ID and sets erro to an empty string. Later lookups
            // depend on p.ID.
            ds.insertPedidosRecibo(p, out string erro, Pdf(), dim);
            Assert.Equal("", erro);
            BEPedidosRecibo lido = ds.getOnePedidosRecibo(2093, p.ID);
            // The archive proxy acts as Resp, and the same user is needed to read back and later
            // look for the deleted document.
            var zalreVan = new ZalreVanProxy(Resp);
            try
            {
                Assert.Equal(("CR93", "PRS93", "Responsável Receita"), (lido.CR, lido.SubCentro, lido.EmitidoPor));
                // The archived document is named from the year and the new request's ID. Only the
                // prefix is checked, because a suffix follows.
                Assert.StartsWith("PedidoRecibo_2093." + p.ID + "_", zalreVan.getDocumento(lido.ComprovativoZalreVanRegisto, lido.ComprovativoZalreVanDocumento, true).NomeDocumento);
                Assert.Equal(p.ID, ds.getListPedidosRecibo(2093, Resp, "Papelaria", "CR93", "PRS93", "Receita", "EMITIDO", DateTime.Today, DateTime.Today, null, p.ID).Single().ID);
                Assert.Empty(ds.getListPedidosRecibo(2093, "ninguem", null, null, null, null, null, null, null, null, p.ID));
                // submitted, the instalment is paid at the cash desk as a receipt request's
                lido.Estado = "SUBMETIDO";
                ds.updatePedidosRecibo(lido);
                // Once submitted, the request turns the instalment into a cash-desk debt of type
                // PEDIDO_RECIBO for the client, which the treasurer can see.
                Assert.Equal("PEDIDO_RECIBO", new DSCaixa().getListDividasPedidosRecibo(2093, "10001", Tesoureiro).Single().TipoMovimento);
                lido.Estado = "DEVOLVIDO";
                lido.Observacao = "Comprovativo ilegível";
                // Returning the request goes through its own update, which stores both the new
                // state and the reason.
                ds.updatePedidosReciboDevolver(lido);
                Assert.Equal(("DEVOLVIDO", "Comprovativo ilegível"), (ds.getOnePedidosRecibo(2093, p.ID).Estado, ds.getOnePedidosRecibo(2093, p.ID).Observacao));
            }
            finally
            {
                // The delete also removes the archived proof given by its record and document IDs,
                // and reports problems through erro rather than by throwing.
                ds.deletePedidosRecibo(2093, p.ID, Resp, lido.ComprovativoZalreVanRegisto, lido.ComprovativoZalreVanDocumento, out erro);
            }
            Assert.Equal("", erro);
            Assert.Null(ds.getOnePedidosRecibo(2093, p.ID));
            // A null result shows that the archived proof went with the request.
            Assert.Null(zalreVan.getDocumento(lido.ComprovativoZalreVanRegisto, lido.ComprovativoZalreVanDocumento, true));
        }

        [Fact]
        public void ArchiveRefusalIsLoggedUnderTheNewRequestsNumber()
        {
            // The log took p.ID, which the failure path had not set yet.
            var ds = new DSPedidosRecibo();
            const string login = "recusa.rec";
            string erro;
            // The CHECK constraint makes the archive reject any record for this one login. NOT
            // VALID keeps rows already in the table from being checked. The constraint is dropped
            // in finally, so a failed insert never leaves it in place.
            db.ExecuteNonQuery(db.GetSqlStringCommand("ALTER TABLE gd.registos ADD CONSTRAINT recusa_rec CHECK (login <> 'recusa.rec') NOT VALID"));
            try
            {
                // The request row itself is saved, but filing the proof fails because of the
                // constraint. The insert reports this through erro instead of throwing.
                ds.insertPedidosRecibo(Recibo(9302, login), out erro, Pdf(), "CR93.PRS93");
            }
            finally
            {
                db.ExecuteNonQuery(db.GetSqlStringCommand("ALTER TABLE gd.registos DROP CONSTRAINT recusa_rec"));
            }
            // The message starts with "Registo criado": the request exists even though its proof
            // was not archived.
            Assert.StartsWith("Registo criado", erro);
            // The request is found through its unusual creator login, because p.ID is not
            // available here.
            int id = ds.getListPedidosRecibo(2093, login, null, null, null, login, null, null, null, null, null).Single().ID;
            try
            {
                // Exactly one log entry for the archive refusal must carry the key PR.2093.<id>,
                // built from the new request's ID.
                DbCommand cmd = db.GetSqlStringCommand("SELECT count(*) FROM logging.Logs WHERE Tabela = 'zalreVan' AND Utilizador = @l AND Chave = @v");
                db.AddInParameter(cmd, "@l", DbType.String, login);
                db.AddInParameter(cmd, "@v", DbType.String, "PR.2093." + id);
                Assert.Equal(1L, Convert.ToInt64(db.ExecuteScalar(cmd)));
            }
            finally
            {
                // The proof was never archived, so no record or document IDs are passed to the
                // delete.
                ds.deletePedidosRecibo(2093, id, login, null, null, out erro);
            }
        }

        [Fact]
        public void CashDeskMovementsAreListedByDayClientModeAndSearch()
        {
            var ds = new DSCaixa();
            // The treasurer manages only cash desk 93, and the revenue manager is not its
            // responsible.
            Assert.Equal(new[] { "93" }, ds.getListCaixas(Tesoureiro).Select(c => c.CodigoCaixa));
            Assert.True(ds.IsCaixaResponsavel(93, Tesoureiro));
            Assert.False(ds.IsCaixaResponsavel(93, Resp));
            Assert.Contains(ds.getListCaixasGIAF(), c => c.CodigoCaixa == "10" && c.DescricaoTesouraria == "Tesouraria Central");
            // Without the flag, the day's three direct-revenue documents are listed. With it, a
            // fourth movement is added, as the count on the next line shows.
            Assert.Equal(new[] { "RD 2093/1", "RD 2093/2", "RD 2093/3" }, ds.getListMovimentos("93", Dia, false).Select(m => m.Documento));
            Assert.Equal(4, ds.getListMovimentos("93", Dia, true).Count);
            // Each client name is shown with its NIF in parentheses, and the same client appears
            // once however many movements it has.
            Assert.Equal(new[] { "Papelaria Central, Lda. (503504564)", "CONSUMIDOR FINAL (999999990)" }, ds.getListClientesMovimentos("93", Dia, false).Select(c => c.ClienteNome));
            Assert.Equal(("Multibanco", 20m), (ds.getOneMovimento("93", Dia, "RD 2093/2").DescricaoModoPagamento, ds.getOneMovimento("93", Dia, "RD 2093/2").Valor));
            Assert.Equal(new[] { "RC 2093/8" }, ds.getListMovimentosPesquisa(2093, "93", Dia, Dia, "Librería", null).Select(m => m.Documento));
            // The day's receipts grouped by payment mode: RD 2093/2 gives 20 in MB, and the other
            // direct-revenue receipts give 42.5 in NU.
            Assert.Equal(new[] { ("MB", 20m), ("NU", 42.5m) }, ds.getListRecebimentosAgregados("93", Dia).Select(a => (a.ModoPagamento, a.Total)));
            Assert.Equal(new[] { "MB", "NU" }, Col(ds.getListModosPagamentoByCaixaData(93, Dia), "Codigo"));
            Assert.Equal(new[] { "BPI", "CGD" }, Col(ds.getListModosPagamentoPorCaixa("93"), "Banco"));
            Assert.Equal(4, ds.getListModosPagamento().Rows.Count);
        }

        [Fact]
        public void CashDayDepositIsMadeChangedRefusedAndCancelled()
        {
            var ds = new DSCaixa();
            int gravou;
            string erro;
            try
            {
                // A new deposit of the whole 42.5 in NU. Afterwards no NU movement is waiting to
                // be deposited, while the MB one still is.
                ds.OperacaoDeposito(out gravou, out erro, Deposito("INS_UPD", null, "CGD", 42.5m, "NU"));
                Assert.Equal((1, ""), (gravou, erro));
                Assert.Empty(ds.getListMovimentosPorEmitirDepositos("93", Dia, "NU"));
                Assert.Single(ds.getListMovimentosPorEmitirDepositos("93", Dia, "MB"));
                string id = ds.getListDepositos("93", Dia).Single().ID_DEP;
                // Passing the existing ID updates the same deposit instead of adding one. It gets
                // the new bank and a document number, and stays PROVISORIO.
                ds.OperacaoDeposito(out gravou, out erro, Deposito("INS_UPD", id, "NB", 42.5m, "NU", "TAL 123"));
                BECaixaMovimento_Depositos d = ds.getListDepositos("93", Dia).Single();
                Assert.Equal((1, "NB", "TAL 123", "PROVISORIO"), (gravou, d.CodigoBanco, d.NumDeposito, d.Estado));
                // Each payment mode's cash total is set beside its deposited total: MB has 20 with
                // 0 deposited, NU has 42.5 with all of it deposited.
                Assert.Equal(new[] { ("MB", 20m, 0m), ("NU", 42.5m, 42.5m) }, ds.getListAgregado_RecebimentoComDepositos("93", Dia).Select(a => (a.CodigoModoPagamento, a.CX_Total, a.DEP_Total)));
                // An unknown bank is reported through gravou 0 and a message, with no exception.
                ds.OperacaoDeposito(out gravou, out erro, Deposito("INS_UPD", null, "XX", 20m, "MB"));
                Assert.Equal((0, "O banco XX não existe."), (gravou, erro));
                // Cancelling sets the deposit to ANULADO, and the two NU movements that made up
                // the 42.5 are waiting to be deposited again.
                ds.OperacaoDeposito(out gravou, out erro, Deposito("ANUL", id, null, 0m, null));
                Assert.Equal(("ANULADO", 2), (ds.getListDepositos("93", Dia).Single().Estado, ds.getListMovimentosPorEmitirDepositos("93", Dia, "NU").Count));
            }
            finally
            {
                LimpaDepositos();
            }
        }

        [Fact]
        public void DayDepositsAreMadeForTheCashDeskAndDayGiven()
        {
            // DSCaixa.GIAF_ISP_PROV_CAIXA_DEP sent neither its cash desk nor its day.
            var ds = new DSCaixa();
            int gravou;
            string erro;
            try
            {
                // Creates one provisional deposit for each payment mode with receipts not yet
                // deposited on that desk and day.
                ds.GIAF_ISP_PROV_CAIXA_DEP("93", Dia, out gravou, out erro);
                Assert.Equal((1, ""), (gravou, erro));
                Assert.Equal(new[] { ("BPI", "MB", 20m), ("CGD", "NU", 42.5m) }, ds.getListDepositos("93", Dia).Select(d => (d.CodigoBanco, d.CodigoModoPagamento, d.Valor)).OrderBy(d => d.Item1));
                // A second run finds nothing left to deposit, so it returns 0 and a message naming
                // the desk and the day.
                ds.GIAF_ISP_PROV_CAIXA_DEP("93", Dia, out gravou, out erro);
                Assert.Equal((0, "A caixa 93 não tem recebimentos por depositar em 2093-03-01."), (gravou, erro));
            }
            finally
            {
                LimpaDepositos();
            }
        }

        [Fact]
        public void CashDayIsOpenedClosedReopenedAndValidatedWithItsDocuments()
        {
            var ds = new DSCaixa();
            // The day after the seeded one, so the seeded day's own state is not changed.
            DateTime dia = Dia.AddDays(1);
            try
            {
                ds.AbrirCaixa(2093, 93, dia, Tesoureiro);
                // A day can be opened only once.
                Assert.Contains("já foi aberto", Assert.ThrowsAny<Exception>(() => ds.AbrirCaixa(2093, 93, dia, Tesoureiro)).Message);
                // The desk cannot open the next day while this one is still open.
                Assert.Contains("tem o dia 2093-03-02 por fechar", Assert.ThrowsAny<Exception>(() => ds.AbrirCaixa(2093, 93, dia.AddDays(1), Tesoureiro)).Message);
                // An open day cannot go straight to CAIXA_VALIDADO. It has to be closed first, as
                // the sequence below does.
                Assert.Contains("não pode passar a CAIXA_VALIDADO", Assert.ThrowsAny<Exception>(() => ds.ValidarCaixa(2093, 93, dia, Resp)).Message);
                ds.FecharCaixa(2093, 93, dia, Tesoureiro);
                ds.ReAbrirCaixa(2093, 93, dia, Tesoureiro);
                ds.FecharCaixa(2093, 93, dia, Tesoureiro);
                ds.ValidarCaixa(2093, 93, dia, Resp);
                ds.RevalidarCaixa(2093, 93, dia, Resp, "Depósito corrigido");
                // Each transition adds its own state row, including reopening and revalidation, so
                // the history lists six rows in order.
                Assert.Equal(new[] { "CAIXA_ABERTO", "CAIXA_FECHADO", "CAIXA_REABERTO", "CAIXA_FECHADO", "CAIXA_VALIDADO", "CAIXA_VALIDADO" },
                    ds.getListCaixaEstados("93", dia).Select(e => e.Estado));
                // Attaches an archived document, given by record and document IDs, to the day. The
                // historic entry then shows its record ID.
                ds.InserirCaixaDocumentoGIAF(2093, dia, 1, 93, "reg-rec", "doc-rec", "MAPA_CAIXA", "Mapa de caixa");
                BECaixaHistorico h = ds.getOneHistoricoCaixa(2093, "93", dia);
                Assert.Equal(("CAIXA_VALIDADO", "Tesoureiro Caixa", "Responsável Receita", "reg-rec"), (h.Estado, h.AbertoPorNome, h.ValidadoPorNome, h.ZALREVAN_IdRegisto));
                Assert.Equal("CAIXA_VALIDADO", ds.getLastHistoricoCaixa(2093, "93").Estado);
                Assert.Single(ds.getListHistoricoCaixa(2093, "93", "CAIXA_VALIDADO", null));
                Assert.Equal(new[] { "Mapa de caixa" }, ds.GetListCaixaDocumentos(2093, "93", dia).Select(d => d.DESCRICAODOCUMENTO));
                ds.RemoveCaixaDocumentoGIAF(2093, dia, 1, 93, "reg-rec", "doc-rec");
                Assert.Empty(ds.GetListCaixaDocumentos(2093, "93", dia));
            }
            finally
            {
                // Documents and states are removed before the day rows they belong to. The final
                // check shows no day is left for 2093 on desk 93.
                Exec("DELETE FROM giaf.caixas_documentos WHERE caixa = @v", "93");
                Exec("DELETE FROM giaf.caixas_estados WHERE caixa = @v", "93");
                Exec("DELETE FROM giaf.caixas_dias WHERE caixa = @v", "93");
            }
            Assert.Null(ds.getLastHistoricoCaixa(2093, "93"));
        }

        [Fact]
        public void ClientDebtsAreFoundForTheCashDeskAndSearchedByDimension()
        {
            var caixa = new DSCaixa();
            // For the treasurer, the client's only pending direct-revenue debt is instalment 9302
            // of 61.5 on invoice FT 2093/1.
            BECaixaDivida d = caixa.getListDividasReceitaDireta(2093, "10001", Tesoureiro).Single();
            Assert.Equal((9302, 61.5m, "FT 2093/1", "RECEITA_DIRETA"), (d.ID, d.Valor, d.CodigoDocumentoGIAF, d.TipoMovimento));
            // The revenue manager does not run the cash desk, so the same query returns nothing
            // for that user.
            Assert.Empty(caixa.getListDividasReceitaDireta(2093, "10001", Resp));
            Assert.Equal("Encadernação de teses (2/2)", caixa.getOneDivida(9302, "10001", Tesoureiro).Descricao);
            Assert.True(caixa.getExistReceita("FT 2093/1"));
            Assert.False(caixa.getExistReceita("FT 2093/99"));
            var ds = new DSDividasRecebimentos();
            // Searched by dimension, client text and revenue within January, both instalments of
            // debt 9301 are returned in order.
            var todas = ds.getListDividasRecebimentos(Resp, "CR93", "PRS93", "Papelaria", 9301, null, new DateTime(2093, 1, 1), new DateTime(2093, 1, 31), null, null, null, null);
            Assert.Equal(new[] { 9301, 9302 }, todas.Select(x => x.IdPrestacao));
            Assert.Equal(("Paga", "RC 2093/7", (DateTime?)null), (todas[0].Estado, todas[0].CodigoDocumentoGIAFRecebimento, todas[1].DataPagamento));
            // Filtering by the pending state and the other criteria leaves only the unpaid
            // instalment.
            Assert.Equal(new[] { 9302 }, ds.getListDividasRecebimentos(Resp, null, null, "503504564", 0, 9301, null, null, "teses", "PENDENTE", "12345123456790", "PF 9301").Select(x => x.IdPrestacao));
            Assert.Empty(ds.getListDividasRecebimentos("ninguem", null, null, null, 0, null, null, null, null, null, null, null));
            // The unpaid instalment splits into 50 net and 11.5 VAT (23% of 50), both on the same
            // dimension, adding up to its 61.5.
            Assert.Equal(new[] { ("CR93.PRS93.P2093", 50m), ("CR93.PRS93.P2093", 11.5m) }, ds.getListDividasRecebimentos_Detalhe(9302).Select(x => (x.Dimensoes, x.Valor)));
            Assert.Equal(new[] { "9301" }, ds.getListReceitaFromDividasRecebimentos("CR93", "PRS93").Select(r => r.Codigo));
            Assert.Equal(new[] { "Encadernação", "Fotocópia A4" }, ds.getListReceitaRubricaFromDividasRecebimentos("CR93", "PRS93", 9301).Select(r => r.Descricao));
        }

        [Fact]
        public void RevenueConfigurationOverheadsAndPaymentModeChange()
        {
            var gr = new DSGestaoReceita();
            // With the filters set, the treasurer sees only revenue 9301 on desk 93. With the
            // other filter values both seeded revenues are listed. Resp, as a user without a desk,
            // gets none.
            Assert.Equal(new[] { "9301" }, Col(gr.getList_ReceitabyCaixa("93", true, Tesoureiro, true), "ID"));
            Assert.Equal(new[] { "9301", "9302" }, Col(gr.getList_ReceitabyCaixa("93", null, null, false), "ID"));
            Assert.Empty(gr.getList_ReceitabyCaixa(null, null, Resp, null).Rows);
            Assert.Equal(new[] { "MB", "NU" }, Col(new DSCaixa().getListModosPagamentoGR(9301), "Codigo"));
            Assert.Contains("9302", Col(new DSRubricasFaturacao().getListReceitas(), "ID"));
            Assert.Equal(new[] { "9301", "9302", "9303" }, Col(new DSRubricasFaturacao().getListRubricas(9301), "ID"));
            // 45.555 is charged as 45.56: 10% to CR93.FUN93, the rest stays on the revenue's dimension
            Assert.Equal(new[] { ("CR93.FUN93.P2093", 4.56m), ("CR93.PRS93.P2093", 41m) },
                gr.getOverheadsDimensoes(9301, null, "", null, 45.555m).Select(o => (o.CentroResponsabilidadeDestino + "." + o.SubcentroDestino + "." + o.ContaProjetoDestino, o.Valor)));
            string erro;
            // updateReceitaDireta_ModoPagamento returns an empty string on success and the error
            // message otherwise, so the return value is asserted directly.
            Assert.Equal("", gr.updateReceitaDireta_ModoPagamento("RD 2093/3", "MB", Tesoureiro, out erro));
            try
            {
                Assert.Equal("MB", new DSCaixa().getOneMovimento("93", Dia, "RD 2093/3").CodigoModoPagamento);
                // An unknown mode is refused with a message. A document that is not direct
                // revenue, such as a receipt, is reported as missing or cancelled.
                Assert.Equal("O modo de pagamento XX não existe.", gr.updateReceitaDireta_ModoPagamento("RD 2093/3", "XX", Tesoureiro, out erro));
                Assert.Equal("O documento RC 2093/8 não existe ou está anulado.", gr.updateReceitaDireta_ModoPagamento("RC 2093/8", "MB", Tesoureiro, out erro));
            }
            finally
            {
                // Puts RD 2093/3 back in NU, because the cash and deposit tests expect 42.5 in NU
                // on the seeded day.
                gr.updateReceitaDireta_ModoPagamento("RD 2093/3", "NU", Tesoureiro, out erro);
            }
        }

        [Fact]
        public void BillingItemsAreFoundByRevenueMarketAndErpItem()
        {
            var ds = new DSRubricasFaturacao();
            // The search text "encad" finds the two binding items of revenue 9301.
            Assert.Equal(new[] { "9302", "9303" }, Col(ds.getListRubricasFacturacao("encad", 9301), "Codigo"));
            Assert.Equal(new[] { 9301 }, ds.getListRubricasFacturacaoBE("a4", 9301).Select(r => r.ID));
            BERubricaFaturacao rubrica = ds.getRubricasFacturacao(9301, 9303);
            Assert.Equal(("Encadernações", true, "M99"), (rubrica.DescricaoRubricaGIAF, rubrica.IsentoIva, rubrica.MotivoIsencaoIva));
            Assert.Equal(new[] { "9301", "9302" }, Col(ds.getList_Receitas(9301, true), "ID"));
            Assert.Equal(new[] { "M07", "M99" }, Col(ds.getListMotivosIsencao(), "Codigo"));
            // ERP items for CR93 are returned in the order shown, which is not sorted by code.
            Assert.Equal(new[] { "9302", "9301" }, Col(ds.getListRubricasFacturacao_GIAF(null, "CR93", 10), "CODIGO"));
            Assert.Equal("S", ds.getRubricasFacturacao_GIAF("foto", "CR93", 10, "9301").IvaIncluido);
            Assert.Null(ds.getRubricasFacturacao_GIAF(null, "CR93", 1, "9301"));
        }

        [Fact]
        public void TransferIsMadeChangedValidatedListedAndKeptOnceExecuted()
        {
            var ds = new DSTransferenciaInterna();
            // A transfer of zero is refused with a message asking for a positive value, so no row
            // is made.
            Assert.Contains("positivo", Assert.ThrowsAny<Exception>(() => ds.insertTransferenciaInterna(Transferencia(0m, "zero"), out int nenhuma)).Message);
            ds.insertTransferenciaInterna(Transferencia(150m, "Reforço da reprografia"), out int id);
            try
            {
                BETransferenciaInterna t = ds.getOneTransferenciaInterna(2093, id);
                Assert.Equal((150m, "EMITIDO", "Responsável Receita"), (t.Valor, t.Estado, t.InseridoPor_Nome));
                t.Valor = 175m;
                t.Estado = "CORRIGIDO";
                t.AlteradoPor_Nome = "Gestor Teste";
                t.AlteradoPor = "gestor.teste";
                // Saves the new value, state and editor. The validation steps then move the
                // transfer on.
                ds.updateTransferenciaInterna(t);
                ds.updateTransferenciaInterna_ValidacaoUO(2093, id, "PARA_PROCESSAMENTO_VALIDACAO", "Verba reforçada", "Responsável Receita", Resp);
                // After the unit and the administration validations, the state is
                // PARA_PROCESSAMENTO and Observacoes holds the last note given.
                ds.updateTransferenciaInterna_ValidacaoADM(2093, id, "PARA_PROCESSAMENTO", "Validada", "Gestor Teste", "gestor.teste");
                t = ds.getOneTransferenciaInterna(2093, id);
                Assert.Equal((175m, "PARA_PROCESSAMENTO", "Responsável Receita", "Gestor Teste", "Validada"),
                    (t.Valor, t.Estado, t.AutorizadoUO_Por_Nome, t.AutorizadoADM_Por_Nome, t.Observacoes));
                // The list describes the debited dimension as centre.subcentre.project followed by
                // the centre and subcentre descriptions.
                BETransferenciaInterna_List l = ds.getListTransferenciaInterna(2093, Resp, "CR93", "CR93", "P2093", "P2093", "PARA_PROCESSAMENTO").Single(x => x.ID == id);
                Assert.Equal("CR93.FUN93.P2093 - Serviços de Documentação/Funcionamento", l.DimensaoDebitoDescricao);
                Assert.DoesNotContain(ds.getListTransferenciaInterna(2093, "ninguem", null, null, null, null, null), x => x.ID == id);
                // Once EXECUTADO, the transfer can no longer change state or be removed through
                // the service. That is why the cleanup deletes it with raw SQL.
                ds.updateTransferenciaInterna_AlteraEstado(2093, id, "EXECUTADO", "ERP", "giaf");
                Assert.Contains("já não pode ser alterada", Assert.ThrowsAny<Exception>(() => ds.updateTransferenciaInterna_AlteraEstado(2093, id, "EMITIDO", "Gestor Teste", "gestor.teste")).Message);
                Assert.Contains("não pode ser removida", Assert.ThrowsAny<Exception>(() => ds.deleteTransferenciaInterna(2093, id)).Message);
            }
            finally
            {
                Exec("DELETE FROM verbas.TB_TransferenciasInternas WHERE Ano = 2093 AND ID = @v", id.ToString());
            }
        }

        [Fact]
        public void TransferInsertedByPositionKeepsItsValuesAndNames()
        {
            // The positional insert sent 22 values: the ID second, and neither name.
            var ds = new DSTransferenciaInterna();
            string marca = "Posicional " + Guid.NewGuid();
            // The overload without an out ID gives no way to know the new row's ID, so the marker
            // in the observations is used to find it.
            ds.insertTransferenciaInterna(Transferencia(40m, marca));
            BETransferenciaInterna_List t = ds.getListTransferenciaInterna(2093, Resp, null, null, null, null, null).Single(x => x.Observacoes == marca);
            try
            {
                // Both the inserter and editor names are read back, along with the value and the
                // credited subcentre.
                Assert.Equal((40m, "PRS93", "Responsável Receita", "Responsável Receita"), (t.Valor, t.SubCentroCredito, t.InseridoPor_Nome, t.AlteradoPor_Nome));
            }
            finally
            {
                ds.deleteTransferenciaInterna(2093, t.ID);
            }
            Assert.Null(ds.getOneTransferenciaInterna(2093, t.ID));
        }

        [Fact]
        public void TransferGroupsAndRulesAreMadeFoundAndRemoved()
        {
            var ds = new DSTransferenciaInterna();
            // The group can be looked up by subcentre type or by a centre.subcentre dimension. PRJ
            // has no group until the test adds one.
            Assert.Equal("FUNCIONAMENTO", ds.DaGrupoDoTipoSubcentro(2093, "FUN", null));
            Assert.Equal("RECEITA_PROPRIA", ds.DaGrupoDoTipoSubcentro(2093, null, "CR93.PRS93"));
            Assert.Null(ds.DaGrupoDoTipoSubcentro(2093, "PRJ", null));
            Assert.Contains("GR_DISTR_OVH", Col(ds.getListTipoTransferenciasInternas(), "Codigo"));
            ds.insertGrupoTransferenciaInterna(2093, "PRJ", "PROJETOS");
            try
            {
                Assert.Equal("Projetos", ds.getOneTransferenciaInternaGrupo(2093, "PRJ").TipoSubCentroDescricao);
                Assert.Contains(ds.getListTransferenciaInternaGrupos(), g => g.Ano == 2093 && g.Grupo == "PROJETOS");
                // Adds a rule from FUNCIONAMENTO to PROJETOS on the same project, marked as
                // needing validation. The next checks read it back and find it as the year's only
                // rule.
                ds.insertRegraTransferenciaInterna(2093, "FUNCIONAMENTO", "P2093", "PROJETOS", "P2093", true);
                Assert.True(ds.getOneTransferenciaInternaRegra(2093, "FUNCIONAMENTO", "P2093", "PROJETOS", "P2093").RequerValidacao);
                Assert.Single(ds.getListRegrasTransferenciaInterna(2093));
                ds.deleteRegraTransferenciaInterna(2093, "FUNCIONAMENTO", "P2093", "PROJETOS", "P2093");
                Assert.Null(ds.getOneTransferenciaInternaRegra(2093, "FUNCIONAMENTO", "P2093", "PROJETOS", "P2093"));
            }
            finally
            {
                // Removing the group in finally undoes the insert even if a check fails; the rule
                // was already deleted inside the try.
                ds.deleteGrupoTransferenciaInterna(2093, "PRJ");
            }
            Assert.Null(ds.getOneTransferenciaInternaGrupo(2093, "PRJ"));
        }

        [Fact]
        public void OverheadCorrectionIsMadeInTheCallersTransactionWithinTheDebitedBalance()
        {
            var ds = new DSTransferenciaInterna();
            // Wraps the overhead correction from CR93.PRS93 to CR93.FUN93 so that only the value
            // and the caller's transaction vary. The correction runs in whatever transaction it is
            // given.
            Func<decimal, DbTransaction, int> cria = (valor, trans) => ds.criaTransferenciaInternaParaRetificacaoDeOverheads(2093, "CR93", "Serviços de Documentação",
                "PRS93", "Reprografia", "P2093", "CR93", "Serviços de Documentação", "FUN93", "Funcionamento", "P2093", valor, new DateTime(2093, 3, 31),
                "Correção de overheads", Resp, "Responsável Receita", trans);
            int id;
            using (DbConnection conn = db.CreateConnection())
            {
                conn.Open();
                DbTransaction trans = conn.BeginTransaction();
                id = cria(12.34m, trans);
                // Committing makes the correction visible to the lookups that follow, which use
                // their own connections.
                trans.Commit();
            }
            try
            {
                BETransferenciaInterna_List t = ds.getListTransferenciaInternaDeRetificacaoDeOverheads().Single(x => x.Ano == 2093 && x.ID == id);
                // A correction is created already PARA_PROCESSAMENTO, with the manual overhead
                // distribution type.
                Assert.Equal(("PARA_PROCESSAMENTO", "Distribuição Manual de Overheads", 12.34m), (t.Estado, t.TipoTransferenciasInternasDescricao, t.Valor));
                // CR93.PRS93 holds 1200 less the 12.34 pending
                using (DbConnection conn = db.CreateConnection())
                {
                    conn.Open();
                    DbTransaction trans = conn.BeginTransaction();
                    // The pending 12.34 counts against the debited balance: 1200 − 12.34 = 1187.66
                    // is available. 1187.67 is 0.01 over and throws an exception naming the
                    // dimension, while 1187.66 fits exactly. The rollback discards the accepted
                    // one.
                    Assert.Contains("CR93.PRS93.P2093", Assert.Throws<GestaoVerbasException>(() => cria(1187.67m, trans)).Message);
                    cria(1187.66m, trans);
                    trans.Rollback();
                }
            }
            finally
            {
                using (DbConnection conn = db.CreateConnection())
                {
                    conn.Open();
                    DbTransaction trans = conn.BeginTransaction();
                    // The delete can also run inside a transaction, which is committed here so the
                    // check below sees the row gone.
                    ds.deleteTransferenciaInterna(2093, id, trans);
                    trans.Commit();
                }
            }
            Assert.Null(ds.getOneTransferenciaInterna(2093, id));
        }

        [Fact]
        public void DashboardQueryIsReadAndRunWithItsParameters()
        {
            var ds = new DSConsultasDashboard();
            // The balances query is found among those for the Tecnico profile. Its stored
            // parameter list names the year and the centre.
            BEConsultasDashboard c = ds.getListConsultasDashboard("Tecnico").Single(x => x.SSP == "verbas.SSP_Dashboard_SaldosDimensoes");
            Assert.Equal("@Ano,@CR", ds.getOneConsultasDashboard(c.ID).SSPParametros);
            Assert.Empty(ds.getListConsultasDashboard("Professor"));
            var ti = new DSTransferenciaInterna();
            ti.insertTransferenciaInterna(Transferencia(100m, "Painel"), out int id);
            try
            {
                // Runs the stored procedure for year 2093 and CR93, and reads balances per
                // dimension from the first table returned.
                DataTable saldos = ds.executeConsultasDashboardSSP(c, 2093, null, "CR93", null, 0).Tables[0];
                // The pending 100 transfer lowers FUN93's available balance from 5000 to 4900.
                // PRS93's available balance stays 1200, because the credit is not counted while
                // the transfer is pending.
                Assert.Equal(new[] { ("CR93.FUN93.P2093", 5000m, 4900m), ("CR93.PRS93.P2093", 1200m, 1200m) },
                    saldos.Rows.Cast<DataRow>().Select(r => ((string)r["Dimensao"], (decimal)r["Saldo"], (decimal)r["SaldoDisponivel"])));
            }
            finally
            {
                // Removes the transfer so that the available balances other tests rely on go back
                // to their seeded values.
                ti.deleteTransferenciaInterna(2093, id);
            }
        }
    }
}
