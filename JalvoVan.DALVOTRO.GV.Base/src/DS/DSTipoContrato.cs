/*
 * Returns the contract types as the first result set of one stored procedure, in an untyped
 * DataTable read from the shared connection.
 */
#region

using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;

#endregion

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSTipoContrato
    {
        private readonly Database gestaoVerbasDB;

        public DSTipoContrato()
        {
            var dbFactory = new DatabaseProviderFactory();
            gestaoVerbasDB = dbFactory.Create(Globals.DALVOTROConnectionStringID);
        }


        /// <summary>
        ///     Funcao para obter lista dos tipos de contrato
        /// </summary>
        /// <returns></returns>
        public DataTable getListTipoContrato()
        {
            // Callers read the columns by name.
            return gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_TipoContrato").Tables[0];
        }
    }
}
