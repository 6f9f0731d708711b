/*
 * Stores, reads and removes order records through stored procedures, and coordinates those writes
 * with an ERP step and a document-management service. Every method shares one Enterprise Library
 * Database built in the constructor. Simple calls run on their own, while the multi-step methods
 * open a connection, begin a transaction and pass it to the overloads that take a DbTransaction.
 * Creation inserts the header, reads back its new id, inserts one line per expense request and
 * commits; only then does it ask the ERP procedure to create the matching order under the key
 * "year.id". Sending by email and deletion follow the same order: database work is committed or
 * rolled back first, and logging and document calls run afterwards in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;
using System.Data;
using System.Data.Common;

using JalvoVan.ZalreVanIntegration.Entities;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Each method either forwards to one stored procedure or, for creation, email and deletion,
    /// sequences several calls around a single transaction.
    /// </summary>
    public class DSNotasEncomenda
    {
        /// <summary>
        /// Assigned only in the constructor and used by every method, including those that open
        /// their own connection and transaction from it.
        /// </summary>
        private Database gestaoVerbasDB;

        /// <summary>
        /// The connection is looked up by the name held in Globals.DALVOTROConnectionStringID, so
        /// every instance targets the same configured database.
        /// </summary>
        public DSNotasEncomenda()
        {
            //Cria instancia do objecto Database
            DatabaseProviderFactory factory = new DatabaseProviderFactory();

            //Le o connection string especificado em Web.config
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public BENotasEncomenda getOneNotasEncomenda(int id, Int16 Ano)
        {
            // Values are matched to the procedure's parameters by position, so the year must come
            // before the id even though the method signature takes them the other way round.
            // FirstOrDefault yields null when no row matches.
            return gestaoVerbasDB.ExecuteSprocAccessor<BENotasEncomenda>("SSSP_TB_NotasEncomenda", Ano, id).FirstOrDefault();
        }

        /// <summary>
        /// Every field is sent by position with the caller's n.ID, and nothing is read back. The
        /// order of this list must match the procedure's parameter list; it is the same order both
        /// updateNotasEncomenda overloads use.
        /// </summary>
        public void insertNotasEncomenda(BENotasEncomenda n)
        {
            this.gestaoVerbasDB.ExecuteNonQuery
                (
                    "ISP_TB_NotasEncomenda"
                    , n.Ano
                    , n.ID
                    , n.Data
                    , n.FornecedorCodigo
                    , n.FornecedorNIF
                    , n.FornecedorNome
                    , n.FornecedorMorada
                    , n.FornecedorLocalidade
                    , n.FornecedorCodigoPostal
                    , n.FornecedorPais
                    , n.NumeroNotaEncomenda
                    , n.DataNotaEncomenda
                    , n.NumeroCompromisso
                    , n.DataCompromisso
                    , n.NumeroCabimento
                    , n.DataCabimento
                    , n.DataPrevistaEntrega
                    , n.LocalEntregaFatura
                    , n.ContatoFinanceiro
                    , n.ValorTotal
                    , n.Utilizador
                    , n.Email_Enviado
                    , n.Email_EnviadoPorLogin
                    , n.Email_EnviadoPorNome
                    , n.Email_EnviadoPara
                    , n.Email_EnviadoEm
                    , n.Disponibilizada
                    , n.Email_Envio
                    , n.FornecedorNacional
                );
        }

        /// <summary>
        /// Rewrites the whole record identified by Ano and ID, email fields included, outside any
        /// transaction.
        /// </summary>
        public void updateNotasEncomenda(BENotasEncomenda n)
        {
            gestaoVerbasDB.ExecuteNonQuery
                (
                    "USP_TB_NotasEncomenda"
                    , n.Ano
                    , n.ID
                    , n.Data
                    , n.FornecedorCodigo
                    , n.FornecedorNIF
                    , n.FornecedorNome
                    , n.FornecedorMorada
                    , n.FornecedorLocalidade
                    , n.FornecedorCodigoPostal
                    , n.FornecedorPais
                    , n.NumeroNotaEncomenda
                    , n.DataNotaEncomenda
                    , n.NumeroCompromisso
                    , n.DataCompromisso
                    , n.NumeroCabimento
                    , n.DataCabimento
                    , n.DataPrevistaEntrega
                    , n.LocalEntregaFatura
                    , n.ContatoFinanceiro
                    , n.ValorTotal
                    , n.Utilizador
                    , n.Email_Enviado
                    , n.Email_EnviadoPorLogin
                    , n.Email_EnviadoPorNome
                    , n.Email_EnviadoPara
                    , n.Email_EnviadoEm
                    , n.Disponibilizada
                    , n.Email_Envio
                    , n.FornecedorNacional
                );
        }

        /// <summary>
        /// Runs outside any transaction and calls only DSP_TB_NotasEncomenda. deleteNotaEncomenda
        /// uses a different procedure, which also removes the lines.
        /// </summary>
        public void deleteNotasEncomenda(Int16 Ano, int IdNE)
        {
            gestaoVerbasDB.ExecuteNonQuery
                (
                    "DSP_TB_NotasEncomenda"
                    , Ano
                    , IdNE
                );
        }

        /// <summary>
        /// Here the request id comes before the year, matching this procedure's parameter order
        /// rather than the order the other lookups use.
        /// </summary>
        public List<BENotasEncomenda> getNotasEncomenda_ByIDPDSP(int idPDSP, Int16 Ano)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BENotasEncomenda>("SSP_TB_NotasEncomenda_ByIDPDSP", idPDSP, Ano).ToList<BENotasEncomenda>();
        }

        /// <summary>
        /// All nine filters are passed by position in this order, which must line up with
        /// verbas.SSP_Get_NotasEncomenda. Result columns are mapped by name onto Get_NotasEncomenda
        /// properties.
        /// </summary>
        public List<Get_NotasEncomenda> getNotasEncomendaLst(int IDPedidoDespesa, Int16 Ano, string NIF, string NComp, string CerntroResp, string SubCentro, bool? EMail, bool? Processo, string OrigemPDSP)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<Get_NotasEncomenda>("verbas.SSP_Get_NotasEncomenda", IDPedidoDespesa, Ano, NIF, NComp, CerntroResp, SubCentro, EMail, Processo, OrigemPDSP).ToList<Get_NotasEncomenda>();
        }

        /// <summary>
        /// Runs inside the caller's transaction, so a failure on any line also undoes the header
        /// insert made earlier in that transaction.
        /// </summary>
        public void insertNotasEncomendaLinhas(Int16 Ano, int IDNotaEncomenda, int IDPedidoDespesa, DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery(trans, "ISP_TB_NotasEncomendaLinhas", Ano, IDNotaEncomenda, IDPedidoDespesa);
        }

        /// <summary>
        /// Inserts the header and its lines atomically, returns the new id through IDNE, and only
        /// after commit creates the ERP order. For example, year N and new id 42 give the ERP key
        /// "N.42". Because the ERP call runs after commit, an ERP error is thrown while the
        /// committed rows stay in place.
        /// </summary>
        public void insertNotasEncomendaComHistorico(BENotasEncomenda n, string Login,  List<int> lst, out int IDNE)
        {
            // Once the try block starts, this connection is closed in the finally block on every
            // path.
            DbConnection cn = this.gestaoVerbasDB.CreateConnection();
            cn.Open();
            DbTransaction tran = cn.BeginTransaction();

            int id = 0;

            bool inserirGIAF = false;

            try
            {
                // Uses the overload that reads the generated key from @ID. That id then links
                // every line and forms the ERP key.
                insertNotasEncomenda(n, out id, tran);//Gestão de Verbas

                // One line row is inserted per expense request id; an empty list commits a header
                // with no lines.
                foreach (int IDPDSP in lst)
                {
                    //relacao entre Notas de Encomenda e Pedidos de Despesa processados
                    insertNotasEncomendaLinhas(n.Ano, id, IDPDSP, tran);
                }

                // IDNE is assigned before commit; if the commit throws, the catch rethrows, so
                // callers never see the value.
                IDNE = id;

                tran.Commit();
                inserirGIAF = true;
            }
            catch (Exception e)
            {
                // A failure in the header, the lines or the commit undoes all of them. It is
                // rethrown as a plain Exception that keeps only the original message text.
                tran.Rollback();
                throw new Exception("Erro crítico na actualização da base de dados!\n" + e.Message);
            }
            finally
            {
                cn.Close();

                // inserirGIAF is set only after a successful commit, so the ERP step is skipped
                // whenever the transaction was rolled back.
                if (inserirGIAF == true)
                {
                    string erro;
                    // FornecedorCodigo is sent as the supplier value, which the procedure receives
                    // as @NIF_FORN. The date sent is the current time.
                    this.CriaNotaEncomendaGIAF_ComCodigoFornecedor(n.Ano + "." + id, n.FornecedorCodigo, n.Utilizador, out erro);

                    if (!string.IsNullOrEmpty(erro))
                    {
                        throw new Exception("Erro na criação da Nota de Encomenda no ERP. " + erro);
                    }
                }

            }
        }

        public void insertNotasEncomenda(BENotasEncomenda ne, out int id, DbTransaction trans)
        {
            id = 0;

            // This overload calls the schema-qualified procedure name, unlike the positional
            // insert.
            DbCommand cmd = gestaoVerbasDB.GetStoredProcCommand("verbas.ISP_TB_NotasEncomenda");

            gestaoVerbasDB.AddInParameter(cmd, "@Ano", System.Data.DbType.Int32, ne.Ano);
            gestaoVerbasDB.AddInParameter(cmd, "@Data", System.Data.DbType.DateTime, ne.Data);
            gestaoVerbasDB.AddInParameter(cmd, "@FornecedorCodigo", System.Data.DbType.String, ne.FornecedorCodigo);
            gestaoVerbasDB.AddInParameter(cmd, "@FornecedorNIF", System.Data.DbType.String, ne.FornecedorNIF);
            gestaoVerbasDB.AddInParameter(cmd, "@FornecedorNome", System.Data.DbType.String, ne.FornecedorNome);
            gestaoVerbasDB.AddInParameter(cmd, "@FornecedorMorada", System.Data.DbType.String, ne.FornecedorMorada);
            gestaoVerbasDB.AddInParameter(cmd, "@FornecedorLocalidade", System.Data.DbType.String, ne.FornecedorLocalidade);
            gestaoVerbasDB.AddInParameter(cmd, "@FornecedorCodigoPostal", System.Data.DbType.String, ne.FornecedorCodigoPostal);
            gestaoVerbasDB.AddInParameter(cmd, "@FornecedorPais", System.Data.DbType.String, ne.FornecedorPais);
            gestaoVerbasDB.AddInParameter(cmd, "@NumeroNotaEncomenda", System.Data.DbType.String, ne.NumeroNotaEncomenda);
            gestaoVerbasDB.AddInParameter(cmd, "@DataNotaEncomenda", System.Data.DbType.DateTime, ne.DataNotaEncomenda);
            gestaoVerbasDB.AddInParameter(cmd, "@NumeroCompromisso", System.Data.DbType.String, ne.NumeroCompromisso);
            gestaoVerbasDB.AddInParameter(cmd, "@DataCompromisso", System.Data.DbType.DateTime, ne.DataCompromisso);
            gestaoVerbasDB.AddInParameter(cmd, "@NumeroCabimento", System.Data.DbType.String, ne.NumeroCabimento);
            gestaoVerbasDB.AddInParameter(cmd, "@DataCabimento", System.Data.DbType.DateTime, ne.DataCabimento);
            gestaoVerbasDB.AddInParameter(cmd, "@DataPrevistaEntrega", System.Data.DbType.String, ne.DataPrevistaEntrega);
            gestaoVerbasDB.AddInParameter(cmd, "@LocalEntregaFatura", System.Data.DbType.String, ne.LocalEntregaFatura);
            gestaoVerbasDB.AddInParameter(cmd, "@ContatoFinanceiro", System.Data.DbType.String, ne.ContatoFinanceiro);            
            gestaoVerbasDB.AddInParameter(cmd, "@ValorTotal", System.Data.DbType.Decimal, ne.ValorTotal);
            gestaoVerbasDB.AddInParameter(cmd, "@Utilizador", System.Data.DbType.String, ne.Utilizador);
            gestaoVerbasDB.AddInParameter(cmd, "@Email_Enviado", System.Data.DbType.Boolean, ne.Email_Enviado);
            gestaoVerbasDB.AddInParameter(cmd, "@Email_EnviadoPorLogin", System.Data.DbType.String, ne.Email_EnviadoPorLogin);
            gestaoVerbasDB.AddInParameter(cmd, "@Email_EnviadoPorNome", System.Data.DbType.String, ne.Email_EnviadoPorNome);
            gestaoVerbasDB.AddInParameter(cmd, "@Email_EnviadoPara", System.Data.DbType.String, ne.Email_EnviadoPara);
            gestaoVerbasDB.AddInParameter(cmd, "@Email_EnviadoEm", System.Data.DbType.DateTime, ne.Email_EnviadoEm);
            gestaoVerbasDB.AddInParameter(cmd, "@Disponibilizada", System.Data.DbType.Boolean, ne.Disponibilizada);
            gestaoVerbasDB.AddInParameter(cmd, "@Email_Envio", System.Data.DbType.String, ne.Email_Envio);
            
            gestaoVerbasDB.AddInParameter(cmd, "@FornecedorNacional", System.Data.DbType.String, ne.FornecedorNacional);

            gestaoVerbasDB.AddOutParameter(cmd, "@ID", System.Data.DbType.Int32, ne.ID);

            gestaoVerbasDB.ExecuteNonQuery(cmd, trans);
            // Converts through a string so that any numeric type returned for @ID parses. A
            // database null would give an empty string, and Parse would throw.
            id = Int32.Parse(gestaoVerbasDB.GetParameterValue(cmd, "@ID").ToString());

        }


        /// <summary>
        /// idNE is the "year.id" key built by the creation and deletion paths. The result is null
        /// when the ERP has no row for it.
        /// </summary>
        public GIAFNotaEncomenda getNotaEncomendaGIAF(Int16 Ano, string idNE)
        {
            // The year goes first, then the string key, matching the procedure's positional
            // parameters.
            return gestaoVerbasDB.ExecuteSprocAccessor<GIAFNotaEncomenda>("GIAF_SSSP_NotaEncomendaPorIDEncomenda", Ano, idNE).FirstOrDefault();
        }


        /// <summary>
        /// Returns the next order number for the year from the numerator procedure, starting at 1
        /// when the procedure gives no value.
        /// </summary>
        public int GetNumNE(Int16 Ano)
        {
            int? obj = null;
            obj = (int?)gestaoVerbasDB.ExecuteScalar("[verbas].[SSSP_TB_NotasEncomendaNumerador]", Ano); 
            // A scalar of 17 returns 17; a null scalar returns 1.
            return obj != null ? (int)obj : 1;
        }

        /// <summary>
        /// Checks first, then creates. If the ERP already holds a row for this key whose
        /// NOTAENCOMENDA is not the empty string and which is not cancelled, that row is returned
        /// unchanged. Otherwise creation is attempted, and on an empty error the row is read again.
        /// If creation reports an error, the method returns null and leaves the message in erro.
        /// </summary>
        public GIAFNotaEncomenda ProcessaNotaEncomendaGIAF_ComCodigoFornecedor(int ano, int idNotaEncomenda, string codigoFornecedor, string utilizador, out string erro)
        {
            // Year N and idNotaEncomenda 15 give "N.15", the same key format that creation and
            // deletion use.
            string idNE = ano + "." + idNotaEncomenda;

            GIAFNotaEncomenda gNE = this.getNotaEncomendaGIAF((short)ano, idNE);
            erro = "";

            //no processo de criação NE de envio por email -- gestão de verbas fica no estado finalizada

            if (gNE != null)
            {
                if (gNE.NOTAENCOMENDA != "" && gNE.ESTADO != "ANULADA_NE") //aceitam-se todos os estados no ERP, menos anuldas_NE -- devem ser retirados e voltar a inserir
                {
                    //sucesso
                    return gNE; 
                }
            }

            //erro --> tentar criar NE
            CriaNotaEncomendaGIAF_ComCodigoFornecedor(idNE, codigoFornecedor, utilizador, out erro);

            // Success is an empty error string.
            if(erro == "")
            {
                // This second read can still be null if the ERP has no row for the key yet, so
                // callers must check for null even after success.
                gNE = this.getNotaEncomendaGIAF((short)ano, idNE);
                return gNE; //sucesso no 2º processo de criação de NE no ERP
            }
            else
            {
                // The ERP message is left in erro for the caller to show.
                return null;
            }
        }

        /// <summary>
        /// Calls the same ERP procedure as RemoveNotaEncomendaGIAF. The differences are the action
        /// code and that this sends the current date rather than the commitment date. It runs
        /// outside any caller transaction.
        /// </summary>
        public void CriaNotaEncomendaGIAF_ComCodigoFornecedor(string idNE, string codigoFornecedor, string utilizador, out string erro)
        {
            {
               
                // Named parameters are used so that the output parameter @ERRO can be read back
                // after execution.
                DbCommand cmd = gestaoVerbasDB.GetStoredProcCommand("verbas.GIAF_USP_NotaEncomendaPorEncomenda");
                //criar Nota Encomenda GIAF
                gestaoVerbasDB.AddInParameter(cmd, "@ID_ENCOMENDA_GV", System.Data.DbType.String, idNE);
                gestaoVerbasDB.AddInParameter(cmd, "@NIF_FORN", System.Data.DbType.String, codigoFornecedor);
                // The order date is taken from the local clock at the time of the call, not from
                // the stored record.
                gestaoVerbasDB.AddInParameter(cmd, "@DATA_ENCOMENDA", System.Data.DbType.Date, DateTime.Now);
                gestaoVerbasDB.AddInParameter(cmd, "@ACCAO", System.Data.DbType.String, "E");
                gestaoVerbasDB.AddInParameter(cmd, "@UTILIZADOR_ESTADO", System.Data.DbType.String, utilizador);

                //parametros de saida
                gestaoVerbasDB.AddOutParameter(cmd, "@ERRO", System.Data.DbType.String, 500);

                gestaoVerbasDB.ExecuteNonQuery(cmd);

                // Callers treat an empty string as success and anything else as the ERP's error
                // message; an @ERRO left null reads as empty.
                erro = gestaoVerbasDB.GetParameterValue(cmd, "@ERRO").ToString();
            }


        }



        /// <summary>
        /// Sends the order's document to the supplier, records the email data and a history entry
        /// in one transaction, then archives the sent message in document management.
        /// Document-management problems are reported through erroZalreVan, while database errors are
        /// thrown.
        /// </summary>
        public BENotasEncomenda SendEmail(string login, string nome, int idNE, short ano, string[] Emails, string tbEmailTo, string tbEmailMsg, string From_Designacao, string From_Email, string BCC_Email, string Subject, string SMTPHost, Int32 Port, out string erroZalreVan)
        {
            // The connection and transaction are opened before the document check. On the early
            // return below, the connection is closed with no commit, so nothing is written.
            DbConnection cn = this.gestaoVerbasDB.CreateConnection();
            erroZalreVan = "";
            cn.Open();
            DbTransaction tran = cn.BeginTransaction();
            // Loaded outside tran; the returned object is then changed in memory and saved through
            // the transaction.
            BENotasEncomenda o = getOneNotasEncomenda(idNE, ano);

            // Both document-management ids are needed to fetch the document. If either is empty,
            // doc stays null and the early return applies.
            string idZalrevanNE1 = o.ID_ZALREVAN_NE1;
            string idZalrevanNE2 = o.ID_ZALREVAN_NE2;

            ZalreVanProxy proxy = new ZalreVanProxy(login);
            Documento doc = null;

            //pesquisa o documento final Nota de Encomenda

            if (!(string.IsNullOrEmpty(idZalrevanNE1)) && !(string.IsNullOrEmpty(idZalrevanNE2)))
                doc = proxy.getDocumento(idZalrevanNE1, idZalrevanNE2, false);

            // Without the final document, nothing is sent or saved. The order is returned
            // unchanged with erroZalreVan set.
            if (doc == null || string.IsNullOrEmpty(doc.GUID))
            {
                cn.Close();
                erroZalreVan = "Não foi possível encontrar o documento na Gestão Documental.<br/>Se o erro persistir por favor contacte o suporte.";
                return o;
            }                

            bool gravado = false;
            byte[] arrMensagem = null;

            try
            {
                o.Email_Enviado = true;
                o.Email_EnviadoPorLogin = login;
                o.Email_EnviadoPorNome = nome;
                o.Email_EnviadoPara = tbEmailTo;
                o.Email_EnviadoEm = DateTime.Now;

                // Exactly one recipient uses the string overload; any other count uses the array
                // overload. The email goes out before the database writes, so a later rollback
                // cannot recall it. arrMensagem receives the sent message bytes for archiving.
                if (Emails.Length == 1)
                    Utils.Send(Emails[0], tbEmailMsg, From_Designacao, From_Email, BCC_Email, Subject, SMTPHost, Port, doc, out arrMensagem);
                else
                    Utils.Send(Emails, tbEmailMsg, From_Designacao, From_Email, BCC_Email, Subject, SMTPHost, Port, doc, out arrMensagem);

                // Writes only the five email fields set above, inside the transaction.
                this.updateNotasEncomenda_UpdateDadosEmail(o, tran);

                // IDPedidoDespesa is 0 because the entry is tied to the order through
                // TipoDocumento "NE" and idNE, and an order can link several expense requests.
                BEPedidosDespesaHistorico dhistorico = new BEPedidosDespesaHistorico();
                dhistorico.ID = 0;
                dhistorico.Ano = o.Ano;
                dhistorico.IDPedidoDespesa = 0;
                dhistorico.TipoDocumento = "NE";
                dhistorico.IDDocumento = idNE;
                // The state is stored as the enum member's name text.
                dhistorico.Estado = Globals.EstadosPedidoDespesaHistorico.NOTA_ENCOMENDA_ENVIO_EMAIL.ToString();
                dhistorico.MotivoEstado = "<b>Fornecedor:</b> " + o.FornecedorNome + "<br/><b>Para:</b> " + tbEmailTo;
                dhistorico.Data = DateTime.Now;
                dhistorico.Login = login;

                DSPedidosDespesaHistorico dsPedidosDespesaHistorico = new DSPedidosDespesaHistorico();
                dsPedidosDespesaHistorico.insertPedidosDespesaHistorico_NEVariasPDSP(dhistorico, tran);

                // Set only when the email update and the history insert have both succeeded; the
                // archive step in finally depends on it.
                gravado = true;
                tran.Commit();                    
            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new Exception("Ocorreu um erro!\n" + e.Message);
            }
            finally
            {
                cn.Close();

                // Runs after the connection is closed, so archiving never holds the transaction
                // open.
                if (gravado)
                {
                    // With no message bytes to archive, the event is logged and a
                    // GestaoVerbasException is thrown, even though the email was sent and the
                    // record committed.
                    if (arrMensagem == null)
                    {                        
                        BELogging l = new BELogging();
                        l.ID = 0;   //Para identity de SQL Server
                        l.Tabela = "zalreVan";
                        l.Operacao = "Arquivo Email";
                        l.Chave = "IDNE = " + idNE.ToString();
                        l.Campo = "sendEmailNE";
                        l.ValorOriginal = Utils.GetObjetXML(arrMensagem);
                        l.Valor = " ";
                        l.Data = DateTime.Now;
                        l.Utilizador = login;

                        DSLogging dslog = new DSLogging();
                        dslog.insertLog(l);

                        throw new GestaoVerbasException("O email foi enviado mas ocorreu um erro ao arquivar na Gestão Documental.");
                    }

                    // Archives the sent message as an .eml file under the first document id,
                    // tagged with the EMAILNE document type. Failures are caught below.
                    try
                    {
                        ZalreVanProxy proxy2 = new ZalreVanProxy(login);
                        Documento doc2 = new Documento();
                        doc2.TipoDocumento = ZalreVanProxy.TiposDocumento.EMAILNE.ToString();
                        doc2.Conteudo = arrMensagem;
                        doc2.NomeDocumento = "Email_NE" + ano + idNE + "_" + DateTime.Now.ToString("yyyyMMddHHss") + ".eml";                        

                        proxy2.Despesa_InsereEmailNotaEncomenda(idZalrevanNE1, doc2);
                    }
                    catch (Exception)
                    {
                        // An archive failure is not thrown. It is returned through erroZalreVan, and
                        // the updated order is still returned.
                        erroZalreVan = "O email foi enviado mas ocorreu um erro ao arquivar na Gestão Documental.<br/>Se o erro persistir por favor contacte o suporte.";
                    }
                }
            }

            // Returns the object loaded at the start, now carrying the email fields, whether or
            // not archiving succeeded.
            return o;
        }

        /// <summary>
        /// Sends the same positional field list as the other updateNotasEncomenda, but inside the
        /// given transaction.
        /// </summary>
        public void updateNotasEncomenda(BENotasEncomenda n, DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery
                (
                    trans,
                    "USP_TB_NotasEncomenda"
                    , n.Ano
                    , n.ID
                    , n.Data
                    , n.FornecedorCodigo
                    , n.FornecedorNIF
                    , n.FornecedorNome
                    , n.FornecedorMorada
                    , n.FornecedorLocalidade
                    , n.FornecedorCodigoPostal
                    , n.FornecedorPais
                    , n.NumeroNotaEncomenda
                    , n.DataNotaEncomenda
                    , n.NumeroCompromisso
                    , n.DataCompromisso
                    , n.NumeroCabimento
                    , n.DataCabimento
                    , n.DataPrevistaEntrega
                    , n.LocalEntregaFatura
                    , n.ContatoFinanceiro
                    , n.ValorTotal
                    , n.Utilizador
                    , n.Email_Enviado
                    , n.Email_EnviadoPorLogin
                    , n.Email_EnviadoPorNome
                    , n.Email_EnviadoPara
                    , n.Email_EnviadoEm
                    , n.Disponibilizada
                    , n.Email_Envio
                    , n.FornecedorNacional
                );
        }

        /// <summary>
        /// Changes only the email-sending fields and leaves supplier, amount and other data as
        /// stored.
        /// </summary>
        public void updateNotasEncomenda_UpdateDadosEmail(BENotasEncomenda n, DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery
                (
                    trans,
                    "USP_TB_NotasEncomenda_UpdateDadosEmail"
                    , n.Ano
                    , n.ID
                    , n.Email_Enviado
                    , n.Email_EnviadoPorLogin
                    , n.Email_EnviadoPorNome
                    , n.Email_EnviadoPara
                    , n.Email_EnviadoEm
                );
        }

        /// <summary>
        /// Changes only the availability flag, on its own connection.
        /// </summary>
        public void updateNotasEncomenda_UpdateDisponibilizada(Int16 Ano, int IdNE, bool Disponibilizada)
        {
            gestaoVerbasDB.ExecuteNonQuery
                (
                    "verbas.USP_TB_NotasEncomenda_UpdateDisponibilizada"
                    , Ano
                    , IdNE
                    , Disponibilizada
                );
        }

        /// <summary>
        /// Uses First, so an empty result throws InvalidOperationException instead of returning
        /// null as the other single-row lookups do.
        /// </summary>
        public BEMoradaEContatoEntregaFinanceiro getSugestaoLocalEContatoFinanceiro(Int16 Ano, int IDPedidoDespesa)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEMoradaEContatoEntregaFinanceiro>("SSSP_TB_NotasEncomenda_SugereDadosFinanceiros", Ano, IDPedidoDespesa).First();
        }

        /// <summary>
        /// Only the first result set is returned; if the procedure yields none, Tables[0] throws.
        /// </summary>
        public DataTable getNotasEncomenda_AcessoDIM(Int16 Ano, string login, string perfil, int idNE, string filtro, string Origem, bool? Integrados)
        {
            DataSet ds = gestaoVerbasDB.ExecuteDataSet("SSP_Get_NotasEncomenda_AcessoDIM", Ano, login, perfil, idNE, filtro, Origem, Integrados);
            return ds.Tables[0];
        }

        /// <summary>
        /// Uses the same year-then-id order as getOneNotasEncomenda, mapped onto
        /// BENotasEncomenda_Com_CodigoConsultaOnline. The result is null when nothing is found.
        /// </summary>
        public BENotasEncomenda_Com_CodigoConsultaOnline getOneNotasEncomenda_Com_CodigoConsultaOnline(int id, Int16 Ano)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BENotasEncomenda_Com_CodigoConsultaOnline>("SSSP_TB_NotasEncomenda_Com_CodigoConsultaOnline", Ano, id).FirstOrDefault();
        }

        /// <summary>
        /// Passes the year before the order id to match the procedure, while the signature takes
        /// them the other way round.
        /// </summary>
        public List<BEPedidosDespesa> getOrigemPDSP_ByNE(int IdNE, Int16 Ano)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesa>("verbas.SSP_GetOrigemPDSP_ByNE", Ano, IdNE).ToList<BEPedidosDespesa>();
        }

        /// <summary>
        /// Runs the same procedure with the same arguments as getOrigemPDSP_ByNE, so both return
        /// the same list.
        /// </summary>
        public List<BEPedidosDespesa> getPedidosDespesa_ByNE(int IdNE, Int16 Ano)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesa>("verbas.SSP_GetOrigemPDSP_ByNE", Ano, IdNE).ToList<BEPedidosDespesa>();
        }

        /// <summary>
        /// Cancels the order in the ERP, deletes it with its lines, then logs the removal and
        /// removes its document. erroZalreVan only reports failures in the logging and document step.
        /// </summary>
        public void deleteNotaEncomenda(BENotasEncomenda NE, out bool erroZalreVan, string Login, string Nome)
        {
            // Deletes in stages. Inside the try, the ERP cancellation runs first and then the
            // database delete in tran. After the connection closes, a log entry is written and the
            // document is removed. ERP and database errors are thrown; later failures only set
            // erroZalreVan.
            DbConnection cn = this.gestaoVerbasDB.CreateConnection();
            cn.Open();
            DbTransaction tran = cn.BeginTransaction();
            // Starts true and is cleared only by the catch, so logging and document removal run
            // only when the delete committed.
            bool gravado = true;
            erroZalreVan = false;

            string zalrevanNE1 = NE.ID_ZALREVAN_NE1;
            string zalrevanNE2 = NE.ID_ZALREVAN_NE2;

            string idNE = "0";

            try
            {
                #region Elimar as mensagens relacionadas com a Nota de Encomenda (NE) na GIAF
                idNE = NE.Ano + "." + NE.ID;
                string nifForn = NE.FornecedorNIF;
                string erro = "";
                // The ERP cancellation is attempted only when a commitment date exists, and that
                // date is sent as the order date. Without it, erro stays empty and the delete goes
                // ahead.
                if (NE.DataCompromisso != null)
                {
                    DateTime Dt = (DateTime)NE.DataCompromisso;
                    RemoveNotaEncomendaGIAF(idNE, nifForn, Login, out erro, Dt);
                }
                #endregion

                // When the ERP reports an error, nothing is deleted or logged and the error is thrown.
                if (string.IsNullOrEmpty(erro))
                {
                    // One call removes the header and its lines within tran.
                    gestaoVerbasDB.ExecuteNonQuery(tran, "verbas.DSP_TB_NotasEncomendaComLinhas", NE.Ano, NE.ID);
                }
                else
                    throw new Exception("Erro na anulação da Nota de Encomenda no ERP. " + erro);

                tran.Commit();
            }
            catch (Exception e)
            {
                tran.Rollback();
                gravado = false;
                throw new Exception("Erro crítico na actualização da base de dados!\n" + e.Message);
            }
            finally
            {
                cn.Close();

                // Skipped when the catch ran, since that exception is already propagating.
                if (gravado)
                {
                    try
                    {
                        BELogging l = new BELogging();
                        l.ID = 0;   //Para identity de SQL Server
                        l.Tabela = "NE";
                        l.Operacao = "Remover NE";
                        l.Chave = "IDNE = " + idNE;
                        l.Campo = "deleteNotaEncomenda";
                        l.ValorOriginal = Utils.GetObjetXML(NE);
                        l.Valor = " ";
                        l.Data = DateTime.Now;
                        l.Utilizador = Login;

                        DSLogging dslog = new DSLogging();
                        dslog.insertLog(l);

                        ZalreVanProxy proxy = new ZalreVanProxy(Login);

                        // Only the first id is checked, but both ids are passed to the removal
                        // call.
                        if (!(string.IsNullOrEmpty(zalrevanNE1)))
                        {
                            Documento doc = new Documento();
                            doc.TipoDocumento = ZalreVanProxy.TiposDocumento.NOTA_ENCOMENDA.ToString();
                            proxy.Despesa_RemoveDocumento(zalrevanNE1, zalrevanNE2);
                        }

                    }
                    catch (Exception)
                    {
                        erroZalreVan = true;
                    }

                }

            }

        }

        /// <summary>
        /// Sends action "A" with the commitment date to the same procedure used for creation.
        /// Callers treat an empty erro as success.
        /// </summary>
        public void RemoveNotaEncomendaGIAF(string idNE, string nifForn, string utilizador, out string erro, DateTime Dt)
        {
            DbCommand cmd = gestaoVerbasDB.GetStoredProcCommand("verbas.GIAF_USP_NotaEncomendaPorEncomenda");
            gestaoVerbasDB.AddInParameter(cmd, "@ID_ENCOMENDA_GV", System.Data.DbType.String, idNE);
            gestaoVerbasDB.AddInParameter(cmd, "@NIF_FORN", System.Data.DbType.String, nifForn);
            // Dt is the commitment date passed in by the caller, not the current time as in
            // creation.
            gestaoVerbasDB.AddInParameter(cmd, "@DATA_ENCOMENDA", System.Data.DbType.Date, Dt);
            gestaoVerbasDB.AddInParameter(cmd, "@ACCAO", System.Data.DbType.String, "A"); //ACCAO = A (Anulada)
            gestaoVerbasDB.AddInParameter(cmd, "@UTILIZADOR_ESTADO", System.Data.DbType.String, utilizador);

            //parametros saida
            gestaoVerbasDB.AddOutParameter(cmd, "@ERRO", System.Data.DbType.String, 500);

            gestaoVerbasDB.ExecuteNonQuery(cmd);

            // As in creation, an empty string (or an @ERRO left null) means success.
            erro = gestaoVerbasDB.GetParameterValue(cmd, "@ERRO").ToString();
        }



    }
}
