/*
 * Reads the document-type configuration from one stored procedure, always passing "GV_RD" as its
 * argument. The rows are then filtered in memory, either to the entries not suspended or to the
 * single entry for one type.
 */
#region

using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;

#endregion

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSTipoDocumento
    {
        private readonly Database gestaoVerbasDB;

        public DSTipoDocumento()
        {
            var dbFactory = new DatabaseProviderFactory();
            gestaoVerbasDB = dbFactory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BETipoDocumento> getListTipoDocumentoGR_Ativos()
        {
            var result =
                gestaoVerbasDB.ExecuteSprocAccessor<BETipoDocumento>("gr.SSP_TB_CFG_TipoDocumento", "GV_RD").ToList();

            // Keeps only rows whose SuspenderLancamento is false.
            return result.Where(p => p.SuspenderLancamento == false).ToList();
        }

        public BETipoDocumento getTipoDocumento(string tipoDocumentoDALVOTRO)
        {
            var result =
                gestaoVerbasDB.ExecuteSprocAccessor<BETipoDocumento>("gr.SSP_TB_CFG_TipoDocumento", "GV_RD").ToList();

            // Returns the first row with an exactly equal TipoDocDALVOTRO, or null if there is
            // none. The full configuration is fetched again on each call.
            return result.Where(p => p.TipoDocDALVOTRO == tipoDocumentoDALVOTRO).FirstOrDefault();
        }
    }
}
