/*
 * Defines four flat data carriers built only from private fields behind get/set properties, with
 * no logic and no Serializable attribute. BECaixaMovimento and BECaixaMovimento_And_Tipo share the
 * same sixteen members, and the second adds a TipoMovimento string. Neither inherits from the
 * other, so filling one from the other means copying each property by hand.
 * BECaixaMovimento_Depositos holds a smaller deposit row. BECaixaDepositos_GIAF holds I_-prefixed
 * values, some typed as int where related carriers use strings.
 */
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    using System;

    /// <summary>
    /// The bank and payment-mode values come as code/description pairs that are set independently.
    /// Nothing keeps a description in step with its code, and the client GIAF code, NIF and name
    /// are likewise unrelated strings as far as this class is concerned.
    /// </summary>
    public class BECaixaMovimento
    {
        /// <summary>
        /// Left unset, DataCriacao reads as DateTime.MinValue and Valor as 0. A freshly constructed
        /// instance therefore looks like a zero-amount movement at the earliest possible date.
        /// </summary>
        private DateTime _datacriacao;
        private string _documento;
        private string _codigoBanco;
        private string _descricaoBanco;
        private string _codigoModoPagamento;
        private string _descricaoModoPagamento;
        private string _operador;
        private string _clienteCodigoGIAF;
        private string _clienteNIF;
        private string _clienteNome;
        private decimal _valor;
        /// <summary>
        /// Estado, Motivo and Esclarecimento are free strings. No allowed-value list is checked
        /// here, so any text, including null, is stored as given.
        /// </summary>
        private string _estado;
        private string _motivo;
        private string _esclarecimento;
        /// <summary>
        /// ID_ZALREVAN and GUID_ZALREVAN are both plain strings, so neither format is checked. A
        /// caller that needs a System.Guid must parse GUID_ZALREVAN itself, and Guid.Parse throws
        /// on text that is not in a GUID format.
        /// </summary>
        private string _ID_ZALREVAN;
        private string _GUID_ZALREVAN;

        public DateTime DataCriacao
        {
            get { return this._datacriacao; }
            set { this._datacriacao = value; }
        }

        public string Documento
        {
            get { return this._documento; }
            set { this._documento = value; }
        }

        public string CodigoBanco
        {
            get { return this._codigoBanco; }
            set { this._codigoBanco = value; }
        }

        public string DescricaoBanco
        {
            get { return this._descricaoBanco; }
            set { this._descricaoBanco = value; }
        }

        public string CodigoModoPagamento
        {
            get { return this._codigoModoPagamento; }
            set { this._codigoModoPagamento = value; }
        }

        public string DescricaoModoPagamento
        {
            get { return this._descricaoModoPagamento; }
            set { this._descricaoModoPagamento = value; }
        }

        public string Operador
        {
            get { return this._operador; }
            set { this._operador = value; }
        }

        public string ClienteCodigoGIAF
        {
            get { return this._clienteCodigoGIAF; }
            set { this._clienteCodigoGIAF = value; }
        }

        public string ClienteNIF
        {
            get { return this._clienteNIF; }
            set { this._clienteNIF = value; }
        }

        public string ClienteNome
        {
            get { return this._clienteNome; }
            set { this._clienteNome = value; }
        }

        public decimal Valor
        {
            get { return this._valor; }
            set { this._valor = value; }
        }

        public string Estado
        {
            get { return this._estado; }
            set { this._estado = value; }
        }

        public string Motivo
        {
            get { return this._motivo; }
            set { this._motivo = value; }
        }

        public string Esclarecimento
        {
            get { return this._esclarecimento; }
            set { this._esclarecimento = value; }
        }

        public string ID_ZALREVAN
        {
            get { return this._ID_ZALREVAN; }
            set { this._ID_ZALREVAN = value; }
        }

        public string GUID_ZALREVAN
        {
            get { return this._GUID_ZALREVAN; }
            set { this._GUID_ZALREVAN = value; }
        }
    }

    /// <summary>
    /// Has the same members as BECaixaMovimento plus TipoMovimento. There is no shared base or
    /// conversion method, so a field added to one type is not present in the other until it is
    /// added there by hand, and code copying between them must name every property.
    /// </summary>
    public class BECaixaMovimento_And_Tipo
    {
        /// <summary>
        /// Like BECaixaDivida.TipoMovimento, this is an unchecked string. Which movement types
        /// exist is decided by whoever fills it, not by this class.
        /// </summary>
        private string _tipoMovimento;
        private DateTime _datacriacao;
        private string _documento;
        private string _codigoBanco;
        private string _descricaoBanco;
        private string _codigoModoPagamento;
        private string _descricaoModoPagamento;
        private string _operador;
        private string _clienteCodigoGIAF;
        private string _clienteNIF;
        private string _clienteNome;
        /// <summary>
        /// Uses decimal like Valor in BECaixaMovimento, so copying an amount across keeps every
        /// digit. For example, 12.345 stays 12.345 with no rounding.
        /// </summary>
        private decimal _valor;
        private string _estado;
        private string _motivo;
        private string _esclarecimento;
        private string _ID_ZALREVAN;
        private string _GUID_ZALREVAN;

        public string TipoMovimento
        {
            get { return this._tipoMovimento; }
            set { this._tipoMovimento = value; }
        }

        public DateTime DataCriacao
        {
            get { return this._datacriacao; }
            set { this._datacriacao = value; }
        }

        public string Documento
        {
            get { return this._documento; }
            set { this._documento = value; }
        }

        public string CodigoBanco
        {
            get { return this._codigoBanco; }
            set { this._codigoBanco = value; }
        }

        public string DescricaoBanco
        {
            get { return this._descricaoBanco; }
            set { this._descricaoBanco = value; }
        }

        public string CodigoModoPagamento
        {
            get { return this._codigoModoPagamento; }
            set { this._codigoModoPagamento = value; }
        }

        public string DescricaoModoPagamento
        {
            get { return this._descricaoModoPagamento; }
            set { this._descricaoModoPagamento = value; }
        }

        public string Operador
        {
            get { return this._operador; }
            set { this._operador = value; }
        }

        public string ClienteCodigoGIAF
        {
            get { return this._clienteCodigoGIAF; }
            set { this._clienteCodigoGIAF = value; }
        }

        public string ClienteNIF
        {
            get { return this._clienteNIF; }
            set { this._clienteNIF = value; }
        }

        public string ClienteNome
        {
            get { return this._clienteNome; }
            set { this._clienteNome = value; }
        }

        public decimal Valor
        {
            get { return this._valor; }
            set { this._valor = value; }
        }

        public string Estado
        {
            get { return this._estado; }
            set { this._estado = value; }
        }

        public string Motivo
        {
            get { return this._motivo; }
            set { this._motivo = value; }
        }

        public string Esclarecimento
        {
            get { return this._esclarecimento; }
            set { this._esclarecimento = value; }
        }

        public string ID_ZALREVAN
        {
            get { return this._ID_ZALREVAN; }
            set { this._ID_ZALREVAN = value; }
        }

        public string GUID_ZALREVAN
        {
            get { return this._GUID_ZALREVAN; }
            set { this._GUID_ZALREVAN = value; }
        }
    }

    /// <summary>
    /// In this deposit row, several property names differ from their field names: DataCriacao reads
    /// and writes _DATA, Valor uses _VALOR, PedidoEsclarecimento uses _Pedido_Esclarecimento, and
    /// NumDeposito uses _dep_num. Serializers or mappers that work by field rather than by property
    /// name will see the field names.
    /// </summary>
    public class BECaixaMovimento_Depositos
    {
        /// <summary>
        /// ID_DEP and NumDeposito are separate strings, and nothing here ties one to the other or
        /// requires either to be set.
        /// </summary>
        private string _ID_DEP;
        /// <summary>
        /// The deposit date is non-nullable, so an unset row reports DateTime.MinValue through
        /// DataCriacao.
        /// </summary>
        private DateTime _DATA;
        private string _CodigoBanco;
        private string _DescricaoBanco;
        private string _CodigoModoPagamento;
        private string _DescricaoModoPagamento;
        private decimal _VALOR;
        private string _Estado;
        private string _Pedido_Esclarecimento;
        private string _dep_num;

        public string ID_DEP
        {
            get { return this._ID_DEP; }
            set { this._ID_DEP = value; }
        }

        public DateTime DataCriacao
        {
            get { return this._DATA; }
            set { this._DATA = value; }
        }

        public string CodigoBanco
        {
            get { return this._CodigoBanco; }
            set { this._CodigoBanco = value; }
        }

        public string DescricaoBanco
        {
            get { return this._DescricaoBanco; }
            set { this._DescricaoBanco = value; }
        }

        public string CodigoModoPagamento
        {
            get { return this._CodigoModoPagamento; }
            set { this._CodigoModoPagamento = value; }
        }

        public string DescricaoModoPagamento
        {
            get { return this._DescricaoModoPagamento; }
            set { this._DescricaoModoPagamento = value; }
        }

        public decimal Valor
        {
            get { return this._VALOR; }
            set { this._VALOR = value; }
        }

        public string Estado
        {
            get { return this._Estado; }
            set { this._Estado = value; }
        }

        public string PedidoEsclarecimento
        {
            get { return this._Pedido_Esclarecimento; }
            set { this._Pedido_Esclarecimento = value; }
        }

        public string NumDeposito
        {
            get { return this._dep_num; }
            set { this._dep_num = value; }
        }
    }

    /// <summary>
    /// Every property keeps the I_ prefix of its field. I_ANO, I_TESOURARIA and I_CAIXA are ints
    /// here, while BECaixaDocumento holds TESOURARIA and CAIXA as strings. Moving values between
    /// the two needs int.Parse or ToString, and int.Parse throws FormatException on non-numeric
    /// text such as an empty code.
    /// </summary>
    public class BECaixaDepositos_GIAF
    {
        /// <summary>
        /// I_ACAO, I_SINAL, I_MOD_PAG and I_UTILIZADOR are plain strings with no allowed-value
        /// check. Their meaning and valid values come from the code that reads this object.
        /// </summary>
        private string _I_ACAO;
        private int _I_ANO;
        private string _I_ID_DEP;
        /// <summary>
        /// I_DATA cannot be null, so a missing date can only appear as DateTime.MinValue, and unset
        /// ints read as 0.
        /// </summary>
        private DateTime _I_DATA;
        private int _I_TESOURARIA;
        private int _I_CAIXA;
        private string _I_BANCO;
        /// <summary>
        /// I_VALOR is decimal, matching Valor in BECaixaMovimento_Depositos, so amounts copy across
        /// exactly. I_SINAL is held separately from it as a string rather than being encoded in the
        /// amount's sign.
        /// </summary>
        private decimal _I_VALOR;
        private string _I_NUM_DOC_GIAF;
        private string _I_MOD_PAG;
        private string _I_SINAL;
        private string _I_UTILIZADOR;

        public string I_ACAO
        {
            get { return this._I_ACAO; }
            set { this._I_ACAO = value; }
        }
        public int I_ANO
        {
            get { return this._I_ANO; }
            set { this._I_ANO = value; }
        }
        public string I_ID_DEP
        {
            get { return this._I_ID_DEP; }
            set { this._I_ID_DEP = value; }
        }
        public DateTime I_DATA
        {
            get { return this._I_DATA; }
            set { this._I_DATA = value; }
        }

        public int I_TESOURARIA
        {
            get { return this._I_TESOURARIA; }
            set { this._I_TESOURARIA = value; }
        }
        public int I_CAIXA
        {
            get { return this._I_CAIXA; }
            set { this._I_CAIXA = value; }
        }
        public string I_BANCO
        {
            get { return this._I_BANCO; }
            set { this._I_BANCO = value; }
        }
        public decimal I_VALOR
        {
            get { return this._I_VALOR; }
            set { this._I_VALOR = value; }
        }
          public string I_NUM_DOC_GIAF
        {
            get { return this._I_NUM_DOC_GIAF; }
            set { this._I_NUM_DOC_GIAF = value; }
        }
        public string I_MOD_PAG
        {
            get { return this._I_MOD_PAG; }
            set { this._I_MOD_PAG = value; }
        }
        public string I_SINAL
        {
            get { return this._I_SINAL; }
            set { this._I_SINAL = value; }
        }
        public string I_UTILIZADOR
        {
            get { return this._I_UTILIZADOR; }
            set { this._I_UTILIZADOR = value; }
        }
    }
}
