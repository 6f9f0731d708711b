/*
 * Queries movable assets through one filtered stored procedure and returns either a raw DataTable
 * or mapped BEBensMoveis objects.
 */
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSBensMoveis
    {
        private Database gestaoVerbasDB;

        public DSBensMoveis()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create("SIFUMGVConnectionString");
        }
        public DataTable getListBensMoveis(string Filtro)
        {
            DataSet ds = gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_BensMoveis", Filtro);
            // Only the first result table is returned. Any further tables the procedure produces
            // are dropped.
            return ds.Tables[0];
        }

        public List<BEBensMoveis> getListBensMoveisBE(string Filtro)
        {
            // Uses the same procedure and filter as above, with columns mapped onto BEBensMoveis
            // properties by name.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEBensMoveis>("GIAF_SSP_BensMoveis", Filtro).ToList<BEBensMoveis>();
        }
    }
}
