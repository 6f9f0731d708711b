/*
 * Pairs a document reference, TipoDocumento plus IDDocumento, with its DocText, using the same two
 * key fields as BEPedidosDespesaHistorico. Unlike that class it has no Ano, no request id and no
 * Dispose. Nothing here checks that DocText is non-null.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEPedidosDespesaHistorico_Documentos
    {
        private string tipoDocumento;
        private Int32 idDocumento;
        private string docText;

        public string TipoDocumento
        {
            get
            {
                return this.tipoDocumento;
            }
            set
            {
                this.tipoDocumento = value;
            }
        }

        public Int32 IDDocumento
        {
            get
            {
                return this.idDocumento;
            }
            set
            {
                this.idDocumento = value;
            }
        }

        public string DocText
        {
            get
            {
                return this.docText;
            }
            set
            {
                this.docText = value;
            }
        }

        public BEPedidosDespesaHistorico_Documentos()
            : base()
        {
        }
    }
}
