/*
 * A serializable record of string fields plus five bool flags, all plain auto-properties with no
 * validation; Dispose is empty.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEClassificadorEconomico : IDisposable
    {
        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region Properties

        public string ClassificacaoEconomica { get; set; }

        public string DescricaoClassificacaoEconomica { get; set; }

        public string ContaProjeto { get; set; }

        /// <summary>
        /// The bool flags default to false, so an instance built without setting them reports every
        /// flag as false, Activa included.
        /// </summary>
        public bool ObrigaInclusaoIVAIntracomunitario { get; set; }

        public bool EntidadeParceira { get; set; }

        public bool ObrigaClassificacaoPatrimonial { get; set; }

        public bool ObrigaCatalogacaoBibliografica { get; set; }

        public bool Activa { get; set; }

        #endregion
    }
}
