/*
 * Pairs a document id with raw upload bytes and a name; all three are plain get/set with no
 * checks.
 */
using System;
using System.Data.SqlTypes;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEDespesaDocumento_Uploads
    {
        #region Fields			
        private Int32 _iddocumento;
        /// <summary>
        /// Holds the array reference as given, without copying, and is null until set.
        /// </summary>
        private Byte[] _upload;
        private string _nome;
        #endregion

        #region Propriedades

        public Int32 IDDocumento
        {
            get { return _iddocumento; }
            set { _iddocumento = value; }
        }

        public Byte[] UPLOAD
        {
            get { return _upload; }
            set { _upload = value; }
        }

        public string Nome
        {
            get { return _nome; }
            set { _nome = value; }
        }
        #endregion
    }
}
