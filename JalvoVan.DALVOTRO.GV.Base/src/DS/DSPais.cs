/*
 * Reads countries through stored procedures on a database handle created from its own named
 * connection string. One call returns a filtered list as a DataTable, the other a single country
 * mapped onto BEPais.
 */
using System.Data;
using System.Linq;
using System.Transactions;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;
using System.Data.EntityClient;
using JalvoVan.ZalreVanIntegration;





namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSPais
    {
        private Database gestaoVerbasDB;
        public DSPais()
        {
            var factory = new DatabaseProviderFactory();
            // This class uses its own named connection string, not
            // Globals.DALVOTROConnectionStringID like the other data classes.
            gestaoVerbasDB = factory.Create("SIFUMGVConnectionString");
        }

        public DataTable getListPais(string Filtro, int nReg)
        {
            // Filtro and nReg are passed by position to the procedure, in that order.
            return gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_Paises", Filtro, nReg).Tables[0];
        }

        public BEPais GetOnePais(string codigo)
        {
            // Returns null when no country matches the code.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPais>("verbas.GIAF_SSPS_Paises", codigo).FirstOrDefault();
        }

    }
}
