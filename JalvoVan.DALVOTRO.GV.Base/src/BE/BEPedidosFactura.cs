/*
 * Carries one invoice request: client identity and contact fields, the amounts Valor and ValorIVA,
 * state and authorization stamps, and ZalreVan proof references. Each value is exposed as an
 * unchecked get/set pair over a private field. A nested BEPedidoFatura_Anexo type holds one
 * attached document as raw bytes plus a file name. It is linked to a request only by the
 * IDPedidoFatura number, never by an object reference. Nothing in the class computes or
 * cross-checks values, so keeping Valor, ValorIVA, Estado and the stamp fields consistent is left
 * to the code that fills them.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEPedidosFactura : IDisposable
    {
        private Int32 _ID;
        private DateTime _Data;
        private String _Utilizador;
        private String _ClienteCodigoGIAF;
        private String _ClienteNIF;
        private String _ClienteNome;
        private String _ClienteMorada;
        private String _ClienteLocalidade;
        private String _ClienteCodigoPostal;
        private String _ClientePais;
        private String _ClienteTelefone;
        private String _ClienteFax;
        private String _ClienteEmail;
        private String _ClienteWeb;
        /// <summary>
        /// Valor and ValorIVA are stored separately, and no property adds them or derives one from
        /// the other.
        /// </summary>
        private Decimal _Valor;
        private Decimal _ValorIVA;
        private String _Observacoes;
        private String _CentroResponsabilidadeOrigem;
        private String _Estado;
        /// <summary>
        /// Typed Object rather than DateTime, so it can hold null when no date exists; readers must
        /// check for null and cast, because the property performs no conversion.
        /// </summary>
        private Object _DataPrestacao;
        private Boolean _ServicoPrestado;
        private DateTime _UDATE;
        private Int32 _Receita;
        private String _ResponsavelUO_AutorizadoPorLogin;
        private String _ResponsavelUO_AutorizadoPorNome;
        /// <summary>
        /// A DateTime field cannot be null, so an authorization time or _UDATE that was never
        /// assigned reads as DateTime.MinValue.
        /// </summary>
        private DateTime _ResponsavelUO_AutorizadoEm;
        private String _Comprovativo_ZalreVan_Registo;
        private String _Comprovativo_ZalreVan_Documento;
        private String _MotivoDevolucaoUO;
        private String _ResumoAutorizacaoDIM;

        public BEPedidosFactura() { }

        /// <summary>
        /// Empty body, so disposing a request releases nothing, including any attachment bytes held
        /// elsewhere.
        /// </summary>
        public void Dispose() {
        }

       

        /// <summary>
        /// Nested inside BEPedidosFactura, so outside code names it
        /// BEPedidosFactura.BEPedidoFatura_Anexo. Unlike its parent it does not implement
        /// IDisposable, and it holds no reference back to the request.
        /// </summary>
        [Serializable]
        public class BEPedidoFatura_Anexo {
            private Int32 _IDPedidoFatura;
            private byte[] _Documento;
            private String _FileName;
            public Int32 IDPedidoFatura {
                get { return _IDPedidoFatura; }
                set { _IDPedidoFatura = value; }
            }
            /// <summary>
            /// The getter returns the stored array itself and the setter keeps the caller's array,
            /// so editing those bytes afterwards changes the attachment held here.
            /// </summary>
            public Byte[] Documento {
                get { return _Documento; }
                set { _Documento = value; }
            }
            public String FileName {
                get { return _FileName; }
                set { _FileName = value; }
            }
        }

        public Int32 ID {
            get { return _ID; }
            set { _ID = value; }
        }
        public DateTime Data
        {
            get { return _Data; }
            set { _Data = value; }
        }
        public String Utilizador {
            get { return _Utilizador; }
            set { _Utilizador = value; }
        }
        public String ClienteCodigoGIAF {
            get { return _ClienteCodigoGIAF; }
            set { _ClienteCodigoGIAF = value; }
        }
        public String ClienteNIF {
            get { return _ClienteNIF; }
            set { _ClienteNIF = value; }
        }
        public String ClienteNome {
            get { return _ClienteNome; }
            set { _ClienteNome = value; }
        }
        public String ClienteMorada {
            get { return _ClienteMorada; }
            set { _ClienteMorada = value; }
        }
        public String ClienteLocalidade {
            get { return _ClienteLocalidade; }
            set { _ClienteLocalidade = value; }
        }
        public String ClienteCodigoPostal {
            get { return _ClienteCodigoPostal; }
            set { _ClienteCodigoPostal = value; }
        }
        public String ClientePais {
            get { return _ClientePais; }
            set { _ClientePais = value; }
        }
        public String ClienteTelefone {
            get { return _ClienteTelefone; }
            set { _ClienteTelefone = value; }
        }
        public String ClienteFax {
            get { return _ClienteFax; }
            set { _ClienteFax = value; }
        }
        public String ClienteEmail {
            get { return _ClienteEmail; }
            set { _ClienteEmail = value; }
        }
        public String ClienteWeb {
            get { return _ClienteWeb; }
            set { _ClienteWeb = value; }
        }
        public Decimal Valor {
            get { return _Valor; }
            set { _Valor = value; }
        }
        public Decimal ValorIVA {
            get { return _ValorIVA; }
            set { _ValorIVA = value; }
        }
        public String Observacoes {
            get { return _Observacoes; }
            set { _Observacoes = value; }
        }
        public String CentroResponsabilidadeOrigem {
            get { return _CentroResponsabilidadeOrigem; }
            set { _CentroResponsabilidadeOrigem = value; }
        }
        public String Estado {
            get { return _Estado; }
            set { _Estado = value; }
        }
        public Object DataPrestacao {
            get { return _DataPrestacao; }
            set { _DataPrestacao = value; }
        }
        public Boolean ServicoPrestado {
            get { return _ServicoPrestado; }
            set { _ServicoPrestado = value; }
        }
        public DateTime UDATE {
            get { return _UDATE; }
            set { _UDATE = value; }
        }
        public Int32 Receita {
            get { return _Receita; }
            set { _Receita = value; }
        }
        public String ResponsavelUO_AutorizadoPorLogin {
            get { return _ResponsavelUO_AutorizadoPorLogin; }
            set { _ResponsavelUO_AutorizadoPorLogin = value; }
        }
        public String ResponsavelUO_AutorizadoPorNome {
            get { return _ResponsavelUO_AutorizadoPorNome; }
            set { _ResponsavelUO_AutorizadoPorNome = value; }
        }
        public DateTime ResponsavelUO_AutorizadoEm {
            get { return _ResponsavelUO_AutorizadoEm; }
            set { _ResponsavelUO_AutorizadoEm = value; }
        }
        /// <summary>
        /// The property names drop the underscores of their backing fields. Code keyed on property
        /// names sees ComprovativoZalreVanRegisto, while field-based serialization of this
        /// [Serializable] class uses _Comprovativo_ZalreVan_Registo.
        /// </summary>
        public String ComprovativoZalreVanRegisto {
            get { return _Comprovativo_ZalreVan_Registo; }
            set { _Comprovativo_ZalreVan_Registo = value; }
        }
        public String ComprovativoZalreVanDocumento {
            get { return _Comprovativo_ZalreVan_Documento; }
            set { _Comprovativo_ZalreVan_Documento = value; }
        }
        public String MotivoDevolucaoUO {
            get { return _MotivoDevolucaoUO; }
            set { _MotivoDevolucaoUO = value; }
        }
        public String ResumoAutorizacaoDIM {
            get { return _ResumoAutorizacaoDIM; }
            set { _ResumoAutorizacaoDIM = value; }
        }
    }
}
