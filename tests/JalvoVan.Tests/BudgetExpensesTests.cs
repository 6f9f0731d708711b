/*
 * Integration tests that drive the expense data services against the database and the ZalreVan
 * document proxy, starting from a seeded year `Ano` that holds expense `Seed` and requests 1 and
 * 2. The helpers build a header (`Cabecalho`), an invoice (`Fatura`) made of lines (`Linha`) tied
 * to request lines, and a complete saved expense (`Nova`). Tests that write rows note the newest
 * history ID of the request they touch before acting. In a finally block they then undo their
 * writes with `Remove`, `LimpaHistorico` or explicit resets, so a failed assertion still leaves
 * the seed as other tests expect it.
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
    /// Expenses (005 DS classes of the DESP) on the sifumgv database, their files in the document
    /// management stand-in: the 2091 seed of 100_despesas.sql (requests 2091/1 and 2091/2 on CR91,
    /// expense 2091/40000 paying 2091/2); expenses made by despesas.dsp on request 2091/1 are removed
    /// again, and what is changed on the seed is put back.
    /// </summary>
    public class BudgetExpensesTests
    {
        /// <summary>
        /// Year that every read, save and history entry in these tests is scoped to; all seed rows
        /// live under it.
        /// </summary>
        private const short Ano = 2091;
        /// <summary>
        /// ID of the seeded expense, which has a single invoice with two lines. Expenses created
        /// here get larger IDs, which is how the first test tells them apart.
        /// </summary>
        private const int Seed = 40000;
        /// <summary>
        /// User under which expenses are saved and history is written; the seed is also listed
        /// under this login, so the first test filters `Seed` out.
        /// </summary>
        private const string Login = "despesas.dsp";
        /// <summary>
        /// Small ASCII payload starting with a PDF header, used as the content of every uploaded
        /// file and ZalreVan record.
        /// </summary>
        private static readonly byte[] Pdf = Encoding.ASCII.GetBytes("%PDF-1.4 DESP");

        /// <summary>
        /// Returns the ID of the first line of the given request in `Ano`; `First` throws if the
        /// request has no lines.
        /// </summary>
        private static int LinhaPedido(int pedido)
        {
            return new DSPedidosDespesaLinha().getListPedidoDespesaLinha(pedido, Ano).First().ID;
        }

        /// <summary>
        /// Builds an unsaved invoice: ID -1 marks it as not yet stored, it falls due 30 days from
        /// today, and `Valor` is the sum of its lines, so lines of 100 and 23 give 123.
        /// </summary>
        private static BEDespesaDocumento_ComListaLinhas Fatura(string numero, params BEDespesaDocumentoLinha[] linhas)
        {
            return new BEDespesaDocumento_ComListaLinhas { ID = -1, Ano = Ano, Numero = numero, DataEmissao = DateTime.Today, DataVencimento = DateTime.Today.AddDays(30),
                Valor = linhas.Sum(l => l.Valor), Natureza = "C", LinhasDocumento = linhas.ToList() };
        }

        /// <summary>
        /// A document line bound to one request line and pending reception validation; passing 0
        /// (as the refusal test does) gives a line bound to no request.
        /// </summary>
        private static BEDespesaDocumentoLinha Linha(int idLinhaPedido, decimal valor)
        {
            return new BEDespesaDocumentoLinha { IDPedidoDespesaLinha = idLinhaPedido, Descricao = "Resmas de papel", Valor = valor, EstadoValidacaoRececao = "PENDENTE" };
        }

        /// <summary>
        /// Header with a total of 123, of which 23 is VAT; `Nova` pairs it with a single 123 line,
        /// which the first test shows closes request 1.
        /// </summary>
        private static BEDespesa Cabecalho(string estado)
        {
            return new BEDespesa { Ano = Ano, Data = DateTime.Today, CodigoFornecedor = "10001", FornecedorNIF = "503504564", FornecedorNome = "Papelaria Central, Lda.",
                Estado = estado, ValorTotal = 123, ValorIVA = 23 };
        }

        /// <summary>An expense paying request 2091/1 in full with one invoice, its file uploaded.</summary>
        private static BEDespesa Nova(string estado)
        {
            // The upload's `IDDespesaDocumento` of -1 matches the unsaved invoice; after the save
            // the first test finds the upload bound to the stored document's ID instead.
            // `saveNewDespesa` fills `d.ID`, which every caller reads afterwards.
            BEDespesa d = Cabecalho(estado);
            var upload = new BEDespesaDocumentoUploads_Operacao { Operacao = "I", Tipo = "Fatura", Ano = Ano, IDDespesaDocumento = -1, NomeFicheiro = "FT_91_7.pdf", File = Pdf };
            new DSDespesa().saveNewDespesa(d, new List<BEDespesaDocumento_ComListaLinhas> { Fatura("FT 91/7", Linha(LinhaPedido(1), 123)) },
                new List<BEDespesaDocumentoUploads_Operacao> { upload }, 0, Login, out string aviso, false);
            // A non-empty warning fails the test right here, before any caller relies on the
            // expense.
            Assert.Equal("", aviso);
            return d;
        }

        private static void Remove(BEDespesa d)
        {
            // Safe to call with null (creation failed before `d` was set) or after the expense is
            // already gone, because `getOneDespesa` then gives null and nothing is deleted. The
            // stored copy supplies the four ZalreVan IDs, which `d` itself may not hold, and the
            // documents are read fresh because `deleteDespesa` refuses a stale list.
            BEDespesa lida = d == null ? null : new DSDespesa().getOneDespesa(Ano, d.ID);
            if (lida != null)
                new DSDespesa().deleteDespesa(Ano, d.ID, Login, "Gestor de Despesas", new DSDespesaDocumento().getListDespesaDocumento_ComListaLinhas(Ano, d.ID), out bool erro,
                    lida.ZalreVanRegistoRececaoBensServ, lida.ZalreVanDocumentoRececaoBensServ, lida.ZalreVanRegistoResumoDesp, lida.ZalreVanDocumentoResumoDesp);
        }

        private static List<BEPedidosDespesaHistorico> Historico(int pedido)
        {
            // `Ultimo` and the `desde` markers treat the last entry of this list as the newest
            // one.
            return new DSPedidosDespesaHistorico().getListPedidosDespesaHistorico(Ano, pedido);
        }

        private static string Ultimo(int pedido)
        {
            // Formats the newest entry as "Estado:MotivoEstado"; `Last` throws if the request has
            // no history.
            BEPedidosDespesaHistorico h = Historico(pedido).Last();
            return h.Estado + ":" + h.MotivoEstado;
        }

        private static void LimpaHistorico(int pedido, int desde)
        {
            // Deletes every entry whose ID is above the marker, i.e. every entry written after the
            // marker was taken, relying on history IDs growing.
            foreach (BEPedidosDespesaHistorico h in Historico(pedido).Where(x => x.ID > desde))
                new DSPedidosDespesaHistorico().deletePedidosDespesaHistorico(h.ID);
        }

        private static string EstadoPedido(int pedido)
        {
            // Current state of the request in `Ano`.
            return new DSPedidosDespesa().getOnePedidosDespesa(pedido, Ano).Estado;
        }

        private static BEDespesaDocumento_ComListaLinhas FaturaSeed()
        {
            // `Single` throws unless the seed expense has exactly one document; tests index its
            // lines as [0] and [1].
            return new DSDespesaDocumento().getListDespesaDocumento_ComListaLinhas(Ano, Seed).Single();
        }

        [Fact]
        public void ExpenseIsMadeWithItsDocumentsLinesUploadsAndHistoryAndClosesTheRequestItPaysInFull()
        {
            BEDespesa d = null;
            // Marker: every history entry of request 1 above this ID was written by this test and
            // is removed in the finally block.
            int desde = Historico(1).Last().ID;
            try
            {
                // the numbers of 2091 run past 32767 (a document takes its expense's number whole)
                d = Nova("PAGO");
                // Proves the new number was not truncated to a short, since it has to exceed
                // `Seed` (40000).
                Assert.True(d.ID > Seed);
                BEDespesa_ComListaDocs lida = new DSDespesa().getOneDespesa_ComListaDocs(Ano, d.ID);
                // `OrigemPDSP` is not set by `Cabecalho`, so "VERBAS" is what the save fills in;
                // the state date is compared by day only.
                Assert.Equal(new object[] { "PAGO", 123m, "VERBAS", DateTime.Today }, new object[] { lida.Estado, lida.ValorTotal, lida.OrigemPDSP, lida.DataEstado.Date });
                BEDespesaDocumento doc = lida.Documentos.Single();
                Assert.Equal(new object[] { d.ID, "FT 91/7" }, new object[] { doc.IDDespesa, doc.Numero });
                // Values are formatted with no decimals, so a stored 123.00 reads as "Resmas de
                // papel:123".
                Assert.Equal(new[] { "Resmas de papel:123" }, new DSDespesaDocumentoLinha().getListDespesaDocumentoLinha(doc.ID).Select(l => l.Descricao + ":" + l.Valor.ToString("0")));
                // the invoice's file is in the document management, under the record kept on the document
                BEDespesaDocumentoUploads_Operacao up = new DSDespesaDocumentoUploads().getListDespesasDocumentosUploadsIOperacao_By_IdDesp(Ano, d.ID).Single();
                // The upload now points at the saved document rather than -1, and its ZalreVan
                // record is the same one kept on the document.
                Assert.Equal(new object[] { doc.ID, doc.ZalreVanRegisto, "FATURA" }, new object[] { up.IDDespesaDocumento, up.IDRegistoZalreVan, up.TipoZalreVan });
                Assert.Equal("FT_91_7.pdf", new ZalreVanProxy(Login).getDocumento(up.IDRegistoZalreVan, up.IDDocumentoZalreVan, true).NomeDocumento);
                // the request it pays in full closes, both steps in its history
                Assert.Equal("ENCERRADO", EstadoPedido(1));
                // Exactly these two entries, in this order, were added: the expense's creation,
                // then the automatic closing of the request.
                Assert.Equal(new[] { "DESP:PAGO:Criação de Despesa", "CAB:ENCERRADO:Encerramento Automático do Pedido de Despesa" },
                    Historico(1).Where(h => h.ID > desde).Select(h => h.TipoDocumento + ":" + h.Estado + ":" + h.MotivoEstado));
                // Besides the seed, the login's only expense must be the one just made, so a
                // leftover from an earlier failed run makes this fail.
                Assert.Equal(new[] { d.ID }, new DSDespesa().getListDespesaByLogin(Ano, Login).Where(x => x.ID != Seed).Select(x => x.ID));
            }
            finally
            {
                // The expense is removed before the history is cleared, because removing it writes
                // more entries on request 1 (the deletion and the reopening) that must also fall
                // above the marker.
                Remove(d);
                LimpaHistorico(1, desde);
            }
        }

        [Fact]
        public void AcdExpenseKeepsItsHeaderNumberAndAwaitsTheSuperiorPaymentAuthorisation()
        {
            BEDespesa d = Cabecalho("PROCESSADO");
            // An ACD origin makes the save keep a separate ACD header carrying the numerator
            // passed below.
            d.OrigemPDSP = Globals.OrigemPDSP.ACD_PI.ToString();
            int desde = Historico(1).Last().ID;
            try
            {
                // Numerator 3 and the final `true` go with the ACD origin; no files are uploaded.
                new DSDespesa().saveNewDespesa(d, new List<BEDespesaDocumento_ComListaLinhas> { Fatura("ACD 91/3", Linha(LinhaPedido(1), 50)) },
                    new List<BEDespesaDocumentoUploads_Operacao>(), 3, Login, out string aviso, true);
                BEDespesasCabecalhosACD cab = new DSDespesasCabecalhosACD().getOneDespesasCabecalhosACD(Ano, d.ID);
                // The ACD header records the request it pays (1) and keeps numerator 3.
                Assert.Equal(new[] { 1, 3 }, new[] { cab.IDPedidoDespesa, cab.NumeradorCabecalhoACD });
                Assert.Equal("AUTORIZACAO_POR_SOLICITAR", new DSDespesas_PedidosAutorizacaoPagamento().getOneDespesas_PedidosAutorizacaoPagamento(Ano, d.ID).EstadoAutorizacaoSuperiorPagamento);
                // Removal inside the try checks that the ACD header and the payment-authorisation
                // row go with the expense; the second `Remove` in finally then finds nothing.
                Remove(d);
                Assert.Null(new DSDespesasCabecalhosACD().getOneDespesasCabecalhosACD(Ano, d.ID));
                Assert.Null(new DSDespesas_PedidosAutorizacaoPagamento().getOneDespesas_PedidosAutorizacaoPagamento(Ano, d.ID));
            }
            finally
            {
                Remove(d);
                LimpaHistorico(1, desde);
            }
        }

        [Fact]
        public void ExpenseWithALineOfNoRequestIsRefusedAndLeavesNothingBehind()
        {
            var ds = new DSDespesa();
            // Counts every expense of the year so the failed save can be shown to have added none.
            int despesas = ds.getListDespesa(Ano, 0, 0).Count;
            var docs = new List<BEDespesaDocumento_ComListaLinhas> { Fatura("FT 91/8", Linha(LinhaPedido(1), 100), Linha(0, 23)) };
            // The failure surfaces as a plain `Exception` whose message starts with a fixed
            // database-error text; no cleanup is needed because nothing stays stored.
            Exception e = Assert.Throws<Exception>(() => ds.saveNewDespesa(Cabecalho("EMITIDO"), docs, new List<BEDespesaDocumentoUploads_Operacao>(), 0, Login, out string aviso, false));
            Assert.StartsWith("Erro crítico na actualização da base de dados!", e.Message);
            // The expense count, the supplier's document lookup by tax number and invoice number,
            // and the request state together show that nothing written before the failing line was
            // kept.
            Assert.Equal(despesas, ds.getListDespesa(Ano, 0, 0).Count);
            Assert.Empty(new DSDespesaDocumento().getListDespesasDocumentos_ByFornecedorNDoc(Ano, "503504564", "FT 91/8"));
            // Request 1 is still in its seeded state, which the other tests restore after closing
            // it.
            Assert.Equal("NOTA_ENCOMENDA_EMITIDA", EstadoPedido(1));
        }

        [Fact]
        public void ExpenseIsChangedThenRemovedAndTheRequestItPaidReopens()
        {
            var ds = new DSDespesa();
            var proxy = new ZalreVanProxy(Login);
            BEDespesa d = null;
            int desde = Historico(1).Last().ID;
            try
            {
                d = Nova("PAGO");
                // Stores the summary and the reception-validation files in ZalreVan so the update
                // below can be seen clearing them.
                ds.saveResumoDespesaZalreVan(Login, Ano, d.ID, Pdf);
                ds.saveValidacaoDespesaZalreVan(Login, Ano, d.ID, Pdf);
                BEDespesa_ComListaDocs_Linhas desp = ds.getOneDespesa_ComListaDocs_Linhas(Ano, d.ID);
                string[] resumo = { desp.ZalreVanRegistoResumoDesp, desp.ZalreVanDocumentoResumoDesp };
                // The validation file is typed COMRECBENS and the summary RESUMO_DESPESA in
                // ZalreVan.
                Assert.Equal("COMRECBENS", proxy.getDocumento(desp.ZalreVanRegistoRececaoBensServ, desp.ZalreVanDocumentoRececaoBensServ, true).TipoDocumento);
                Assert.Equal("RESUMO_DESPESA", proxy.getDocumento(resumo[0], resumo[1], true).TipoDocumento);

                // a line whose reception was validated goes back to pending; the file stays with the new document
                List<BEDespesaDocumento_ComListaLinhas> docs = new DSDespesaDocumento().getListDespesaDocumento_ComListaLinhas(Ano, d.ID);
                // Kept to show the update replaces the document with a new one.
                int idAntigo = docs[0].ID;
                BEDespesaDocumentoLinha linha = docs[0].LinhasDocumento[0];
                linha.EstadoValidacaoRececao = "VALIDADA";
                linha.RecececaoValidadaPor = "resp.dsp";
                linha.Descricao = "Resmas de papel A4";
                desp.NotaUtilizador = "Entregue em duas vezes";
                // The current uploads are passed back so the file follows the document to its new
                // ID.
                ds.saveUpdateDespesa(desp, "PAGO", docs, new DSDespesaDocumentoUploads().getListDespesasDocumentosUploadsIOperacao_By_IdDesp(Ano, d.ID), Login, "Gestor de Despesas", out string aviso);
                Assert.Equal("", aviso);
                desp = ds.getOneDespesa_ComListaDocs_Linhas(Ano, d.ID);
                // The user's note survives, while both the summary and the reception records are
                // cleared by the change.
                Assert.True(desp.NotaUtilizador == "Entregue em duas vezes" && desp.ZalreVanRegistoResumoDesp == null && desp.ZalreVanRegistoRececaoBensServ == null);
                BEDespesaDocumento_ComListaLinhas doc = desp.Documentos.Single();
                Assert.NotEqual(idAntigo, doc.ID);
                // `RecececaoValidadaPor` comes back null, which concatenates as empty, hence the
                // trailing colon after PENDENTE.
                Assert.Equal("Resmas de papel A4:PENDENTE:", doc.LinhasDocumento.Select(l => l.Descricao + ":" + l.EstadoValidacaoRececao + ":" + l.RecececaoValidadaPor).Single());
                BEDespesaDocumentoUploads_Operacao up = new DSDespesaDocumentoUploads().getListDespesasDocumentosUploadsIOperacao_By_IdDesp(Ano, d.ID).Single();
                Assert.Equal(doc.ID, up.IDDespesaDocumento);
                // The old summary file is gone from ZalreVan, not just unlinked from the expense.
                Assert.Null(proxy.getDocumento(resumo[0], resumo[1], true));
                Assert.Equal("PAGO:Alteração de Estado da Despesa", Ultimo(1));

                // removed with a stale list of its documents: refused, the expense and its file stay
                var obsoleta = new List<BEDespesaDocumento_ComListaLinhas> { doc, new BEDespesaDocumento_ComListaLinhas { LinhasDocumento = new List<BEDespesaDocumentoLinha> { new BEDespesaDocumentoLinha() } } };
                // The refused delete throws and leaves the expense and its single upload in place,
                // as the next two asserts check.
                Assert.Throws<Exception>(() => ds.deleteDespesa(Ano, d.ID, Login, "Gestor de Despesas", obsoleta, out bool erro, null, null, null, null));
                Assert.NotNull(ds.getOneDespesa(Ano, d.ID));
                Assert.Single(new DSDespesaDocumentoUploads().getListDespesasDocumentosUploadsIOperacao_By_IdDesp(Ano, d.ID));

                // With a fresh document list the delete succeeds; the null ZalreVan IDs mean no
                // summary or reception records are passed.
                ds.deleteDespesa(Ano, d.ID, Login, "Gestor de Despesas", new DSDespesaDocumento().getListDespesaDocumento_ComListaLinhas(Ano, d.ID), out bool erroZalreVan, null, null, null, null);
                Assert.False(erroZalreVan);
                Assert.Null(ds.getOneDespesa(Ano, d.ID));
                Assert.Empty(new DSDespesaDocumento().getListDespesaDocumento(Ano, d.ID));
                // Deleting the expense also deletes its uploaded file from ZalreVan.
                Assert.Null(proxy.getDocumento(up.IDRegistoZalreVan, up.IDDocumentoZalreVan, true));
                Assert.Contains("ELIMINADO:Eliminação da Despesa", Historico(1).Select(h => h.Estado + ":" + h.MotivoEstado));
                // Removing the expense that paid request 1 in full puts the request back into its
                // seeded state as the newest history entry.
                Assert.Equal("NOTA_ENCOMENDA_EMITIDA:Reabertura do Pedido de Despesa", Ultimo(1));
            }
            finally
            {
                Remove(d);
                LimpaHistorico(1, desde);
            }
        }

        [Fact]
        public void ApprovalAndReceptionListsHoldTheDocumentsALoginMaySee()
        {
            var ds = new DSDespesaDocumento();
            // One "DESP:NE:invoice:state:payment:bibliographic" string per row, so a whole list
            // can be compared in one assert.
            Func<List<BEDespesaAprovacao>, string[]> resumo = l => l.Select(a => a.DESP + ":" + a.NE + ":" + a.NumeroFatura + ":" + a.Estado + ":" + a.EstadoAutorizacaoPagamento + ":" + a.EstadoValidacaoBibliografica).ToArray();
            // despesas.dsp may spend on CR91.FUN91, where a line of the seed's invoice is
            Assert.Equal(new[] { "DESP.2091.40000:NE.2091.1:FT 91/40:PENDENTE:POR_AUTORIZAR:NAO_VALIDADO" },
                resumo(ds.getListDespesaAprovacao(Ano, Login, "UtilizadorGestaoVerbas", 0, 0, 0, "", "", "", "", "")));
            // A login with no dimension access sees nothing as a user, yet the same login as an
            // administrator sees the seed through every filter below.
            Assert.Empty(ds.getListDespesaAprovacao(Ano, "ninguem.dsp", "UtilizadorGestaoVerbas", 0, 0, 0, "", "", "", "", ""));
            Assert.Single(ds.getListDespesaAprovacao(Ano, "ninguem.dsp", "AdministradorGestaoVerbas", 1, 0, 2, "PENDENTE", "POR_AUTORIZAR", "papelaria", "CR91", "PRJ91"));
            // Filtering on VALIDADA leaves out the seed, whose lines are pending.
            Assert.Empty(ds.getListDespesaAprovacao(Ano, Login, "UtilizadorGestaoVerbas", 0, 0, 0, "VALIDADA", "", "", "", ""));
            // The state filter takes two states joined by '|'; the seed matches with request
            // "2091/1", its ID and supplier tax number.
            Assert.Single(ds.getListDespesaAprovacao_ValidacaoRececao(Ano, Login, "UtilizadorGestaoVerbas", "2091/1", Seed, 2, "PENDENTE|ERRO_NA_FATURA", "503504564", "", "", "", "FT 91", Login));
            Assert.Empty(ds.getListDespesaAprovacao_ValidacaoRececao(Ano, Login, "UtilizadorGestaoVerbas", "", 0, 1, "", "", "", "", "", "", ""));
            // payment is authorised by the dimensions' manager
            Assert.Single(ds.getListDespesaAprovacao_AutorizacaoPagamento(Ano, "resp.dsp", "", 0, 0, "POR_AUTORIZAR", "", "CR91", "", "", "", ""));
            Assert.Empty(ds.getListDespesaAprovacao_AutorizacaoPagamento(Ano, Login, "", 0, 0, "", "", "", "", "", "", ""));

            // the invoice's lines as their reception is validated: dimension, who authorised the request line, where the asset goes
            Assert.Equal(new[] { "CR91.FUN91:Responsável do Centro de Documentação:", "CR91.PRJ91:Responsável do Centro de Documentação:Sala 1.01" },
                ds.getListDespesaAprovacao_ParaValidacaoRececaoBensServicosComDimensao(Ano, Seed, "FT 91/40").Select(l => l.Dimensao + ":" + l.PDL_AutorizadaPorNomeDIM + ":")
                  .Zip(ds.getListDespesaAprovacao_ParaValidacaoRececaoBensServicosComInfoIMO(Ano, Seed, "").Select(l => l.DescGSala), (a, b) => a + b));
            Assert.Equal(new[] { "Dicionário de latim:PENDENTE", "Digitalizador:PENDENTE" },
                ds.getListDespesaAprovacao_ParaValidacaoRececaoBensServicos(Ano, Seed, "").Select(l => l.Descricao + ":" + l.EstadoValidacaoRececao));
            // Of the manager's pending receipts, only the seed line on CR91.FUN91 is kept;
            // `IDDespesa` is cast straight to int.
            Assert.Equal(new[] { "Dicionário de latim" }, new DSDespesa().getListMeusRecebimentos(Ano, "resp.dsp", "PENDENTE").Rows.Cast<DataRow>()
                .Where(r => (int)r["IDDespesa"] == Seed && (string)r["Dimensao"] == "CR91.FUN91").Select(r => (string)r["Descricao"]));

            // the expenses a login may see, with the note's commitment
            BEDespesa_ComNCompromisso desp = new DSDespesa().getListDespesa_AcessoDIM(Ano, "1", 0, 0, "resp.dsp", "ResponsavelDimensao", "PROCESSADO", "", "", "", "", "", "").Single();
            Assert.Equal(new object[] { Seed, "CMP 91/1", "PENDENTE" }, new object[] { desp.ID, desp.NCompromisso, desp.EstadoValidacaoRececao });
            Assert.Empty(new DSDespesa().getListDespesa_AcessoDIM(Ano, "", 0, 0, "ninguem.dsp", "UtilizadorGestaoVerbas", "", "", "", "", "", "", ""));
        }

        [Fact]
        public void ValidatingTheLinesTellsWhetherTheExpenseMayTakeItsNewStateAndGivesItWhenConfirmed()
        {
            var ds = new DSDespesaDocumentoLinha();
            var dsD = new DSDespesa();
            List<BEDespesaDocumentoLinha> linhas = FaturaSeed().LinhasDocumento;
            // Validates one line and returns the service's code; `confirmar` 1 asks for the
            // expense's move to SUBMETIDO, and `avaliacao` is the supplier rating (0 here means
            // none).
            Func<BEDespesaDocumentoLinha, int, int, int> valida = (l, confirmar, avaliacao) =>
                ds.updateDespesaDocumentoLinha_ValidacaoEstadoDespesa_RetornaIfUpdateDespesa(l, Seed, Ano, "VALIDADA", "SUBMETIDO", confirmar,
                    null, null, null, null, null, null, null, "10001", "Papelaria Central, Lda.", avaliacao, "resp.dsp", "Responsável do Centro de Documentação");
            try
            {
                // Only the in-memory lines are marked; each is stored as VALIDADA when it is
                // passed to `valida`.
                linhas.ForEach(l => { l.EstadoValidacaoRececao = "VALIDADA"; l.RecececaoValidadaPor = "resp.dsp"; l.RecececaoValidadaEm = DateTime.Now; });
                // -1 while the other line is still pending in the database, even though
                // confirmation was asked.
                Assert.Equal(-1, valida(linhas[0], 1, 0));
                // 0 when the last line is validated without confirmation: the expense stays
                // PROCESSADO, as the next line checks.
                Assert.Equal(0, valida(linhas[1], 0, 0));
                Assert.Equal("PROCESSADO", dsD.getOneDespesa(Ano, Seed).Estado);
                // 1 with confirmation: the expense moves to SUBMETIDO.
                Assert.Equal(1, valida(linhas[1], 1, 0));
                Assert.Equal("SUBMETIDO", dsD.getOneDespesa(Ano, Seed).Estado);
                Assert.Equal("VALIDADA", ds.getOneDespesaDocumentoLinha(linhas[0].ID).EstadoValidacaoRececao);

                // a rating out of 1..5 is refused: the caller is told, and the line stays as it was
                linhas[0].NotaEstado = "Conforme";
                // A rating of 9 makes the database reject the update with a `DbException`, and the
                // line's note is not stored.
                Assert.ThrowsAny<DbException>(() => valida(linhas[0], 1, 9));
                Assert.Null(ds.getOneDespesaDocumentoLinha(linhas[0].ID).NotaEstado);
            }
            finally
            {
                // Puts both lines back to pending and the seed back to PROCESSADO, the state the
                // other tests read.
                linhas.ForEach(l => { l.EstadoValidacaoRececao = "PENDENTE"; l.RecececaoValidadaPor = null; l.RecececaoValidadaEm = null; l.NotaEstado = null; ds.updateDespesaDocumentoLinha(l); });
                BEDespesa seed = dsD.getOneDespesa(Ano, Seed);
                seed.Estado = "PROCESSADO";
                dsD.updateDespesa(seed);
            }
        }

        [Fact]
        public void SupplierIsRatedOnTheLinesOfItsExpenses()
        {
            var ds = new DSDespesaDocumentoLinha();
            List<BEDespesaDocumentoLinha> linhas = FaturaSeed().LinhasDocumento;
            try
            {
                // Ratings 4 and 1 are given on the seed's two lines by two different users.
                ds.updateDespesaDocumentoLinha_ValidacaoEstadoDespesa_RetornaIfUpdateDespesa(linhas[0], Seed, Ano, "VALIDADA", "SUBMETIDO", 0,
                    null, null, null, null, null, null, null, "10001", "Papelaria Central, Lda.", 4, "resp.dsp", "Responsável do Centro de Documentação");
                ds.updateDespesaDocumentoLinha_ValidacaoEstadoDespesa_RetornaIfUpdateDespesa(linhas[1], Seed, Ano, "VALIDADA", "SUBMETIDO", 0,
                    null, null, null, null, null, null, null, "10001", "Papelaria Central, Lda.", 1, "despesas.dsp", "Gestor de Despesas");
                BEAvaliacaoFornecedor a = new DSAvaliacaoFornecedor().getOneAvaliacaoFornecedor("10001");
                // Two ratings totalling 5 give an average of 2.5; the last rating is 1, given
                // today.
                Assert.Equal(new object[] { "Papelaria Central, Lda.", 2, 5, 2.5m, 1, DateTime.Today }, new object[] { a.NomeFornecedor, a.NumeroAvaliacoes, a.TotalAvaliacoes, a.AvaliacaoAtual, a.UltimaAvaliacao, a.UltimaAvaliacaoEm.Date });
                BEDespesasDocumentosLinhas_AvaliacaoFornecedor l = new DSDespesasDocumentosLinhas_AvaliacaoFornecedor().getOneDespesasDocumentosLinhas_AvaliacaoFornecedor(linhas[0].ID);
                Assert.Equal(new object[] { linhas[0].ID, 4, "resp.dsp" }, new object[] { l.IDDespesaDocumentosLinhas, l.Avaliacao, l.AvaliadoPor });
                // No rating exists for supplier 10002.
                Assert.Null(new DSAvaliacaoFornecedor().getOneAvaliacaoFornecedor("10002"));
            }
            finally
            {
                // The rating rows are deleted directly by line ID through the shared `db`.
                DbCommand cmd = db.GetSqlStringCommand("DELETE FROM verbas.TB_AvaliacaoFornecedores WHERE IDDespesaDocumentoLinha IN (@a, @b)");
                db.AddInParameter(cmd, "@a", DbType.Int32, linhas[0].ID);
                db.AddInParameter(cmd, "@b", DbType.Int32, linhas[1].ID);
                db.ExecuteNonQuery(cmd);
            }
        }

        [Fact]
        public void FixedAssetDetailsOfALineAreAddedReadChangedAndRemoved()
        {
            var ds = new DSDespesasDocumentosLinhas_Imobilizado();
            int linha = FaturaSeed().LinhasDocumento[1].ID;
            try
            {
                // Location, building, floor and room are given as codes.
                ds.insertDespesasDocumentosLinhas_Imobilizado(new BEDespesasDocumentosLinhas_Imobilizado { IDDespesaDocumentosLinhas = linha, Quantidade = 1, Valor = 615,
                    IMOLocalizacao = "GUA", IMOEdificio = "E01", IMOPiso = "P1", IMOSala = "1.01", IMOMarca = "Fujitsu", IMOModelo = "fi-8170" });
                BEDespesasDocumentosLinhas_Imobilizado i = ds.getListDespesasDocumentosLinhas_Imobilizado(linha).Single();
                // Reading back resolves each code to its description, while the brand comes back
                // as stored.
                Assert.Equal(new[] { "Campus de Gualtar", "Edifício 1", "Piso 1", "Sala 1.01", "Fujitsu" },
                    new[] { i.IMOLocalizacaoDescricao, i.IMOEdificioDescricao, i.IMOPisoDescricao, i.IMOSalaDescricao, i.IMOMarca });
                i.IMOObservacoes = "Na sala de leitura";
                i.Valor = 600;
                ds.updateDespesasDocumentosLinhas_Imobilizado(i);
                BEDespesasDocumentosLinhas_Imobilizado lido = ds.getOneDespesasDocumentosLinhas_Imobilizado(i.ID);
                Assert.True(lido.IMOObservacoes == "Na sala de leitura" && lido.Valor == 600m);
                ds.deleteDespesasDocumentosLinhas_Imobilizado(i.ID);
                Assert.Null(ds.getOneDespesasDocumentosLinhas_Imobilizado(i.ID));
            }
            finally
            {
                // Clears anything left on the line if an assert failed before the delete above.
                foreach (BEDespesasDocumentosLinhas_Imobilizado x in ds.getListDespesasDocumentosLinhas_Imobilizado(linha)) ds.deleteDespesasDocumentosLinhas_Imobilizado(x.ID);
            }
        }

        [Fact]
        public void RecordsOfAnExpenseArchivedWithoutCommitAreCommitted()
        {
            var p = new ZalreVanProxy(Login);
            BEDespesa d = new DSDespesa().getOneDespesa(Ano, Seed);
            BEDespesaDocumento_ComListaLinhas doc = FaturaSeed();
            // Both records are created with the commit flag false; the resulting record IDs are
            // kept on the expense and the document.
            d.ZalreVanRegistoResumoDesp = p.Despesa_CriaRegistoResumoDespesa(d, doc.LinhasDocumento, Pdf, out string resumo, false);
            doc.ZalreVanRegisto = p.Despesa_CriaRegistoDocumentoFornecedor(d, doc, doc.LinhasDocumento, Pdf, "FT_91_40.pdf", out string fatura, false, null, "FATURA", "Fatura");
            const string committed = "SELECT committed FROM gd.registos WHERE id = @v";
            // `Scalar` reads the `committed` column of each record straight from the database.
            Assert.Equal(new object[] { false, false }, new[] { Scalar(committed, d.ZalreVanRegistoResumoDesp), Scalar(committed, doc.ZalreVanRegisto) });
            var docs = new List<BEDespesaDocumento> { doc };
            // `d` and `docs` go by reference; the same record IDs are read again after the call.
            p.Despesa_CommitRegistos(ref d, ref docs);
            Assert.Equal(new object[] { true, true }, new[] { Scalar(committed, d.ZalreVanRegistoResumoDesp), Scalar(committed, doc.ZalreVanRegisto) });
        }

        [Fact]
        public void BookLineIsCataloguedWithItsHistoryAndCountedInTheYearlyMap()
        {
            var ds = new DSValidacaoCatalogacaoBibliografica();
            // The seed must hold exactly one book line still awaiting validation: 60 on
            // CR91.FUN91, invoice FT 91/40, request 2.
            BEValidacaoCatalogacaoBibliografica v = ds.getListValidacaoCatalogacaoBibliografica(Ano, "NAO_VALIDADO").Single();
            Assert.Equal(new object[] { "Dicionário de latim", "CR91.FUN91", "FT 91/40", 60m, 2 }, new object[] { v.Descricao, v.Dimensoes, v.DocumentoFornecedor, v.ValorTotal, v.IDCabimento });
            int desde = Historico(2).Last().ID;
            try
            {
                v.CatalogadoEm = DateTime.Now;
                v.CatalogadoPor = "resp.dsp";
                v.InclusaoAcervoUM = true;
                v.ClassificacaoCodigo = 1;
                v.Observacoes = "Cota 807.1";
                // with the history refused (a request that does not exist), the validation is undone too
                v.IDCabimento = 99;
                // Inserting with request 99 throws, and the line is still listed as not validated.
                Assert.Throws<Exception>(() => ds.insertValidacaoCatalogacaoBibliografica(v));
                Assert.Single(ds.getListValidacaoCatalogacaoBibliografica(Ano, "NAO_VALIDADO"));

                v.IDCabimento = 2;
                ds.insertValidacaoCatalogacaoBibliografica(v);
                // The search with text, invoice, centre, subcentre, expense and request filters
                // finds the line now marked VALIDADO, with classification 1 shown as its
                // description.
                BEValidacaoCatalogacaoBibliografica c = ds.getListValidacaoCatalogacaoBibliograficaPesquisa(Ano, "VALIDADO", "latim", "FT 91", "CR91", "FUN91", Seed, 2).Single();
                Assert.Equal(new object[] { "Monografia", true, "Cota 807.1" }, new object[] { c.ClassificacaoDescricao, c.InclusaoAcervoUM, c.Observacoes });
                // The catalogue entry is written to request 2's history.
                Assert.Equal("VALIDADO:Catalogação Bibliográfica pelos ZENSALIX: Dicionário de latim", Ultimo(2));
                BEValidacaoBibliograficaMapaAnual m = new DSValidacaoBibliograficaMapaAnual().getMapaAnual(Ano).Single();
                // Included in the collection and classified 1, the 60 counts as books included,
                // for a CR91 total of 60.
                Assert.Equal(new object[] { "CR91", 60m, 0m, 60m }, new object[] { m.CentroResponsabilidade, m.totalLivros_IncluidosAcervo, m.totalBDs_NaoIncluidosAcervo, m.Total });

                c.InclusaoAcervoUM = false;
                // Not included and classified 3, the same 60 moves to the other column of the map.
                c.ClassificacaoCodigo = 3;
                ds.updateValidacaoCatalogacaoBibliografica(c);
                m = new DSValidacaoBibliograficaMapaAnual().getMapaAnual(Ano).Single();
                Assert.Equal(new object[] { 0m, 60m }, new object[] { m.totalLivros_IncluidosAcervo, m.totalBDs_NaoIncluidosAcervo });
            }
            finally
            {
                // The delete takes a transaction, so it runs on its own connection and is
                // committed here.
                using (DbConnection conn = db.CreateConnection())
                {
                    conn.Open();
                    DbTransaction trans = conn.BeginTransaction();
                    ds.deleteValidacaoCatalogacaoBibliografica_ByIDDESPLINHA(v.IDDespesaDocumentoLinha, trans);
                    trans.Commit();
                }
                LimpaHistorico(2, desde);
            }
            // Once the validation is deleted the yearly map is empty again; this is checked after
            // cleanup, outside the finally.
            Assert.Empty(new DSValidacaoBibliograficaMapaAnual().getMapaAnual(Ano));
        }

        [Fact]
        public void ProjectStatementHasTheDocumentLinesSupplierBySupplierAndEachSubcentresAccumulatedExpense()
        {
            // "" as the second argument gives every subcentre of CR91.
            DataSet extrato = new DSDespesa().getExtratoProjetoParaExcel("CR91", "");
            Assert.Equal(2, extrato.Tables.Count);
            // The first table holds document lines by supplier, with values shown without
            // decimals.
            Assert.Equal(new[] { "Papelaria Central, Lda.:CR91.FUN91:Dicionário de latim:60", "Papelaria Central, Lda.:CR91.PRJ91:Digitalizador:615" },
                extrato.Tables[0].Rows.Cast<DataRow>().Select(r => r["FornecedorNome"] + ":" + r["Dimensao"] + ":" + r["Descricao"] + ":" + ((decimal)r["Valor"]).ToString("0")));
            // The second table holds each subcentre's accumulated expense for the year.
            Assert.Equal(new[] { "CR91.FUN91:2091:60", "CR91.PRJ91:2091:615" },
                extrato.Tables[1].Rows.Cast<DataRow>().Select(r => r["Dimensao"] + ":" + r["Ano"] + ":" + ((decimal)r["DespesaAcumulada"]).ToString("0")));
            // Limited to subcentre PRJ91, each table keeps one row.
            Assert.Equal(new[] { 1, 1 }, new DSDespesa().getExtratoProjetoParaExcel("CR91", "PRJ91").Tables.Cast<DataTable>().Select(t => t.Rows.Count));
        }

        [Fact]
        public void FileIsAddedToADocumentAndRemovedWithItsHistoryAndAFailureReachesTheCaller()
        {
            var ds = new DSDespesaDocumentoUploads();
            BEDespesa d = new DSDespesa().getOneDespesa(Ano, Seed);
            BEDespesaDocumento_ComListaLinhas doc = FaturaSeed();
            int desde = Historico(2).Last().ID;
            try
            {
                // The file is added as a delivery note to the seed's invoice and recorded both in
                // ZalreVan and in the upload table.
                Assert.True(ds.insertDespesasDocumentosUploads_ZalreVan(Login, Ano, Pdf, "Guia_91_40.pdf", "Guia de remessa", d, doc, "GUIA_REMESSA"));
                BEDespesaDocumentoUploads_Operacao up = ds.getListDespesasDocumentosUploadsIOperacao_By_IdDesp(Ano, Seed).Single();
                Assert.Equal(new[] { "Guia de remessa", "Guia_91_40.pdf", "GUIA_REMESSA" }, new[] { up.Tipo, up.NomeFicheiro, up.TipoZalreVan });
                Assert.Equal("Guia_91_40.pdf", new ZalreVanProxy(Login).getDocumento(up.IDRegistoZalreVan, up.IDDocumentoZalreVan, true).NomeDocumento);
                // The addition is written to request 2's history, in the expense's current state.
                Assert.Equal("PROCESSADO:Inserção de novo anexo na DESP.2091.40000: Guia_91_40.pdf", Ultimo(2));
                // a file the document management refuses (it has no name) is reported to the caller
                Assert.Throws<ArgumentException>(() => ds.insertDespesasDocumentosUploads_ZalreVan(Login, Ano, Pdf, null, "Guia de remessa", d, doc, "GUIA_REMESSA"));

                // Removal deletes the upload row and the ZalreVan document and writes a history
                // entry.
                Assert.True(ds.removeDespesasDocumentosUploads_ZalreVan(Login, up.IDRegistoZalreVan, up.IDDocumentoZalreVan, Ano, up.ID, up.NomeFicheiro, Seed, "PROCESSADO", doc.ID));
                Assert.Empty(ds.getListDespesasDocumentosUploadsIOperacao_By_IdDesp(Ano, Seed));
                Assert.Null(new ZalreVanProxy(Login).getDocumento(up.IDRegistoZalreVan, up.IDDocumentoZalreVan, true));
                Assert.Equal("PROCESSADO:Remoção de anexo da DESP.2091.40000: Guia_91_40.pdf", Ultimo(2));
                // removed again: the document management no longer has it
                Assert.Throws<ArgumentException>(() => ds.removeDespesasDocumentosUploads_ZalreVan(Login, up.IDRegistoZalreVan, up.IDDocumentoZalreVan, Ano, up.ID, up.NomeFicheiro, Seed, "PROCESSADO", doc.ID));
            }
            finally
            {
                // Deletes any upload rows still on the seed, then the history written since the
                // marker.
                foreach (BEDespesaDocumentoUploads_Operacao u in ds.getListDespesasDocumentosUploadsIOperacao_By_IdDesp(Ano, Seed)) ds.deleteDespesasDocumentosUploads(u.ID);
                LimpaHistorico(2, desde);
            }
        }
    }
}
