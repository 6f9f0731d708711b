/*
 * Integration tests drive the DS data-access classes for order notes, purchase-order proposals
 * (PNE), payment authorisation requests and ACD data against a shared database. That database is
 * reached through the static db and Command members imported from BudgetDatabase. Each test reads
 * seeded rows of year Ano, changes them through the DS classes and checks the effect by reading
 * back, often with raw SQL. The helpers Valores, Historico and Executa cover checks and cleanup
 * the DS classes do not return or offer. The try/finally blocks undo what a test created, so later
 * tests find the seed unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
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
    /// Purchase orders, PNEs, payment authorisations and ACD data (005 DS classes) on the sifumgv
    /// database, over the 2092 seed of 090_notas_encomenda_acd.sql (requests 2092/1-4, notes 2092/1-2,
    /// expenses 2092/1-3, ACD processes 2092/5, 6 and 8); what a test makes it removes again. The ERP's
    /// orders are giaf.notas_encomenda; e-mail goes to the SMTP stand-in of the settings.
    /// </summary>
    public class BudgetOrdersPaymentsAcdTests
    {
        /// <summary>
        /// Every DS call passes this year, so the tests touch only the seed rows of that year and
        /// the rows they create in it.
        /// </summary>
        private const short Ano = 2092;
        /// <summary>
        /// User written on inserts, history and logs, and the login the access filters are checked
        /// against; the visibility assertions depend on what the seed lets this login see.
        /// </summary>
        private const string Login = "encomendas.enc";

        /// <summary>The first column of the rows sql selects by @v, as text.</summary>
        private static string[] Valores(string sql, string v)
        {
            // Only the first table of the result is read. An empty result gives an empty array,
            // which the tests use to assert that no log rows exist. Convert.ToString turns DBNull
            // into an empty string rather than null.
            return db.ExecuteDataSet(Command(sql, v)).Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).ToArray();
        }

        /// <summary>
        /// Builds a new, unsaved note for the seed year. ID is left at its default, so callers
        /// either assign it from GetNumNE or let insertNotasEncomendaComHistorico give one out.
        /// </summary>
        private static BENotasEncomenda Nota()
        {
            // ValorTotal 184.5 and supplier code 10001 are the values the first test reads back
            // after insert.
            return new BENotasEncomenda { Ano = Ano, Data = new DateTime(2092, 4, 1), FornecedorCodigo = "10001", FornecedorNIF = "503504564",
                FornecedorNome = "Papelaria Central, Lda.", LocalEntregaFatura = "Tesouraria, Edifício 2", ValorTotal = 184.5m, Utilizador = Login, FornecedorNacional = "S" };
        }

        /// <summary>
        /// Flattens each history entry of an expense request to "Estado:MotivoEstado". Tests take
        /// the last element as the entry their own action wrote.
        /// </summary>
        private static string[] Historico(int idPedido)
        {
            // The history is looked up by year and request id, not by note, so callers pass the
            // request a note orders.
            return new DSPedidosDespesaHistorico().getListPedidosDespesaHistorico(Ano, idPedido).Select(h => h.Estado + ":" + h.MotivoEstado).ToArray();
        }

        /// <summary>
        /// Runs parameterless SQL and discards any result. It is used only in finally blocks, for
        /// cleanup no DS method provides.
        /// </summary>
        private static void Executa(string sql)
        {
            db.ExecuteNonQuery(db.GetSqlStringCommand(sql));
        }

        [Fact]
        public void OrderNoteIsAddedReadChangedAndRemoved()
        {
            // A year with no notes yields 1, so the next note number is counted per year and
            // starts at 1.
            var ds = new DSNotasEncomenda();
            Assert.Equal(1, ds.GetNumNE(2000));
            BENotasEncomenda n = Nota();
            n.ID = ds.GetNumNE(Ano);
            try
            {
                ds.insertNotasEncomenda(n);
                BENotasEncomenda lida = ds.getOneNotasEncomenda(n.ID, Ano);
                // A new note starts with Email_Enviado false and Disponibilizada null; null stands
                // apart from false here.
                Assert.Equal(new object[] { "10001", 184.5m, false, null }, new object[] { lida.FornecedorCodigo, lida.ValorTotal, lida.Email_Enviado, lida.Disponibilizada });
                lida.NumeroCompromisso = "CMP 2092/99";
                lida.DataCompromisso = new DateTime(2092, 4, 2);
                ds.updateNotasEncomenda(lida);
                // Disponibilizada is set by its own method, not by updateNotasEncomenda, so the
                // reread must show both changes.
                ds.updateNotasEncomenda_UpdateDisponibilizada(Ano, n.ID, true);
                lida = ds.getOneNotasEncomenda(n.ID, Ano);
                Assert.True(lida.NumeroCompromisso == "CMP 2092/99" && lida.DataCompromisso == new DateTime(2092, 4, 2) && lida.Disponibilizada == true);
                Assert.Equal(n.ID + 1, ds.GetNumNE(Ano));
                Assert.Equal("Contabilidade, Edifício 1", ds.getSugestaoLocalEContatoFinanceiro(Ano, 1).Morada);
                // a note the login may see only once it orders a request the login may see
                Assert.Empty(ds.getNotasEncomenda_AcessoDIM(Ano, Login, "", 0, "CMP 2092/99", "", null).Rows);
                // A login that sees no request still gets the note when given the
                // OperadorContabilidade role, so the role widens access beyond the request rule
                // above.
                Assert.Single(ds.getNotasEncomenda_AcessoDIM(Ano, "ninguem.enc", "OperadorContabilidade", 0, "CMP 2092/99", "", null).Rows);
                // With an empty commitment filter, the VERBAS scope and true, only seed note 1
                // comes back for this login. Single fails if the new note or any other row also
                // matches.
                DataRow r = ds.getNotasEncomenda_AcessoDIM(Ano, Login, "", 0, "", "VERBAS", true).Rows.Cast<DataRow>().Single();
                Assert.Equal(new object[] { 1, "NE 2092/1", "CMP 2092/1", "Papelaria Central, Lda." }, new[] { r["ID"], r["NE"], r["NC"], r["Forn"] });
                Assert.Equal("K7Q2M9XA", ds.getOneNotasEncomenda_Com_CodigoConsultaOnline(1, Ano).CodigoConsultaOnline);
                Assert.Null(ds.getOneNotasEncomenda_Com_CodigoConsultaOnline(n.ID, Ano).CodigoConsultaOnline);
                // Deletion is checked here, and the finally block deletes again in case an
                // assertion failed first. The test therefore relies on deleting an absent note not
                // throwing.
                ds.deleteNotasEncomenda(Ano, n.ID);
                Assert.Null(ds.getOneNotasEncomenda(n.ID, Ano));
            }
            finally
            {
                ds.deleteNotasEncomenda(Ano, n.ID);
            }
        }

        [Fact]
        public void OrderNoteIsPlacedInTheErpWithItsRequestsAndCancelledThere()
        {
            var ds = new DSNotasEncomenda();
            BENotasEncomenda n = Nota();
            int id = 0;
            try
            {
                // Inserts the note, links it to request 1 and writes history in one call,
                // returning the id through out. If the call throws, id stays 0 and the finally
                // block skips cleanup.
                ds.insertNotasEncomendaComHistorico(n, Login, new List<int> { 1 }, out id);
                string erro;
                // Places the order in the ERP under the given supplier code. Success is signalled
                // by an empty erro. The returned row carries state EMITIDA_NE, the local id as
                // NUM_PED_GV and today as the commitment date.
                GIAFNotaEncomenda g = ds.ProcessaNotaEncomendaGIAF_ComCodigoFornecedor(Ano, id, "10001", Login, out erro);
                Assert.Equal(new object[] { "", "EMITIDA_NE", id, "10001", DateTime.Today }, new object[] { erro, g.ESTADO, g.NUM_PED_GV, g.CODIGOFORNECEDOR, g.DATACOMPROMISSO });
                Assert.StartsWith("NE 2092/", g.NOTAENCOMENDA);
                Assert.Contains(ds.getNotasEncomenda_ByIDPDSP(1, Ano), x => x.ID == id);
                Assert.Equal(new[] { 1 }, ds.getPedidosDespesa_ByNE(id, Ano).Select(p => p.ID));
                // Filtering by request 1, the supplier NIF, the dimension codes and the VERBAS
                // scope leaves just the new note. PedidoCompromisso shows the request as year/id,
                // and NotaEncomenda shows the note as year/id.
                Get_NotasEncomenda l = ds.getNotasEncomendaLst(1, Ano, "503504564", "", "CR94", "FUN94", false, false, "VERBAS").Single();
                Assert.Equal(new object[] { id, "2092/1", "2092/" + id, false }, new object[] { l.ID, l.PedidoCompromisso, l.NotaEncomenda, l.DespesaCentralizada });
                // With request 0, null filters and the flag true, only seed notes 1 and 2 are
                // listed, so the new note is excluded under that flag.
                Assert.Equal(new[] { 1, 2 }, ds.getNotasEncomendaLst(0, Ano, null, null, null, null, null, true, null).Select(x => x.ID));

                // The ERP-issued note number, commitment and date are written onto the local note,
                // as a caller would after placing it, before the cancel below reads it back.
                BENotasEncomenda ne = ds.getOneNotasEncomenda(id, Ano);
                ne.NumeroNotaEncomenda = g.NOTAENCOMENDA;
                ne.NumeroCompromisso = g.NUMEROCOMPROMISSO;
                ne.DataCompromisso = g.DATACOMPROMISSO;
                ds.updateNotasEncomenda(ne);
                // Log rows are keyed by text of the form "IDNE = year.id". They are counted now so
                // the cancel can be shown to add exactly one.
                int logs = Valores("SELECT Operacao FROM logging.Logs WHERE Tabela = 'NE' AND Chave = @v", "IDNE = 2092." + id).Length;
                bool erroZalreVan;
                // Cancelling marks the ERP order ANULADA_NE, removes the local note and its link
                // to request 1, and logs once. erroZalreVan false means the call reported no such
                // error.
                ds.deleteNotaEncomenda(ds.getOneNotasEncomenda(id, Ano), out erroZalreVan, Login, "Gestor de Encomendas");
                Assert.False(erroZalreVan);
                Assert.Equal("ANULADA_NE", ds.getNotaEncomendaGIAF(Ano, "2092." + id).ESTADO);
                Assert.Null(ds.getOneNotasEncomenda(id, Ano));
                Assert.DoesNotContain(ds.getNotasEncomenda_ByIDPDSP(1, Ano), x => x.ID == id);
                Assert.Equal(logs + 1, Valores("SELECT Operacao FROM logging.Logs WHERE Tabela = 'NE' AND Chave = @v", "IDNE = 2092." + id).Length);
            }
            finally
            {
                // Cleanup goes through a database function given year and id, and runs only when
                // the insert handed out an id.
                if (id > 0)
                    Executa("SELECT verbas.DSP_TB_NotasEncomendaComLinhas(2092, " + id + ")");
            }
        }

        [Fact]
        public void ACancelTheErpRefusesKeepsTheNoteAndLogsNothing()
        {
            var ds = new DSNotasEncomenda();
            bool erroZalreVan;
            // the ERP's order of note 2092/1 has an invoice
            Exception e = Assert.Throws<Exception>(() => ds.deleteNotaEncomenda(ds.getOneNotasEncomenda(1, Ano), out erroZalreVan, Login, "Gestor de Encomendas"));
            Assert.Contains("A encomenda 2092.1 tem faturas lançadas no ERP e não pode ser anulada.", e.Message);
            Assert.Equal("EMITIDA_NE", ds.getNotaEncomendaGIAF(Ano, "2092.1").ESTADO);
            Assert.Equal(new[] { 2 }, ds.getPedidosDespesa_ByNE(1, Ano).Select(p => p.ID));
            Assert.Empty(Valores("SELECT Operacao FROM logging.Logs WHERE Tabela = 'NE' AND Chave = @v", "IDNE = 2092.1"));
            // placing an order twice, and cancelling one the ERP does not have, are refused too
            string erro;
            // Creating an ERP order whose key already exists reports through erro instead of
            // throwing, and names the existing note number.
            ds.CriaNotaEncomendaGIAF_ComCodigoFornecedor("2092.1", "10001", Login, out erro);
            Assert.Equal("A encomenda 2092.1 já existe no ERP (NE 2092/1).", erro);
            // Removing an ERP order with an unknown key likewise reports through erro.
            ds.RemoveNotaEncomendaGIAF("2092.98", "503504564", Login, out erro, DateTime.Today);
            Assert.Equal("A encomenda 2092.98 não existe no ERP.", erro);
        }

        [Fact]
        public void OrderNoteIsEmailedToTheSupplierAndTheMessageArchived()
        {
            NameValueCollection settings = ConfigurationManager.AppSettings;
            // The mail folder named in the settings is resolved under the temp path. The test
            // looks for the .eml file the mail server writes there.
            string folder = Path.Combine(Path.GetTempPath(), settings["SMTPMailFolder"]);
            // A fresh Guid in the subject picks this test's message out of any other files in the
            // folder.
            string subject = "Nota de encomenda NE 2092/1 " + Guid.NewGuid();
            var ds = new DSNotasEncomenda();
            string erroZalreVan;
            // Sends note 1 of the seed year. Errors come back through erroZalreVan, and the
            // returned note already reflects the sent state.
            BENotasEncomenda o = ds.SendEmail(Login, "Gestor de Encomendas", 1, Ano, new[] { "geral@papelaria.test" }, "geral@papelaria.test", "Segue a nota.",
                "Financeiros", "financeiros@um.test", "arquivo@um.test", subject, settings["SMTPHost"], int.Parse(settings["SMTPPort"]), out erroZalreVan);
            Assert.Equal("", erroZalreVan);
            // Single throws if no file, or more than one file, contains the subject.
            string file = Directory.GetFiles(folder, "*.eml").Single(f => File.ReadAllText(f).Contains(subject));
            string message = File.ReadAllText(file);
            // The file is removed before the assertions run, so a failing check does not leave it
            // in the folder.
            File.Delete(file);
            // The attached PDF is named from year and id, giving NE_2092_1 for note 1.
            Assert.Contains("NE_2092_1.pdf", message);
            BENotasEncomenda lida = ds.getOneNotasEncomenda(1, Ano);
            Assert.True(o.Email_Enviado && lida.Email_Enviado && lida.Email_EnviadoPara == "geral@papelaria.test" && lida.Email_EnviadoPorNome == "Gestor de Encomendas");
            Assert.Equal("NOTA_ENCOMENDA_ENVIO_EMAIL:<b>Fornecedor:</b> Papelaria Central, Lda.<br/><b>Para:</b> geral@papelaria.test", Historico(2).Last());
            // The archived message is stored as an EMAILNE document under the note's record. ORDER
            // BY n DESC makes First() the newest entry.
            Assert.Contains("Email_NE20921_", Valores("SELECT nome FROM gd.documentos WHERE registo = 'REG-NE-92-1' AND tipo = @v ORDER BY n DESC", "EMAILNE").First());
            // a note with no document in the document management is not sent
            ds.SendEmail(Login, "Gestor de Encomendas", 2, Ano, new[] { "geral@papelaria.test" }, "geral@papelaria.test", "Segue a nota.",
                "Financeiros", "financeiros@um.test", "arquivo@um.test", subject, settings["SMTPHost"], int.Parse(settings["SMTPPort"]), out erroZalreVan);
            // Note 2 has no document in document management. The send fails with this message and
            // Email_Enviado stays false.
            Assert.StartsWith("Não foi possível encontrar o documento na Gestão Documental.", erroZalreVan);
            Assert.False(ds.getOneNotasEncomenda(2, Ano).Email_Enviado);
        }

        [Fact]
        public void PurchaseOrderProposalIsCopiedFromItsRequestWithItsTotals()
        {
            var ds = new DSPedidosDespesa_PNE();
            var dsL = new DSPedidosDespesaLinhas_PNE();
            try
            {
                // Request 1 starts with no saved PNE.
                Assert.False(ds.existePedidoDespesa_PNE(Ano, 1));
                // Without a saved PNE, the fallback builds one from the request with ID 0 and the
                // request's totals of 150 net and 184.5 gross.
                BEPedidosDespesa_PNE f = ds.getOnePedidosDespesa_PNE_FallbackPD(Ano, 1);
                Assert.Equal(new object[] { 0, "10001", "S", 150m, 184.5m }, new object[] { f.ID, f.FornecedorCodigoFornecedor, f.FornecedorNacional, f.TotalSemIVA, f.TotalComIVA });
                // Index 1 is the request's second line, the toner, whose id keys the PNE line
                // override below.
                BEPedidosDespesaLinha toner = new DSPedidosDespesaLinha().getListPedidoDespesaLinha(1, Ano)[1];
                // Only the toner is overridden, at 2 × 40 = 80 net plus 18.4 VAT = 98.4. The other
                // lines are copied from the request. The totals become 130 net and 159.9 gross:
                // the paper line's 50 net and 61.5 gross, plus the toner.
                ds.createPedidoDespesa_PNE(Ano, 1, "10001", "compras@papelaria.test", new BEPedidosDespesaLinhas_PNE(toner.ID, "Toner preto", 2, 40, 80, 18.4m, 98.4m));
                // A second PNE for the same request is refused with GestaoVerbasException.
                Assert.Throws<GestaoVerbasException>(() => ds.createPedidoDespesa_PNE(Ano, 1, "10001", "compras@papelaria.test"));
                BEPedidosDespesa_PNE pne = ds.getOnePedidosDespesa_PNE(Ano, 1);
                Assert.Equal(new object[] { "503504564", "S", "compras@papelaria.test", 130m, 159.9m },
                    new object[] { pne.FornecedorNIF, pne.FornecedorNacional, pne.EmailAUsar, pne.TotalSemIVA, pne.TotalComIVA });
                // Once a PNE is saved, the fallback returns it instead of building one.
                Assert.Equal(pne.ID, ds.getOnePedidosDespesa_PNE_FallbackPD(Ano, 1).ID);
                // PNE_TotalCabimentado keeps the request's committed amount. The toner shows 98.40
                // against 123.00, while the paper, left unchanged, matches at 61.50.
                Assert.Equal(new[] { "Papel A4 (92):61.50:61.50:AUTORIZADA", "Toner preto:98.40:123.00:AUTORIZADA" },
                    dsL.getListPedidosDespesaLinhas_PNE(Ano, 1).Select(l => l.PNE_Descricao + ":" + l.PNE_Total + ":" + l.PNE_TotalCabimentado + ":" + l.Estado));
                Assert.Equal(new[] { 1 }, ds.getListPedidosDespesa_PNE_ByFornecedor(Ano, "10001", "VERBAS", Login, null).Select(p => p.ID));
                Assert.Equal(new[] { "compras@papelaria.test", "encomendas@papelaria.test" }, ds.GetEmailsFromPNEs_ByLoginFornecedor(Ano, Login, "10001"));

                // The toner line is reloaded by its request-line id, so a line's request-line id
                // finds its PNE line.
                BEPedidosDespesaLinhas_PNE linha = dsL.getOnePedidosDespesaLinhas_PNE_ByIDLinhaPDSP(toner.ID);
                linha.PNE_PrecoLiquido = 100;
                linha.PNE_Total = 123;
                // Updating a line through its header recomputes the header totals. The toner goes
                // back to 100 net and 123 gross, giving 50 + 100 = 150 and 61.5 + 123 = 184.5.
                dsL.updatePedidosDespesaLinhas_PNE_ByIDLinhaCAB(linha, pne.ID);
                pne = ds.getOnePedidosDespesa_PNE(pne.ID);
                Assert.True(pne.TotalSemIVA == 150m && pne.TotalComIVA == 184.5m);
                // Returning the PNE stores the note on the PNE, sets the request's commitment
                // state to NAO_AUTORIZADO and adds a history entry prefixed "DFP: ".
                ds.DevolvePNE_DFP(Ano, 1, Login, "Falta o orçamento");
                Assert.Equal("Falta o orçamento", ds.getOnePedidosDespesa_PNE(pne.ID).NotaDevolucaoDFP);
                Assert.Equal("NAO_AUTORIZADO", new DSPedidosDespesa().getOnePedidosDespesa(1, Ano).EstadoPedidoCompromisso);
                Assert.Equal("NAO_AUTORIZADO:DFP: Falta o orçamento", Historico(1).Last());
                pne = ds.getOnePedidosDespesa_PNE(pne.ID);
                pne.EmailAUsar = "vendas@papelaria.test";
                ds.updatePedidosDespesa_PNE(pne);
                Assert.Contains(ds.getListPedidosDespesa_PNE(), x => x.ID == pne.ID && x.EmailAUsar == "vendas@papelaria.test" && x.TotalComIVA == 184.5m);
                BEPedidosDespesaLinhas_PNE papel = dsL.getListPedidosDespesaLinhas_PNE(Ano, 1)[0];
                papel.PNE_Descricao = "Papel A4 reciclado";
                dsL.updatePedidosDespesaLinhas_PNE(papel);
                Assert.Equal("Papel A4 reciclado", dsL.getOnePedidosDespesaLinhas_PNE(papel.ID).PNE_Descricao);
                // After deleting the paper line, only the toner line remains under request 1.
                dsL.deletePedidosDespesaLinhas_PNE(papel.ID);
                Assert.Equal(new[] { "Toner preto" }, dsL.getListPedidosDespesaLinhas_PNE(Ano, 1).Select(l => l.PNE_Descricao));

                // the PNE of the request note 2092/1 orders
                Assert.Equal(new[] { "2:246.00" }, ds.getListPedidosDespesa_PNE_LinhasNE(Ano, 1).Select(p => p.ID + ":" + p.TotalComIVA));
                Assert.Equal(new[] { "Cadeira (92)" }, dsL.getListPedidosDespesaLinhas_PNE_ByIDNE(Ano, 1).Select(l => l.PNE_Descricao));
            }
            finally
            {
                // The PNE is found again by request rather than through the try's variable,
                // because an assertion may fail before that variable is set.
                BEPedidosDespesa_PNE pne = ds.getOnePedidosDespesa_PNE(Ano, 1);
                if (pne != null)
                    ds.deletePedidosDespesa_PNE(pne.ID);
                // DevolvePNE_DFP changed the request's state, which deleting the PNE does not
                // restore, so the seed value is written back directly.
                Executa("UPDATE verbas.TB_PedidosDespesa SET EstadoPedidoCompromisso = 'PENDENTE' WHERE Ano = 2092 AND ID = 1");
            }
            // After cleanup no PNE line is left for the toner's request line, so deleting the PNE
            // removed its lines.
            Assert.Null(dsL.getOnePedidosDespesaLinhas_PNE_ByIDLinhaPDSP(new DSPedidosDespesaLinha().getListPedidoDespesaLinha(1, Ano)[1].ID));
        }

        [Fact]
        public void PaymentAuthorisationRequestCarriesItsExpensesAndIsGrantedForAll()
        {
            var ds = new DSPedidosAutorizacaoPagamento();
            var dsD = new DSDespesas_PedidosAutorizacaoPagamento();
            // An id argument of 0 selects expenses not yet in a request. Unit EENG with dimension
            // CR94 gives expenses 1 and 2, both AUTORIZACAO_POR_SOLICITAR.
            List<BEDespesas_PedidosAutorizacaoPagamento_ComInfoDESP> pendentes = dsD.getListDespesasAutorizacaoSuperiorPagamento(Ano, "EENG", "CR94", "", "", 0);
            Assert.Equal(new[] { "1:FT 92/1:AUTORIZACAO_POR_SOLICITAR", "2:DOC ACD 92/5:AUTORIZACAO_POR_SOLICITAR" },
                pendentes.Select(d => d.IDDESP + ":" + d.NumeroDoc + ":" + d.EstadoAutorizacaoSuperiorPagamento));
            Assert.Empty(dsD.getListDespesasAutorizacaoSuperiorPagamento(Ano, "SAS", "", "", "", 0));
            // The last text filter matches on a name and keeps only expense 2.
            Assert.Equal(new[] { 2 }, dsD.getListDespesasAutorizacaoSuperiorPagamento(Ano, "", "", "", "Sousa", 0).Select(d => d.IDDESP));
            // p.ID stays 0 until criaPedidosAutorizacaoPagamento assigns it, which the finally
            // block checks before deleting.
            var p = new BEPedidosAutorizacaoPagamento { Ano = Ano, Descricao = "Despesas de março", Data = DateTime.Now, Login = Login, CodigoUnidade = "DSI" };
            try
            {
                // the expenses are marked on the request's own transaction
                ds.criaPedidosAutorizacaoPagamento(p, pendentes);
                Assert.Equal("AUTORIZACAO_SOLICITADA", ds.getOnePedidosAutorizacaoPagamento(p.ID).EstadoAutorizacaoSuperiorPagamento);
                Assert.Equal(new[] { "1:Despesas de março", "2:Despesas de março" },
                    dsD.getListDespesasAutorizacaoSuperiorPagamento(Ano, "", "", "", "", p.ID).Select(d => d.IDDESP + ":" + d.DescricaoEnvioAutorizacao));
                // With both expenses now tied to the request, none are left pending.
                Assert.Empty(dsD.getListDespesasAutorizacaoSuperiorPagamento(Ano, "", "", "", "", 0));
                Assert.Equal(2, dsD.getDataTableDespesasAutorizacaoSuperiorPagamento(p.ID).Rows.Count);

                // the state is kept by name, for the request and each of its expenses
                ds.UpdateEstadoTodosPedidosAutorizacaoPagamento(p.ID, Globals.EstadosAutorizacaoSuperiorPagamento.AUTORIZACAO_CONCEDIDA);
                // The request is listed under the new state for this login.
                Assert.Contains(ds.getListPedidosAutorizacaoPagamento(Ano, Login, "AUTORIZACAO_CONCEDIDA"), x => x.ID == p.ID);
                Assert.All(new[] { 1, 2 }, id => Assert.Equal("AUTORIZACAO_CONCEDIDA:" + p.ID,
                    dsD.getOneDespesas_PedidosAutorizacaoPagamento(Ano, id).EstadoAutorizacaoSuperiorPagamento + ":" + dsD.getOneDespesas_PedidosAutorizacaoPagamento(Ano, id).IDPedidoAutorizacaoSuperiorPagamento));
                BEPedidosAutorizacaoPagamento lido = ds.getOnePedidosAutorizacaoPagamento(p.ID);
                lido.Descricao = "Despesas de março (CG)";
                ds.updatePedidosAutorizacaoPagamento(lido);
                Assert.Equal("Despesas de março (CG)", ds.getOnePedidosAutorizacaoPagamento(p.ID).Descricao);
            }
            finally
            {
                if (p.ID > 0)
                    ds.deletePedidosAutorizacaoPagamento(p.ID);
            }
            Assert.Null(ds.getOnePedidosAutorizacaoPagamento(p.ID));
            Assert.Equal(2, dsD.getListDespesasAutorizacaoSuperiorPagamento(Ano, "", "", "", "", 0).Count);
        }

        [Fact]
        public void ExpenseIsPutUpForTheAuthorisationAndRefused()
        {
            var ds = new DSDespesas_PedidosAutorizacaoPagamento();
            try
            {
                // lanca_Despesas_PedidosAutorizacaoPagamento works inside a caller-owned
                // transaction, and its row is visible to the reads below only after Commit. If the
                // call throws before Commit, the connection is disposed without committing.
                using (DbConnection conn = db.CreateConnection())
                {
                    conn.Open();
                    DbTransaction trans = conn.BeginTransaction();
                    ds.lanca_Despesas_PedidosAutorizacaoPagamento(Ano, 3, trans);
                    trans.Commit();
                }
                BEDespesas_PedidosAutorizacaoPagamento d = ds.getOneDespesas_PedidosAutorizacaoPagamento(Ano, 3);
                // A newly put-up expense waits as AUTORIZACAO_POR_SOLICITAR with request id 0.
                Assert.Equal(new object[] { "AUTORIZACAO_POR_SOLICITAR", 0 }, new object[] { d.EstadoAutorizacaoSuperiorPagamento, d.IDPedidoAutorizacaoSuperiorPagamento });
                // Refusing moves expense 3 to AUTORIZACAO_NAO_CONCEDIDA, which the state-filtered
                // list then finds.
                ds.naoAutorizaDespesas_PedidosAutorizacaoPagamento(Ano, 3);
                Assert.Contains(ds.getListDespesas_PedidosAutorizacaoPagamento("AUTORIZACAO_NAO_CONCEDIDA"), x => x.Ano == Ano && x.ID == 3);
                d.EstadoAutorizacaoSuperiorPagamento = "OFICIO_INSERIDO";
                // The update writes whatever state the object holds, here one outside the
                // authorisation flow.
                ds.updateDespesas_PedidosAutorizacaoPagamento(d);
                Assert.Equal("OFICIO_INSERIDO", ds.getOneDespesas_PedidosAutorizacaoPagamento(Ano, 3).EstadoAutorizacaoSuperiorPagamento);
            }
            finally
            {
                ds.deleteDespesas_PedidosAutorizacaoPagamento(Ano, 3);
            }
            Assert.Null(ds.getOneDespesas_PedidosAutorizacaoPagamento(Ano, 3));
        }

        [Fact]
        public void PendingAcdHeadersShowTheirNoteExpenseAmendmentAndCharges()
        {
            var ds = new DSAjudasCustoPendentesParaDespesa();
            // Empty filters list every pending ACD header as year/ACD number, then request id,
            // then header number.
            List<BEAjudasCustoPendentesParaDespesa> todas = ds.getListAjudasCustoPendentesParaDespesa(Ano, "", "", "");
            Assert.Equal(new[] { "2092/5:3:1", "2092/6:3:2", "2092/8:4:1" }, todas.Select(a => a.AnoACD + "/" + a.NumeradorACD + ":" + a.IDPDSP + ":" + a.NumeradorCabecalho));
            BEAjudasCustoPendentesParaDespesa a5 = todas[0];
            // ACD 5 is linked to note 2 and expense 2 with an issued expense, and carries
            // amendment 2092/6. PodeCriarResumoDespesa is false.
            Assert.Equal(new object[] { "NE 2092/2", 2, true, 2, "2092/6", false, "REG-DESP-92-2", "Ana Sousa", "ENCERRADO" },
                new object[] { a5.ReferenciaNE, a5.IDNotaEncomenda, a5.DespesaEmitida, a5.IDDESP, a5.AnoAditamento + "/" + a5.NumeradorAditamento,
                    a5.PodeCriarResumoDespesa, a5.ZalreVanRegisto, a5.NomeFornecedor, a5.EstadoACD });
            // ACD 6 is itself an amendment, and ACD 8 has no note, signalled by IDNotaEncomenda 0.
            Assert.True(todas[1].IsAditamento && todas[2].IDNotaEncomenda == 0);
            Assert.Equal(new[] { 8 }, ds.getListAjudasCustoPendentesParaDespesa(Ano, "Porto", "EMITIDAS", "").Select(a => a.NumeradorACD));
            Assert.Equal(new[] { 5 }, ds.getListAjudasCustoPendentesParaDespesa(Ano, "", "", "COM").Select(a => a.NumeradorACD));
            // The PENDENTES filter finds nothing in the seed.
            Assert.Empty(ds.getListAjudasCustoPendentesParaDespesa(Ano, "", "PENDENTES", ""));
            // By expense 2, headers 1 and 2 are returned, in that order.
            Assert.Equal(new[] { 1, 2 }, ds.getListAjudasCustoPendentesParaDespesa_IDDESP(Ano, 2).Select(a => a.NumeradorCabecalho));
            Assert.Equal(new[] { 5, 6 }, ds.getListAjudasCustoPendentesParaDespesa_IDNE(Ano, 2).Select(a => a.NumeradorACD));
            Assert.True(ds.existemComprovativosACDParaDESP(Ano, 2) && !ds.existemComprovativosACDParaDESP(Ano, 1));

            // Charges of request 3, header 1: 90 + 40 + 60 committed across three lines.
            List<BEAjudasCustoPendentesParaDespesa_Detalhe> encargos = ds.getListAjudasCustoPendentesParaDespesa_Detalhe(Ano, 3, 1);
            Assert.Equal(new[] { "Ajudas de custo - Lisboa (92):90.00", "Transporte - Lisboa (92):40.00", "Alojamento - Lisboa (92):60.00" },
                encargos.Select(e => e.Descricao + ":" + e.ValorComprometido));
            // Dimensao joins the two dimension codes with a dot.
            Assert.All(encargos, e => Assert.Equal("CR94.FUN94", e.Dimensao));
            Assert.Equal(4, ds.getListAjudasCustoPendentesParaDespesa_Detalhe_IDNE(Ano, 2).Count);
            BEAjudasCustoPendentesParaDespesa_Detalhe_Comprovativo c = ds.getListAjudasCustoPendentesParaDespesa_Detalhe_Comprovativos(encargos[0].IDEncargo).Single();
            Assert.Equal(new object[] { "Fatura de alojamento", "hotel.pdf", 5 }, new object[] { c.DescricaoTipoComprovativoVerbas, c.NomeFicheiroOriginal, c.NumeradorACD });

            // a charge the unit counts must be in the expense: the lodging is in no supplier document
            string msg;
            // With no supplier documents the check fails. The message names only the lodging
            // charge, the one marked to be counted by the unit.
            Assert.False(ds.VerificaSeComprovativoExisteNasLinhasDespesa(Ano, 2, new List<BEDespesaDocumento_ComListaLinhas>(), out msg));
            Assert.Equal("O comprovativo referente a Alojamento - Lisboa (92) está marcado para ser considerado pela Unidade e não está incluído na Despesa", msg);
            // A document line pointing at the lodging charge's request line is enough to pass the
            // check.
            var doc = new BEDespesaDocumento_ComListaLinhas { LinhasDocumento = new List<BEDespesaDocumentoLinha> { new BEDespesaDocumentoLinha { IDPedidoDespesaLinha = encargos[2].IDLinhaPDSP } } };
            Assert.True(ds.VerificaSeComprovativoExisteNasLinhasDespesa(Ano, 2, new List<BEDespesaDocumento_ComListaLinhas> { doc }, out msg));
            // The per-diem line already appears in a document line found by its request line id.
            Assert.Equal(new[] { "Ajudas de custo - Lisboa (92):90.00" },
                new DSDespesaDocumentoLinha().getListDespesaDocumentoLinha_ByIDPedidoDespLinha(encargos[0].IDLinhaPDSP).Select(l => l.Descricao + ":" + l.Valor));
        }

        [Fact]
        public void ProofsOfAnAcdRequestAreKeptPerExpenseLineAndFinalised()
        {
            var ds = new DSComprovativosACD();
            // Proofs of request 3 are listed per expense line. The second line has none saved, so
            // it shows ValorComprovado 0 and empty remarks.
            List<BEComprovativosACD> lista = ds.getListComprovativosACD(Ano, 3);
            Assert.Equal(new[] { "Ajudas de custo - Lisboa (92):90.00:85.00:Recibo do hotel", "Transporte - Lisboa (92):40.00:0:" },
                lista.Select(c => c.DescricaoDDL + ":" + c.ValorAcordado + ":" + c.ValorComprovado + ":" + c.Observacoes));
            Assert.Equal(-1, lista[1].IDComp);
            BEComprovativosACD novo = lista[1];
            novo.ValorComprovado = 40;
            novo.Observacoes = "Bilhete de comboio";
            try
            {
                ds.insertComprovativosACD(novo, DateTime.Now, Login, "Gestor de Encomendas");
                BEComprovativosACD c = ds.getListComprovativosACD(Ano, 3)[1];
                Assert.True(c.IDComp > 0 && c.ValorComprovado == 40m && c.Dimensao == "CR94.FUN94");
                c.ValorComprovado = 38.5m;
                ds.updateACD_Comprovativos(c, DateTime.Now, Login, "Gestor de Encomendas");
                Assert.Equal(38.5m, ds.getListComprovativosACD(Ano, 3)[1].ValorComprovado);
                // Finalising with true sets CabimentoComprovado on every proof of request 3. The
                // same call with false in the finally block clears it again.
                ds.finalizarComprovativos(Login, "Gestor de Encomendas", Ano, new List<int> { 3 }, true);
                Assert.All(ds.getListComprovativosACD(Ano, 3), x => Assert.True(x.CabimentoComprovado));
            }
            finally
            {
                ds.finalizarComprovativos(Login, "Gestor de Encomendas", Ano, new List<int> { 3 }, false);
                // Only the proof this test added is removed; the seed proof of the first line
                // stays.
                foreach (BEComprovativosACD c in ds.getListComprovativosACD(Ano, 3).Where(x => x.Observacoes == "Bilhete de comboio"))
                    ds.deleteACD_Comprovativos(c.IDComp);
            }
            // After cleanup the second line is back to having no saved proof.
            Assert.Equal(-1, ds.getListComprovativosACD(Ano, 3)[1].IDComp);
        }

        [Fact]
        public void FinalisingTheProofsOfARequestWithoutProofsFailsAndUndoesTheOthers()
        {
            var ds = new DSComprovativosACD();
            // Request 4 has no proofs, so finalising 3 and 4 together throws with its header named
            // as CAB.year.id.
            Exception e = Assert.Throws<Exception>(() => ds.finalizarComprovativos(Login, "Gestor de Encomendas", Ano, new List<int> { 3, 4 }, true));
            Assert.Contains("O CAB.2092.4 não tem comprovativos.", e.Message);
            // Request 3 is left unmarked, so the marks already made in the failed call are undone.
            Assert.All(ds.getListComprovativosACD(Ano, 3), x => Assert.False(x.CabimentoComprovado));
        }

        [Fact]
        public void AcdProcessIsReadByItsHeadersAndItsRequestsFullPostingKept()
        {
            var ds = new DSDadosACD();
            // Headers of request 3 are ACD 5, the original, and ACD 6, its amendment.
            Assert.Equal(new[] { "5:False", "6:True" }, ds.getListACD_CABDetalhe(Ano, 3).Select(d => d.NumeradorACD + ":" + d.IsAditamento));
            Assert.Equal(new[] { "Em curso:Requerente", "Autorizado:Dirigente", "Encerrado:DRH" },
                ds.getListACD_CABHistorico_ByNumeradorACD(Ano, 5, false).Select(h => h.EstadoNomeCurto + ":" + h.Figura));
            // With the flag true, ACD 5 has no history rows.
            Assert.Empty(ds.getListACD_CABHistorico_ByNumeradorACD(Ano, 5, true));
            BEDadosACD_Comprovativo c = ds.getListACD_CABCompovativo_ByNumeradorACD(Ano, 5, false).Single();
            Assert.Equal(new[] { "CAB.2092.3", "Fatura de alojamento", "DOC-ACD-92-5-1", "7001" }, new[] { c.Cab, c.TipoComprovativoNome, c.DocumentoID, c.NumeroMecanografico });
            BEDadosACD_Formulario f = ds.getListACD_CABFormulario_ByNumeradorACD(Ano, 5, false).Single();
            Assert.Equal(new object[] { "Boletim itinerário", new DateTime(2092, 3, 18), "Seminário em Lisboa" }, new object[] { f.TipoDocumentoNome, f.AssinadoEm, f.DescricaoMissao });
            // With the flag true, ACD 6's charges point at request 3 of the seed year.
            Assert.Equal(new[] { "2092/3:19201" }, ds.getListACD_Cabimentos_ByNumeradorACD(Ano, 6, true).Select(x => x.AnoPDSP + "/" + x.IDPDSP + ":" + x.FornecedorCodigo));
            Assert.True(ds.isCabimentoAditamentoACD(Ano, 3) && !ds.isCabimentoAditamentoACD(Ano, 4));
            // DesistenciaACD takes the request id first and the year second, unlike most calls
            // here.
            Assert.True(ds.DesistenciaACD(3, Ano) && !ds.DesistenciaACD(2, Ano));

            // Request 3 starts with no full-posting record.
            Assert.Null(ds.getOneACD_CabimentosTotalmenteLancados(Ano, 3));
            try
            {
                ds.insertACD_CabimentosTotalmenteLancados(new BEACD_CabimentosTotalmenteLancados { AnoCAB = Ano, IDCAB = 3, Login = Login, DataLancamentoTotal = new DateTime(2092, 4, 1) });
                // The update matches on year and request, replacing login and date; the reread at
                // 395 shows the second values.
                ds.updateACD_CabimentosTotalmenteLancados(new BEACD_CabimentosTotalmenteLancados { AnoCAB = Ano, IDCAB = 3, Login = "outro.enc", DataLancamentoTotal = new DateTime(2092, 4, 2) });
                BEACD_CabimentosTotalmenteLancados t = ds.getOneACD_CabimentosTotalmenteLancados(Ano, 3);
                Assert.True(t.Login == "outro.enc" && t.DataLancamentoTotal == new DateTime(2092, 4, 2));
            }
            finally
            {
                ds.deleteACD_CabimentosTotalmenteLancados(Ano, 3);
            }
            Assert.Null(ds.getOneACD_CabimentosTotalmenteLancados(Ano, 3));
        }

        [Fact]
        public void ExpensesAcdHeaderIsNumberedAndRemovedByYear()
        {
            var ds = new DSDespesasCabecalhosACD();
            // Expense 2 starts with no ACD header number, reported as 0.
            Assert.Equal(0, ds.getNumeradorCabecalhosACDFromDespesa(Ano, 2));
            try
            {
                // Both inserts share one transaction, so neither row exists unless Commit runs.
                using (DbConnection conn = db.CreateConnection())
                {
                    conn.Open();
                    DbTransaction trans = conn.BeginTransaction();
                    ds.insertDespesasCabecalhosACD(new BEDespesasCabecalhosACD { Ano = Ano, IDDespesa = 2, IDPedidoDespesa = 3, NumeradorCabecalhoACD = 2 }, trans);
                    ds.insertDespesasCabecalhosACD(new BEDespesasCabecalhosACD { Ano = Ano, IDDespesa = 3, IDPedidoDespesa = 4, NumeradorCabecalhoACD = 1 }, trans);
                    trans.Commit();
                }
                Assert.Equal(2, ds.getNumeradorCabecalhosACDFromDespesa(Ano, 2));
                // The header row is read back by year and expense id.
                Assert.Equal(4, ds.getOneDespesasCabecalhosACD(Ano, 3).IDPedidoDespesa);
            }
            finally
            {
                // Removal takes only the year, so it deletes every header row of the seed year,
                // including both inserted here.
                ds.deleteDespesasCabecalhosACD(Ano);
            }
            Assert.Null(ds.getOneDespesasCabecalhosACD(Ano, 3));
        }
    }
}
