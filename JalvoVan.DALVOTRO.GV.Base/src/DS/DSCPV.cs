/*
 * Looks up CPV entries by filter and resolves a single code to its description.
 */
using System;
using System.Web;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;

using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSCPV
    {
        private Database gestaoVerbasDB;

        public DSCPV()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create("SIFUMGVConnectionString");
        }
        public DataTable getListCPV(string Filtro)
        {
            return gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_CPV", Filtro).Tables[0];
        }
        /// <summary>
        /// Uses the code itself as the filter, then scans every row and keeps the description of
        /// the last row whose CODIGO equals cod exactly (ordinal, case-sensitive). Returns "" when
        /// no row matches, for example when the filter returns only other codes.
        /// </summary>
        public String getDescCPV_ByCodigo(String cod) {
            String DESCRICAO = "";

            DataTable dtCPV = this.getListCPV(cod);
            for (int i = 0; i < dtCPV.Rows.Count; i++)
            {
                String strCodigo = (String)dtCPV.Rows[i]["CODIGO"];
                if (strCodigo == cod)
                    DESCRICAO = (String)dtCPV.Rows[i]["DESCRICAO"];
            }
            return DESCRICAO;
        }
    }
}
