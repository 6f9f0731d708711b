/*
 * Wraps one document-management integration object, built in the constructor from an application
 * id and a login, and turns cash, receipt-request, invoice-request, expense and dimension
 * operations into calls on it. Each call names its action with an enum member's ToString() and
 * passes text indices, numeric indices and parallel metadata-name and value arrays. Archiving
 * calls return the record path, and the first returned document id is handed back through an out
 * parameter; if no id comes back, a GestaoVerbasException is thrown. Expense records can be
 * archived without commit and committed later through Despesa_CommitRegistos. ACD expenses are
 * also linked to their processes, and closed processes are reopened around the update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

using JalvoVan.ZalreVanIntegration.Entities;
using JalvoVan.ZalreVanIntegration.Integration;
using JalvoVan.ZalreVanIntegration.Security;
using JalvoVan.ZalreVanIntegration.Core;

using JalvoVan.DALVOTRO.GV.Base.DS;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base
{
    /// <summary>
    /// Classe responsável pela existência de um proxy para serviço de integração com o gestor documental da instituição
    /// </summary>
    public class ZalreVanProxy
    {
        #region Definição do Proxy
        /// <summary>
        /// Interface do proxy
        /// </summary>
        IZalreVanIntegration proxy = null;
        /// <summary>
        /// Frase-passe usada nas operações de remoção no gestor documental
        /// </summary>
        private string passPhrase = "ZALREVAN_PASSPHRASE_PLACEHOLDER";

        /// <summary>
        /// Construtor que ao mesmo tempo cria o proxy de integração com o gestor documental e define o utilizador
        /// </summary>
        /// <param name="Login">utilizador autenticado através do Login na aplicação Base</param>
        public ZalreVanProxy(string Login)
        {
            // The cast assumes the "BasePortal.Config" section is a NameValueCollection. If the
            // section or its AppID key is absent, the chain fails before any proxy exists.
            System.Collections.Specialized.NameValueCollection config = (System.Collections.Specialized.NameValueCollection)ConfigurationManager.GetSection("BasePortal.Config");
            // int.Parse on the next line throws a FormatException unless this value is a plain
            // integer string.
            string AppID = config["AppID"].ToString();
            // The factory binds the integration object to the application id and the login. Every
            // method of this class goes through this one instance, so a single ZalreVanProxy acts
            // for one user and one application only.
            this.proxy = new ZalreVanIntegrationFactory().Create(int.Parse(AppID), Login);
        }

        /// <summary>
        /// Construtor que ao mesmo tempo cria o proxy de integração com o gestor documental e define o utilizador
        /// </summary>
        /// <param name="Login">utilizador autenticado através do Login na aplicação Base</param>
        /// <param name="AppID">Identificação da Aplicação</param>
        public ZalreVanProxy(string Login, string AppID)
        {            
            // Same as the configuration-based constructor, except that the caller supplies the
            // application id. A non-numeric AppID makes int.Parse throw, and no proxy is created.
            this.proxy = new ZalreVanIntegrationFactory().Create(int.Parse(AppID), Login);
        }

        #region "Tipos Impressos"
        /// <summary>
        /// Ações de integração com o gestor documental
        /// </summary>
        public enum Acoes
        {
            /// <summary>
            /// Obtém Documento
            /// </summary>
            [StringValueDescription("Obtém Documento")]
            OBTEM_DOCUMENTO = 0,
            /// <summary>
            /// Members are sent to the integration by ToString(), so the member name, not this
            /// description text, is the action identifier it receives. Renaming a member changes
            /// the action that is requested.
            /// </summary>
            [StringValueDescription("Observação de remoção ao documento")]
            REMOVE_REGISTO = 1,
            [StringValueDescription("Cria Registo de Caixa no zalreVan")]
            RECEITA_REGISTO_CAIXA = 2,
            [StringValueDescription("Adiciona documento ao Registo de Caixa")]
            RECEITA_ADICIONA_DOCUMENTO_CAIXA = 3,
            [StringValueDescription("Remove documento do Registo de Caixa")]
            RECEITA_REMOVE_DOCUMENTO_CAIXA = 4,
            [StringValueDescription("Cria registo de comprovativo para Pedidos de Recibo")]
            RECEITA_REGISTA_COMPROVATIVO_PEDIDO_RECIBO = 5,
            [StringValueDescription("Cria registo de anexo para Pedidos de Fatura")]
            RECEITA_REGISTA_ANEXO_PEDIDO_FATURA= 6,
            /// <summary>
            /// These expense and dimension actions have no description attribute. Like the others,
            /// they are passed only by name through ToString(), so their exact spelling matters.
            /// </summary>
            DESPESA_CRIA_REGISTO_RESUMO_DESPESA=7,
            DESPESA_CRIA_REGISTO_DOC_FORNECEDOR=8,
            DESPESA_CRIA_REGISTO_COMRECBENS_BS = 9,
            DESPESA_CRIA_REGISTO_COMRECBENS_IMO = 10,
            DESPESA_CRIA_REGISTO_COMRECBENS_IMO_BS = 11,
            DESPESA_ADICIONA_EMAIL_NE = 12,
            CRIA_PROCESSO_DIMENSOES = 13,
        }

        /// <summary>
        /// Ações de integração com o gestor documental para ACD
        /// </summary>
        public enum AcoesACD
        {
            /// <summary>
            /// ACD actions are also sent by name. This class uses them to link records to ACD
            /// processes and to reopen and close those processes.
            /// </summary>
            REGISTA_DOCUMENTO_ACD_FATURA = 0,
            REGISTA_DOCUMENTO_ACD_RESUMO_DESPESA = 1,
            CRIA_PROCESSO_ACD = 2,
            ENCERRA_PROCESSO = 3,
        }

        public enum SeparadoresDimensoes
        {
            [StringValueDescription("Cabimento")]
            Cabimento,
            [StringValueDescription("Nota de Encomenda/Compromisso")]
            NotaEncomenda,
            [StringValueDescription("Faturas")]
            Faturas,
            [StringValueDescription("Autorizações de Despesa")]
            AutorizacoesDespesa,
            [StringValueDescription("Comprovativo de Entrega de Bens e Serviços")]
            ComprovativoEntregaBensServiços
        }
        /// <summary>
        /// Tipos de documento existentes na aplicação
        /// </summary>
        public enum TiposDocumento
        {

            /// <summary>
            /// Members are used by ToString() as Documento.TipoDocumento, for example
            /// "RESUMO_DESPESA" or "COMRECBENS". The attribute texts are only human-readable
            /// labels.
            /// </summary>
            [StringValueDescription("Mapa de Caixa")]
            MAPA_CAIXA,

            [StringValueDescription("Comprovativo de Depósito")]
            COMPROV_DEP,

            [StringValueDescription("Comprovativo")]
            COMPROV,
            
            [StringValueDescription("Protocolo")]
            PROT,
            
            [StringValueDescription("Cabimento")]
            CABIMENTO,
            
            [StringValueDescription("Resumo de Despesa")]
            RESUMO_DESPESA,

            [StringValueDescription("Fatura de Fornecedor")]
            FATUFORNEC,

            [StringValueDescription("Nota de Crédito de Fornecedor")]
            NCREDITFOR,

            [StringValueDescription("Comprovativo de Receção de Bens e Serviços")]
            COMRECBENS,

            [StringValueDescription("Email com Nota de Encomenda para o fornecedor")]
            EMAILNE,

            [StringValueDescription("Nota de Encomenda")]
            NOTA_ENCOMENDA,

            [StringValueDescription("Comprovativo de Adiantamento ACD")]
            COMPROV_ADIANTAMENTO,

        };

        #endregion
        #endregion

        #region Caixa
        /// <summary>
        /// Cria um registo de Caixa de Receitas
        /// </summary>
        public string Caixa_CriaRegisto(short Ano, string CodigoCaixa, string DescricaoCaixa, DateTime DataCaixa, Documento doc, out string idDocumento)
        {
            // Text indices are key/value pairs whose keys the integration recognises for this
            // action. The cash date is formatted day-month-year with dashes.
            List<KeyValuePair<string, string>> indicesTextoRegisto = new List<KeyValuePair<string, string>>();
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("NOME_CAIXA", DescricaoCaixa));
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("DATA_CAIXA", DataCaixa.ToString("dd-MM-yyyy")));

            List<KeyValuePair<string, string>> indicesNumericosRegisto = new List<KeyValuePair<string, string>>();
            // The year is the only numeric index, sent as its decimal string.
            indicesNumericosRegisto.Add(new KeyValuePair<string, string>("ANO", Ano.ToString()));

            List<Documento> documentos = new List<Documento>();
            // Archive takes the documents by ref as a list, so even a single document is wrapped
            // in one.
            documentos.Add(doc);
            string[] idDocs;

            // The record is keyed by one metadata pair, "GV_CAIXA" = CodigoCaixa. The date
            // argument is the current time, and the returned string is the record's path or
            // identifier.
            string relPath = proxy.Arquivar(Acoes.RECEITA_REGISTO_CAIXA.ToString(), new string[] { "GV_CAIXA" }, new string[] { CodigoCaixa }, indicesTextoRegisto, indicesNumericosRegisto, DateTime.Now, "", ref documentos, out idDocs);
            // An empty id array means the document cannot be referenced later, so the method
            // throws instead of returning a record with no document id.
            if (idDocs.Length == 0)
                throw new GestaoVerbasException("Não foi possível determinar o identificador do Documento no zalreVan");
            else
                idDocumento = idDocs.First();
            // Callers later pass this value as idRegisto to Caixa_InsereMapaCaixa,
            // Caixa_ExisteRegisto and Caixa_GetDocumentos.
            return relPath;
        }

        /// <summary>
        /// Verifica a existência do registo de Caixa de Receitas
        /// </summary>
        public bool Caixa_ExisteRegisto(string IDRegisto)
        {
            // Uses the same action name as creation, so the lookup targets the same kind of
            // record.
            return proxy.ExisteRegisto(Acoes.RECEITA_REGISTO_CAIXA.ToString(), IDRegisto);
        }

        /// <summary>
        /// Insere o Mapa de caixa associado ao registo de caixa de receitas
        /// </summary>
        public string Caixa_InsereMapaCaixa(string idRegisto, Documento MapaCaixa)
        {
            // Adds one document to an existing cash record and returns what the integration
            // reports for the added document.
            return proxy.AdicionarDocumento(Acoes.RECEITA_ADICIONA_DOCUMENTO_CAIXA.ToString(), idRegisto, MapaCaixa);
        }

        /// <summary>
        /// Insere o Comprovativo de Deposito do Mapa Caixa associado ao registo de caixa de receitas
        /// </summary>
        public string Caixa_InsereComprovativoDeposito(string idRegisto, Documento ComprovativoDeposito)
        {
            // Uses the same action as the cash map: both documents go into the same cash record,
            // and they differ only by the Documento the caller builds.
            return proxy.AdicionarDocumento(Acoes.RECEITA_ADICIONA_DOCUMENTO_CAIXA.ToString(), idRegisto, ComprovativoDeposito);
        }
        /// <summary>
        /// Remove um documento do registo
        /// </summary>
        /// <param name="idRegisto">Guid do registo</param>
        /// <param name="idDocumento">Guid do documento</param>
        public void Caixa_RemoveDocumento(string idRegisto, string idDocumento)
        {
            // A remoção deverá ser efetuada contra um processo

            proxy.RemoveDocumento(passPhrase, Acoes.DESPESA_CRIA_REGISTO_DOC_FORNECEDOR.ToString(), idRegisto, idDocumento);
        }
        /// <summary>
        ///Obtêm a lista com os documentos de um registo
        /// </summary>
        /// <param name="idRegisto">Guid do registo</param>
        public List<Documento> Caixa_GetDocumentos(string idRegisto)
        {
            // The false flag is passed through unchanged to the integration's document listing for
            // this cash record.
            return proxy.ObtemDocumentosNoRegisto(Acoes.RECEITA_REGISTO_CAIXA.ToString(), idRegisto, false);
        }
        #endregion

        #region Pedidos de Recibo

        /// <summary>
        /// Archives one receipt-request proof under a single dimension DIM. Client name, client tax
        /// number and receipt number become text indices, and no numeric indices are sent.
        /// </summary>
        public string PedidoRecibo_CriaRegisto( string DIM, string NumRecibo,BEPedidosRecibo PR, Documento doc, out string idDocumento)
        {
            List<KeyValuePair<string, string>> indicesTextoRegisto = new List<KeyValuePair<string, string>>();
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("NUM_RECIBO", NumRecibo));
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("NOME_CLIENTE", PR.NomeCliente));
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("NIF_CLIENTE", PR.NIFCliente));

            List<KeyValuePair<string, string>> indicesNumericosRegisto = new List<KeyValuePair<string, string>>();

            List<Documento> documentos = new List<Documento>();
            documentos.Add(doc);
            string[] idDocs;
            // A one-element copy of DIM is made only to get an array of the right length for the
            // metadata names.
            string[] DimensoesMetadata = new List<string>() { DIM }.ToArray();

            for (int i = 0; i < DimensoesMetadata.Count(); i++)
            {
                // Every slot is overwritten with "DIMENSOES", so names and values line up
                // pairwise. With DIM "CR1.S2", the call receives names ["DIMENSOES"] and values
                // ["CR1.S2"].
                DimensoesMetadata[i] = "DIMENSOES";
            }
            // A fresh array holding DIM is built for the values, because the first array has
            // already been overwritten with names.
            string relPath = proxy.Arquivar(Acoes.RECEITA_REGISTA_COMPROVATIVO_PEDIDO_RECIBO.ToString(), DimensoesMetadata, new List<string>() { DIM }.ToArray(), indicesTextoRegisto, indicesNumericosRegisto, DateTime.Now, "", ref documentos, out idDocs);
            if (idDocs.Length == 0)
                throw new GestaoVerbasException("Não foi possível determinar o identificador do Documento no zalreVan");
            else
                idDocumento = idDocs.First();
            return relPath;
        }

        /// <summary>
        /// Removal needs the passphrase field, and it uses the action name shown here regardless of
        /// the record's original action.
        /// </summary>
        public void PedidoRecibo_RemoveDocumento(string idRegisto, string idDocumento)
        {
            // A remoção deverá ser efetuada contra um processo
            proxy.RemoveDocumento(passPhrase, Acoes.DESPESA_CRIA_REGISTO_DOC_FORNECEDOR.ToString(), idRegisto, idDocumento);
        }

        #endregion

        #region Pedidos de Fatura

        /// <summary>
        /// Like the receipt case, but the invoice-request attachment can carry several dimensions,
        /// one metadata pair per entry of listDimensoes.
        /// </summary>
        public string PedidoFatura_CriaRegisto(List<string> listDimensoes, string NumFatura, BEPedidosFactura PF, Documento doc, out string idDocumento)
        {
            List<KeyValuePair<string, string>> indicesTextoRegisto = new List<KeyValuePair<string, string>>();
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("NUM_FATURA", NumFatura));
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("NOME_CLIENTE", PF.ClienteNome));
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("NIF_CLIENTE", PF.ClienteNIF));

            List<KeyValuePair<string, string>> indicesNumericosRegisto = new List<KeyValuePair<string, string>>();

            List<Documento> documentos = new List<Documento>();
            documentos.Add(doc);
            string[] idDocs;
            // ToArray copies the list, so overwriting this array leaves listDimensoes intact for
            // the values argument below.
            string[] DimensoesMetadata = listDimensoes.ToArray();

            for (int i = 0; i < DimensoesMetadata.Count(); i++)
            {
                // With listDimensoes ["A.1","B.2"], the names become ["DIMENSOES","DIMENSOES"],
                // paired with values ["A.1","B.2"].
                DimensoesMetadata[i] = "DIMENSOES";
            }
            // Duplicates in listDimensoes are not removed here and are sent as repeated pairs.
            string relPath = proxy.Arquivar(Acoes.RECEITA_REGISTA_ANEXO_PEDIDO_FATURA.ToString(), DimensoesMetadata, listDimensoes.ToArray(), indicesTextoRegisto, indicesNumericosRegisto, DateTime.Now, "", ref documentos, out idDocs);
            if (idDocs.Length == 0)
                throw new GestaoVerbasException("Não foi possível determinar o identificador do Documento no zalreVan");
            else
                idDocumento = idDocs.First();
            return relPath;
        }

        /// <summary>
        /// Same removal call as the other RemoveDocumento wrappers: passphrase, fixed action name,
        /// record id and document id.
        /// </summary>
        public void PedidoFatura_RemoveDocumento(string idRegisto, string idDocumento)
        {
            // A remoção deverá ser efetuada contra um processo

            proxy.RemoveDocumento(passPhrase, Acoes.DESPESA_CRIA_REGISTO_DOC_FORNECEDOR.ToString(), idRegisto, idDocumento);
        }
        #endregion

        #region Despesa

        /// <summary>
        /// Maps expense document lines to the dimension codes used as record metadata. Each line's
        /// request line is loaded individually, one data-access call per line, and formatted
        /// "CentroResponsabilidade.Subcentro".
        /// </summary>
        private List<string> GetDimensoesFromLinhasDespesa(List<BEDespesaDocumentoLinha> linhasDespesa)
        {
            #region Dimensões

            DSPedidosDespesaLinha dsPedidosDespesaLinha = new DSPedidosDespesaLinha();
            List<String> dimensoesLista = new List<String>();

            foreach (BEDespesaDocumentoLinha linhaDespesa in linhasDespesa)
            {
                BEPedidosDespesaLinha pedidoLinha = dsPedidosDespesaLinha.getOnePedidosDespesaLinha(linhaDespesa.IDPedidoDespesaLinha);
                // For example, a centre "CR1" with subcentre "S2" gives "CR1.S2". Null parts
                // become empty strings through concatenation, giving "CR1." or ".S2".
                dimensoesLista.Add(pedidoLinha.CentroResponsabilidade + "." + pedidoLinha.Subcentro);
            }

            // Distinct removes repeated codes while keeping first-seen order. Lines
            // ["CR1.S2","CR1.S2","CR3.S1"] give ["CR1.S2","CR3.S1"]. An empty line list gives an
            // empty list, so the record is archived with no dimension metadata.
            return dimensoesLista.Distinct().ToList();

            #endregion Dimensões
        }
        /// <summary>
        /// Cria um registo de resumo de despesa
        /// </summary>
        public string Despesa_CriaRegistoResumoDespesa(BEDespesa documentoDespesa, List<BEDespesaDocumentoLinha> linhasDespesa, byte[] documentoPDF, out string idDocumento, bool commitRegisto)
        {
            // Builds the expense summary PDF document. Its name follows
            // "ResumoDespesa_<Ano>.<ID>_<yyyyMMdd>.pdf", using the expense date.
            Documento doc = new Documento();

            doc.Conteudo = documentoPDF;
            doc.NomeDocumento = "ResumoDespesa_" + documentoDespesa.Ano + "." + documentoDespesa.ID + "_" + documentoDespesa.Data.ToString("yyyyMMdd") + ".pdf" ;
            doc.TipoDocumento = TiposDocumento.RESUMO_DESPESA.ToString();
            List<KeyValuePair<string, string>> indicesTextoRegisto = new List<KeyValuePair<string, string>>();
            // The expense key combines prefix, year and id. For example, ID 45 gives
            // "DESP.<Ano>.45".
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("ID_DESP", "DESP." + documentoDespesa.Ano + "." + documentoDespesa.ID));
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("DATA_DESP", documentoDespesa.Data.ToString("dd-MM-yyyy")));
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("NIF_FORNECEDOR", documentoDespesa.FornecedorNIF));
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("NOME_FORNECEDOR", documentoDespesa.FornecedorNome));

            List<KeyValuePair<string, string>> indicesNumericosRegisto = new List<KeyValuePair<string, string>>();

            List<Documento> documentos = new List<Documento>();
            documentos.Add(doc);
            string[] idDocs;

            List<string> dimensoesLista = GetDimensoesFromLinhasDespesa(linhasDespesa);

            // This copy is overwritten with metadata names below, while DimensoesValues takes a
            // separate copy of the same list.
            string[] DimensoesMetadata = dimensoesLista.ToArray();

            for (int i = 0; i < DimensoesMetadata.Count(); i++)
            {
                DimensoesMetadata[i] = "DIMENSOES";
            }
            string[] DimensoesValues = dimensoesLista.ToArray();

            string relPath = "";


            // With commitRegisto false, the record is archived uncommitted and must later be
            // committed, for example through Despesa_CommitRegistos, using the path this method
            // returns.
            if (commitRegisto)
                relPath = proxy.Arquivar(Acoes.DESPESA_CRIA_REGISTO_RESUMO_DESPESA.ToString(), DimensoesMetadata, DimensoesValues, indicesTextoRegisto, indicesNumericosRegisto, DateTime.Now, "", ref documentos, out idDocs);
            else
                relPath = proxy.ArquivarSemCommit(Acoes.DESPESA_CRIA_REGISTO_RESUMO_DESPESA.ToString(), DimensoesMetadata, DimensoesValues, indicesTextoRegisto, indicesNumericosRegisto, DateTime.Now, "", ref documentos, out idDocs);

            // OrigensACD is a '|'-separated list of origin codes. The expense counts as ACD only
            // if its OrigemPDSP equals one segment exactly: with "X|Y", origin "Y" matches but "y"
            // and "XY" do not.
            bool registoACD = Globals.OrigensACD.Split('|').Contains(documentoDespesa.OrigemPDSP);
            if (registoACD)
            {
                // Finds the ACD processes tied to this expense by year and id. Entries without an
                // IDProcesso are skipped below.
                List<ProcessosACDPedidosDespesa> List_ProcessosACDPedidosDespesa = new DSDespesa().getListProcessosACDPedidosDespesa_ByIDDesp(documentoDespesa.Ano, documentoDespesa.ID);
                foreach (var item in List_ProcessosACDPedidosDespesa)
                {
                    if (!String.IsNullOrEmpty(item.IDProcesso))
                    {
                        // Links the new record path to each ACD process. This happens before the
                        // id check below, so the links are already made if that check throws.
                        proxy.AssociarRegistoAProcesso(AcoesACD.REGISTA_DOCUMENTO_ACD_RESUMO_DESPESA.ToString(), relPath, item.IDProcesso);
                    }
                }
            }

            // The id check comes after archiving and ACD linking, so a missing id surfaces only
            // once those calls have run.
            if (idDocs.Length == 0)
                throw new GestaoVerbasException("Não foi possível determinar o identificador do Documento no zalreVan");
            else
                idDocumento = idDocs.First();
            return relPath;
        }

        /// <summary>
        /// Cria um registo de documento de fornecedor
        /// </summary>
        public string Despesa_CriaRegistoDocumentoFornecedor(BEDespesa despesa, BEDespesaDocumento documentoFornecedor, List<BEDespesaDocumentoLinha> linhasDespesaDocumentoFornecedor, byte[] documentoPDF, string nomeDocumento, out string idDocumento, bool commitRegisto, string RegistoZalreVan, string tipoDocumentoZalreVan, string descricaoTipoDocumento)
        {
            // Unlike the summary, the file name and document type come from the caller, for
            // example a TiposDocumento name such as FATUFORNEC or NCREDITFOR.
            Documento doc = new Documento();

            doc.Conteudo = documentoPDF;
            doc.NomeDocumento = nomeDocumento;
            doc.TipoDocumento = tipoDocumentoZalreVan;

            // Natureza "C" is labelled "Fatura". Any other value, including null, is labelled
            // "Nota de Crédito".
            string descricaoTD = (documentoFornecedor.Natureza == "C" ? "Fatura" : "Nota de Crédito");

            List<KeyValuePair<string, string>> indicesTextoRegisto = new List<KeyValuePair<string, string>>();
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("TIPO_DOC", descricaoTD));
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("NUM_DOC", documentoFornecedor.Numero));
            // DATA_DESP here is the supplier document's issue date, not the expense date used by
            // the summary record.
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("DATA_DESP", documentoFornecedor.DataEmissao.ToString("dd-MM-yyyy")));
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("NIF_FORNECEDOR", despesa.FornecedorNIF));
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("NOME_FORNECEDOR", despesa.FornecedorNome));
            
            List<KeyValuePair<string, string>> indicesNumericosRegisto = new List<KeyValuePair<string, string>>();

            List<Documento> documentos = new List<Documento>();
            documentos.Add(doc);
            // Starts empty because the early-return branch assigns its own array, and the archive
            // calls below replace it through out.
            string[] idDocs = new string[] { };

            // Only the lines belonging to this supplier document are used, so its record can carry
            // fewer dimensions than the expense summary.
            List<string> dimensoesLista = GetDimensoesFromLinhasDespesa(linhasDespesaDocumentoFornecedor);

            string[] DimensoesMetadata = dimensoesLista.ToArray();

            for (int i = 0; i < DimensoesMetadata.Count(); i++)
            {
                DimensoesMetadata[i] = "DIMENSOES";
            }
            string[] DimensoesValues = dimensoesLista.ToArray();

            string relPath = "";

            if (!string.IsNullOrEmpty(RegistoZalreVan)) //Quando já existe o registo
            {
                // When a record path is already known, the document is added to it, and the method
                // returns before any ACD handling, archiving or commit choice; commitRegisto has
                // no effect on this path.
                relPath = RegistoZalreVan;

                string idRetAdd = proxy.AdicionarDocumento(ZalreVanProxy.Acoes.DESPESA_CRIA_REGISTO_DOC_FORNECEDOR.ToString(), relPath, doc);
                idDocs = new string[] { idRetAdd };

                // Here the id is whatever AdicionarDocumento returned; it is not checked for
                // emptiness as the archive path is.
                idDocumento = idDocs.First();
                return relPath;
            }


            // A null origin is replaced with an empty string on the caller's BEDespesa instance,
            // so the caller sees the change after the method returns.
            if (despesa.OrigemPDSP == null)
            {
                despesa.OrigemPDSP = "";
            }
            bool registoACD = Globals.OrigensACD.Split('|').Contains(despesa.OrigemPDSP);

            #region reabertura processos ACD
            // Holds the ids of processes reopened here, so that only those are closed again after
            // the record is linked.
            List<string> processosACDEncerrados = new List<string>();
            List<ProcessosACDPedidosDespesa> List_ProcessosACDPedidosDespesa = new List<ProcessosACDPedidosDespesa>();
            if (registoACD)
            {
                List_ProcessosACDPedidosDespesa = new DSDespesa().getListProcessosACDPedidosDespesa_ByIDDesp(despesa.Ano, despesa.ID);
                foreach (var item in List_ProcessosACDPedidosDespesa)
                {
                    if (!String.IsNullOrEmpty(item.IDProcesso))
                    {

                        // Obter estado
                        DSDadosACD dSDadosACD = new DSDadosACD();
                        // Detail rows are looked up by the link entry's own year and id, not by
                        // the expense's.
                        List<BEDadosACD_Detalhe> List_ACD_CABDetalhe = dSDadosACD.getListACD_CABDetalhe(item.Ano, item.ID);
                        // Only the first detail row decides whether the process is closed, and
                        // indexing assumes at least one row exists.
                        BEDadosACD_Detalhe be = List_ACD_CABDetalhe[0];
                        // Each process found closed is remembered, so that only those are closed
                        // again further down.
                        bool isProcessACDEncerrado = be.IsEncerrado;

                        if (isProcessACDEncerrado)
                        {
                            processosACDEncerrados.Add(item.IDProcesso);
                            // Reopening comes before archiving, so a closed ACD process can accept
                            // the new record's association further down.
                            proxy.AbreProcesso(AcoesACD.CRIA_PROCESSO_ACD.ToString(), item.IDProcesso, "Reabertura para atualização de documentos financeiros.");
                        }
                    }
                }
            }
            #endregion reabertura processos ACD


            // Archiving happens between reopening and re-closing, so the reopened processes are
            // open while the record is created and linked.
            if (commitRegisto)
                relPath = proxy.Arquivar(Acoes.DESPESA_CRIA_REGISTO_DOC_FORNECEDOR.ToString(), DimensoesMetadata, DimensoesValues, indicesTextoRegisto, indicesNumericosRegisto, DateTime.Now, "", ref documentos, out idDocs);
            else
                relPath = proxy.ArquivarSemCommit(Acoes.DESPESA_CRIA_REGISTO_DOC_FORNECEDOR.ToString(), DimensoesMetadata, DimensoesValues, indicesTextoRegisto, indicesNumericosRegisto, DateTime.Now, "", ref documentos, out idDocs);


            #region ACD According to the new publication
            if (registoACD)
            {
                foreach (var item in List_ProcessosACDPedidosDespesa)
                {
                    if (!String.IsNullOrEmpty(item.IDProcesso))
                    {
                        // Every ACD process with an id is linked, whether or not it had been
                        // closed; the fatura action is used for both invoices and credit notes.
                        proxy.AssociarRegistoAProcesso(AcoesACD.REGISTA_DOCUMENTO_ACD_FATURA.ToString(), relPath, item.IDProcesso);

                        #region reabertura processos ACD
                        if (processosACDEncerrados.Contains(item.IDProcesso))
                        {
                            // Processes that were already open are left open; only those reopened
                            // above are closed again, with a fixed explanatory subject.
                            proxy.EncerraProcesso(AcoesACD.ENCERRA_PROCESSO.ToString(), item.IDProcesso, "Encerramento após atualização de documentos financeiros.");
                        }
                        #endregion reabertura processos ACD
                    }
                }
            }
            #endregion ACD According to the new publication



            // As in the other creators, the first returned id is the document id, and an empty
            // result throws after all ACD steps have run.
            if (idDocs.Length == 0)
                throw new GestaoVerbasException("Não foi possível determinar o identificador do Documento no zalreVan");
            else
                idDocumento = idDocs.First();
            return relPath;
        }

        /// <summary>
        /// Archives the goods-and-services receipt validation PDF. The action is chosen from the
        /// purchase-process types of the expense's requests rather than fixed, and the record is
        /// always committed.
        /// </summary>
        public string Despesa_CriaRegistoValidacaoRececaoBensServicos(BEDespesa documentoDespesa, List<BEDespesaDocumentoLinha> linhasDespesa, byte[] documentoPDF, out string idDocumento)
        {
            Documento doc = new Documento();

            doc.Conteudo = documentoPDF;
            // Naming mirrors the summary:
            // "ValidacaoRececaoBensServicos_<Ano>.<ID>_<yyyyMMdd>.pdf", using the expense date.
            doc.NomeDocumento = "ValidacaoRececaoBensServicos_" + documentoDespesa.Ano + "." + documentoDespesa.ID + "_" + documentoDespesa.Data.ToString("yyyyMMdd") + ".pdf";
            doc.TipoDocumento = TiposDocumento.COMRECBENS.ToString();
            List<KeyValuePair<string, string>> indicesTextoRegisto = new List<KeyValuePair<string, string>>();
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("ID_DESP", "DESP." + documentoDespesa.Ano + "." + documentoDespesa.ID));
            // This DATA index is the current date at archiving time, under a different key from
            // the DATA_DESP used elsewhere.
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("DATA", DateTime.Now.ToString("dd-MM-yyyy")));
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("NIF_FORNECEDOR", documentoDespesa.FornecedorNIF));
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("NOME_FORNECEDOR", documentoDespesa.FornecedorNome));

            //Campo Tipo de Processo de Compra
            List<BEPedidosDespesa> List_PedidosDespesa = new DSPedidosDespesa().getListPedidosDespesa_ByIDDespesa(documentoDespesa.Ano, documentoDespesa.ID);
            // Null until some request has a recognised purchase type; it then accumulates across
            // requests as described below.
            Acoes? acao = null;
            // Requests are combined in order, and the result only ever moves toward IMO_BS. For
            // example, BENS_SERVICOS then IMOBILIZADO gives BS, then IMO_BS. Once IMO_BS is set,
            // no later request changes it.
            foreach (BEPedidosDespesa item in List_PedidosDespesa)
            {
                List<string> List_Dimensoes = new List<string>();
                // The purchase type is computed per request from its year and id.
                Globals.TiposProcessoCompra tipoProcessoCompra = new DSPedidosDespesa().GetTipoProcessoCompra(item.Ano, item.ID, out List_Dimensoes);

                switch (tipoProcessoCompra)
                {
                    case Globals.TiposProcessoCompra.BENS_SERVICOS:
                        // For a goods/services request, an action already involving BS is kept, a
                        // pure IMO becomes the combined IMO_BS, and anything else (null) becomes
                        // BS.
                        switch (acao)
                        {
                            case Acoes.DESPESA_CRIA_REGISTO_COMRECBENS_IMO_BS:
                            case Acoes.DESPESA_CRIA_REGISTO_COMRECBENS_BS:
                                {
                                    break;
                                }
                            case Acoes.DESPESA_CRIA_REGISTO_COMRECBENS_IMO:
                                {
                                    acao = Acoes.DESPESA_CRIA_REGISTO_COMRECBENS_IMO_BS;
                                    break;
                                }
                            default:
                                {
                                    acao = Acoes.DESPESA_CRIA_REGISTO_COMRECBENS_BS;
                                    break;
                                }
                        }
                        break;
                    case Globals.TiposProcessoCompra.IMOBILIZADO: // Tipo de processo de compra apenas Imobilizado
                        // Symmetric to the case above: IMO and IMO_BS are kept, BS becomes IMO_BS,
                        // and null becomes IMO.
                        switch (acao)
                        {
                            case Acoes.DESPESA_CRIA_REGISTO_COMRECBENS_IMO_BS:
                            case Acoes.DESPESA_CRIA_REGISTO_COMRECBENS_IMO:
                                {
                                    break;
                                }
                            case Acoes.DESPESA_CRIA_REGISTO_COMRECBENS_BS:
                                {
                                    acao = Acoes.DESPESA_CRIA_REGISTO_COMRECBENS_IMO_BS;
                                    break;
                                }
                            default:
                                {
                                    acao = Acoes.DESPESA_CRIA_REGISTO_COMRECBENS_IMO;
                                    break;
                                }
                        }
                        break;
                    case Globals.TiposProcessoCompra.BENS_SERVICOS_IMOBILIZADO: // Tipo de processo de compra Bens e Serviços e Imobilizado
                        // A request of the combined type forces IMO_BS regardless of earlier
                        // requests.
                        acao = Acoes.DESPESA_CRIA_REGISTO_COMRECBENS_IMO_BS;
                        break;
                    // Unrecognised purchase types leave the action unchanged. If every request is
                    // unrecognised, or there are no requests, the action stays null.
                    default:
                        break;
                }
            }


            List<KeyValuePair<string, string>> indicesNumericosRegisto = new List<KeyValuePair<string, string>>();

            List<Documento> documentos = new List<Documento>();
            documentos.Add(doc);
            string[] idDocs;

            List<string> dimensoesLista = GetDimensoesFromLinhasDespesa(linhasDespesa);

            // Select produces one "DIMENSOES" name per dimension value, the same pairing the loops
            // in the other methods build.
            string[] DimensoesMetadata = dimensoesLista.ToArray().Select(x => "DIMENSOES").ToArray();
            string[] DimensoesValues = dimensoesLista.ToArray();

            string relPath = "";

            // If no request matched a known purchase-process type there is no action to archive under.
            if (acao == null)
                throw new GestaoVerbasException("Não foi possível determinar o tipo de processo de compra da despesa");
            // On a nullable holding a value, ToString() yields the enum member name, so the action
            // sent is, for example, "DESPESA_CRIA_REGISTO_COMRECBENS_BS".
            relPath = proxy.Arquivar(acao.ToString(), DimensoesMetadata, DimensoesValues, indicesTextoRegisto, indicesNumericosRegisto, DateTime.Now, "", ref documentos, out idDocs);
            if (idDocs.Length == 0)
                throw new GestaoVerbasException("Não foi possível determinar o identificador do Documento no zalreVan");
            else
                idDocumento = idDocs.First();
            return relPath;
        }

        /// <summary>
        /// Commit dos registos associados à despesa
        /// </summary>
        /// <param name="despesa">Objecto da Despesa</param>
        /// <param name="documentosFornecedor">Objecto com a lista dos documentos dos fornecedores</param>
        public void Despesa_CommitRegistos(ref BEDespesa despesa, ref List<BEDespesaDocumento> documentosFornecedor)
        {
            // The records that may have been archived without commit: the summary's and the supplier documents'.
            List<KeyValuePair<string, string>> registos = new List<KeyValuePair<string, string>>();
            // Only records with a stored path are committed; the summary is added under the
            // summary action name.
            if (!string.IsNullOrEmpty(despesa.ZalreVanRegistoResumoDesp))
                registos.Add(new KeyValuePair<string, string>(Acoes.DESPESA_CRIA_REGISTO_RESUMO_DESPESA.ToString(), despesa.ZalreVanRegistoResumoDesp));
            // Each supplier document with a stored path is added under the supplier-document
            // action. Several documents sharing one record give identical pairs.
            foreach (BEDespesaDocumento documento in documentosFornecedor.Where(d => !string.IsNullOrEmpty(d.ZalreVanRegisto)))
                registos.Add(new KeyValuePair<string, string>(Acoes.DESPESA_CRIA_REGISTO_DOC_FORNECEDOR.ToString(), documento.ZalreVanRegisto));
            // Distinct compares action and path together, so a record shared by several supplier
            // documents is committed once. The ref parameters are only read here.
            CommitRegistos(registos.Distinct().ToList());
        }


        /// <summary>
        /// Remove um documento do registo
        /// </summary>
        /// <param name="idRegisto">Guid do registo</param>
        /// <param name="idDocumento">Guid do documento</param>
        public void Despesa_RemoveDocumento(string idRegisto, string idDocumento)
        {
            // A remoção deverá ser efetuada contra um processo
            proxy.RemoveDocumento(passPhrase, Acoes.DESPESA_CRIA_REGISTO_DOC_FORNECEDOR.ToString(), idRegisto, idDocumento);
        }


        /// <summary>
        /// Adiciona o documento do email enviado para o fornecedor com a nota de encomenda ao registo
        /// </summary>
        /// <returns>Nome ficheiro (URL)</returns>
        public string Despesa_InsereEmailNotaEncomenda(string idRegisto, Documento EmailNotaEncomenda)
        {
            // Adds the purchase-order email to an existing record under its own action and returns
            // the integration's result for that document.
            return proxy.AdicionarDocumento(Acoes.DESPESA_ADICIONA_EMAIL_NE.ToString(), idRegisto, EmailNotaEncomenda);
        }

        /// <summary>
        /// Archives a proof document as a supplier invoice under a single dimension. The type is
        /// always FATUFORNEC and the label always "Fatura", while the number and supplier details
        /// come from the parameters.
        /// </summary>
        public string Despesa_CriaRegistoDocumentoComprovativo( string Dimensao, string NomeFornecedor, string NIFFornecedor,int nDoc, byte[] documentoPDF, string nomeDocumento, out string idDocumento, bool commitRegisto)
        {
            Documento doc = new Documento();

            doc.Conteudo = documentoPDF;
            doc.NomeDocumento = nomeDocumento;
            doc.TipoDocumento = TiposDocumento.FATUFORNEC.ToString();
            string descricaoTD = "Fatura";

            List<KeyValuePair<string, string>> indicesTextoRegisto = new List<KeyValuePair<string, string>>();
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("TIPO_DOC", descricaoTD));
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("NUM_DOC", nDoc.ToString()));
            // DATA_DESP is the current date here, not a document issue date.
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("DATA_DESP", DateTime.Now.ToString("dd-MM-yyyy")));
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("NIF_FORNECEDOR", NIFFornecedor));
            indicesTextoRegisto.Add(new KeyValuePair<string, string>("NOME_FORNECEDOR", NomeFornecedor));

            List<KeyValuePair<string, string>> indicesNumericosRegisto = new List<KeyValuePair<string, string>>();

            List<Documento> documentos = new List<Documento>();
            documentos.Add(doc);
            string[] idDocs;

            string[] DimensoesMetadata = new List<string>() { Dimensao }.ToArray();

            for (int i = 0; i < DimensoesMetadata.Count(); i++)
            {
                // Same one-element name/value pairing as the receipt request: names ["DIMENSOES"],
                // values [Dimensao].
                DimensoesMetadata[i] = "DIMENSOES";
            }
            string relPath = "";


            // As with the other expense records, an uncommitted record must be committed later
            // with the returned path and this same action name.
            if (commitRegisto)
                relPath = proxy.Arquivar(Acoes.DESPESA_CRIA_REGISTO_DOC_FORNECEDOR.ToString(), DimensoesMetadata, new List<string>() { Dimensao }.ToArray(), indicesTextoRegisto, indicesNumericosRegisto, DateTime.Now, "", ref documentos, out idDocs);
            else
                relPath = proxy.ArquivarSemCommit(Acoes.DESPESA_CRIA_REGISTO_DOC_FORNECEDOR.ToString(), DimensoesMetadata, new List<string>() { Dimensao }.ToArray(), indicesTextoRegisto, indicesNumericosRegisto, DateTime.Now, "", ref documentos, out idDocs);

            if (idDocs.Length == 0)
                throw new GestaoVerbasException("Não foi possível determinar o identificador do Documento no zalreVan");
            else
                idDocumento = idDocs.First();
            return relPath;
        }

        /// <summary>
        /// Adiciona o Resumo da Despesa ao Registo
        /// </summary>
        public string Despesa_InsereResumoDespesaAoRegisto(string idRegisto, Documento ComprovativoDeposito)
        {
            // Adds a document to an existing record under the summary action; the parameter named
            // ComprovativoDeposito is the document that gets added.
            return proxy.AdicionarDocumento(Acoes.DESPESA_CRIA_REGISTO_RESUMO_DESPESA.ToString(), idRegisto, ComprovativoDeposito);
        }

        #endregion

        #region Criação Processo Dimensões

        /// <summary>
        /// Creates the document-management process for a dimension code, refusing if one already
        /// exists for it. Returns the new process id.
        /// </summary>
        public string Dimensoes_CriaProcesso(string _codigoDimensoes, string _descricaoCompletaDimensoes)
        {
            try
            {
                // One metadata pair, "DIMENSOES" = code, which is also how Dimensoes_GetProcesso
                // finds the process again.
                string[] metaDataNames = new string[] { "DIMENSOES" };
                string[] metadataValues = new string[] { _codigoDimensoes };

                
                
                // On creation the subject holds only the description: "Dimensão - <descricao>".
                // The description field is left empty.
                string objetoProcesso = "Dimensão - " + _descricaoCompletaDimensoes;
                string descrProcesso = "";

                // An existing process is looked up first. A non-empty result makes the method
                // throw with that process's id rather than create a duplicate.
                string processo = Dimensoes_GetProcesso(_codigoDimensoes);
                if (string.IsNullOrEmpty(processo))
                    processo = proxy.CriarProcesso(Acoes.CRIA_PROCESSO_DIMENSOES.ToString(), objetoProcesso, descrProcesso, (DateTime?)DateTime.Now, metaDataNames, metadataValues);
                else
                    throw new GestaoVerbasException("O processo da dimensão " + _codigoDimensoes + " já se encontra criado na Gestão Documental (" + processo + ").");

                // When a new process is created this is its id.
                return processo;
            }
            catch (Exception)
            {
                // Rethrowing with a bare throw keeps the original stack trace, so callers receive
                // the underlying exception unchanged.
                throw;
            }
        }

        /// <summary>
        /// Looks up a process by the "DIMENSOES" metadata value. An empty or null result is how
        /// Dimensoes_CriaProcesso decides that none exists.
        /// </summary>
        public string Dimensoes_GetProcesso(string _codigoDimensoes)
        {
            string[] metaDataNames = new string[] { "DIMENSOES" };

            string processo = proxy.ObtemProcessoPorEntidade(Acoes.CRIA_PROCESSO_DIMENSOES.ToString(), metaDataNames[0], _codigoDimensoes);

            return processo;
        }

        /// <summary>
        /// Renames an existing dimension process. It throws if none is found for the code, and it
        /// never creates one.
        /// </summary>
        public void Dimensoes_AtualizaAssuntoProcesso(string _codigoDimensoes, string _descricaoCompletaDimensoes)
        {
            try
            {
                string[] metaDataNames = new string[] { "DIMENSOES" };
                string[] metadataValues = new string[] { _codigoDimensoes };

                // The updated subject also carries the code: "Dimensão - <codigo> - <descricao>".
                // This differs from the subject set at creation.
                string objetoProcesso = "Dimensão - " + _codigoDimensoes + " - " + _descricaoCompletaDimensoes;

                // The lookup is the same as Dimensoes_GetProcesso, made directly on the proxy.
                string processo = proxy.ObtemProcessoPorEntidade(Acoes.CRIA_PROCESSO_DIMENSOES.ToString(), metaDataNames[0], _codigoDimensoes);

                if (string.IsNullOrEmpty(processo))
                    throw new GestaoVerbasException("Não foi encontrado o processo da dimensão " + _codigoDimensoes + ".");

                // Only the subject is changed; the metadata built above is not sent in this call.
                proxy.AtualizaAssuntoDoProcesso(Acoes.CRIA_PROCESSO_DIMENSOES.ToString(), processo, objetoProcesso);
                
                
            }
            catch (Exception)
            {
                // The catch only rethrows, so the not-found exception above and any integration
                // failure reach the caller as-is.
                throw;
            }
        }
        #endregion

        #region Consultas dos Registos

        /// <summary>
        /// With soMetadados true, only metadata is requested. getPDFDocumento passes false to get
        /// the content as well.
        /// </summary>
        public Documento getDocumento(string idRegisto, string idDocumento, bool soMetadados)
        {
            return proxy.ObtemDocumento(ZalreVanProxy.Acoes.OBTEM_DOCUMENTO.ToString(), idRegisto, idDocumento, soMetadados);
        }
        /// <summary>
        ///Vai buscar o PDF do documento
        /// </summary>
        /// <param name="idRegisto">Guid do registo</param>
        /// <param name="idDocumento">Guid do documento</param>
        public byte[] getPDFDocumento(string idRegisto, string idDocumento)
        {
            // Content is taken straight from the returned Documento, so a null result from the
            // integration fails here.
            return getDocumento(idRegisto, idDocumento, false).Conteudo;
        }
        #endregion

        #region Commit registos

        /// <summary>
        /// Efectua o commit dos registos, sintaxe antiga
        /// </summary>
        public List<Registo> CommitRegistos(string accao, string[] guidRegistos)
        {
            // Commits several records that share one action name, given their ids.
            return proxy.CommitRegistos(accao, guidRegistos);
        }

        /// <summary>
        /// Efectua o commit dos registos
        /// </summary>
        public List<Registo> CommitRegistos(List<KeyValuePair<string, string>> accoesGUIDsRegisto)
        {
            // Commits records whose action names differ, one action/path pair per record.
            // Despesa_CommitRegistos builds its list in this form.
            return proxy.CommitRegistos(accoesGUIDsRegisto);
        }
        #endregion
    }
}
