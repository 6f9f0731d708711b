/*
 * Returns, as a DataTable, the first result table of the SSP_GP_EntidadesFinanciadoras stored
 * procedure. The constructor builds the Enterprise Library Database from
 * Globals.DALVOTROConnectionStringID, which the single query then uses.
 */
using System.Web;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSEntidadeFinanciadora
    {
        Database gestaoVerbasDB;

        public DSEntidadeFinanciadora()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public DataTable getListEntidadeFinanciadora()
        {
            return gestaoVerbasDB.ExecuteDataSet("SSP_GP_EntidadesFinanciadoras").Tables[0];
        }
    }
}
