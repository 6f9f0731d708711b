using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Links a document to its ZalreVan register and document identifiers, plus a document type. All
    /// three fields are free strings.
    /// </summary>
    [Serializable]
    public class BEDespesaDocumento_ZalreVan
    {
        #region variáveis privadas
        private string _ZalreVanRegisto;
        private string _ZalreVanDocumento;
        private string _TipoDocumento;
        #endregion

        #region propriedades
        public string ZalreVanRegisto { get => _ZalreVanRegisto; set => _ZalreVanRegisto = value; }
        public string ZalreVanDocumento { get => _ZalreVanDocumento; set => _ZalreVanDocumento = value; }
        public string TipoDocumento { get => _TipoDocumento; set => _TipoDocumento = value; }
        #endregion
    }
}
