using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Links a subcentre type code, such as those in BESubcentro.TipoSubcentro, to a GV profile;
    /// each pair allows that profile to use that type.
    /// </summary>
    [Serializable]
    public class BETipoSubCentroPorPerfil : IDisposable
    {
        public string TipoSubCentro { get; set; }
        public string PerfilGV { get; set; }

        #region IDisposable Members

        /// <summary>
        /// Empty Dispose, so disposal has no effect.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }

    /// <summary>
    /// Classe derivada de <see cref="BETipoSubCentroPorPerfil"/>, que acrescenta a descrição do tipo de subcentro.
    /// </summary>
    public class BETipoSubCentroPorPerfil_ComDescricao : BETipoSubCentroPorPerfil
    {
        /// <summary>
        /// Only descriptive text; it plays no part in how type and profile are matched.
        /// </summary>
        public string TipoSubCentroDescricao { get; set; }
    }
}
