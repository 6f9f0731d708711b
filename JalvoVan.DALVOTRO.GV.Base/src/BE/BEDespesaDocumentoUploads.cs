/*
 * Describes one uploaded file tied to an expense document and optionally to one of its lines, with
 * its type, year, file name and two external identifiers kept as strings. Properties are plain
 * wrappers. BEDespesaDocumentoUploads_Operacao and BEDespesaDocumentoUploads_InfoComprovativo
 * derive from it to add file content and proof details. Unlike the other document entities, it
 * does not implement IDisposable.
 */
using System;
using System.Data.SqlTypes;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Upload metadata for one file attached to a document, with its ZalreVan identifiers.
    /// </summary>
    [Serializable]
    public class BEDespesaDocumentoUploads
    {
        #region Fields			
        private Int32 _id;
        private String _tipo;
        private Int16 _ano;
        private Int32 _iddespesadocumento;
        /// <summary>
        /// Nullable: null leaves the upload tied to no specific line.
        /// </summary>
        private Int32? _iddespesadocumentolinha;
        /// <summary>
        /// Exposed through IDRegistoZalreVan, so the property name differs from this field's name.
        /// </summary>
        private string _idregistodocum;
        /// <summary>
        /// ZalreVan identifiers are strings and stay null until the file is registered there.
        /// </summary>
        private string _iddocumentodocum;
        /// <summary>
        /// The stored file name; the temporary name lives in the Operacao subclass.
        /// </summary>
        private string _nomeficheiro;
        #endregion

        #region Propriedades

        public Int32 ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public String Tipo
        {
            get { return _tipo; }
            set { _tipo = value; }
        }

        public Int16 Ano
        {
            get { return _ano; }
            set { _ano = value; }
        }

        public Int32 IDDespesaDocumento
        {
            get { return _iddespesadocumento; }
            set { _iddespesadocumento = value; }
        }

        public Int32? IDDespesaDocumentoLinha
        {
            get { return _iddespesadocumentolinha; }
            set { _iddespesadocumentolinha = value; }
        }

        public string IDRegistoZalreVan
        {
            get { return _idregistodocum; }
            set { _idregistodocum = value; }
        }

        public string IDDocumentoZalreVan
        {
            get { return _iddocumentodocum; }
            set { _iddocumentodocum = value; }
        }

        public string NomeFicheiro
        {
            get { return _nomeficheiro; }
            set { _nomeficheiro = value; }
        }
        #endregion


    }
}
