/*
 * Maintains the pairs that link a subcentre type to a GV profile, through stored procedures on the
 * shared connection. It also exposes the subcentre type list, and a variant of the pairs with
 * descriptions mapped to BETipoSubCentroPorPerfil_ComDescricao. The pair TipoSubCentro plus
 * PerfilGV identifies a row. The lookup takes both values, and so do delete and insert. There is
 * no update.
 */
#region

using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;

#endregion

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSTipoSubCentroPorPerfil
    {
        private readonly Database gestaoVerbasDB;

        public DSTipoSubCentroPorPerfil()
        {
            var dbFactory = new DatabaseProviderFactory();
            gestaoVerbasDB = dbFactory.Create(Globals.DALVOTROConnectionStringID);
        }
        /// <summary>
        /// Retorna a lista dos tipos de perfis por subcentro
        /// </summary>
        /// <returns></returns>
        public List<BETipoSubCentroPorPerfil> getListTipoSubCentroPorPerfil()
        {
            return
                gestaoVerbasDB.ExecuteSprocAccessor<BETipoSubCentroPorPerfil>("SSP_TB_TipoSubCentroPorPerfil").
                    ToList();
        }

        /// <summary>
        /// Both parts of the pair are needed. Null is returned when the procedure yields no row.
        /// </summary>
        public BETipoSubCentroPorPerfil getOneTipoSubCentroPorPerfil(string TipoSubCentro, string PerfilGV)
        {
            var result =
                gestaoVerbasDB.ExecuteSprocAccessor<BETipoSubCentroPorPerfil>("SSSP_TB_TipoSubCentroPorPerfil",
                    TipoSubCentro, PerfilGV).FirstOrDefault();
            return result;
        }

        public void insertTipoSubCentroPorPerfil(BETipoSubCentroPorPerfil t)
        {
            // The two values bind to the procedure's parameters by position, in this order.
            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_TipoSubCentroPorPerfil", t.TipoSubCentro, t.PerfilGV);
        }

        public void deleteTipoSubCentroPorPerfil(string TipoSubCentro, string PerfilGV)
        {
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_TipoSubCentroPorPerfil", TipoSubCentro, PerfilGV);
        }
        /// <summary>
        /// Obtem os tipos de subcentro de GIAF_SSP_TiposSubcentro
        /// </summary>
        /// <returns></returns>
        public DataTable getListTipoSubcentros()
        {
            // Only the first result set is returned, as an untyped DataTable.
            return gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_TiposSubcentro").Tables[0];
        }


        /// <summary>
        /// Same pairs as getListTipoSubCentroPorPerfil, mapped to a type that also carries
        /// descriptions. Its properties must match the procedure's column names.
        /// </summary>
        public List<BETipoSubCentroPorPerfil_ComDescricao> getListTipoSubCentroPorPerfil_ComDescricao()
        {
            return
                gestaoVerbasDB.ExecuteSprocAccessor<BETipoSubCentroPorPerfil_ComDescricao>("SSP_TB_TipoSubCentroPorPerfil_ComDescricao").
                    ToList();
        }
    }
}
