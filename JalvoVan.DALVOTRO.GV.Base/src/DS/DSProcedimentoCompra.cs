/*
 * Loads ProcedimentoCompra rows by running GIAF_SSP_ProcedimentoCompra into a DataSet and
 * returning its first table, whose columns are whatever the procedure selects.
 */
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSProcedimentoCompra
    {

        private Database gestaoVerbasDB;

        public DSProcedimentoCompra()
        {

            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        #region [Métodos relacionados com a tabela view "GIAF_VW_ProcedimentosCompras"]

        public DataTable getListProcedimentoCompra()
        {
            DataSet ds = gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_ProcedimentoCompra");
            return ds.Tables[0];
        }

        #endregion

    }
}
