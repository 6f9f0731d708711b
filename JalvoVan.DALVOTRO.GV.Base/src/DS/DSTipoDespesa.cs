/*
 * Lists the expense types, with their economic classification, from a stored procedure. It also
 * looks up the VAT type for one expense code by scanning that list.
 */
#region

using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

#endregion

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSTipoDespesa
    {
        private readonly Database gestaoVerbasDB;

        public DSTipoDespesa()
        {
            var dbFactory = new DatabaseProviderFactory();
            // Connects through this literal connection-string name rather than
            // Globals.DALVOTROConnectionStringID, so it can target a different database from the
            // other classes.
            gestaoVerbasDB = dbFactory.Create("SIFUMGVConnectionString");
        }

        /// <summary>
        ///     Funcao para obter a lista de classsificacao economica para as despesas
        /// </summary>
        /// <returns></returns>
        public DataTable getTipoDespesa()
        {
            return gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_TipoDespesa").Tables[0];
        }

        public string DaTipoIVADeTipoDespesa(string tipoDespesa)
        {
            string tipoDespesaTipoIVA = "";
            DataTable dtTipoDespesa = getTipoDespesa();
            // Fetches the full table on every call and does not stop at the first match. If a code
            // repeats, the last row's TIPOIVA wins. An empty string is returned when no CODIGO
            // equals the argument exactly.
            for (int i = 0; i < dtTipoDespesa.Rows.Count; i++)
            {
                string codigo = (string) dtTipoDespesa.Rows[i]["CODIGO"];
                if (codigo == tipoDespesa)
                    tipoDespesaTipoIVA = (string) dtTipoDespesa.Rows[i]["TIPOIVA"];
            }

            return tipoDespesaTipoIVA;
        }
    }
}
