using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Informação sobre tipos de documentos (internos e externos) por correspondência a tipos e series GIAF
    /// </summary>
    [Serializable]
    public class BETipoDocumento : IDisposable
    {
        /// <summary>
        /// Maps an internal document type to a GIAF type and series pair; both GIAF fields have to
        /// be set together for the mapping to identify a GIAF document.
        /// </summary>
        public string TipoDocDALVOTRO { get; set; }
        public string DescricaoTipoDocDALVOTRO { get; set; }
        public string Classificacao { get; set; }
        public string TipoDocGIAF { get; set; }
        public string SerieDocGIAF { get; set; }
        /// <summary>
        /// When true, posting documents of this type is held back instead of being sent on.
        /// </summary>
        public bool SuspenderLancamento { get; set; }
        /// <summary>
        /// Assinala o tipo de utilizador a que rubrica é aplicável
        /// A - Admin
        /// T - Técnico
        /// U - Utilizador CPPD
        /// </summary>
        public string AplicavelA { get; set; }

        #region IDisposable Members

        /// <summary>
        /// Empty Dispose with no cleanup; calling it has no effect.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
