/*
 * Looks up the supplier rating for one expense document line through a single stored procedure, on
 * a Database that the constructor opens from the shared connection string ID.
 */
using System.Linq;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Read-only access to the supplier rating linked to one expense document line.
    /// </summary>
    public class DSDespesasDocumentosLinhas_AvaliacaoFornecedor
    {

        #region constructor
        Database gestaoVerbasDB;
        public DSDespesasDocumentosLinhas_AvaliacaoFornecedor()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            // Created once per instance and reused by every lookup made through that instance.
            gestaoVerbasDB = factory.Create(JalvoVan.DALVOTRO.GV.Base.Globals.DALVOTROConnectionStringID);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns the first row the procedure yields; any extra rows for the same line are
        /// ignored.
        /// </summary>
        public BEDespesasDocumentosLinhas_AvaliacaoFornecedor getOneDespesasDocumentosLinhas_AvaliacaoFornecedor(int IDDespesaDocumentoLinha)
        {
            // Null when the line has no rating.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesasDocumentosLinhas_AvaliacaoFornecedor>("verbas.SSSP_TB_DespesasDocumentosLinhas_AvaliacaoFornecedor", IDDespesaDocumentoLinha).FirstOrDefault();

        }
     
        #endregion
    }
}
