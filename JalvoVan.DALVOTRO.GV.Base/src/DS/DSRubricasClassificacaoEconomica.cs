/*
 * Fetches the economic-classification budget lines for one year from a stored procedure and
 * returns the first result set as an untyped DataTable. The Database handle is built from the
 * shared connection ID.
 */
#region

using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

#endregion

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSRubricasClassificacaoEconomica
    {
        private readonly Database gestaoVerbasDB;

        public DSRubricasClassificacaoEconomica()
        {
            var dbFactory = new DatabaseProviderFactory();
            gestaoVerbasDB = dbFactory.Create(Globals.DALVOTROConnectionStringID);
        }

        /// <summary>
        ///     Funcao para obter lista das rubricas de classificacao economica
        /// </summary>
        /// <param name="ano"></param>
        /// <returns></returns>
        public DataTable getListRubricasClassificacaoEconomica(int ano)
        {
            // The year is the procedure's only parameter. Any result sets after the first are
            // discarded.
            return gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_GetRubricasClassificacaoEconomica", ano).Tables[0];
        }
    }
}
