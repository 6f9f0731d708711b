/*
 * Holds one record's values in private fields. Each field is exposed through a get/set property
 * that stores and returns the value unchanged, with no validation, defaults or cross-field rules.
 * Callers fill an instance one property at a time and read it back, in any order. Nothing in the
 * class links one property to another, so pairs such as Valor and ValorIVA, or the authorisation
 * login, name and time, are never checked against each other.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// The Serializable attribute makes runtime serializers copy the private fields by name, so
    /// renaming a field changes the serialized shape even when the property name stays the same.
    /// </summary>
    [Serializable] 
    public class BEPedidosFactura_ComDadosGIAF : IDisposable 
    { 
	/// <summary>
	/// As an int, _ID starts at 0 on a new instance, so an ID of 0 looks the same as one that was
	/// never set.
	/// </summary>
	private int _ID;
	/// <summary>
	/// DateTime is a value type, so _Data holds DateTime.MinValue until assigned and can never be
	/// null. Callers cannot tell "no date" apart from that minimum value.
	/// </summary>
	private DateTime _Data;
	private string _Utilizador;
	/// <summary>
	/// Every string field starts as null, not as an empty string, and the setters accept null,
	/// empty and any length without checks.
	/// </summary>
	private string _ClienteCodigoGIAF;
	private string _ClienteNIF;
	private string _ClienteNome;
	private string _ClienteMorada;
	private string _ClienteLocalidade;
	private string _ClienteCodigoPostal;
	private string _ClientePais;
	private string _ClienteTelefone;
	private string _ClienteFax;
	private string _ClienteEmail;
	private string _ClienteWeb;
	private string _CentroResponsabilidadeOrigem;
	/// <summary>
	/// Both decimals start at 0. The class stores Valor and ValorIVA side by side but never derives
	/// one from the other or adds them up.
	/// </summary>
	private decimal _Valor;
	private decimal _ValorIVA;
	private string _Observacoes;
	private string _Estado;
	private string _PDF;
	/// <summary>
	/// Unlike the DateTime fields, _DataPrestacao is typed as object, so it can hold null or a
	/// value of any type. Readers must check its runtime type before casting it to DateTime. For
	/// serialization to succeed, whatever is stored here must itself be serializable.
	/// </summary>
	private object _DataPrestacao;
	/// <summary>
	/// Starts as false and is set independently of _DataPrestacao, so the flag and the date may
	/// disagree.
	/// </summary>
	private bool _ServicoPrestado;
	/// <summary>
	/// Like _Data, this holds DateTime.MinValue until set, so an unset payment date cannot be
	/// represented as null.
	/// </summary>
	private DateTime _DataPagamento;
	private string _MotivoGIAF;
	private string _NumeroFaturaGIAF;
	private string _EmitidoPor;
	/// <summary>
	/// These are two separate pairs of register and document identifiers, with an FT_ pair and an
	/// RC_ pair. All four are stored independently, so any of them may be null while the others are
	/// filled.
	/// </summary>
	private string _FT_ZALREVAN_IDRegisto;
	private string _FT_ZALREVAN_IDdocumento;
	private string _RC_ZALREVAN_IDRegisto;
	private string _RC_ZALREVAN_IDdocumento;
	/// <summary>
	/// The login, the name and the time of the UO authorisation are three unrelated setters.
	/// Setting the login does not fill the name or the time, and _ResponsavelUO_AutorizadoEm stays
	/// at DateTime.MinValue until it is assigned.
	/// </summary>
	private string _ResponsavelUO_AutorizadoPorLogin;
	private string _ResponsavelUO_AutorizadoPorNome;
	private DateTime _ResponsavelUO_AutorizadoEm;
	/// <summary>
	/// This proof register/document pair is kept apart from the FT_ and RC_ identifier pairs above.
	/// No setter copies one into another.
	/// </summary>
	private string _ComprovativoZalreVanRegisto;
	private string _ComprovativoZalreVanDocumento;
	private string _MotivoDevolucaoUO;
	private string _ResumoAutorizacaoDIM;
 
        /// <summary>
        /// The explicit public parameterless constructor leaves every field at its default. It lets
        /// the type be created with new() and by any code that requires such a constructor.
        /// </summary>
        public BEPedidosFactura_ComDadosGIAF() 
        { 
        } 
 
        /// <summary>
        /// Dispose is empty because the class holds no resources. Calling it, or leaving a using
        /// block, releases nothing and leaves the object fully usable.
        /// </summary>
        public void Dispose() 
        { 
        } 
 
        public int ID 
        { 
            get { return _ID; } 
	set { _ID = value; } 
        } 
        public DateTime Data 
        { 
            get { return _Data; } 
	set { _Data = value; } 
        } 
        public string Utilizador 
        { 
            get { return _Utilizador; } 
	set { _Utilizador = value; } 
        } 
        public string ClienteCodigoGIAF 
        { 
            get { return _ClienteCodigoGIAF; } 
	set { _ClienteCodigoGIAF = value; } 
        } 
        public string ClienteNIF 
        { 
            get { return _ClienteNIF; } 
	set { _ClienteNIF = value; } 
        } 
        public string ClienteNome 
        { 
            get { return _ClienteNome; } 
	set { _ClienteNome = value; } 
        } 
        public string ClienteMorada 
        { 
            get { return _ClienteMorada; } 
	set { _ClienteMorada = value; } 
        } 
        public string ClienteLocalidade 
        { 
            get { return _ClienteLocalidade; } 
	set { _ClienteLocalidade = value; } 
        } 
        public string ClienteCodigoPostal 
        { 
            get { return _ClienteCodigoPostal; } 
	set { _ClienteCodigoPostal = value; } 
        } 
        public string ClientePais 
        { 
            get { return _ClientePais; } 
	set { _ClientePais = value; } 
        } 
        public string ClienteTelefone 
        { 
            get { return _ClienteTelefone; } 
	set { _ClienteTelefone = value; } 
        } 
        public string ClienteFax 
        { 
            get { return _ClienteFax; } 
	set { _ClienteFax = value; } 
        } 
        public string ClienteEmail 
        { 
            get { return _ClienteEmail; } 
	set { _ClienteEmail = value; } 
        } 
        public string ClienteWeb 
        { 
            get { return _ClienteWeb; } 
	set { _ClienteWeb = value; } 
        } 
        public string CentroResponsabilidadeOrigem 
        { 
            get { return _CentroResponsabilidadeOrigem; } 
	set { _CentroResponsabilidadeOrigem = value; } 
        } 
        public decimal Valor 
        { 
            get { return _Valor; } 
	set { _Valor = value; } 
        } 
        public decimal ValorIVA 
        { 
            get { return _ValorIVA; } 
	set { _ValorIVA = value; } 
        } 
        public string Observacoes 
        { 
            get { return _Observacoes; } 
	set { _Observacoes = value; } 
        } 
        public string Estado 
        { 
            get { return _Estado; } 
	set { _Estado = value; } 
        } 
        public string PDF 
        { 
            get { return _PDF; } 
	set { _PDF = value; } 
        } 
        /// <summary>
        /// The getter returns whatever object was stored, without any conversion. A caller may
        /// therefore receive null, a boxed DateTime or some other type.
        /// </summary>
        public object DataPrestacao 
        { 
            get { return _DataPrestacao; } 
	set { _DataPrestacao = value; } 
        } 
        public bool ServicoPrestado 
        { 
            get { return _ServicoPrestado; } 
	set { _ServicoPrestado = value; } 
        } 
        public DateTime DataPagamento 
        { 
            get { return _DataPagamento; } 
	set { _DataPagamento = value; } 
        } 
        public string MotivoGIAF 
        { 
            get { return _MotivoGIAF; } 
	set { _MotivoGIAF = value; } 
        } 
        public string NumeroFaturaGIAF 
        { 
            get { return _NumeroFaturaGIAF; } 
	set { _NumeroFaturaGIAF = value; } 
        } 
        public string EmitidoPor 
        { 
            get { return _EmitidoPor; } 
	set { _EmitidoPor = value; } 
        } 
        public string FT_ZALREVAN_IDRegisto 
        { 
            get { return _FT_ZALREVAN_IDRegisto; } 
	set { _FT_ZALREVAN_IDRegisto = value; } 
        } 
        public string FT_ZALREVAN_IDdocumento 
        { 
            get { return _FT_ZALREVAN_IDdocumento; } 
	set { _FT_ZALREVAN_IDdocumento = value; } 
        } 
        public string RC_ZALREVAN_IDRegisto 
        { 
            get { return _RC_ZALREVAN_IDRegisto; } 
	set { _RC_ZALREVAN_IDRegisto = value; } 
        } 
        public string RC_ZALREVAN_IDdocumento 
        { 
            get { return _RC_ZALREVAN_IDdocumento; } 
	set { _RC_ZALREVAN_IDdocumento = value; } 
        } 
        public string ResponsavelUO_AutorizadoPorLogin 
        { 
            get { return _ResponsavelUO_AutorizadoPorLogin; } 
	set { _ResponsavelUO_AutorizadoPorLogin = value; } 
        } 
        public string ResponsavelUO_AutorizadoPorNome 
        { 
            get { return _ResponsavelUO_AutorizadoPorNome; } 
	set { _ResponsavelUO_AutorizadoPorNome = value; } 
        } 
        public DateTime ResponsavelUO_AutorizadoEm 
        { 
            get { return _ResponsavelUO_AutorizadoEm; } 
	set { _ResponsavelUO_AutorizadoEm = value; } 
        } 
        public string ComprovativoZalreVanRegisto 
        { 
            get { return _ComprovativoZalreVanRegisto; } 
	set { _ComprovativoZalreVanRegisto = value; } 
        } 
        public string ComprovativoZalreVanDocumento 
        { 
            get { return _ComprovativoZalreVanDocumento; } 
	set { _ComprovativoZalreVanDocumento = value; } 
        } 
        public string MotivoDevolucaoUO 
        { 
            get { return _MotivoDevolucaoUO; } 
	set { _MotivoDevolucaoUO = value; } 
        } 
        public string ResumoAutorizacaoDIM 
        { 
            get { return _ResumoAutorizacaoDIM; } 
	set { _ResumoAutorizacaoDIM = value; } 
        } 
    } // EOC 
} // EON 
