/*
 * A serializable record that pairs an int Codigo with a Descricao string; Dispose is empty, so
 * disposing an instance has no effect.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEClassificacaoValidacaoBibliografica : IDisposable
    {
        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region Properties

        public int Codigo { get; set; }

        public string Descricao { get; set; }

        #endregion
    }
}
