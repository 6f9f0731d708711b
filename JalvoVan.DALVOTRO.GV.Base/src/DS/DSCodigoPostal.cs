/*
 * Queries postal codes by filter, row count and country, or fetches one by code, returning raw
 * DataTables.
 */
using System.Web;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;

using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSCodigoPostal
    {
        private Database gestaoVerbasDB;

        public DSCodigoPostal()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create("SIFUMGVConnectionString");
        }
        public DataTable getListCodigoPostal(string Filtro, int nReg, string codPais)
        {
            return gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_CodigosPostais", Filtro, nReg, codPais).Tables[0];
        }
        /// <summary>
        /// The table may be empty for an unknown code, which is why
        /// getListFornecedorForProcessoDepesa checks Rows.Count before reading row 0.
        /// </summary>
        public DataTable getOneCodigoPostal(string codigo)
        {
            return gestaoVerbasDB.ExecuteDataSet("GIAF_SSSP_CodigosPostais", codigo).Tables[0];
        }
    }
}
