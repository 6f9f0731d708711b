/*
 * Extends the upload record for an upload operation with the raw file bytes, a temporary file
 * name, an operation string, an external type and a document-type description. The byte array is
 * stored by reference, so changes a caller makes to the array after setting File show through the
 * property.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEDespesaDocumentoUploads_Operacao : BEDespesaDocumentoUploads
    {
        #region Fields			

        private byte[] _file;
        private string _nomeficheiro_Temporario;
        /// <summary>
        /// Free text; no values are checked here.
        /// </summary>
        private string _operacao;
        private string _tipoZalreVan;
        private string _DescricaoTipoDocumento;

        #endregion

        #region Propriedades
        
        public byte[] File
        {
            get { return _file; }
            set { _file = value; }
        }

        public string NomeFicheiro_Temporario
        {
            get { return _nomeficheiro_Temporario; }
            set { _nomeficheiro_Temporario = value; }
        }

        public string Operacao
        {
            get { return _operacao; }
            set { _operacao = value; }
        }

        public string TipoZalreVan
        {
            get { return _tipoZalreVan; }
            set { _tipoZalreVan = value; }
        }

        public string DescricaoTipoDocumento
        {
            get { return _DescricaoTipoDocumento; }
            set { _DescricaoTipoDocumento = value; }
        }

        #endregion
    }
}
