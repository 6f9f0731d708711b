/*
 * Stores and removes records that link expense documents to files held in the ZalreVan archive.
 * The compound methods open one connection and transaction and call the ZalreVanProxy web service.
 * They then hand that same transaction to the single-row insert and delete overloads and to the
 * logging, receipt and history classes, so those rows commit or roll back together. The archive
 * call is not part of the transaction, so whether it runs before or after the commit decides what
 * survives a failure. The remaining methods are plain stored procedure reads and writes, and the
 * overloads without a transaction argument run outside any transaction.
 */
using System;
using System.Data;
using Telerik.Web.UI;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;
using JalvoVan.ZalreVanIntegration;
using System.IO;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Data access for expense document uploads; each write also registers or removes the file in
    /// ZalreVan and, in the _ZalreVan variants, writes an audit log row and a history entry in the same
    /// transaction.
    /// </summary>
    public class DSDespesaDocumentoUploads
    {
        /// <summary>
        /// Enterprise Library database handle, built per instance from the configured connection
        /// string ID; every method issues its commands through it.
        /// </summary>
        Database gestaoVerbasDB;

        public DSDespesaDocumentoUploads()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BEDespesaDocumentoUploads> getListDespesasDocumentosUploads_By_DDL
            (string Tipo, Int16 Ano, Int32 IdDDL)
        {
            // The three values bind by position to the procedure's parameters. Each result row is
            // mapped onto a BEDespesaDocumentoUploads by column name, and ToList reads every row
            // before returning, so no match gives an empty list.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesaDocumentoUploads>
                    ("verbas.SSP_TB_DespesasDocumentosUploads_By_DDL", Tipo, Ano, IdDDL).ToList();
        }

        /// <summary>
        /// Sends the file to ZalreVan first, then stores the upload row and, when c.IDComp is -1, a
        /// new receipt, all in one database transaction. Returns true even when no file was sent,
        /// since nothing is stored then but the transaction still commits.
        /// </summary>
        public Boolean inserirACDComprovativosAdiantamentos(String Login, string Nome, byte[] docUpload, BEDespesaDocumentoUploads d, BEComprovativosACD c,  String Dimensao, String NomeFornecedor, String NIFFornecedor)
        {
            // Only the path that reaches Commit gets to the return, and the catch always throws,
            // so this method never returns false.
            Boolean sucess = false;

            DbConnection con = this.gestaoVerbasDB.CreateConnection();
            con.Open();
            // Begun on the freshly opened connection; passing trans to each write below is what
            // puts them on this connection and into one unit of work.
            DbTransaction trans = con.BeginTransaction();

            try
            {
                // Built with the caller's login before any archive call is made.
                ZalreVanProxy proxy = new ZalreVanProxy(Login);
                String idDocumentoZalrevan = "";
                String idRegistoZalreVan = "";
                // With a null file no ZalreVan record is made, idRegistoZalreVan stays empty and no row
                // is inserted.
                if (docUpload != null)
                {
                    idRegistoZalreVan = proxy.Despesa_CriaRegistoDocumentoComprovativo(Dimensao, NomeFornecedor, NIFFornecedor, 1, docUpload, d.NomeFicheiro, out idDocumentoZalrevan, true);
                }

                
                if (!String.IsNullOrEmpty(idRegistoZalreVan))
                {
                    // Taken once so the new receipt row gets the time of this operation.
                    DateTime dataCreate = DateTime.Now;
                    // The archive identifiers are copied onto d before the insert, so the caller's
                    // object still carries them afterwards.
                    d.IDRegistoZalreVan = idRegistoZalreVan;
                    d.IDDocumentoZalreVan = idDocumentoZalrevan;
                    insertDespesasDocumentosUploads(d, trans);
                    
                    // Any other IDComp means the receipt already exists, and only the upload row
                    // is added.
                    if(c.IDComp== -1)
                        new DSComprovativosACD().insertComprovativosACD(c,dataCreate, Login, Nome, trans);

                    
                }
                trans.Commit();
                sucess = true;
            }
            catch (Exception ex)
            {
                // Rolling back does not undo the ZalreVan record created above, which stays in the
                // archive.
                trans.Rollback();
                // The check compares the simple class name only, so a derived class with another
                // name takes the generic branch.
                if (ex.GetType().Name == "GestaoVerbasException")
                {
                    throw new GestaoVerbasException("Não foi possível realizar a operação pretendida!<br/>" + ex.Message);
                }
                else
                {
                    throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
                }
            }
            finally
            {
                // Closed whether the transaction committed or rolled back, before any exception
                // reaches the caller.
                con.Close();
            }

            return sucess;
        }

        /// <summary>
        /// Deletes the upload row first and only after a successful commit removes the document
        /// from ZalreVan, so a failed database delete leaves the archive untouched.
        /// </summary>
        public Boolean removeACDComprovativosAdiantamentos(int idDespesaDocumentoUploads, string Login, string docUMIDRegisto, string docUMIDDocumento)
        {
            Boolean sucess = false;

            DbConnection con = this.gestaoVerbasDB.CreateConnection();
            con.Open();
            DbTransaction trans = con.BeginTransaction();

            try
            {
                // Only the row is deleted here; the archive identifiers come from the caller and
                // are not read from the row.
                deleteDespesasDocumentosUploads(idDespesaDocumentoUploads, trans);

                // The commit comes before the archive call, so sucess being true means the row is
                // already gone for good.
                trans.Commit();
                sucess = true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                if (ex.GetType().Name == "GestaoVerbasException")
                {
                    throw new GestaoVerbasException("Não foi possível realizar a operação pretendida!<br/>" + ex.Message);
                }
                else
                {
                    throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
                }
            }
            finally
            {
                con.Close();
                // Runs after the connection is closed; an exception from ZalreVan here escapes even
                // though the row is already gone.
                if(sucess)
                {
                    ZalreVanProxy proxy = new ZalreVanProxy(Login);
                    proxy.Despesa_RemoveDocumento(docUMIDRegisto, docUMIDDocumento);
                }
            }

            return sucess;
        }

        /// <summary>
        /// Failures are logged and rethrown; false means the file got no record in ZalreVan.
        /// </summary>
        public Boolean insertDespesasDocumentosUploads_ZalreVan(String Login, Int16 Ano, 
            Byte[] file, String nomeFicheiro, String tipoFicheiro, BEDespesa desp, 
            BEDespesaDocumento_ComListaLinhas item, String tipoDocumentoZalreVan)
        {
            Boolean sucess = false;

            DbConnection con = this.gestaoVerbasDB.CreateConnection();
            con.Open();
            DbTransaction trans = con.BeginTransaction();

            try
            {
                ZalreVanProxy proxy = new ZalreVanProxy(Login);
                String iddocdocum;
                // Sends the file together with the document and its lines. iddocdocum receives the
                // archive document id, and the return value is the record id, which is empty or
                // null when nothing was created.
                String idregdocum = proxy.Despesa_CriaRegistoDocumentoFornecedor(desp, item, item.LinhasDocumento, file, nomeFicheiro, out iddocdocum, true, item.ZalreVanRegisto, tipoDocumentoZalreVan, tipoFicheiro);

                // An empty record id returns false from inside try: nothing has been written,
                // neither commit nor rollback is called, and finally still closes the connection.
                if (!String.IsNullOrEmpty(idregdocum))
                {
                    // The new row is tied to the document item with no line; ID 0 is only a
                    // placeholder passed to the procedure.
                    BEDespesaDocumentoUploads upload = new BEDespesaDocumentoUploads();
                    upload.ID = 0;
                    upload.Tipo = tipoFicheiro;
                    upload.Ano = Ano;
                    upload.IDDespesaDocumento = item.ID;
                    upload.IDDespesaDocumentoLinha = null;
                    upload.IDRegistoZalreVan = idregdocum;
                    upload.IDDocumentoZalreVan = iddocdocum;
                    upload.NomeFicheiro = nomeFicheiro;

                    // A separate instance, but its insert runs on trans, so it shares this
                    // connection and transaction.
                    DSDespesaDocumentoUploads ds = new DSDespesaDocumentoUploads();
                    ds.insertDespesasDocumentosUploads(upload, trans);

                    BELogging blog = new BELogging();
                    blog.ID = 0;
                    blog.Tabela = "TB_DespesaDocumentoUploads";
                    blog.Operacao = "ADDED";
                    // Key and field identify the archive record and the expense as DESP.Ano.ID;
                    // for desp.ID 45 the field reads "ADDED - DESP.<Ano>.45".
                    blog.Chave = "IDREGISTODOCUM = " + idregdocum;
                    blog.Campo = "ADDED - DESP." + Ano + "." + desp.ID;
                    blog.ValorOriginal = "";
                    blog.Valor = nomeFicheiro;
                    blog.Data = DateTime.Now;
                    blog.Utilizador = Login;
                    // The log row and the history entry use the same trans, so a failure in either
                    // rolls back the upload row too, while the archive record remains.
                    new DSLogging().insertLog(blog, trans);

                    DSPedidosDespesaHistorico ds2 = new DSPedidosDespesaHistorico();
                    ds2.insertPedidosDespesaHistorico_DespesaDocumento_VariasPDSP(Ano, item.ID, desp.Estado,
                                    "Inserção de novo anexo na DESP." + Ano.ToString() + "." + desp.ID.ToString() + ": " + nomeFicheiro,
                                    Login, trans);

                }
                else
                    return false;

                trans.Commit();
                sucess = true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                // The error is logged before rethrowing, and throw; keeps the original stack
                // trace.
                new DSLogging().tryLogError(ex, Login);
                throw;
            }
            finally
            {
                con.Close();
            }

            return sucess;
        }

        /// <summary>
        /// Removes the document from ZalreVan before touching the database, so a later rollback leaves
        /// the row pointing at a removed document.
        /// </summary>
        public Boolean removeDespesasDocumentosUploads_ZalreVan(String Login, String idRegistoZalreVan, String idDocumentoZalreVan,
                    Int16 Ano, Int32 idUpload, String nomeFicheiro, Int32 idDesp, String estadoDESP, Int32 idDespesaDocumento)
        {
            Boolean sucess = false;

            DbConnection con = this.gestaoVerbasDB.CreateConnection();
            con.Open();
            DbTransaction trans = con.BeginTransaction();

            try
            {
                //WebService ZalreVan - APAGAR DOCUMENTO DO ZALREVAN 
                ZalreVanProxy proxy = new ZalreVanProxy(Login);
                // If this call throws, the catch rolls back a transaction with nothing in it, and
                // no row changes.
                proxy.Despesa_RemoveDocumento(idRegistoZalreVan, idDocumentoZalreVan);

                DSDespesaDocumentoUploads ds = new DSDespesaDocumentoUploads();
                ds.deleteDespesasDocumentosUploads(idUpload, trans);

                BELogging blog = new BELogging();
                blog.ID = 0;
                blog.Tabela = "TB_DespesaDocumentoUploads";
                blog.Operacao = "DELETED";
                blog.Chave = "IDREGISTODOCUM = " + idRegistoZalreVan;
                blog.Campo = "DELETED - DESP." + Ano + "." + idDesp;
                blog.ValorOriginal = nomeFicheiro;
                blog.Valor = "";
                blog.Data = DateTime.Now;
                blog.Utilizador = Login;
                // The log stores the file name as the original value and an empty new value, the
                // mirror image of the insert log.
                new DSLogging().insertLog(blog, trans);

                 DSPedidosDespesaHistorico ds2 = new DSPedidosDespesaHistorico();
                // The history entry is written against the expense document id, not the upload id,
                // with the expense state passed in by the caller.
                ds2.insertPedidosDespesaHistorico_DespesaDocumento_VariasPDSP(Ano, idDespesaDocumento, estadoDESP.ToString(),
                            "Remoção de anexo da DESP." + Ano.ToString() + "." + idDesp.ToString() + ": " + nomeFicheiro,
                             Login, trans);

                trans.Commit();
                sucess = true;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                new DSLogging().tryLogError(ex, Login);
                throw;
            }
            finally
            {
                con.Close();
            }

            return sucess;
        }

        public void insertDespesasDocumentosUploads (BEDespesaDocumentoUploads d)
        {
			// Runs outside any transaction. The values bind by position to the procedure's
			// parameters as the library discovers them, so this order must follow the procedure,
			// with d.ID last.
			gestaoVerbasDB.ExecuteNonQuery("ISP_TB_DespesasDocumentosUploads", 
				d.Tipo, d.Ano, d.IDDespesaDocumento, d.IDDespesaDocumentoLinha, d.IDRegistoZalreVan, d.IDDocumentoZalreVan, d.NomeFicheiro, d.ID );
		}

        public void insertDespesasDocumentosUploads (BEDespesaDocumentoUploads d, DbTransaction trans)
        {
			// Same positional call as the overload above, but executed on the transaction's
			// connection so it commits or rolls back with the caller's work.
			gestaoVerbasDB.ExecuteNonQuery(trans, "ISP_TB_DespesasDocumentosUploads", 
				d.Tipo, d.Ano, d.IDDespesaDocumento, d.IDDespesaDocumentoLinha, d.IDRegistoZalreVan, d.IDDocumentoZalreVan, d.NomeFicheiro, d.ID );
		}

        public void insertDespesasDocumentosUploads (BEDespesaDocumentoUploads d, out Int32 id, DbTransaction trans)
        {
            id = 0;

            // Unlike the positional overloads, this one names each parameter and declares @ID as
            // an output, so the new key can be read back.
            DbCommand cmd = gestaoVerbasDB.GetStoredProcCommand("verbas.ISP_TB_DespesasDocumentosUploads");
            gestaoVerbasDB.AddInParameter(cmd, "@Tipo", DbType.String, d.Tipo);
			gestaoVerbasDB.AddInParameter(cmd, "@Ano", DbType.Int32, d.Ano);
			gestaoVerbasDB.AddInParameter(cmd, "@IDDespesaDocumento", DbType.Int32, d.IDDespesaDocumento);
			gestaoVerbasDB.AddInParameter(cmd, "@IDDespesaDocumentoLinha", DbType.Int32, d.IDDespesaDocumentoLinha);
			gestaoVerbasDB.AddInParameter(cmd, "@IDRegistoZalreVan", DbType.String, d.IDRegistoZalreVan);
			gestaoVerbasDB.AddInParameter(cmd, "@IDDocumentoZalreVan", DbType.String, d.IDDocumentoZalreVan);
			gestaoVerbasDB.AddInParameter(cmd, "@NomeFicheiro", DbType.String, d.NomeFicheiro);
			gestaoVerbasDB.AddOutParameter(cmd, "@ID", DbType.Int32, d.ID);
			gestaoVerbasDB.ExecuteNonQuery(cmd, trans);

            // Read only after execution; the cast requires the procedure to set @ID to an integer.
            id = (Int32)gestaoVerbasDB.GetParameterValue(cmd, "@ID");
        }

        public void updateDespesasDocumentosUploads (Int32 ID, Int32 IDDespesaDocumento)
        {
			// Moves the upload row with key ID to another expense document, outside any
			// transaction.
			gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_DespesasDocumentosUploads_AlteraIDDespesaDocumento", 
				ID, IDDespesaDocumento  );
		}

        public void deleteDespesasDocumentosUploads (Int32 ID)
        {
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_DespesasDocumentosUploads", 
				ID  );
		}

        public void deleteDespesasDocumentosUploads (Int32 ID, DbTransaction trans)
        {
            // Joins the caller's transaction, so the delete is undone if that transaction rolls
            // back.
            gestaoVerbasDB.ExecuteNonQuery(trans, "DSP_TB_DespesasDocumentosUploads", 
				ID  );
		}

        public List<BEDespesaDocumentoUploads_Operacao> getListDespesasDocumentosUploadsIOperacao_By_IdDesp
            (Int16 Ano, Int32 IdDesp)
        {
            // Same mapping as the by-DDL read, but into the _Operacao type and filtered by year
            // and expense id.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesaDocumentoUploads_Operacao>
                    ("verbas.SSP_TB_DespesasDocumentosUploadsAndOp_ByIDDespesa", Ano, IdDesp).ToList();
        }
    }
}
