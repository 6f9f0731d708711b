/*
 * Reads and inserts rows through two stored procedures, on a Database object created per instance
 * from the connection string ID in Globals. The read returns the first mapped row, or null when
 * there is none. The insert joins the caller's transaction, so commit or rollback stays with the
 * caller.
 */
using System.Linq;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSAvaliacaoFornecedor
    {

        #region constructor
        Database gestaoVerbasDB;
        public DSAvaliacaoFornecedor()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(JalvoVan.DALVOTRO.GV.Base.Globals.DALVOTROConnectionStringID);
        }
        #endregion

        #region Methods

        public BEAvaliacaoFornecedor getOneAvaliacaoFornecedor(string CodigoFornecedor)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEAvaliacaoFornecedor>("verbas.SSSP_TB_AvaliacaoFornecedores", CodigoFornecedor).FirstOrDefault();

        }

        public void insertAvaliacaoFornecedor(int IDDespesaDocumentoLinha,string CodigoFornecedor,string NomeFornecedor, int Avaliacao, string AvaliadoPorLogin, string AvaliadoPorNome, DbTransaction trans)
        {
            // Values reach the procedure by position, so their order must match its parameter
            // order.
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.ISP_TB_AvaliacaoFornecedores", IDDespesaDocumentoLinha,CodigoFornecedor, NomeFornecedor, Avaliacao, AvaliadoPorLogin, AvaliadoPorNome);
        }
     
        #endregion
    }
}
