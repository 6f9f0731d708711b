/*
 * Holds three string references for a receipt: CodigoDocumentoGIAF, NumRegistoZalreVan and
 * GuidPDFZalreVan, each an unchecked get/set pair. GuidPDFZalreVan is a string rather than a Guid,
 * so no format is enforced. Dispose releases nothing.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE {
    public class BEPedidosFactura_Recibos : IDisposable{
        private String _CodigoDocumentoGIAF;
        public BEPedidosFactura_Recibos() { }
        public void Dispose() {
        }

        public String CodigoDocumentoGIAF {
            get { return _CodigoDocumentoGIAF; }
            set { _CodigoDocumentoGIAF = value; }
        }
        private String _NumRegistoZalreVan;
        public string NumRegistoZalreVan {
            get { return _NumRegistoZalreVan; }
            set { _NumRegistoZalreVan = value; }
        }
        private String _GuidPDFZalreVan;
        public string GuidPDFZalreVan {
            get { return _GuidPDFZalreVan; }
            set { _GuidPDFZalreVan = value; }
        }
    }
}
