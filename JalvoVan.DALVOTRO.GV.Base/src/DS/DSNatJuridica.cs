/*
 * Fetches the rows of verbas.GIAF_SSP_NAT_JUR as an untyped DataTable.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;

using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSNatJuridica
    {
        private Database gestaoVerbasDB;

        public DSNatJuridica()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            // Unlike the other classes this uses a fixed connection name, not
            // Globals.DALVOTROConnectionStringID.
            this.gestaoVerbasDB = factory.Create("SIFUMGVConnectionString");

        }

        public DataTable getListNatJur()
        {
            // ExecuteDataSet loads every row into memory before returning.
            DataSet ds = gestaoVerbasDB.ExecuteDataSet("verbas.GIAF_SSP_NAT_JUR");
            // Only the first result set is returned, and a procedure that returns none makes
            // Tables[0] throw.
            return ds.Tables[0];
        }

    }
}
