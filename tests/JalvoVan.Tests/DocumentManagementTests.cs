/*
 * Drives the document-management proxy as the expense code calls it, then checks the store
 * directly with SQL on its gd tables. Each test creates records through ZalreVanProxy and reads
 * back metadata, indices, documents, linked processes and commit flags through Valores, so an
 * assertion fails if the stored rows differ from what the proxy returned. The expense tests depend
 * on seeded expenses, request lines, dimensions and ACD processes. ArquivaNotaEncomenda archives a
 * purchase order through the integration factory before the proxy reads it. Records stay in the
 * store after a test unless it removes a document itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using JalvoVan.DALVOTRO.GV.Base;
using JalvoVan.DALVOTRO.GV.Base.BE;
using JalvoVan.ZalreVanIntegration.Core;
using JalvoVan.ZalreVanIntegration.Entities;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

namespace JalvoVan.Tests
{
    /// <summary>Document management (005 ZalreVanProxy, called as the DS classes call it) over the
    /// stand-in store (schema gd of sifumgv); expense data as seeded in database/sifumgv/040_*.sql.</summary>
    public class DocumentManagementTests
    {
        /// <summary>
        /// One database object, built from the named connection string in configuration, shared by
        /// all tests. Every SQL helper below runs through it.
        /// </summary>
        private static readonly Microsoft.Practices.EnterpriseLibrary.Data.Database db = new DatabaseProviderFactory().Create("SIFUMGVConnectionString");

        private static ZalreVanProxy Proxy()
        {
            // Each test gets a new proxy acting for the same user name.
            return new ZalreVanProxy("ana");
        }

        private static Documento Pdf(string nome, string tipo)
        {
            // The content is a PDF header followed by the file name, so a test can tell which
            // file's bytes came back.
            return new Documento { NomeDocumento = nome, TipoDocumento = tipo, Conteudo = Encoding.ASCII.GetBytes("%PDF-1.4 " + nome) };
        }

        private static List<BEDespesaDocumentoLinha> Linhas(params int[] idsLinhasPedido)
        {
            // Only the request line ID is set. The dimensions and processes asserted below follow
            // from the seeded rows these IDs and the expense ID point at.
            return idsLinhasPedido.Select(id => new BEDespesaDocumentoLinha { IDPedidoDespesaLinha = id }).ToList();
        }

        private static BEDespesa Despesa(int id, string origem)
        {
            // Only the ID and the origin vary between tests. Origin ACD_PN links records to ACD
            // processes; null and empty do not.
            return new BEDespesa { Ano = 2024, ID = id, Data = new DateTime(2024, 3, 20), FornecedorNIF = "501234567", FornecedorNome = "Labs, Lda.", OrigemPDSP = origem };
        }

        private static BEDespesaDocumento DocumentoFornecedor()
        {
            // One supplier document with number, issue date and nature C, reused by every
            // supplier-document test.
            return new BEDespesaDocumento { Numero = "FT 2024/118", DataEmissao = new DateTime(2024, 2, 20), Natureza = "C" };
        }

        /// <summary>The first column of the store's rows that sql selects by @id (and @nome), as text.</summary>
        private static string[] Valores(string sql, string id, string nome = null)
        {
            DbCommand cmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(cmd, "@id", DbType.String, id);
            // Both parameters are always added, @nome as null when absent; SQL that never names
            // @nome leaves it unused.
            db.AddInParameter(cmd, "@nome", DbType.String, nome);
            // Each value in the first column is read as text, so numbers and booleans compare as
            // strings such as 2024 or True.
            return db.ExecuteDataSet(cmd).Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).ToArray();
        }

        private static string[] Metadados(string registo, string nome)
        {
            // Values of one metadata field in their stored order, so a multi-valued field such as
            // DIMENSOES keeps its sequence.
            return Valores("SELECT valor FROM gd.registos_metadados WHERE registo = @id AND nome = @nome ORDER BY ordem", registo, nome);
        }

        private static string[] Documentos(string registo)
        {
            // Only documents not marked removed, in their sequence within the record.
            return Valores("SELECT id FROM gd.documentos WHERE registo = @id AND removido_em IS NULL ORDER BY n", registo);
        }

        private static string[] Processos(string registo)
        {
            // Sorted by process, so the expected arrays stay stable.
            return Valores("SELECT processo FROM gd.processos_registos WHERE registo = @id ORDER BY processo", registo);
        }

        private static string Estado(string processo)
        {
            // Single fails the test if the process is missing or appears twice.
            return Valores("SELECT estado FROM gd.processos WHERE id = @id", processo).Single();
        }

        /// <summary>A purchase order archived as the ERP archives it, with its PDF.</summary>
        private static string ArquivaNotaEncomenda(out string idDocumento)
        {
            var documentos = new List<Documento> { Pdf("NE_2024_7.pdf", ZalreVanProxy.TiposDocumento.NOTA_ENCOMENDA.ToString()) };
            string[] ids;
            // documentos is passed by ref, and ids returns the IDs of the documents just archived.
            // Exactly one is expected below.
            string registo = new ZalreVanIntegrationFactory().Create(1, "giaf").Arquivar("REGISTA_NOTA_ENCOMENDA", new[] { "DIMENSOES" }, new[] { "CR10.PRJ01" },
                new List<KeyValuePair<string, string>>(), new List<KeyValuePair<string, string>>(), DateTime.Now, "", ref documentos, out ids);
            idDocumento = ids.Single();
            return registo;
        }

        [Fact]
        public void TillRecordHoldsItsMapAndDepositProofAndLosesARemovedDocument()
        {
            ZalreVanProxy p = Proxy();
            // Creating a till record also stores its first document and returns that document's ID
            // through doc.
            string reg = p.Caixa_CriaRegisto(2024, "TES01", "Tesouraria central", new DateTime(2024, 3, 15), Pdf("Caixa_TES01.pdf", "COMPROV"), out string doc);
            Assert.True(p.Caixa_ExisteRegisto(reg));
            // A fresh GUID matches no record, so the check gives false.
            Assert.False(p.Caixa_ExisteRegisto(Guid.NewGuid().ToString()));
            string mapa = p.Caixa_InsereMapaCaixa(reg, Pdf("MapaCaixa.pdf", ZalreVanProxy.TiposDocumento.MAPA_CAIXA.ToString()));
            string deposito = p.Caixa_InsereComprovativoDeposito(reg, Pdf("Deposito.pdf", ZalreVanProxy.TiposDocumento.COMPROV_DEP.ToString()));
            // Once the first document is removed, only the map and the deposit proof remain, in
            // insertion order, with their content.
            p.Caixa_RemoveDocumento(reg, doc);
            List<Documento> docs = p.Caixa_GetDocumentos(reg);
            Assert.Equal(new[] { mapa, deposito }, docs.Select(d => d.GUID));
            Assert.Equal("%PDF-1.4 Deposito.pdf", Encoding.ASCII.GetString(docs[1].Conteudo));
            Assert.Equal(new[] { "TES01" }, Metadados(reg, "GV_CAIXA"));
            // The till code is kept as text metadata and the year as a numeric index named ANO.
            Assert.Equal(new[] { "2024" }, Valores("SELECT valor FROM gd.registos_indices_numericos WHERE registo = @id AND nome = @nome", reg, "ANO"));
        }

        [Fact]
        public void ReceiptAndInvoiceRequestRecordsAreArchivedUnderTheirDimensionsAndRemoved()
        {
            ZalreVanProxy p = Proxy();
            string regR = p.PedidoRecibo_CriaRegisto("CR10.PRJ01", "PR 2024/57", new BEPedidosRecibo { NomeCliente = "Cliente A", NIFCliente = "500000000" },
                Pdf("PedidoRecibo_2024.57.pdf", ZalreVanProxy.TiposDocumento.COMPROV.ToString()), out string docR);
            // A receipt request takes one dimension and an invoice request a list. Both end up as
            // DIMENSOES values.
            string regF = p.PedidoFatura_CriaRegisto(new List<string> { "CR10.PRJ01", "CR10.PRJ02" }, "PF 2024/12", new BEPedidosFactura { ClienteNome = "Cliente B", ClienteNIF = "500000001" },
                Pdf("PedidoFatura_2024.12.pdf", ZalreVanProxy.TiposDocumento.PROT.ToString()), out string docF);
            Assert.Equal(new[] { "CR10.PRJ01" }, Metadados(regR, "DIMENSOES"));
            Assert.Equal(new[] { "CR10.PRJ01", "CR10.PRJ02" }, Metadados(regF, "DIMENSOES"));
            // The invoice request's document keeps the PROT type it was given.
            Assert.Equal("PROT", p.getDocumento(regF, docF, true).TipoDocumento);
            p.PedidoRecibo_RemoveDocumento(regR, docR);
            p.PedidoFatura_RemoveDocumento(regF, docF);
            // Removed documents are no longer found, so getDocumento returns null for both.
            Assert.Null(p.getDocumento(regR, docR, true));
            Assert.Null(p.getDocumento(regF, docF, true));
        }

        [Fact]
        public void ExpenseSummaryIsArchivedUnderItsDimensionsAndLinkedToItsAcdProcess()
        {
            ZalreVanProxy p = Proxy();
            string reg = p.Despesa_CriaRegistoResumoDespesa(Despesa(3, "ACD_PN"), Linhas(4), Encoding.ASCII.GetBytes("%PDF-1.4"), out string doc, true);
            // The summary's file name is built from year, expense ID and the expense date as
            // yyyyMMdd.
            Assert.Equal("ResumoDespesa_2024.3_20240320.pdf", p.getDocumento(reg, doc, true).NomeDocumento);
            Assert.Equal(new[] { "CR20.ACD01" }, Metadados(reg, "DIMENSOES"));
            // Origin ACD_PN links the record to the ACD process ACD-2024-42.
            Assert.Equal(new[] { "ACD-2024-42" }, Processos(reg));
        }

        [Fact]
        public void SupplierDocumentMakesARecordThenJoinsIt()
        {
            ZalreVanProxy p = Proxy();
            BEDespesa desp = Despesa(1, "VERBAS");
            string reg = p.Despesa_CriaRegistoDocumentoFornecedor(desp, DocumentoFornecedor(), Linhas(1, 2), Encoding.ASCII.GetBytes("%PDF-1.4"), "FT_2024_118.pdf",
                out string doc1, true, null, ZalreVanProxy.TiposDocumento.FATUFORNEC.ToString(), "Fatura");
            Assert.Equal(new[] { "CR10.PRJ01", "CR10.PRJ02" }, Metadados(reg, "DIMENSOES"));
            Assert.Equal(new[] { "Fatura" }, Valores("SELECT valor FROM gd.registos_indices_texto WHERE registo = @id AND nome = @nome", reg, "TIPO_DOC"));
            // Passing the first record's ID adds the document to that record instead of creating
            // another, and the same ID comes back.
            string reg2 = p.Despesa_CriaRegistoDocumentoFornecedor(desp, DocumentoFornecedor(), Linhas(1, 2), Encoding.ASCII.GetBytes("%PDF-1.4"), "FT_2024_118_anexo.pdf",
                out string doc2, true, reg, ZalreVanProxy.TiposDocumento.FATUFORNEC.ToString(), "Fatura");
            Assert.Equal(reg, reg2);
            // Both documents sit in the one record, in the order they were added.
            Assert.Equal(new[] { doc1, doc2 }, Documentos(reg));
        }

        [Fact]
        public void SupplierDocumentOfAnAcdExpenseClosesAgainOnlyTheProcessesThatWereClosed()
        {
            string reg = Proxy().Despesa_CriaRegistoDocumentoFornecedor(Despesa(2, "ACD_PN"), DocumentoFornecedor(), Linhas(3, 4), Encoding.ASCII.GetBytes("%PDF-1.4"), "DOC_ACD.pdf",
                out string doc, true, null, ZalreVanProxy.TiposDocumento.FATUFORNEC.ToString(), "Fatura");
            Assert.Equal(new[] { "ACD-2024-31", "ACD-2024-42" }, Processos(reg));
            Assert.Equal("Encerrado", Estado("ACD-2024-31"));
            // Each process ends in its own state, Encerrado or Aberto, so linking neither closes
            // all of them nor leaves all of them open.
            Assert.Equal("Aberto", Estado("ACD-2024-42"));
        }

        [Fact]
        public void ExpenseOfNoAcdOriginIsNotLinkedToAcdProcesses()
        {
            ZalreVanProxy p = Proxy();
            string resumo = p.Despesa_CriaRegistoResumoDespesa(Despesa(1, null), Linhas(1), Encoding.ASCII.GetBytes("%PDF-1.4"), out string doc1, true);
            string fatura = p.Despesa_CriaRegistoDocumentoFornecedor(Despesa(2, ""), DocumentoFornecedor(), Linhas(3, 4), Encoding.ASCII.GetBytes("%PDF-1.4"), "DOC.pdf",
                out string doc2, true, null, ZalreVanProxy.TiposDocumento.FATUFORNEC.ToString(), "Fatura");
            Assert.Empty(Processos(resumo));
            Assert.Empty(Processos(fatura));
        }

        [Fact]
        public void GoodsReceptionIsArchivedUnderTheActionOfTheExpensesPurchaseTypes()
        {
            ZalreVanProxy p = Proxy();
            string reg = p.Despesa_CriaRegistoValidacaoRececaoBensServicos(Despesa(1, "VERBAS"), Linhas(1, 2), Encoding.ASCII.GetBytes("%PDF-1.4"), out string doc);
            // The record's action name is built from the expense's purchase types.
            Assert.Equal(new[] { "DESPESA_CRIA_REGISTO_COMRECBENS_IMO_BS" }, Valores("SELECT accao FROM gd.registos WHERE id = @id", reg));
            Assert.Equal("COMRECBENS", p.getDocumento(reg, doc, true).TipoDocumento);
        }

        [Fact]
        public void GoodsReceptionOfAnExpenseWithoutRequestsIsRefused()
        {
            // Expense 99 with no lines has no requests, so the proxy throws GestaoVerbasException
            // instead of archiving.
            Assert.Throws<GestaoVerbasException>(() => Proxy().Despesa_CriaRegistoValidacaoRececaoBensServicos(Despesa(99, "VERBAS"), Linhas(), Encoding.ASCII.GetBytes("%PDF-1.4"), out string doc));
        }

        [Fact]
        public void ProofIsArchivedAsASupplierInvoiceAndRemoved()
        {
            ZalreVanProxy p = Proxy();
            string reg = p.Despesa_CriaRegistoDocumentoComprovativo("CR20.ACD01", "Ana Silva", "123456789", 1, Encoding.ASCII.GetBytes("%PDF-1.4"), "Adiantamento.pdf", out string doc, true);
            Documento d = p.getDocumento(reg, doc, true);
            // A proof is archived with the supplier-invoice type FATUFORNEC and keeps the file
            // name it was given.
            Assert.Equal(new[] { "FATUFORNEC", "Adiantamento.pdf" }, new[] { d.TipoDocumento, d.NomeDocumento });
            p.Despesa_RemoveDocumento(reg, doc);
            Assert.Null(p.getDocumento(reg, doc, false));
        }

        [Fact]
        public void PurchaseOrderIsReadWithItsPdf()
        {
            string reg = ArquivaNotaEncomenda(out string doc);
            ZalreVanProxy p = Proxy();
            Documento meta = p.getDocumento(reg, doc, true);
            Assert.Equal(new[] { doc, "NE_2024_7.pdf", "application/pdf" }, new[] { meta.GUID, meta.NomeDocumento, meta.MimeType });
            // Reading the document through getDocumento leaves Conteudo null. The bytes come from
            // getPDFDocumento.
            Assert.Null(meta.Conteudo);
            Assert.Equal("%PDF-1.4 NE_2024_7.pdf", Encoding.ASCII.GetString(p.getPDFDocumento(reg, doc)));
            // An unknown document ID gives null, not an exception.
            Assert.Null(p.getDocumento(reg, Guid.NewGuid().ToString(), false));
        }

        [Fact]
        public void EmailOfAPurchaseOrderJoinsItsRecord()
        {
            string reg = ArquivaNotaEncomenda(out string ne);
            ZalreVanProxy p = Proxy();
            string email = p.Despesa_InsereEmailNotaEncomenda(reg, new Documento { TipoDocumento = ZalreVanProxy.TiposDocumento.EMAILNE.ToString(), NomeDocumento = "Email_NE20247_2024031510.eml", Conteudo = Encoding.ASCII.GetBytes("Subject: NE") });
            // The email joins the purchase order's record after its PDF.
            Assert.Equal(new[] { ne, email }, Documentos(reg));
            Assert.Equal("message/rfc822", p.getDocumento(reg, email, true).MimeType);
        }

        [Fact]
        public void RecordsArchivedWithoutCommitAreCommitted()
        {
            ZalreVanProxy p = Proxy();
            string resumo = p.Despesa_CriaRegistoResumoDespesa(Despesa(1, "VERBAS"), Linhas(1), Encoding.ASCII.GetBytes("%PDF-1.4"), out string doc1, false);
            string prova = p.Despesa_CriaRegistoDocumentoComprovativo("CR10.PRJ01", "Labs, Lda.", "501234567", 2, Encoding.ASCII.GetBytes("%PDF-1.4"), "Prova.pdf", out string doc2, false);
            const string committed = "SELECT committed FROM gd.registos WHERE id = @id";
            // With false as the last argument, both records are stored uncommitted.
            Assert.Equal(new[] { "False", "False" }, new[] { Valores(committed, resumo).Single(), Valores(committed, prova).Single() });
            // CommitRegistos accepts one action with several record IDs, or a list of action and
            // record pairs. Each call here returns one entry for its one record.
            Assert.Single(p.CommitRegistos(ZalreVanProxy.Acoes.DESPESA_CRIA_REGISTO_RESUMO_DESPESA.ToString(), new[] { resumo }));
            Assert.Single(p.CommitRegistos(new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>(ZalreVanProxy.Acoes.DESPESA_CRIA_REGISTO_DOC_FORNECEDOR.ToString(), prova) }));
            Assert.Equal(new[] { "True", "True" }, new[] { Valores(committed, resumo).Single(), Valores(committed, prova).Single() });
        }

        [Fact]
        public void DimensionProcessIsCreatedFoundAndRenamed()
        {
            ZalreVanProxy p = Proxy();
            // An eight-character random suffix makes the dimension code new on every run, so
            // creation never meets an earlier run's process.
            string codigo = "CR30." + Guid.NewGuid().ToString("N").Substring(0, 8);
            string processo = p.Dimensoes_CriaProcesso(codigo, "Projeto Atlântico");
            Assert.False(string.IsNullOrEmpty(processo));
            Assert.Equal(processo, p.Dimensoes_GetProcesso(codigo));
            // A second process for a code that already has one is refused with an exception.
            Assert.Throws<GestaoVerbasException>(() => p.Dimensoes_CriaProcesso(codigo, "Projeto Atlântico"));
            p.Dimensoes_AtualizaAssuntoProcesso(codigo, "Projeto Atlântico II");
            // The subject is built as "Dimensão - code - description", so renaming replaces only
            // the description part.
            Assert.Equal("Dimensão - " + codigo + " - Projeto Atlântico II", Valores("SELECT assunto FROM gd.processos WHERE id = @id", processo).Single());
        }
    }
}
