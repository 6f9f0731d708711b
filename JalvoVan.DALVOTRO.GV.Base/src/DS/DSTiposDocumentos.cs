/*
 * Reads document types from procedures in the verbas schema, as a full list or as one row by ID or
 * by description. Unlike the stamp templates, any active-only filter is passed to the procedure
 * rather than applied in memory. Single lookups return null when no row comes back.
 */
#region

using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;

#endregion

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSTiposDocumentos
    {
        private readonly Database gestaoVerbasDB;

        public DSTiposDocumentos()
        {
            var dbFactory = new DatabaseProviderFactory();
            gestaoVerbasDB = dbFactory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BETiposDocumentos> getListTiposDocumentos()
        {
            // Same as calling the overload with apenasAtivos true.
            return gestaoVerbasDB.ExecuteSprocAccessor<BETiposDocumentos>("verbas.SSP_TB_TiposDocumentos", true).ToList();
        }

        public List<BETiposDocumentos> getListTiposDocumentos(bool apenasAtivos)
        {
            return
                gestaoVerbasDB.ExecuteSprocAccessor<BETiposDocumentos>("verbas.SSP_TB_TiposDocumentos", apenasAtivos).
                    ToList();
        }

        public BETiposDocumentos getOneTiposDocumentos(int ID)
        {
            var result =
                gestaoVerbasDB.ExecuteSprocAccessor<BETiposDocumentos>("verbas.SSSP_TB_TiposDocumentos", ID).
                    FirstOrDefault();
            return result;
        }

        /// <summary>
        /// The description goes to the procedure unchanged, so whether the match is exact or
        /// case-insensitive depends on the procedure. Only the first returned row is kept.
        /// </summary>
        public BETiposDocumentos getOneTiposDocumentos_ByDescricao(string descricao)
        {
            var result =
                gestaoVerbasDB.ExecuteSprocAccessor<BETiposDocumentos>("verbas.SSSP_TB_TiposDocumentos_ByDescricao",
                    descricao).FirstOrDefault();
            return result;
        }
    }
}
