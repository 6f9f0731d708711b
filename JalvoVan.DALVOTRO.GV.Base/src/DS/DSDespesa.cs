/*
 * Reads and writes expense records through stored procedures on one Enterprise Library Database,
 * mapping result rows onto BE types by property name or returning raw DataTables. The composite
 * operations open their own connection and transaction. Inside it they write the header, its
 * documents, lines and upload rows, add history rows for the linked expense requests, re-run the
 * request status check, and then commit. Only after a commit do the save and delete paths touch
 * the external document repository through ZalreVanProxy, outside the transaction, so repository
 * failures come back as text or a flag instead of undoing rows. Other methods upload generated
 * summary or reception PDFs and store the returned repository ids on the header.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using JalvoVan.ZalreVanIntegration;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Holds no state besides the database handle; the composite methods create fresh helper DS
    /// objects for related tables on each call instead of sharing instances.
    /// </summary>
    public class DSDespesa
    {
        /// <summary>
        /// Set once in the constructor; every query, command, connection and transaction here is
        /// created from it, so a DbTransaction handed in is expected to come from a connection of
        /// this same database.
        /// </summary>
        private Database gestaoVerbasDB;

        public DSDespesa()
        {
            // Each instance resolves the connection from Globals.DALVOTROConnectionStringID, so every
            // method uses the same database.
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            this.gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        /// <summary>
        /// Returns the expense rows the procedure yields for an order note (idNE) in year Ano;
        /// ExecuteSprocAccessor assigns the two values to the procedure's parameters by position
        /// and maps columns to BEDespesa properties by name, and an empty result gives an empty
        /// list, not null.
        /// </summary>
        public List<BEDespesa> getListDespesa(short Ano, int idNE)
        {
            return this.gestaoVerbasDB.ExecuteSprocAccessor<BEDespesa>("SSP_TB_Despesas",
                       Ano, idNE).ToList();
        }

        /// <summary>
        /// Same mapping as the two-argument overload but through a different procedure that also
        /// receives the expense id; the result is still a list, so a caller wanting one row must
        /// pick it.
        /// </summary>
        public List<BEDespesa> getListDespesa(short Ano, int idNE, int idDespesa)
        {
            return this.gestaoVerbasDB.ExecuteSprocAccessor<BEDespesa>("SSP_Get_Despesas"
                , Ano, idNE, idDespesa).ToList();
        }

        /// <summary>
        /// The thirteen filter values are handed over positionally, so their order here must match
        /// the procedure's parameter order; idNE is a string in this overload, unlike the int used
        /// by the other list methods.
        /// </summary>
        public List<BEDespesa_ComNCompromisso> getListDespesa_AcessoDIM(short Ano, string idNE, int idDespesa, int idCabimento
                                                                        , string Login, string Perfil, string Estado, string Forn
                                                                        , string CR, string SC, string refACD
                                                                        , string numDocFornecedor, string emitidoPor)
        {
            return this.gestaoVerbasDB.ExecuteSprocAccessor<BEDespesa_ComNCompromisso>("verbas.SSP_Get_Despesas_AcessoDIM",
                                                                                       Ano, idNE, idDespesa, idCabimento
                                                                                       , Login, Perfil, Estado, Forn, CR, SC, refACD
                                                                                       , numDocFornecedor, emitidoPor).ToList();
        }
        
        /// <summary>
        /// Takes the same inputs as getListDespesa(Ano, idNE) but maps a dedicated procedure's rows
        /// onto the richer BEDespesa_ComProcessoDespesaZalreVan type.
        /// </summary>
        public List<BEDespesa_ComProcessoDespesaZalreVan> getListDespesa_ProcessoDespesaZalreVan(short Ano, int idNE)
        {
            return this.gestaoVerbasDB.ExecuteSprocAccessor<BEDespesa_ComProcessoDespesaZalreVan>("SSP_TB_Despesas_ComProcessoDespesaZalreVan",
                       Ano, idNE).ToList();
        }

        /// <summary>
        /// Lists the expenses found for a login in year Ano; the login string goes to the procedure
        /// as given.
        /// </summary>
        public List<BEDespesa> getListDespesaByLogin(short Ano, string Login)
        {
            return this.gestaoVerbasDB.ExecuteSprocAccessor<BEDespesa>("SSP_TB_Despesas_ByLogin", Ano, Login).ToList();
        }

        /// <summary>
        /// ExecuteDataSet can return several result sets; only the first table is returned, and
        /// Tables[0] throws if the procedure produced none.
        /// </summary>
        public DataTable getListMeusRecebimentos(short Ano, string Login, string Filtro)
        {
            DataSet ds = gestaoVerbasDB.ExecuteDataSet("verbas.SSP_GetMeusRecebimentos", Ano, Login, Filtro);
            return ds.Tables[0];
        }

        /// <summary>
        /// Lists the expenses tied to one expense request (IDPedidoDespesa) in year Ano.
        /// </summary>
        public List<BEDespesa> getListDespesaByIDPedidoDespesa(short Ano, int IDPedidoDespesa)
        {
            return this.gestaoVerbasDB.ExecuteSprocAccessor<BEDespesa>("SSP_TB_Despesas_ByIDPDSP", Ano, IDPedidoDespesa).ToList();
        }

        /// <summary>
        /// Single-row read: FirstOrDefault returns the first mapped row, or null when the procedure
        /// yields none, so callers must check for null.
        /// </summary>
        public BEDespesa getOneDespesa(short Ano, int Id)
        {
            return this.gestaoVerbasDB.ExecuteSprocAccessor<BEDespesa>("SSSP_TB_Despesas", Ano, Id).FirstOrDefault();
        }

        /// <summary>
        /// Builds a detached copy of the header plus its documents. The field-by-field copy must be
        /// kept in step with BEDespesa: a property added there stays at its default here unless a
        /// line is added below, and the same holds for getOneDespesa_ComListaDocs_Linhas.
        /// </summary>
        public BEDespesa_ComListaDocs getOneDespesa_ComListaDocs(short Ano, int Id)
        {
            // When no row matches Ano and Id, d is null and the first copy below throws
            // NullReferenceException, so callers must pass the key of an existing expense.
            BEDespesa d = this.gestaoVerbasDB.ExecuteSprocAccessor<BEDespesa>("SSSP_TB_Despesas", Ano, Id).FirstOrDefault();

            BEDespesa_ComListaDocs d2 = new BEDespesa_ComListaDocs();

            d2.Ano = d.Ano;
            d2.ID = d.ID;
            d2.IDNotaEncomenda = d.IDNotaEncomenda;
            d2.NumeroRequisicao = d.NumeroRequisicao;
            d2.Data = d.Data;
            d2.CodigoFornecedor = d.CodigoFornecedor;
            d2.FornecedorNIF = d.FornecedorNIF;
            d2.FornecedorMorada = d.FornecedorMorada;
            d2.FornecedorNome = d.FornecedorNome;
            d2.FornecedorLocalidade = d.FornecedorLocalidade;
            d2.FornecedorCodigoPostal = d.FornecedorCodigoPostal;
            d2.FornecedorPais = d.FornecedorPais;
            d2.FornecedorTelefone = d.FornecedorTelefone;
            d2.FornecedorFax = d.FornecedorFax;
            d2.FornecedorEMail = d.FornecedorEMail;
            d2.FornecedorHttp = d.FornecedorHttp;
            d2.Estado = d.Estado;
            d2.ValorTotal = d.ValorTotal;
            d2.ValorIVA = d.ValorIVA;
            d2.NotaUtilizador = d.NotaUtilizador;
            d2.Entidade = d.Entidade;
            d2.DescricaoLegislacao = d.DescricaoLegislacao;
            d2.ZalreVanRegistoResumoDesp = d.ZalreVanRegistoResumoDesp;
            d2.ZalreVanDocumentoResumoDesp = d.ZalreVanDocumentoResumoDesp;
            d2.ZalreVanRegistoRececaoBensServ = d.ZalreVanRegistoRececaoBensServ;
            d2.ZalreVanDocumentoRececaoBensServ = d.ZalreVanDocumentoRececaoBensServ;
            d2.DataEstado = d.DataEstado;
            d2.EstadoACD = d.EstadoACD;
            d2.OrigemPDSP = d.OrigemPDSP;
            d2.BIGeradoEM = d.BIGeradoEM;

            // Documents come from a second, separate query keyed by the header's own Ano and ID,
            // run without any transaction.
            List<BEDespesaDocumento> dd = new DSDespesaDocumento().getListDespesaDocumento(d.Ano, d.ID);
            d2.Documentos = dd;

            return d2;
        }




        /// <summary>
        /// Same header copy as getOneDespesa_ComListaDocs, but each attached document also carries
        /// its lines, which the PDF upload methods below gather into one list.
        /// </summary>
        public BEDespesa_ComListaDocs_Linhas getOneDespesa_ComListaDocs_Linhas(short Ano, int Id)
        {
            // The same null rule applies here.
            BEDespesa d = this.gestaoVerbasDB.ExecuteSprocAccessor<BEDespesa>("SSSP_TB_Despesas", Ano, Id).FirstOrDefault();

            BEDespesa_ComListaDocs_Linhas d2 = new BEDespesa_ComListaDocs_Linhas();

            d2.Ano = d.Ano;
            d2.ID = d.ID;
            d2.IDNotaEncomenda = d.IDNotaEncomenda;
            d2.NumeroRequisicao = d.NumeroRequisicao;
            d2.Data = d.Data;
            d2.CodigoFornecedor = d.CodigoFornecedor;
            d2.FornecedorNIF = d.FornecedorNIF;
            d2.FornecedorMorada = d.FornecedorMorada;
            d2.FornecedorNome = d.FornecedorNome;
            d2.FornecedorLocalidade = d.FornecedorLocalidade;
            d2.FornecedorCodigoPostal = d.FornecedorCodigoPostal;
            d2.FornecedorPais = d.FornecedorPais;
            d2.FornecedorTelefone = d.FornecedorTelefone;
            d2.FornecedorFax = d.FornecedorFax;
            d2.FornecedorEMail = d.FornecedorEMail;
            d2.FornecedorHttp = d.FornecedorHttp;
            d2.Estado = d.Estado;
            d2.ValorTotal = d.ValorTotal;
            d2.ValorIVA = d.ValorIVA;
            d2.NotaUtilizador = d.NotaUtilizador;
            d2.Entidade = d.Entidade;
            d2.DescricaoLegislacao = d.DescricaoLegislacao;
            d2.ZalreVanRegistoResumoDesp = d.ZalreVanRegistoResumoDesp;
            d2.ZalreVanDocumentoResumoDesp = d.ZalreVanDocumentoResumoDesp;
            d2.ZalreVanRegistoRececaoBensServ = d.ZalreVanRegistoRececaoBensServ;
            d2.ZalreVanDocumentoRececaoBensServ = d.ZalreVanDocumentoRececaoBensServ;
            d2.DataEstado = d.DataEstado;
            d2.EstadoACD = d.EstadoACD;
            d2.OrigemPDSP = d.OrigemPDSP;
            d2.BIGeradoEM = d.BIGeradoEM;

            List<BEDespesaDocumento_ComListaLinhas> dd = new DSDespesaDocumento().getListDespesaDocumento_ComListaLinhas(d.Ano, d.ID);
            d2.Documentos = dd;

            return d2;
        }







        /// <summary>
        /// Inserts the header inside the caller's transaction and hands back the generated key
        /// through id; the caller writes it onto d when needed, as saveNewDespesa does.
        /// </summary>
        public void insertDespesa(BEDespesa d, out int id, DbTransaction trans)
        {
            id = 0;
            // Unlike the positional calls elsewhere, this command names each parameter, so every
            // name added below must match one declared by the procedure.
            DbCommand cmd = this.gestaoVerbasDB.GetStoredProcCommand("verbas.ISP_TB_Despesas");

            // Ano is a short on the entity but is sent as Int32; the widening cannot lose data.
            this.gestaoVerbasDB.AddInParameter(cmd, "@Ano", DbType.Int32, d.Ano);
            this.gestaoVerbasDB.AddInParameter(cmd, "@IDNotaEncomenda", DbType.Int32, d.IDNotaEncomenda);
            this.gestaoVerbasDB.AddInParameter(cmd, "@NumeroRequisicao", DbType.String, d.NumeroRequisicao);
            this.gestaoVerbasDB.AddInParameter(cmd, "@Data", DbType.DateTime, d.Data);
            this.gestaoVerbasDB.AddInParameter(cmd, "@CodigoFornecedor", DbType.String, d.CodigoFornecedor);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorNIF", DbType.String, d.FornecedorNIF);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorMorada", DbType.String, d.FornecedorMorada);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorNome", DbType.String, d.FornecedorNome);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorLocalidade", DbType.String, d.FornecedorLocalidade);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorCodigoPostal", DbType.String, d.FornecedorCodigoPostal);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorPais", DbType.String, d.FornecedorPais);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorTelefone", DbType.String, d.FornecedorTelefone);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorFax", DbType.String, d.FornecedorFax);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorEMail", DbType.String, d.FornecedorEMail);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorHttp", DbType.String, d.FornecedorHttp);
            this.gestaoVerbasDB.AddInParameter(cmd, "@Estado", DbType.String, d.Estado);
            this.gestaoVerbasDB.AddInParameter(cmd, "@ValorTotal", DbType.Decimal, d.ValorTotal);
            this.gestaoVerbasDB.AddInParameter(cmd, "@ValorIVA", DbType.Decimal, d.ValorIVA);
            this.gestaoVerbasDB.AddInParameter(cmd, "@NotaUtilizador", DbType.String, d.NotaUtilizador);
            this.gestaoVerbasDB.AddInParameter(cmd, "@Entidade", DbType.String, d.Entidade);
            this.gestaoVerbasDB.AddInParameter(cmd, "@DescricaoLegislacao", DbType.String, d.DescricaoLegislacao);
            this.gestaoVerbasDB.AddInParameter(cmd, "@ZalreVanRegistoResumoDesp", DbType.String, d.ZalreVanRegistoResumoDesp);
            this.gestaoVerbasDB.AddInParameter(cmd, "@ZalreVanDocumentoResumoDesp", DbType.String, d.ZalreVanDocumentoResumoDesp);
            this.gestaoVerbasDB.AddInParameter(cmd, "@ZalreVanRegistoRececaoBensServ", DbType.String, d.ZalreVanRegistoRececaoBensServ);
            this.gestaoVerbasDB.AddInParameter(cmd, "@ZalreVanDocumentoRececaoBensServ", DbType.String, d.ZalreVanDocumentoRececaoBensServ);

            // The generated key comes back through the @ID output parameter, which is only
            // readable after ExecuteNonQuery has run.
            this.gestaoVerbasDB.AddOutParameter(cmd, "@ID", DbType.Int32, d.ID);

            this.gestaoVerbasDB.ExecuteNonQuery(cmd, trans);

            // The unboxing cast assumes the procedure set @ID; a DBNull value would throw
            // InvalidCastException here and, in saveNewDespesa, roll the whole save back.
            id = (int)this.gestaoVerbasDB.GetParameterValue(cmd, "@ID");
        }

        /// <summary>
        /// Runs outside any transaction. The values are matched to the procedure's parameters by
        /// position after parameter discovery, so this argument order must follow the procedure;
        /// DataEstado, EstadoACD, OrigemPDSP and BIGeradoEM are not sent.
        /// </summary>
        public void updateDespesa(BEDespesa d)
        {
            this.gestaoVerbasDB.ExecuteNonQuery("USP_TB_Despesas", d.Ano, d.ID, d.IDNotaEncomenda, d.NumeroRequisicao, d.Data
                                                    , d.CodigoFornecedor, d.FornecedorNIF, d.FornecedorMorada, d.FornecedorNome, d.FornecedorLocalidade
                                                    , d.FornecedorCodigoPostal, d.FornecedorPais, d.FornecedorTelefone, d.FornecedorFax, d.FornecedorEMail
                                                    , d.FornecedorHttp, d.Estado, d.ValorTotal, d.ValorIVA, d.NotaUtilizador, d.Entidade
                                                    , d.DescricaoLegislacao, d.ZalreVanRegistoResumoDesp, d.ZalreVanDocumentoResumoDesp
                                                    , d.ZalreVanRegistoRececaoBensServ, d.ZalreVanDocumentoRececaoBensServ);
        }

        /// <summary>
        /// Same positional argument list as the overload above, run inside the caller's transaction
        /// so it commits or rolls back with the rest of a composite operation.
        /// </summary>
        public void updateDespesa(BEDespesa d, DbTransaction trans)
        {
            //Actualiza o backup do cabeçalho da Despesa no Pedido de Despesa
            this.gestaoVerbasDB.ExecuteNonQuery(trans, "USP_TB_Despesas", d.Ano, d.ID, d.IDNotaEncomenda, d.NumeroRequisicao, d.Data
                                                    , d.CodigoFornecedor, d.FornecedorNIF, d.FornecedorMorada, d.FornecedorNome, d.FornecedorLocalidade
                                                    , d.FornecedorCodigoPostal, d.FornecedorPais, d.FornecedorTelefone, d.FornecedorFax, d.FornecedorEMail
                                                    , d.FornecedorHttp, d.Estado, d.ValorTotal, d.ValorIVA, d.NotaUtilizador, d.Entidade
                                                    , d.DescricaoLegislacao, d.ZalreVanRegistoResumoDesp, d.ZalreVanDocumentoResumoDesp
                                                    , d.ZalreVanRegistoRececaoBensServ, d.ZalreVanDocumentoRececaoBensServ);
        }

        /// <summary>
        /// Updates the header and records one history row per distinct expense request reached
        /// through the expense's document lines, all in one transaction that this method opens,
        /// commits and closes.
        /// </summary>
        public void updateCabecalhoDespesaComHistorico(BEDespesa d, string Login)
        {
            DbConnection conn = this.gestaoVerbasDB.CreateConnection();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                //actualiza a despesa.
                updateDespesa(d, trans);

                //percorre os nºPedidos e insere o histórico de cada um
                List<int> lstIDPD = new List<int>();
                // These reads are not given trans, so the document lines and request lines are
                // read apart from the transaction that holds the header update.
                List<BEDespesaDocumento_ComListaLinhas> lstD_BD = new DSDespesaDocumento().getListDespesaDocumento_ComListaLinhas(d.Ano, d.ID);
                foreach (BEDespesaDocumento_ComListaLinhas item in lstD_BD)
                {
                    foreach (BEDespesaDocumentoLinha itemLin in item.LinhasDocumento)
                    {
                        BEPedidosDespesaLinha PDLinha = new DSPedidosDespesaLinha().getOnePedidosDespesaLinha(itemLin.IDPedidoDespesaLinha);
                        lstIDPD.Add(PDLinha.IDPedidoDespesa);
                    }
                }

                // Several lines can point at the same request; Distinct collapses them, so lines
                // on requests 7, 7 and 9 produce exactly two history rows.
                foreach (int idPD in lstIDPD.Distinct())
                {
                    BEPedidosDespesaHistorico PH2 = new BEPedidosDespesaHistorico();
                    PH2.ID = 0;
                    PH2.Ano = d.Ano;
                    PH2.IDPedidoDespesa = idPD;
                    PH2.TipoDocumento = "DESP";
                    PH2.IDDocumento = d.ID;
                    PH2.Estado = d.Estado;
                    PH2.MotivoEstado = " Submissão da Despesa à DFP";
                    PH2.Data = DateTime.Now;
                    PH2.Login = Login;
                    new DSPedidosDespesaHistorico().insertPedidosDespesaHistorico(PH2, trans);
                }
                // Reached only after the header update and every history insert succeeded.
                trans.Commit();
            }
            catch (Exception ex)
            {
                //algum erro acontece, faz-se roll back e passa ao ecrã 
                trans.Rollback();
                // The rollback has already run; the new exception carries only the original
                // message behind a fixed prefix and does not attach the original exception.
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                // Runs on success and failure alike, so the connection opened above is closed
                // either way.
                conn.Close();
            }
        }

        /// <summary>
        /// Deletes only the header row, inside the caller's transaction; the full delete path
        /// further down removes documents, lines and uploads first and calls this last.
        /// </summary>
        public void deleteDespesa(short Ano, int Id, DbTransaction trans)
        {
            this.gestaoVerbasDB.ExecuteNonQuery(trans, "DSP_TB_Despesas", Ano, Id);
        }
        
        /// <summary>
        /// Sums ValorTotal over the order note's expenses, skipping one id. Example: expenses 1, 2
        /// and 3 with totals 100, 250 and 40 and idDesp_NaoConsiderar 2 give 140; an id that
        /// matches no expense gives the full 390.
        /// </summary>
        public decimal DaTotalDocumentosDespesaPorIDNotaEncomenda(short Ano, int idNE, int idDesp_NaoConsiderar)
        {
            decimal total = 0;

            List<BEDespesa> lstDesp = getListDespesa(Ano, idNE);
            foreach (BEDespesa despesa in lstDesp.Where(p => p.ID != idDesp_NaoConsiderar))
            {
                total += despesa.ValorTotal;
            }

            return total;
        }

        /// <summary>
        /// Creates an expense with its documents, lines and request history in one transaction,
        /// then, only after the commit, applies queued repository uploads. On success it returns
        /// the new expense id; a database failure throws instead, and repository failures come back
        /// as text in avisoDocumentosZalreVan, empty when every file succeeded.
        /// </summary>
        public int saveNewDespesa(BEDespesa d, List<BEDespesaDocumento_ComListaLinhas> lstD, List<BEDespesaDocumentoUploads_Operacao> lstZalreVanAdd
                                    , int numeradorCabecalho, string Login, out string avisoDocumentosZalreVan, bool autorizacaoSuperiorPagamento)
        {
            int n = -1;
            DbConnection conn = this.gestaoVerbasDB.CreateConnection();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            // Switched to false only in the catch; the finally block reads it to decide whether
            // the post-commit repository sync runs.
            bool tudoOK = true;
            int idDesp = 0;

            avisoDocumentosZalreVan = "";
            
            try
            {
                List<int> lstIDPD = new List<int>();
                // The header goes in first because its generated id is needed by the document
                // numbers, document rows and history rows below; it is also written back onto d so
                // later steps see the saved key.
                insertDespesa(d, out idDesp, trans); //insere a despesa.
                d.ID = idDesp;

                List<BEPedidosDespesa> lstPedidosDespesa = new List<BEPedidosDespesa>();

                int num = 0;
                foreach (BEDespesaDocumento_ComListaLinhas item in lstD)
                {
                    num++;
                    int IDDespesaDocumento;
                    //Numera o doc da despesa no cabeçalho
                    if (item.Numero == Globals.DocAutomatico)
                    {
                        // num counts every document in lstD, not only automatic ones, so the
                        // suffix is the document's position. Example: with new id 120 and the
                        // third document marked Globals.DocAutomatico, the number becomes "DESP."
                        // + Ano + ".120.3".
                        item.Numero = "DESP." + d.Ano + "." + idDesp + "." + num;
                    }

                    //Mete a despesa e a despesa documento no que é para inserir. Ou seja, ao lado do Pedido (na BD é o DocAUM associado a um Op e ID) mete-se a despesa e despesa documento (os docAUM ficam na BD a null)
                    IDDespesaDocumento = 0;
                    item.IDDespesa = idDesp;
                    // insertDespesaDocumento hands back the document's database key, which then
                    // replaces the caller-side key on the item and on its queued uploads.
                    new DSDespesaDocumento().insertDespesaDocumento(item, out IDDespesaDocumento, trans);

                    // Uploads are linked to documents by the caller-side document ID, so they are
                    // retagged before item.ID is overwritten. Example: a document sent with ID 3
                    // and stored as 57 moves its uploads from 3 to 57, and
                    // AtualizaDocumentosZalreVan later finds the document in lstD by 57.
                    foreach (BEDespesaDocumentoUploads_Operacao itemUPLOAD in lstZalreVanAdd.Where(p => p.IDDespesaDocumento == item.ID))
                    {
                        //Como estamos a mexer no objecto, não faz diferença entre os diferentes tipos de operação.
                        //apenas altera o ID
                        itemUPLOAD.IDDespesaDocumento = IDDespesaDocumento;
                    }
                        
                    //insere os documentos físicamente no serv SQL
                    item.ID = IDDespesaDocumento;
                    // For each line the owning expense request is looked up and collected for the
                    // status check, then the line is stored under the new document key.
                    foreach (BEDespesaDocumentoLinha itemLin in item.LinhasDocumento)
                    {
                        BEPedidosDespesa PD_aux = new DSPedidosDespesa().getOnePedidosDespesa_ByIdLinha(itemLin.IDPedidoDespesaLinha, item.Ano);
                        // Keeps one BEPedidosDespesa per request id, so a request with several
                        // lines is revalidated once.
                        if (lstPedidosDespesa.FirstOrDefault(p => p.ID == PD_aux.ID) == null)
                                lstPedidosDespesa.Add(PD_aux);

                        //insere os dados do bem/serv
                        itemLin.IDDespesaDocumento = IDDespesaDocumento;
                        new DSDespesaDocumentoLinha().insertDespesaDocumentoLinha(itemLin, trans);

                        //Adiciona à lista de PD, para dar update do Historico, caso exista
                        BEPedidosDespesaLinha PDLinha = new DSPedidosDespesaLinha().getOnePedidosDespesaLinha(itemLin.IDPedidoDespesaLinha);
                        // lstIDPD can hold the same request id many times; the history loop below
                        // removes the repeats with Distinct.
                        lstIDPD.Add(PDLinha.IDPedidoDespesa);
                    }

                }

                //percorre os nºPedidos e insere o histórico de cada um
                foreach (int idPD in lstIDPD.Distinct())
                {
                    BEPedidosDespesaHistorico PH2 = new BEPedidosDespesaHistorico();
                    PH2.ID = 0;
                    PH2.Ano = d.Ano;
                    PH2.IDPedidoDespesa = idPD;
                    PH2.TipoDocumento = "DESP";
                    PH2.IDDocumento = idDesp;
                    PH2.Estado = d.Estado;
                    PH2.MotivoEstado = "Criação de Despesa";
                    PH2.Data = DateTime.Now;
                    PH2.Login = Login;
                    new DSPedidosDespesaHistorico().insertPedidosDespesaHistorico(PH2, trans);
                    //neste ciclo, visto que pode haver mais que um Item no Pedido de Despesa (insert ocorre por cada Item). 
                    //Assim atribui- se o Estado e MotivoEstado da Despesa à Pedido, em vez de passar por parametro, dá-se valor no ciclo, para não acumular os estados
                }

                // Runs after all lines are inserted, in the same transaction, so each request's
                // status check sees every new line.
                foreach (BEPedidosDespesa itemPD in lstPedidosDespesa)
                {
                    new DSPedidosDespesa().updatePedidosDespesa_ValidaEstadoDespesas(itemPD.ID, itemPD.Ano, Login, trans);
                }
                
                //Se existir algum processo ACD associado, guarda o numerador que compõe o nºProcesso ACD
                if (numeradorCabecalho != 0)
                {

                    // The ACD header numerator is stored only when one is supplied and the expense
                    // comes from one of the two ACD origins; any other origin ignores
                    // numeradorCabecalho.
                    if (d.OrigemPDSP == Globals.OrigemPDSP.ACD_PI.ToString() || d.OrigemPDSP == Globals.OrigemPDSP.ACD_PP.ToString())
                    {
                        BEDespesasCabecalhosACD DespCab = new BEDespesasCabecalhosACD();
                        DespCab.Ano = d.Ano;
                        DespCab.IDDespesa = d.ID;
                        // First() throws when no document carried any line; the catch below then
                        // rolls the entire new expense back.
                        DespCab.IDPedidoDespesa = lstPedidosDespesa.First().ID;  //o primeiro PD associado à despesa. Esta alteração é necessária po 
                        //causa dos projetos, porque cada PD para estado ACD pode ter Linhas no mesmo projeto
                        DespCab.NumeradorCabecalhoACD = numeradorCabecalho;
                        DSDespesasCabecalhosACD DespCabDS = new DSDespesasCabecalhosACD();
                        DespCabDS.insertDespesasCabecalhosACD(DespCab, trans);
                    }
                    
                }

                //Caso seja Necessária Autorização Por parte do Gabinete Gestão de Verbas, lança os Utilizadores adquadamente identificados
                if (autorizacaoSuperiorPagamento)
                {
                    DSDespesas_PedidosAutorizacaoPagamento DS_DPAT = new DSDespesas_PedidosAutorizacaoPagamento();
                    // The payment authorization requests are launched inside the same transaction,
                    // so they commit or roll back together with the expense.
                    DS_DPAT.lanca_Despesas_PedidosAutorizacaoPagamento(d.Ano, d.ID,trans);
                }

                trans.Commit();
            }
            catch (Exception ex)
            {
                //algum erro acontece, faz-se roll back e passa ao ecrã 
                trans.Rollback();
                tudoOK = false;
                // As in the other composite methods, only the message of the original exception
                // survives the rethrow.
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                conn.Close();

                // The repository sync runs only after the commit succeeded. If anything fails, the
                // catch rethrows with tudoOK set to false, so no files are touched for a
                // rolled-back expense. The sync is outside the transaction, so its failures cannot
                // undo the saved rows and are only reported through avisoDocumentosZalreVan.
                if (tudoOK)
                {
                    n = idDesp;
                    // A new expense has no earlier documents and no earlier summary or reception
                    // PDFs, so an empty list and empty ids are passed and only the queued entries
                    // in lstZalreVanAdd are processed.
                    avisoDocumentosZalreVan = AtualizaDocumentosZalreVan(d, lstD, lstZalreVanAdd, Login, "", new List<BEDespesaDocumento_ComListaLinhas>(), "", "", "", "");
                }
            }

            // When the try fails the catch rethrows, so this return is reached only after a
            // commit, with n holding the new id.
            return n;
        }

        /// <summary>
        /// Replaces the expense's whole document set in one transaction: every stored document,
        /// line and "BD" upload row is deleted, the header is updated with its repository PDF ids
        /// cleared, and lstD is inserted afresh. After the commit the old summary and reception
        /// PDFs are removed from the repository and queued uploads are applied.
        /// </summary>
        public void saveUpdateDespesa(BEDespesa desp, string estadoAntigo, List<BEDespesaDocumento_ComListaLinhas> lstD, List<BEDespesaDocumentoUploads_Operacao> lstZalreVanAdd, string Login, string Nome, out string avisoDocumentosZalreVan)
        {
            DbConnection conn = this.gestaoVerbasDB.CreateConnection();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            bool tudoOK = true;
            avisoDocumentosZalreVan = "";
            List<BEPedidosDespesa> lstPedidosDespesa = new List<BEPedidosDespesa>();

            string tempRegistoRececaoBensServ = "";
            string tempDocumentoRececaoBensServ = "";
            string tempRegistoResumoZalreVan = "";
            string tempDocumentoResumoZalreVan = "";

            // Loaded before the transaction opens; it drives the deletions below and is also
            // handed to AtualizaDocumentosZalreVan so "D" entries can match documents that no
            // longer exist in the database.
            List<BEDespesaDocumento_ComListaLinhas> lstDD_BD =
                new DSDespesaDocumento().getListDespesaDocumento_ComListaLinhas(desp.Ano, desp.ID);
            try
            {
                List<int> lstIDPD = new List<int>();

                // Read without trans, so it reflects the upload rows as stored before this update.
                List<BEDespesaDocumentoUploads_Operacao> lstFXD =
                    new DSDespesaDocumentoUploads().getListDespesasDocumentosUploadsIOperacao_By_IdDesp(desp.Ano, desp.ID);
                
                foreach (BEDespesaDocumento_ComListaLinhas itemDD_BD in lstDD_BD)
                {
                    //apaga as linhas
                    foreach (BEDespesaDocumentoLinha itemLin in itemDD_BD.LinhasDocumento)
                    {
                        //apaga da validação  e bibliografia em caso de ser da rececao bens
                        new DSValidacaoCatalogacaoBibliografica().deleteValidacaoCatalogacaoBibliografica_ByIDDESPLINHA(itemLin.ID, trans);

                        //apaga da linha de despesa
                        new DSDespesaDocumentoLinha().deleteDespesaDocumentoLinha(itemLin.ID,desp.CodigoFornecedor, trans);
                    }

                    //apaga os uploads na BD
                    foreach (BEDespesaDocumentoUploads_Operacao itemFXD in lstFXD.Where(p => p.Operacao == "BD" && p.IDDespesaDocumento == itemDD_BD.ID))
                    {
                        // Only rows tagged "BD" for this document are deleted; "BD" entries sent
                        // back in lstZalreVanAdd are reinserted under the new document key further
                        // down.
                        new DSDespesaDocumentoUploads().deleteDespesasDocumentosUploads(itemFXD.ID, trans);
                    }

                    //apaga o documento
                    new DSDespesaDocumento().deleteDespesaDocumento(itemDD_BD.ID, trans);
                }

                // The repository ids are copied before the header fields are nulled below. After
                // the commit, AtualizaDocumentosZalreVan uses these copies to remove the previous
                // summary and reception PDFs, because the edit makes them stale.
                tempRegistoRececaoBensServ = desp.ZalreVanRegistoRececaoBensServ;
                tempDocumentoRececaoBensServ = desp.ZalreVanDocumentoRececaoBensServ;
                tempRegistoResumoZalreVan = desp.ZalreVanRegistoResumoDesp;
                tempDocumentoResumoZalreVan = desp.ZalreVanDocumentoResumoDesp;
                
                // updateDespesa sends these nulls to the database; after this the temp copies
                // above are the only references to the old PDFs.
                desp.ZalreVanRegistoResumoDesp = null;
                desp.ZalreVanDocumentoResumoDesp = null;
                desp.ZalreVanRegistoRececaoBensServ = null;
                desp.ZalreVanDocumentoRececaoBensServ = null;

                updateDespesa(desp, trans);


                int num = 0;
                //insere os documentos físicamente no serv SQL
                foreach (BEDespesaDocumento_ComListaLinhas item in lstD)
                {
                    num++;
                    int IDDespesaDocumento;
                    //Numera o doc da despesa no cabeçalho
                    if (item.Numero == Globals.DocAutomatico)
                    {
                        // Same numbering scheme as saveNewDespesa, but built from the existing
                        // expense id and the document's position in lstD at this save.
                        item.Numero = "DESP." + desp.Ano + "." + desp.ID + "." + num;
                    }

                    IDDespesaDocumento = 0;
                    item.IDDespesa = desp.ID;
                    new DSDespesaDocumento().insertDespesaDocumento(item, out IDDespesaDocumento, trans);

                    // Retags this document's uploads to its new key. Only "BD" entries, rows
                    // stored before the edit, are reinserted here inside the transaction; "I" rows
                    // are written once their upload succeeds, and failed "D" rows are written back
                    // at the end of AtualizaDocumentosZalreVan.
                    foreach (BEDespesaDocumentoUploads_Operacao itemUPLOAD in lstZalreVanAdd.Where(p => p.IDDespesaDocumento == item.ID))
                    {
                        //Como estamos a mexer no objecto, não faz diferença entre os diferentes tipos de operação.
                        //apenas altera o ID e dá insert à tabela de uploads (para os tipos que são para inserir)
                        itemUPLOAD.IDDespesaDocumento = IDDespesaDocumento;

                        //Se não for só de inserir na tabela de uploads, metemos
                        if (itemUPLOAD.Operacao != "I")
                        {
                            BEDespesaDocumentoUploads item2 = new BEDespesaDocumentoUploads();

                            item2.ID = 0;
                            item2.Tipo = itemUPLOAD.Tipo;
                            item2.Ano = itemUPLOAD.Ano;
                            item2.IDDespesaDocumento = IDDespesaDocumento;
                            item2.IDDespesaDocumentoLinha = itemUPLOAD.IDDespesaDocumentoLinha;
                            item2.IDRegistoZalreVan = itemUPLOAD.IDRegistoZalreVan;
                            item2.IDDocumentoZalreVan = itemUPLOAD.IDDocumentoZalreVan;
                            item2.NomeFicheiro = itemUPLOAD.NomeFicheiro;

                            if (itemUPLOAD.Operacao == "BD")
                            {
                                new DSDespesaDocumentoUploads().insertDespesasDocumentosUploads(item2, trans);
                            }

                        }
                    }

                    //insere os documentos físicamente no serv SQL
                    item.ID = IDDespesaDocumento;
                    foreach (BEDespesaDocumentoLinha itemLin in item.LinhasDocumento)
                    {
                        BEPedidosDespesa PD_aux = new DSPedidosDespesa().getOnePedidosDespesa_ByIdLinha(itemLin.IDPedidoDespesaLinha, item.Ano);
                        if (lstPedidosDespesa.FirstOrDefault(p => p.ID == PD_aux.ID) == null)
                            lstPedidosDespesa.Add(PD_aux);

                        itemLin.IDDespesaDocumento = IDDespesaDocumento;

                        //Caso seja alterada a quantidade da despesa dos bens/Serv, invalida a rececao e autorização de pagamento
                        //As despesas das origens ACD próprias mantêm a validação da receção
                        bool vemCIMO = false;
                        // Globals.OrigensACDDespesasProprias is a single string and Contains does
                        // a substring search on it, so the request's OrigemPDSP counts as an own
                        // ACD origin when it occurs anywhere in that text.
                        string lstOriCIMO = Globals.OrigensACDDespesasProprias;
                        if (lstOriCIMO.Contains(PD_aux.OrigemPDSP))
                            vemCIMO = true;
                        // A line whose reception was VALIDADA drops back to PENDENTE with
                        // validator and date cleared, unless its request comes from an own ACD
                        // origin; lines in any other reception state keep it.
                        if (itemLin.EstadoValidacaoRececao == Globals.EstadosValidacaoRececaoBensServicos.VALIDADA.ToString() && !vemCIMO)
                        {
                            itemLin.EstadoValidacaoRececao = Globals.EstadosValidacaoRececaoBensServicos.PENDENTE.ToString();
                            itemLin.RecececaoValidadaPor = null;
                            itemLin.RecececaoValidadaEm = null;
                        }

                        // An AUTORIZADA payment authorization is cleared whatever the origin, so
                        // any authorization given before the edit has to be given again.
                        if (itemLin.EstadoAutorizacaoPagamento == Globals.EstadosAutorizacaoPagamentoBensServicos.AUTORIZADA.ToString())
                        {
                            itemLin.EstadoAutorizacaoPagamento = null;
                            itemLin.AutorizacaoPagamentoPor = null;
                            itemLin.AutorizacaoPagamentoEm = null;
                        }

                        // The line is reinserted with the adjusted states, since its old row was
                        // deleted at the start of the transaction.
                        new DSDespesaDocumentoLinha().insertDespesaDocumentoLinha(itemLin, trans);

                        //Adiciona à lista de PD, para dar update do Historico, caso exista
                        BEPedidosDespesaLinha PDLinha = new DSPedidosDespesaLinha().getOnePedidosDespesaLinha(itemLin.IDPedidoDespesaLinha);
                        lstIDPD.Add(PDLinha.IDPedidoDespesa);
                    }
                }

                //percorre os nºPedidos e insere o histórico de cada um
                foreach (int idPD in lstIDPD.Distinct())
                {
                    BEPedidosDespesaHistorico PH2 = new BEPedidosDespesaHistorico();
                    PH2.ID = 0;
                    PH2.Ano = desp.Ano;
                    PH2.IDPedidoDespesa = idPD;
                    PH2.TipoDocumento = "DESP";
                    PH2.IDDocumento = desp.ID;
                    PH2.Estado = desp.Estado;
                    PH2.MotivoEstado = "Alteração de Estado da Despesa";
                    PH2.Data = DateTime.Now;
                    PH2.Login = Login;
                    new DSPedidosDespesaHistorico().insertPedidosDespesaHistorico(PH2, trans);
                    //neste ciclo, visto que pode haver mais que um Item no Pedido de Despesa (insert ocorre por cada Item). 
                    //Assim atribui- se o Estado e MotivoEstado da Despesa à Pedido, em vez de passar por parametro, dá-se valor no ciclo, para não acumular os estados
                }

                foreach (BEPedidosDespesa itemPD in lstPedidosDespesa)
                {
                    // Runs after every line is back in place, in the same transaction, so each
                    // request's status check sees the edited lines.
                    new DSPedidosDespesa().updatePedidosDespesa_ValidaEstadoDespesas(itemPD.ID, itemPD.Ano, Login, trans);
                }

                // Reached only when deletions, header update, inserts, history and status checks
                // all succeeded.
                trans.Commit();
            }
            catch (Exception ex)
            {
                //algum erro acontece, faz-se roll back e passa ao ecrã 
                trans.Rollback();
                tudoOK = false;
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                conn.Close();
                // The copies taken before the header was cleared let the sync remove the old
                // reception and summary PDFs.
                if (tudoOK)
                    avisoDocumentosZalreVan = AtualizaDocumentosZalreVan(desp, lstD, lstZalreVanAdd, Login, Nome, lstDD_BD, tempRegistoRececaoBensServ, tempDocumentoRececaoBensServ, tempRegistoResumoZalreVan, tempDocumentoResumoZalreVan);
            }

        }

        /// <summary>
        /// Devolve uma String com os documentos que falharam no zalreVan, caso aconteça algum erro
        /// </summary>
        private string 
            AtualizaDocumentosZalreVan(BEDespesa desp, List<BEDespesaDocumento_ComListaLinhas> lstD, List<BEDespesaDocumentoUploads_Operacao> lstZalreVanAdd, string Login, string Nome, List<BEDespesaDocumento_ComListaLinhas> lstDD_BD, string tempRegistoValidacaoZalreVan, string tempDocumentoValidacaoZalreVan, string tempRegistoResumoZalreVan, string tempDocumentoResumoZalreVan)
        {
            // Runs after a committed save to apply queued repository changes and returns an HTML
            // fragment listing the files that failed, or an empty string. "I" entries are uploaded
            // and recorded, "D" entries are removed and logged, then the old reception and summary
            // PDFs, when their ids are set, are removed. A successful entry is marked by setting
            // Tipo to "OK", which the finally block uses to find failures. Repository errors
            // inside the try are logged or ignored rather than thrown.
            string StrErroGeralZalreVan = "";

            // One proxy, created for the acting login, serves every repository call in this
            // method.
            ZalreVanProxy zalreVan = new ZalreVanProxy(Login);

            try
            {
                //insere/remove os documentos no zalreVan

                try
                {
                    // The inner try covers the whole loop, so the first exception stops every
                    // later entry; those keep their original Tipo and are listed as failed below.
                    foreach (BEDespesaDocumentoUploads_Operacao itemUPLOAD in lstZalreVanAdd)
                    {
                        if (itemUPLOAD.Operacao == "I")
                        {
                            // Relies on the save having retagged both the document and its uploads
                            // to the database key; a document missing from lstD leaves
                            // DespesaDocumento null, and the next line throws into the loop's
                            // catch.
                            BEDespesaDocumento_ComListaLinhas DespesaDocumento =
                                lstD.FirstOrDefault(p => p.ID == itemUPLOAD.IDDespesaDocumento);

                            String ZalreVanRegisto = DespesaDocumento.ZalreVanRegisto;

                            DSTiposDocumentos DS_Td = new DSTiposDocumentos();
                            // At this point Tipo still holds the document type description, which
                            // is used to look up the repository type and description for the
                            // upload.
                            BETiposDocumentos Td = DS_Td.getOneTiposDocumentos_ByDescricao(itemUPLOAD.Tipo);


                            // Sends the file together with the expense, its document and lines;
                            // idDocumento receives the id of the stored file inside the returned
                            // record.
                            string idRegistoZalreVan = zalreVan.Despesa_CriaRegistoDocumentoFornecedor(
                                desp, DespesaDocumento, DespesaDocumento.LinhasDocumento,
                                itemUPLOAD.File, itemUPLOAD.NomeFicheiro, out string idDocumento,
                                true, ZalreVanRegisto, Td.TipoZalreVan, Td.Descricao);

                            // An empty record id counts as a failed upload: nothing is stored, the
                            // entry keeps its type, and it appears in the failure list.
                            if (!string.IsNullOrEmpty(idRegistoZalreVan))
                            {
                                // The repository record id is stored on the document only the
                                // first time. Later uploads for the same document reuse that
                                // record, because ZalreVanRegisto is passed in.
                                if (String.IsNullOrEmpty(DespesaDocumento.ZalreVanRegisto))
                                {
                                    DespesaDocumento.ZalreVanRegisto = idRegistoZalreVan;
                                    // updateDespesaDocumento runs without a transaction, so the
                                    // record id is saved at once and stays even if a later entry
                                    // fails.
                                    new DSDespesaDocumento().updateDespesaDocumento(DespesaDocumento);
                                }

                                BEDespesaDocumentoUploads item2 = new BEDespesaDocumentoUploads();

                                item2.ID = 0;
                                item2.Tipo = itemUPLOAD.Tipo;
                                item2.Ano = itemUPLOAD.Ano;
                                item2.IDDespesaDocumento = itemUPLOAD.IDDespesaDocumento;
                                item2.IDDespesaDocumentoLinha = itemUPLOAD.IDDespesaDocumentoLinha;
                                item2.IDRegistoZalreVan = idRegistoZalreVan;
                                item2.IDDocumentoZalreVan = idDocumento;
                                item2.NomeFicheiro = itemUPLOAD.NomeFicheiro;

                                // The upload row is written only once the file is in the
                                // repository, on its own and outside any transaction.
                                new DSDespesaDocumentoUploads().insertDespesasDocumentosUploads(item2);

                                //marca como já inserido
                                itemUPLOAD.Tipo = "OK";
                            }
                        }

                        // Removal entries use the repository ids carried on the entry itself; the
                        // document lookup tries the pre-edit documents first, then lstD.
                        if (itemUPLOAD.Operacao == "D")
                        {
                            //apaga da Consulta
                            BEDespesaDocumento_ComListaLinhas DespesaDocumento = lstDD_BD.FirstOrDefault(p => p.ID == itemUPLOAD.IDDespesaDocumento);
                            if (DespesaDocumento == null)
                            {
                                DespesaDocumento = lstD.FirstOrDefault(p => p.ID == itemUPLOAD.IDDespesaDocumento);
                            }

                            // If this throws, the entry stays unmarked, and its upload row is
                            // written back in the finally block so the file remains referenced.
                            zalreVan.Despesa_RemoveDocumento(itemUPLOAD.IDRegistoZalreVan, itemUPLOAD.IDDocumentoZalreVan);

                            // Marked before logging, so a failure in the log insert still counts
                            // this removal as done, though the rethrow below ends the loop.
                            itemUPLOAD.Tipo = "OK";

                            //Log da Informação
                            try
                            {
                                BELogging logH = new BELogging();

                                logH.ID = 0;
                                logH.Tabela = "TB_DespesaDocumentoUploads";
                                logH.Operacao = "DELETED";
                                logH.Chave = "IDREGISTODOCUM = " + itemUPLOAD.IDRegistoZalreVan;
                                // Records the expense key in the "DESP.<Ano>.<id>" form, taking
                                // Ano from the entry and the id from the expense.
                                logH.Campo = "DELETED - DESP." + itemUPLOAD.Ano + "." + desp.ID;
                                logH.ValorOriginal = itemUPLOAD.NomeFicheiro;
                                logH.Valor = "";
                                logH.Data = DateTime.Now;
                                logH.Utilizador = Login;
                                new DSLogging().insertLog(logH);

                            }
                            catch (Exception)
                            {
                                // Passes the log failure to the loop's catch, which logs it and
                                // stops the remaining entries.
                                throw;
                            }

                        }
                    }
                }
                catch (Exception e)
                {
                    // Logged against Login and not rethrown, so the caller of the save learns of
                    // these errors only through the failure list.
                    new DSLogging().tryLogError(e, Login);
                }
                    

                //Apaga o documento de validação não gravado (caso exista)
                try
                {
                    // The previous reception and summary PDFs are removed by their saved ids;
                    // failures in this block are swallowed and do not appear in the returned
                    // message.
                    if (!String.IsNullOrEmpty(tempRegistoValidacaoZalreVan))
                    {
                        ZalreVanIntegration.Entities.Documento docTemp = new ZalreVanIntegration.Entities.Documento();
                        //Temporario validação
                        docTemp.TipoDocumento = ZalreVanProxy.TiposDocumento.COMRECBENS.ToString();
                        zalreVan.Despesa_RemoveDocumento(tempRegistoValidacaoZalreVan, tempDocumentoValidacaoZalreVan);
                    }

                    // Checked separately from the reception ids, so either PDF can be removed
                    // alone; an exception in the first removal skips this one.
                    if (!String.IsNullOrEmpty(tempRegistoResumoZalreVan))
                    {
                        ZalreVanIntegration.Entities.Documento docTemp = new ZalreVanIntegration.Entities.Documento();
                        //Temporario resumo
                        docTemp.TipoDocumento = ZalreVanProxy.TiposDocumento.RESUMO_DESPESA.ToString();
                        zalreVan.Despesa_RemoveDocumento(tempRegistoResumoZalreVan, tempDocumentoResumoZalreVan);
                    }


                }
                catch (Exception e)
                {
                    //Caso de erro nao faz nada
                }

            }

            catch (Exception e)
            {
                new DSLogging().tryLogError(e, Login);
            }
            finally
            {
                // Runs whether or not the loop failed. Entries still without "OK" are the
                // failures: "I" entries never uploaded and "D" entries never removed.
                List<BEDespesaDocumentoUploads_Operacao> lstZalreVanAdd_Ins_NOK = lstZalreVanAdd.Where(p => p.Operacao == "I" && p.Tipo != "OK").ToList();
                List<BEDespesaDocumentoUploads_Operacao> lstZalreVanAdd_Del_NOK = lstZalreVanAdd.Where(p => p.Operacao == "D" && p.Tipo != "OK").ToList();

                // Example: failed inserts a.pdf and b.pdf and a failed removal c.pdf give the
                // insert heading, two "<br/>   - " items, a "<br/><br/>" gap, the removal heading,
                // one item and the retry sentence.
                if (lstZalreVanAdd_Ins_NOK.Count != 0)
                    StrErroGeralZalreVan = "Falhou a inserção dos seguintes documentos no zalreVan:";

                foreach (BEDespesaDocumentoUploads_Operacao item in lstZalreVanAdd_Ins_NOK)
                {
                    StrErroGeralZalreVan += ("<br/>   - " + item.NomeFicheiro);
                }

                if (lstZalreVanAdd_Ins_NOK.Count != 0 && lstZalreVanAdd_Del_NOK.Count != 0)
                    StrErroGeralZalreVan += "<br/><br/>";

                if (lstZalreVanAdd_Del_NOK.Count != 0)
                    StrErroGeralZalreVan += "Falhou a remoção dos seguintes documentos no zalreVan:";

                foreach (BEDespesaDocumentoUploads_Operacao item in lstZalreVanAdd_Del_NOK)
                {
                    StrErroGeralZalreVan += ("<br/>   - " + item.NomeFicheiro);

                    // A failed removal leaves the file in the repository; writing its upload row
                    // here, with the same repository ids, the unchanged Tipo and the document key
                    // the entry now carries, keeps the database pointing at it.
                    BEDespesaDocumentoUploads item2 = new BEDespesaDocumentoUploads();

                    item2.ID = 0;
                    item2.Tipo = item.Tipo;
                    item2.Ano = item.Ano;
                    item2.IDDespesaDocumento = item.IDDespesaDocumento;
                    item2.IDDespesaDocumentoLinha = item.IDDespesaDocumentoLinha;
                    item2.IDRegistoZalreVan = item.IDRegistoZalreVan;
                    item2.IDDocumentoZalreVan = item.IDDocumentoZalreVan;
                    item2.NomeFicheiro = item.NomeFicheiro;

                    // Written outside any transaction, after the main one committed; an exception
                    // here leaves the finally block and reaches the caller of the save.
                    new DSDespesaDocumentoUploads().insertDespesasDocumentosUploads(item2);
                }

                if (!String.IsNullOrEmpty(StrErroGeralZalreVan))
                {
                    // Appended only when at least one failure was listed, so full success returns
                    // an empty string.
                    StrErroGeralZalreVan += "<br/><br/>Por favor tente novamente.";
                }

            }

            return StrErroGeralZalreVan;
            
        }

        /// <summary>
        /// Deletes an expense with its lines, documents and upload rows in one transaction, writes
        /// an "ELIMINADO" history row per line and re-runs the status check on the affected
        /// requests, then removes the files from the repository after the commit. lstDD_BD and the
        /// four repository ids come from the caller and decide what is removed.
        /// </summary>
        public void deleteDespesa(short Ano, int IdDesp, string Login, string Nome, List<BEDespesaDocumento_ComListaLinhas> lstDD_BD, out bool erroZalreVan, string ZalreVanRegistoRececaoBensServ, string ZalreVanDocumentoRececaoBensServ, string ZalreVanRegistoResumoDesp, string ZalreVanDocumentoResumoDesp)
        {
            // Read before the transaction opens, so a missing expense throws
            // NullReferenceException on the next line before anything is changed.
            BEDespesa desp = getOneDespesa(Ano, IdDesp);
            // Captured once here and passed to every line deletion.
            string codigoFornecedorDespesaApagada = desp.CodigoFornecedor;

            DbConnection conn = this.gestaoVerbasDB.CreateConnection();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            bool tudoOK = true;

            erroZalreVan = false;
            
            //percorre os docAUM da lstDD_BD para remover

            List<BEPedidosDespesa> lstPedidosDespesa = new DSPedidosDespesa().getListPedidosDespesa_ByIDDespesa(Ano, IdDesp);

            // All upload rows of the expense, whatever their Operacao; they are deleted inside the
            // transaction, and the same list supplies the repository ids after the commit.
            List<BEDespesaDocumentoUploads_Operacao> lstFXD =
                new DSDespesaDocumentoUploads().getListDespesasDocumentosUploadsIOperacao_By_IdDesp(Ano, IdDesp);
            
            try
            {

                foreach (BEDespesaDocumento_ComListaLinhas itemDD_BD in lstDD_BD)
                {
                    //apaga as linhas
                    foreach (BEDespesaDocumentoLinha itemLin in itemDD_BD.LinhasDocumento)
                    {
                        int IDPedidoDespesaLinha = itemLin.IDPedidoDespesaLinha;

                        //apaga da linha de despesa
                        //Não faz nenhum efeito no update do totais da DESP ou saldos de PD, nem na devolução de stocks, pois tudo é feito com base em triggers
                        new DSDespesaDocumentoLinha().deleteDespesaDocumentoLinha(itemLin.ID, codigoFornecedorDespesaApagada,trans);

                        //Adiciona à Tabela de Histórico que a Despesa do item foi eliminada
                        BEPedidosDespesaLinha PDLinha = new DSPedidosDespesaLinha().getOnePedidosDespesaLinha(IDPedidoDespesaLinha);

                        // One history row is written per line, so a request with three lines on
                        // this expense gets three "ELIMINADO" rows, unlike the save paths, which
                        // write one per distinct request.
                        BEPedidosDespesaHistorico H = new BEPedidosDespesaHistorico();
                        H.ID = 0;
                        H.Ano = Ano;
                        H.IDPedidoDespesa = PDLinha.IDPedidoDespesa;
                        H.TipoDocumento = "DESP";
                        H.IDDocumento = IdDesp;
                        H.Estado = "ELIMINADO";
                        H.MotivoEstado = "Eliminação da Despesa";
                        H.Data = DateTime.Now;
                        H.Login = Login;

                        //mete o histórico
                        new DSPedidosDespesaHistorico().insertPedidosDespesaHistorico(H, trans);
                    }

                    // Every upload row of the document is deleted here, not only "BD" rows as in
                    // saveUpdateDespesa.
                    foreach (BEDespesaDocumentoUploads_Operacao itemFXD in lstFXD.Where(p => p.IDDespesaDocumento == itemDD_BD.ID))
                    {
                        //apaga na BD
                        new DSDespesaDocumentoUploads().deleteDespesasDocumentosUploads(itemFXD.ID, trans);
                    }
                    
                    //apaga o documento
                    new DSDespesaDocumento().deleteDespesaDocumento(itemDD_BD.ID, trans);
                }

                // The header goes last, after all its documents, lines and uploads are gone.
                deleteDespesa(Ano, IdDesp, trans);

                // Runs after the header is deleted, in the same transaction, so each request's
                // status check sees the expense gone.
                foreach (BEPedidosDespesa item in lstPedidosDespesa)
                {
                    new DSPedidosDespesa().updatePedidosDespesa_ValidaEstadoDespesas(item.ID, item.Ano, Login, trans);
                }

                trans.Commit();
            }
            catch (Exception ex)
            {
                //algum erro acontece, faz-se roll back e passa ao ecrã 
                trans.Rollback();
                tudoOK = false;
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                conn.Close();
                // Repository files are removed only after the commit. The first failure skips all
                // remaining removals, and the caller learns of it only through erroZalreVan.
                if (tudoOK)
                {
                    //Apaga os docs no zalreVan
                    try
                    {
                        // Only uploads of documents in lstDD_BD are removed, matching the rows
                        // deleted above.
                        ZalreVanProxy zalreVan = new ZalreVanProxy(Login);
                        foreach (BEDespesaDocumento_ComListaLinhas itemDD in lstDD_BD)
                        {
                            foreach (BEDespesaDocumentoUploads_Operacao itemFXD in
                                lstFXD.Where(p => p.IDDespesaDocumento == itemDD.ID))
                            {
                                zalreVan.Despesa_RemoveDocumento(itemFXD.IDRegistoZalreVan, itemFXD.IDDocumentoZalreVan);
                            }
                        }

                        
                        // The header's PDF ids come in as parameters, not from desp, so the caller
                        // decides whether the reception and summary PDFs are removed; an empty id
                        // skips that removal.
                        if (!String.IsNullOrEmpty(ZalreVanRegistoRececaoBensServ))
                        {
                            zalreVan.Despesa_RemoveDocumento(ZalreVanRegistoRececaoBensServ,
                                ZalreVanDocumentoRececaoBensServ);
                        }

                        if (!String.IsNullOrEmpty(ZalreVanRegistoResumoDesp))
                        {
                            zalreVan.Despesa_RemoveDocumento(ZalreVanRegistoResumoDesp,
                                ZalreVanDocumentoResumoDesp);
                        }
                    }
                    catch (Exception e)
                    {
                        // The exception itself is discarded; only the flag reaches the caller, and
                        // the database rows are already deleted by then.
                        erroZalreVan = true;
                    }
                }
            }
        }

        /// <summary>
        /// The unboxing cast throws when no value comes back: NullReferenceException when there is
        /// no row, InvalidCastException when the column is NULL.
        /// </summary>
        public DateTime getDataPagamento(short Ano, int ID)
        {
            return (DateTime)this.gestaoVerbasDB.ExecuteScalar("verbas.SSSP_TB_Despesas_GetDataPagamento", Ano, ID);
        }

        /// <summary>
        /// Stores only the two reception-PDF ids on the header, inside the caller's transaction.
        /// </summary>
        public void updateDespesaZalreVan_RececaoBensServicos(BEDespesa d, DbTransaction trans)
        {
            this.gestaoVerbasDB.ExecuteNonQuery(trans, "USP_TB_Despesas_ZalreVan_RececaoBensServicos", d.Ano, d.ID, d.ZalreVanRegistoRececaoBensServ, d.ZalreVanDocumentoRececaoBensServ);
        }

        /// <summary>
        /// Same update, run on its own outside any transaction.
        /// </summary>
        public void updateDespesaZalreVan_RececaoBensServicos(BEDespesa d)
        {
            this.gestaoVerbasDB.ExecuteNonQuery("USP_TB_Despesas_ZalreVan_RececaoBensServicos", d.Ano, d.ID, d.ZalreVanRegistoRececaoBensServ, d.ZalreVanDocumentoRececaoBensServ);
        }

        /// <summary>
        /// Same procedure, taking the key and ids directly for callers without a BEDespesa at hand.
        /// </summary>
        public void updateDespesaZalreVan_RececaoBensServicos(short Ano, int IdDesp, string ZalreVanRegistoRececaoBensServ, string ZalreVanDocumentoRececaoBensServ)
        {
            this.gestaoVerbasDB.ExecuteNonQuery("USP_TB_Despesas_ZalreVan_RececaoBensServicos", Ano, IdDesp, ZalreVanRegistoRececaoBensServ, ZalreVanDocumentoRececaoBensServ);
        }

        /// <summary>
        /// Stores only the two summary-PDF ids on the header inside the caller's transaction; the
        /// overload below runs the same update on its own.
        /// </summary>
        public void updateDespesaZalreVan_ResumoDespesa(BEDespesa d, DbTransaction trans)
        {
            this.gestaoVerbasDB.ExecuteNonQuery(trans, "USP_TB_Despesas_ZalreVan_ResumoDesp", d.Ano, d.ID, d.ZalreVanRegistoResumoDesp, d.ZalreVanDocumentoResumoDesp);
        }

        public void updateDespesaZalreVan_ResumoDespesa(BEDespesa d)
        {
            this.gestaoVerbasDB.ExecuteNonQuery("USP_TB_Despesas_ZalreVan_ResumoDesp", d.Ano, d.ID, d.ZalreVanRegistoResumoDesp, d.ZalreVanDocumentoResumoDesp);
        }

        /// <summary>
        /// Keyed by the document's ID rather than an expense key, storing that document's record
        /// and file ids.
        /// </summary>
        public void updateDespesaZalreVan_DocumentosFornecedor(BEDespesaDocumento dd)
        {
            this.gestaoVerbasDB.ExecuteNonQuery("USP_TB_Despesas_ZalreVan_DocumentosFornecedor", dd.ID, dd.ZalreVanRegisto, dd.ZalreVanDocumento);
        }

        /// <summary>
        /// Loads the expense with documents and lines, uploads the summary PDF, stores the two
        /// returned ids on the header and returns the loaded expense carrying them. The upload
        /// comes first because its ids are what the update stores; the update runs outside a
        /// transaction, so if it fails the repository record has no header reference.
        /// </summary>
        public BEDespesa_ComListaDocs_Linhas saveResumoDespesaZalreVanDevolveBEDespesa(string Login, short Ano, int IdDespesa, byte[] docPDF)
        {
            //abrir ZALREVAN para mandar o pdf => devolve o nº do zalreVan para dar update na BD
            ZalreVanProxy zalreVan = new ZalreVanProxy(Login);

            string idRegisto;
            string idDocumento;

            BEDespesa_ComListaDocs_Linhas desp = getOneDespesa_ComListaDocs_Linhas(Ano, IdDespesa);
            
            List<BEDespesaDocumentoLinha> lstLin = new List<BEDespesaDocumentoLinha>();
            // The repository call takes a single list of lines; it is filled with the lines of
            // every document, in document order.
            foreach (BEDespesaDocumento_ComListaLinhas item in desp.Documentos)
            {
                lstLin.AddRange(item.LinhasDocumento);
            }

            // idRegisto is the repository record id and idDocumento the id of the stored file
            // within it; both end up on the header.
            idRegisto = zalreVan.Despesa_CriaRegistoResumoDespesa(desp, lstLin, docPDF, out idDocumento, true);
            desp.ZalreVanRegistoResumoDesp = idRegisto;
            desp.ZalreVanDocumentoResumoDesp = idDocumento;

            updateDespesaZalreVan_ResumoDespesa(desp);

            return desp;
        }

        /// <summary>
        /// Same as above for callers that do not need the expense back.
        /// </summary>
        public void saveResumoDespesaZalreVan(string Login, short Ano, int IdDespesa, byte[] docPDF)
        {
            saveResumoDespesaZalreVanDevolveBEDespesa(Login, Ano, IdDespesa, docPDF);
        }

        /// <summary>
        /// Same flow as the summary upload, but for the reception validation PDF; the ids are
        /// stored through the overload that takes the key directly.
        /// </summary>
        public void saveValidacaoDespesaZalreVan(string Login, short Ano, int IdDespesa, byte[] docPDF)
        {
            //abrir ZALREVAN para mandar o pdf => devolve o nº do zalreVan para dar update na BD
            ZalreVanProxy zalreVan = new ZalreVanProxy(Login);

            string idRegisto;
            string idDocumento;

            BEDespesa_ComListaDocs_Linhas desp = getOneDespesa_ComListaDocs_Linhas(Ano, IdDespesa);

            List<BEDespesaDocumentoLinha> lstLin = new List<BEDespesaDocumentoLinha>();
            foreach (BEDespesaDocumento_ComListaLinhas item in desp.Documentos)
            {
                lstLin.AddRange(item.LinhasDocumento);
            }

            idRegisto = zalreVan.Despesa_CriaRegistoValidacaoRececaoBensServicos(desp, lstLin, docPDF, out idDocumento);
            desp.ZalreVanRegistoRececaoBensServ = idRegisto;
            desp.ZalreVanDocumentoRececaoBensServ = idDocumento;

            updateDespesaZalreVan_RececaoBensServicos(Ano, IdDespesa, idRegisto, idDocumento);
        }

        public string GetProcessoDocUMACD(short Ano, int IdPDSP)
        {
            // The cast yields null when the procedure returns no row, but throws
            // InvalidCastException when it returns a NULL value.
            return (string)this.gestaoVerbasDB.ExecuteScalar("[verbas].[SSSP_GetProcessoDocUMACD]", Ano, IdPDSP);
        }
        
        /// <summary>
        /// Lists the ACD process entries linked to one expense in year Ano.
        /// </summary>
        public List<ProcessosACDPedidosDespesa> getListProcessosACDPedidosDespesa_ByIDDesp(short Ano, int IDDesp)
        {
            return this.gestaoVerbasDB.ExecuteSprocAccessor<ProcessosACDPedidosDespesa>("SSP_GetProcessosACDPedidosDespesa_ByIDDesp", Ano, IDDesp).ToList();
        }
        
        /// <summary>
        /// Returns null when no process matches the request.
        /// </summary>
        public ProcessosACDPedidosDespesa getOneProcessoACDPedidosDespesa_ByIDPDSP(short Ano, int IdPDSP)
        {
            return this.gestaoVerbasDB.ExecuteSprocAccessor<ProcessosACDPedidosDespesa>("SSSP_GetProcessoACDPedidosDespesa_ByIDPDSP", Ano, IdPDSP).FirstOrDefault();
        }
        
        /// <summary>
        /// Lists the ACD process entries for an order note in year Ano.
        /// </summary>
        public List<ProcessosACDPedidosDespesa> getListProcessosACDPedidosDespesa_ByIDNE(short Ano, int IDNE)
        {
            return this.gestaoVerbasDB.ExecuteSprocAccessor<ProcessosACDPedidosDespesa>("SSP_GetProcessosACDPedidosDespesa_ByIDNE", Ano, IDNE).ToList();
        }

        public List<BEDespesaAnexos> getResumosDespesaAnexos(short Ano, int IDDespesa)
        {
            return this.gestaoVerbasDB.ExecuteSprocAccessor<BEDespesaAnexos>("verbas.SSP_GetResumosDespesaAnexos", Ano, IDDespesa).ToList();
        }

        public DataTable getListagemJalvoVanDespesa(short Ano)
        {
            // Only the first result set is returned.
            return gestaoVerbasDB.ExecuteDataSet("verbas.SSP_ConsultasJalvoVan_ListagemDespesas", Ano).Tables[0];
        }

        public DataTable getListagemJalvoVanPNEsSemNEs(short Ano)
        {
            return gestaoVerbasDB.ExecuteDataSet("verbas.SSP_ConsultasJalvoVan_ListagemPNEsSemNEs", Ano).Tables[0];
        }
        /// <summary>
        /// Obtém um extrato de Despesas doc. Preenchidos por fornecedor + despesa Acumulada. para a(s) subcentro(s) de um centro de resp
        /// </summary>
        /// <returns></returns>
        public DataSet getExtratoProjetoParaExcel(string CentroResponsabilidade, string Subcentro)
        {
            // Returns the whole DataSet, so every result set the procedure produces reaches the
            // caller.
            return gestaoVerbasDB.ExecuteDataSet("verbas.SSP_Dashboard_ExtratoProjeto", CentroResponsabilidade, Subcentro);
        }
        
        public DataTable getCabimentosSubmetidosNaoAutorizados(short Ano)
        {
            // Only the first result set is returned, as in the other listing methods.
            return gestaoVerbasDB.ExecuteDataSet("verbas.SSP_ConsultasJalvoVan_CabimentosSubmetidos", Ano).Tables[0];
        }

        public DataTable getDespesasPorNE(short Ano)
        {
            return gestaoVerbasDB.ExecuteDataSet("verbas.SSP_ConsultasJalvoVan_DespesasParaNEs", Ano).Tables[0];
        }

        public decimal getValorComprovadoMotoristas(short ano, int idCab, int numeradorCabecalho)
        {
            // Same unboxing rule as getDataPagamento: no row or a NULL value throws rather than
            // returning 0.
            return (decimal)this.gestaoVerbasDB.ExecuteScalar("verbas.ACD_GetValoresComprovadoMotoristas", ano, idCab, numeradorCabecalho);
        }
    }
}
