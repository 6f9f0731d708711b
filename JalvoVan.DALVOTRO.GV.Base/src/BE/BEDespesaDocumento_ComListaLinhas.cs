/*
 * Adds the document's lines, as a list, to BEDespesaDocumento.
 */
using System;
using System.Collections.Generic;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEDespesaDocumento_ComListaLinhas : BEDespesaDocumento
    {
        #region variáveis privadas
        /// <summary>
        /// Not initialized, so LinhasDocumento is null until a list is assigned.
        /// </summary>
        private List<BEDespesaDocumentoLinha> _LinhasDocumento;
        #endregion

        #region propriedades
        public List<BEDespesaDocumentoLinha> LinhasDocumento { get => _LinhasDocumento; set => _LinhasDocumento = value; }
        #endregion
    }
}
