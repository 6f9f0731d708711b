/*
 * Describes one line of an invoice request and carries an IDPedidoFactura integer rather than a
 * reference to a BEPedidosFactura. Quantidade, PrecoUnitario, TxIvaRubrica, ValorIva, PrecoLiquido
 * and Total are independent decimals. Nothing here multiplies quantity by price or applies the
 * rate, so whatever fills a line must keep those figures consistent. The line also keeps the
 * IsentaIVA flag with its reason code and text, CentroResponsabilidade and Subcentro, and its own
 * ResponsavelDim authorization stamp and Estado string.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEPedidosFacturaLinha : IDisposable{
        private Int32 _ID;
        private Int32 _IDPedidoFactura;
        private Decimal _Quantidade;
        private String _CodigoRubrica;
        private String _DescricaoRubrica;

        /// <summary>
        /// The scale of this rate (for example 23 versus 0.23) is not fixed here; no property
        /// checks, converts or applies it.
        /// </summary>
        private Decimal _TxIvaRubrica;

        private String _Designacao;
        private Decimal _PrecoUnitario;
        private Decimal _ValorIva;
        private Decimal _PrecoLiquido;
        /// <summary>
        /// _Total is stored, not computed: for Quantidade 2 and PrecoUnitario 10, Total still reads
        /// 0 until a caller assigns it.
        /// </summary>
        private Decimal _Total;
        private String _CentroResponsabilidade;
        private String _Subcentro;
        /// <summary>
        /// The flag is independent of the two reason fields: setting it neither requires nor clears
        /// them, and a false flag can coexist with reason text.
        /// </summary>
        private Boolean _IsentaIVA;
        private String _CodigoMotivoIsencaoIVA;
        private String _DescricaoMotivoIsencaoIVA;
        private String _ResponsavelDim_AutorizadoPorLogin;
        private String _ResponsavelDim_AutorizadoPorNome;
        /// <summary>
        /// Reads as DateTime.MinValue when the line has never been authorized, since a DateTime
        /// cannot be null.
        /// </summary>
        private DateTime _ResponsavelDim_AutorizadoEm;
        /// <summary>
        /// This per-line state string is separate from the parent request's Estado, and nothing
        /// here keeps the two in step.
        /// </summary>
        private String _ResponsavelDim_Estado;

        public BEPedidosFacturaLinha() { }

        /// <summary>
        /// Empty body; disposing a line releases nothing.
        /// </summary>
        public void Dispose() {
           
        }
        

        public Int32 ID {
            get { return _ID; }
            set { _ID = value; }
        }
        public Int32 IDPedidoFactura
        {
            get { return _IDPedidoFactura; }
            set { _IDPedidoFactura = value; }
        }
        public Decimal Quantidade {
            get { return _Quantidade; }
            set { _Quantidade = value; }
        }
        public String CodigoRubrica {
            get { return _CodigoRubrica; }
            set { _CodigoRubrica = value; }
        }
        public String DescricaoRubrica {
            get { return _DescricaoRubrica; }
            set { _DescricaoRubrica = value; }
        }
        public Decimal TxIvaRubrica {
            get { return _TxIvaRubrica; }
            set { _TxIvaRubrica = value; }
        }
        public String Designacao {
            get { return _Designacao; }
            set { _Designacao = value; }
        }
        public Decimal PrecoUnitario {
            get { return _PrecoUnitario; }
            set { _PrecoUnitario = value; }
        }
        public Decimal ValorIva {
            get { return _ValorIva; }
            set { _ValorIva = value; }
        }
        public Decimal PrecoLiquido {
            get { return _PrecoLiquido; }
            set { _PrecoLiquido = value; }
        }
        public Decimal Total
        {
            get { return _Total; }
            set { _Total = value; }
        }
        public String CentroResponsabilidade {
            get { return _CentroResponsabilidade; }
            set { _CentroResponsabilidade = value; }
        }
        public String Subcentro {
            get { return _Subcentro; }
            set { _Subcentro = value; }
        }
        public Boolean IsentaIVA {
            get { return _IsentaIVA; }
            set { _IsentaIVA = value; }
        }
        public String CodigoMotivoIsencaoIVA {
            get { return _CodigoMotivoIsencaoIVA; }
            set { _CodigoMotivoIsencaoIVA = value; }
        }
        public String DescricaoMotivoIsencaoIVA {
            get { return _DescricaoMotivoIsencaoIVA; }
            set { _DescricaoMotivoIsencaoIVA = value; }
        }
        public String ResponsavelDim_AutorizadoPorLogin {
            get { return _ResponsavelDim_AutorizadoPorLogin; }
            set { _ResponsavelDim_AutorizadoPorLogin = value; }
        }
        public String ResponsavelDim_AutorizadoPorNome {
            get { return _ResponsavelDim_AutorizadoPorNome; }
            set { _ResponsavelDim_AutorizadoPorNome = value; }
        }
        public DateTime ResponsavelDim_AutorizadoEm {
            get { return _ResponsavelDim_AutorizadoEm; }
            set { _ResponsavelDim_AutorizadoEm = value; }
        }
        public String ResponsavelDim_Estado {
            get { return _ResponsavelDim_Estado; }
            set { _ResponsavelDim_Estado = value; }
        }
    }

}
