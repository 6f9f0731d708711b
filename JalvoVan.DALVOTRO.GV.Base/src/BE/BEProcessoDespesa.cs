/*
 * Holds one record's values in private fields behind plain get/set properties, with no validation
 * or derived values. Values in matching groups, such as the two amounts and the e-mail fields, are
 * stored independently, so callers must keep them consistent themselves. Two fields are nullable
 * and can represent a missing value; the DateTime fields cannot.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// This class declares no constructor and does not implement IDisposable. The compiler
    /// therefore supplies a public parameterless constructor that leaves all fields at their
    /// defaults.
    /// </summary>
    [Serializable] 
    public class BEProcessoDespesa 
    { 
	/// <summary>
	/// Here Ano is an int, so an Ano taken from a class that stores it as a short widens to int
	/// without a cast.
	/// </summary>
	private int _Ano;
	private int _ID;
	private string _IDPDSP;
	private string _RefPDSP;
	private DateTime _DataPDSP;
	private decimal _ValorPDSP;
	private string _EstadoPDSP;
	/// <summary>
	/// Starts false and is not tied to _EstadoPDSP, so the flag and the state text may disagree.
	/// </summary>
	private bool _EncerradoManualmente;
	private string _FornecedorNome;
	/// <summary>
	/// _IDNE is a string while _IDNotaEncomenda is an int. The class keeps them as separate values
	/// and never converts one into the other.
	/// </summary>
	private string _IDNE;
	private string _CompromissoNE;
	private string _NumeroEncomenda;
	private DateTime _DataNE;
	/// <summary>
	/// _ValorNE and _ValorPDSP are independent decimals that both start at 0. No rule compares
	/// them.
	/// </summary>
	private decimal _ValorNE;
	private bool _Centralizado;
	private string _EstadoPedidoCompromisso;
	private int _IDNotaEncomenda;
	private string _DescricaoOrigem;
	private bool _PermiteAlterarVerbas;
	private bool _NEDisponibilizada;
	/// <summary>
	/// These two nullable fields are the only ones that can hold "no value". Each is null until
	/// assigned and they are set independently, so one may have a value while the other is null.
	/// </summary>
	private Nullable<short> _AnoCABOriginal;
	private Nullable<int> _IDCABOriginal;
	/// <summary>
	/// The sent flag, the sent time, the recipient and the sender fields are separate setters.
	/// Setting _Email_Enviado to true does not fill _Email_EnviadoEm, which stays at
	/// DateTime.MinValue until assigned.
	/// </summary>
	private bool _Email_Enviado;
	private DateTime _Email_EnviadoEm;
	private string _Email_EnviadoPara;
	private string _Email_EnviadoPorLogin;
	private string _Email_EnviadoPorNome;
 
        public int Ano 
        { 
            get { return _Ano; } 
	set { _Ano = value; } 
        } 
        public int ID 
        { 
            get { return _ID; } 
	set { _ID = value; } 
        } 
        public string IDPDSP 
        { 
            get { return _IDPDSP; } 
	set { _IDPDSP = value; } 
        } 
        public string RefPDSP 
        { 
            get { return _RefPDSP; } 
	set { _RefPDSP = value; } 
        } 
        public DateTime DataPDSP 
        { 
            get { return _DataPDSP; } 
	set { _DataPDSP = value; } 
        } 
        public decimal ValorPDSP 
        { 
            get { return _ValorPDSP; } 
	set { _ValorPDSP = value; } 
        } 
        public string EstadoPDSP 
        { 
            get { return _EstadoPDSP; } 
	set { _EstadoPDSP = value; } 
        } 
        public bool EncerradoManualmente 
        { 
            get { return _EncerradoManualmente; } 
	set { _EncerradoManualmente = value; } 
        } 
        public string FornecedorNome 
        { 
            get { return _FornecedorNome; } 
	set { _FornecedorNome = value; } 
        } 
        public string IDNE 
        { 
            get { return _IDNE; } 
	set { _IDNE = value; } 
        } 
        public string CompromissoNE 
        { 
            get { return _CompromissoNE; } 
	set { _CompromissoNE = value; } 
        } 
        public string NumeroEncomenda 
        { 
            get { return _NumeroEncomenda; } 
	set { _NumeroEncomenda = value; } 
        } 
        public DateTime DataNE 
        { 
            get { return _DataNE; } 
	set { _DataNE = value; } 
        } 
        public decimal ValorNE 
        { 
            get { return _ValorNE; } 
	set { _ValorNE = value; } 
        } 
        public bool Centralizado 
        { 
            get { return _Centralizado; } 
	set { _Centralizado = value; } 
        } 
        public string EstadoPedidoCompromisso 
        { 
            get { return _EstadoPedidoCompromisso; } 
	set { _EstadoPedidoCompromisso = value; } 
        } 
        public int IDNotaEncomenda 
        { 
            get { return _IDNotaEncomenda; } 
	set { _IDNotaEncomenda = value; } 
        } 
        public string DescricaoOrigem 
        { 
            get { return _DescricaoOrigem; } 
	set { _DescricaoOrigem = value; } 
        } 
        public bool PermiteAlterarVerbas 
        { 
            get { return _PermiteAlterarVerbas; } 
	set { _PermiteAlterarVerbas = value; } 
        } 
        public bool NEDisponibilizada 
        { 
            get { return _NEDisponibilizada; } 
	set { _NEDisponibilizada = value; } 
        } 
        /// <summary>
        /// The getter returns the nullable as is. Reading .Value while it is null throws
        /// InvalidOperationException, so callers should check HasValue first.
        /// </summary>
        public Nullable<short> AnoCABOriginal 
        { 
            get { return _AnoCABOriginal; } 
	set { _AnoCABOriginal = value; } 
        } 
        public Nullable<int> IDCABOriginal 
        { 
            get { return _IDCABOriginal; } 
	set { _IDCABOriginal = value; } 
        } 
        public bool Email_Enviado 
        { 
            get { return _Email_Enviado; } 
	set { _Email_Enviado = value; } 
        } 
        public DateTime Email_EnviadoEm 
        { 
            get { return _Email_EnviadoEm; } 
	set { _Email_EnviadoEm = value; } 
        } 
        public string Email_EnviadoPara 
        { 
            get { return _Email_EnviadoPara; } 
	set { _Email_EnviadoPara = value; } 
        } 
        public string Email_EnviadoPorLogin 
        { 
            get { return _Email_EnviadoPorLogin; } 
	set { _Email_EnviadoPorLogin = value; } 
        } 
        public string Email_EnviadoPorNome 
        { 
            get { return _Email_EnviadoPorNome; } 
	set { _Email_EnviadoPorNome = value; } 
        } 
    } // EOC 
} // EON 
