using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Document type list entry linked to ZALREVAN by TipoZalreVan; inactive entries stay stored and are
    /// told apart by Ativo.
    /// </summary>
    [Serializable]
    public class BETiposDocumentos : IDisposable
    {
        public int ID
        {
            get;
            set;
        }

        public string Descricao
        {
            get;
            set;
        }

        public string TipoZalreVan
        {
            get;
            set;
        }

        public bool Ativo
        {
            get;
            set;
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose does nothing; the interface is only formal.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
