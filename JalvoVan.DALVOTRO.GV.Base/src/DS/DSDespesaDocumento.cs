/*
 * Reads and writes expense documents through stored procedures on one Enterprise Library Database,
 * which each instance builds for itself. Most methods pass argument values by position and map
 * result rows onto entity classes. The two _ComListaLinhas readers copy each document's fields
 * into a richer entity, then fetch that document's lines through DSDespesaDocumentoLinha, one
 * extra procedure call per document. Insert and delete also have overloads that take a
 * DbTransaction the caller opens, commits and rolls back. The transactional insert returns the new
 * key through an output parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Data access for expense documents; every read and write goes through a stored procedure on
    /// the database named by Globals.DALVOTROConnectionStringID.
    /// </summary>
    public class DSDespesaDocumento
    {
        /// <summary>
        /// Shared by every method and built once in the constructor from the configured connection
        /// string ID.
        /// </summary>
        private Database gestaoVerbasDB;

        public DSDespesaDocumento()
        {
            // Each DSDespesaDocumento builds its own factory and Database, so code that creates
            // this class inside a loop repeats this setup every time, as DSDespesaDocumentoLinha
            // does.
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            this.gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BEDespesaDocumento> getListDespesaDocumento(Int16 Ano, int IdDespesa)
        {
            // Values bind to the procedure's parameters by position, so Ano then IdDespesa must
            // follow its declared order. Rows map onto BEDespesaDocumento by column name, and no
            // rows give an empty list.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesaDocumento>("SSP_TB_DespesasDocumentos", Ano, IdDespesa).ToList<BEDespesaDocumento>();
        }

        /// <summary>
        /// Runs the same query as getListDespesaDocumento, then loads each document's lines: three
        /// documents mean one document query plus three line queries. An empty document list
        /// returns an empty list with no line queries.
        /// </summary>
        public List<BEDespesaDocumento_ComListaLinhas> getListDespesaDocumento_ComListaLinhas(Int16 Ano, int IdDespesa)
        {
            List<BEDespesaDocumento_ComListaLinhas> Doc_CDetalheList = new List<BEDespesaDocumento_ComListaLinhas>();

            List<BEDespesaDocumento> DocList = gestaoVerbasDB.ExecuteSprocAccessor<BEDespesaDocumento>("SSP_TB_DespesasDocumentos", Ano, IdDespesa).ToList<BEDespesaDocumento>();

            foreach (BEDespesaDocumento Doc in DocList)
            {
                BEDespesaDocumento_ComListaLinhas Doc_CDetalhe = new BEDespesaDocumento_ComListaLinhas();

                // Field-by-field copy: a property added to BEDespesaDocumento is not carried over
                // until it is added here and in getOneDespesaDocumento_ComListaLinhas.
                Doc_CDetalhe.ID = Doc.ID;
                Doc_CDetalhe.Ano = Doc.Ano;
                Doc_CDetalhe.IDDespesa = Doc.IDDespesa;
                Doc_CDetalhe.Numero = Doc.Numero;
                Doc_CDetalhe.DataEmissao = Doc.DataEmissao;
                Doc_CDetalhe.DataVencimento = Doc.DataVencimento;
                Doc_CDetalhe.Valor = Doc.Valor;
                Doc_CDetalhe.Natureza = Doc.Natureza;
                Doc_CDetalhe.ZalreVanRegisto = Doc.ZalreVanRegisto;
                Doc_CDetalhe.ZalreVanDocumento = Doc.ZalreVanDocumento;

                // Builds a new DSDespesaDocumentoLinha, with its own Database, for each document.
                List<BEDespesaDocumentoLinha> LinhasDocumentoList = new DSDespesaDocumentoLinha().getListDespesaDocumentoLinha(Doc.ID);
                Doc_CDetalhe.LinhasDocumento = LinhasDocumentoList;

                Doc_CDetalheList.Add(Doc_CDetalhe);

            }

            return Doc_CDetalheList;
        }

        public BEDespesaDocumento getOneDespesaDocumento(int ID)
        {
            // Note the SSSP_ prefix, not SSP_. Returns null when no row matches; if several rows
            // come back, only the first is kept.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesaDocumento>("SSSP_TB_DespesasDocumentos", ID).FirstOrDefault<BEDespesaDocumento>();
        }

        public BEDespesaDocumento_ComListaLinhas getOneDespesaDocumento_ComListaLinhas(int ID)
        {
            // ID must name an existing document: with no row, oneDespDoc is null and the first
            // copy below throws a NullReferenceException.
            BEDespesaDocumento oneDespDoc = gestaoVerbasDB.ExecuteSprocAccessor<BEDespesaDocumento>("SSSP_TB_DespesasDocumentos", ID).FirstOrDefault<BEDespesaDocumento>();
            BEDespesaDocumento_ComListaLinhas oneDespDoc_CDetalhe = new BEDespesaDocumento_ComListaLinhas();

            oneDespDoc_CDetalhe.ID = oneDespDoc.ID;
            oneDespDoc_CDetalhe.Ano = oneDespDoc.Ano;
            oneDespDoc_CDetalhe.IDDespesa = oneDespDoc.IDDespesa;
            oneDespDoc_CDetalhe.Numero = oneDespDoc.Numero;
            oneDespDoc_CDetalhe.DataEmissao = oneDespDoc.DataEmissao;
            oneDespDoc_CDetalhe.DataVencimento = oneDespDoc.DataVencimento;
            oneDespDoc_CDetalhe.Valor = oneDespDoc.Valor;
            oneDespDoc_CDetalhe.Natureza = oneDespDoc.Natureza;
            oneDespDoc_CDetalhe.ZalreVanRegisto = oneDespDoc.ZalreVanRegisto;
            oneDespDoc_CDetalhe.ZalreVanDocumento = oneDespDoc.ZalreVanDocumento;

            List<BEDespesaDocumentoLinha> LinhasDocumentoList = new DSDespesaDocumentoLinha().getListDespesaDocumentoLinha(oneDespDoc.ID);
            oneDespDoc_CDetalhe.LinhasDocumento = LinhasDocumentoList;

            return oneDespDoc_CDetalhe;
        }

        public void insertDespesaDocumento(BEDespesaDocumento d)
        {
            // Values go by position in the order listed, d.ID first, so this list must follow the
            // procedure's parameter order. Unlike the transactional overload, it reads no
            // generated key back.
            gestaoVerbasDB.ExecuteNonQuery("verbas.ISP_TB_DespesasDocumentos",
                                            d.ID,
                                            d.Ano, d.IDDespesa, d.Numero, d.DataEmissao, d.DataVencimento,
                                            d.Valor, d.Natureza, d.ZalreVanRegisto, d.ZalreVanDocumento);
        }

        public void insertDespesaDocumento(BEDespesaDocumento_ComListaLinhas d, out int id, DbTransaction trans)
        {
            id = 0;

            DbCommand command = gestaoVerbasDB.GetStoredProcCommand("verbas.ISP_TB_DespesasDocumentos");

            // Named parameters, so their order does not matter here, but the names and DbTypes
            // must match the procedure.
            gestaoVerbasDB.AddInParameter(command, "@Ano", DbType.Int32, d.Ano);
            gestaoVerbasDB.AddInParameter(command, "@IDDespesa", DbType.Int32, d.IDDespesa);
            gestaoVerbasDB.AddInParameter(command, "@Numero", DbType.String, d.Numero);
            gestaoVerbasDB.AddInParameter(command, "@DataEmissao", DbType.DateTime, d.DataEmissao);
            gestaoVerbasDB.AddInParameter(command, "@DataVencimento", DbType.DateTime, d.DataVencimento);
            gestaoVerbasDB.AddInParameter(command, "@Valor", DbType.Decimal, d.Valor);
            gestaoVerbasDB.AddInParameter(command, "@Natureza", DbType.String, d.Natureza);
            gestaoVerbasDB.AddInParameter(command, "@ZalreVanRegisto", DbType.String, d.ZalreVanRegisto);
            gestaoVerbasDB.AddInParameter(command, "@ZalreVanDocumento", DbType.String, d.ZalreVanDocumento);
            // Output parameter of size 0 that the procedure fills with the new key.
            gestaoVerbasDB.AddOutParameter(command, "@ID", DbType.Int32, 0);

            // Runs on trans's connection, and no commit happens here.
            gestaoVerbasDB.ExecuteNonQuery(command, trans);

            // If the procedure leaves @ID as NULL, Convert.ToInt32 on DBNull throws
            // InvalidCastException.
            id = Convert.ToInt32(gestaoVerbasDB.GetParameterValue(command, "@ID"));
        }

        public void updateDespesaDocumento(BEDespesaDocumento d)
        {
            // Same positional list as the plain insert, with ID first to pick the row to update.
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_DespesasDocumentos", d.ID,
                                              d.Ano, d.IDDespesa, d.Numero, d.DataEmissao, d.DataVencimento,
                                              d.Valor, d.Natureza, d.ZalreVanRegisto, d.ZalreVanDocumento);
        }

        public void deleteDespesaDocumento(int ID)
        {
            // Runs in its own call, outside any transaction.
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_DespesasDocumentos",
                                            ID);
        }

        public void deleteDespesaDocumento(int ID, DbTransaction trans)
        {
            // Same delete inside the caller's transaction; this ExecuteNonQuery overload takes
            // trans first.
            gestaoVerbasDB.ExecuteNonQuery(trans, "DSP_TB_DespesasDocumentos",
                                            ID);
        }

        public List<BEDespesaAprovacao> getListDespesaAprovacao(Int16 Ano, string Login, string Perfil, Int64 idNE, Int32 idDespesa, Int32 idCabimento, string EstadosVR, string EstadosAR, string Fonecedor, string CR, string SC)
        {
            // Filters bind by position in the order written, Fonecedor included as named. idNE is
            // Int64 here but a string in the ValidacaoRececao variant, so the two procedures get
            // different types for it.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesaAprovacao>("verbas.SSP_Get_DespesasDocumentos_AcessoDIM", Ano, Login, Perfil, idNE, idDespesa, idCabimento, EstadosVR, EstadosAR, Fonecedor, CR, SC).ToList<BEDespesaAprovacao>();
        }

        public List<BEDespesaAprovacao> getListDespesaAprovacao_ValidacaoRececao(Int16 Ano, string Login, string Perfil, string idNE, Int32 idDespesa, Int32 idCabimento, string Estados, string Fonecedor, string CR, string SC, string refACD, string numDocFornecedor, string emitidoPor)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesaAprovacao>("verbas.SSP_Get_DespesasDocumentos_ValidacaoRececao", Ano, Login, Perfil, idNE, idDespesa, idCabimento, Estados, Fonecedor, CR, SC, refACD, numDocFornecedor, emitidoPor).ToList<BEDespesaAprovacao>();
        }

        public List<BEDespesaAprovacao> getListDespesaAprovacao_AutorizacaoPagamento(Int16 Ano, string Login, string idNE, Int32 idDespesa, Int32 idCabimento, string Estados, string Fonecedor, string CR, string SC, string refACD, string numDocFornecedor, string emitidoPor)
        {
            // Takes no Perfil, unlike the two methods above, so its positional list is one shorter
            // before idNE.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesaAprovacao>("verbas.SSP_Get_DespesasDocumentos_AutorizacaoPagamento", Ano, Login, idNE, idDespesa, idCabimento, Estados, Fonecedor, CR, SC, refACD, numDocFornecedor, emitidoPor).ToList<BEDespesaAprovacao>();
        }
        
        public List<BEDespesaAprovacao_ParaValidacaoRececaoBensServicos> getListDespesaAprovacao_ParaValidacaoRececaoBensServicos(Int16 Ano, Int32 idDespesa, string numFatura)
        {
            // These three readers take the same arguments and differ only in procedure and result
            // type; each maps rows onto its own entity class.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesaAprovacao_ParaValidacaoRececaoBensServicos>("verbas.SSP_TB_DespesasDocumentos_ParaValidacaoRececaoBensServicos", Ano, idDespesa, numFatura).ToList<BEDespesaAprovacao_ParaValidacaoRececaoBensServicos>();
        }

        public List<BEDespesaAprovacao_ParaValidacaoRececaoBensServicosComInfoIMO> getListDespesaAprovacao_ParaValidacaoRececaoBensServicosComInfoIMO(Int16 Ano, Int32 idDespesa, string numFatura)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesaAprovacao_ParaValidacaoRececaoBensServicosComInfoIMO>("verbas.SSP_TB_DespesasDocumentos_ParaValidacaoRececaoBensServicosComInfoIMO", Ano, idDespesa, numFatura).ToList<BEDespesaAprovacao_ParaValidacaoRececaoBensServicosComInfoIMO>();
        }

        public List<BEDespesaAprovacao_ParaValidacaoRececaoBensServicosComDimensao> getListDespesaAprovacao_ParaValidacaoRececaoBensServicosComDimensao(Int16 Ano, Int32 idDespesa, string numFatura)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesaAprovacao_ParaValidacaoRececaoBensServicosComDimensao>("verbas.SSP_TB_DespesasDocumentos_ParaValidacaoRececaoBensServicosComDimensao", Ano, idDespesa, numFatura).ToList<BEDespesaAprovacao_ParaValidacaoRececaoBensServicosComDimensao>();
        }

        public List<BEDespesaDocumento> getListDespesasDocumentos_ByFornecedorNDoc(Int16 Ano, string FornecedorNIF, string NumeroDoc)
        {
            // Looks documents up within a year by supplier tax number and document number.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesaDocumento>("verbas.SSP_TB_DespesasDocumentos_ByFornecedorNDoc", Ano, FornecedorNIF, NumeroDoc).ToList<BEDespesaDocumento>();
        }
    }
}
