/*
 * Groups record types: BEDadosACD has only an empty constructor, while BEDadosACD_Historico,
 * BEDadosACD_Comprovativo, BEDadosACD_Formulario and BEDadosACD_Cabimentos keep values in private
 * fields behind get/set properties, without validation. Three of them share a Cab string, and
 * BEDadosACD_Comprovativo and BEDadosACD_Formulario also share RegistoID, DocumentoID, Nome,
 * NumeroMecanografico, ExternoUM, NomeFicheiroOriginal and NomeFicheiro. Nothing in the code links
 * instances or copies values between them. None of these classes is marked [Serializable] or
 * implements IDisposable.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Apart from its constructor this class has no members, so an instance carries no data.
    /// </summary>
    public class BEDadosACD
    {
        public BEDadosACD()
        {
        }
    }

    public class BEDadosACD_Historico
    {
        private string _Cab;

        /// <summary>
        /// Field names do not all match their properties: _Login backs EmitidoLogin and _Nome backs
        /// EmitidoNome, so searching for the property name will not find the field.
        /// </summary>
        private string _Login;

        private string _Nome;

        /// <summary>
        /// This DateTime is not nullable, so an entry that was never set reads as DateTime.MinValue
        /// rather than null, and a caller looking for "no date" has to test for that value.
        /// </summary>
        private DateTime _EmitidoEm;

        private string _Parecer;

        private string _EstadoDesignacao;

        private string _EstadoNomeCurto;

        /// <summary>
        /// Figura and DescricaoMissao are free text kept as given; both empty and null are stored
        /// unchanged.
        /// </summary>
        private string _Figura;

        private string _DescricaoMissao;

        public string Cab
        {
            get { return this._Cab; }
            set { this._Cab = value; }
        }

        public string EmitidoLogin
        {
            get { return this._Login; }
            set { this._Login = value; }
        }

        public string EmitidoNome
        {
            get { return this._Nome; }
            set { this._Nome = value; }
        }

        public DateTime EmitidoEm
        {
            get { return this._EmitidoEm; }
            set { this._EmitidoEm = value; }
        }

        public string Parecer
        {
            get { return this._Parecer; }
            set { this._Parecer = value; }
        }

        public string EstadoDesignacao
        {
            get { return this._EstadoDesignacao; }
            set { this._EstadoDesignacao = value; }
        }

        public string EstadoNomeCurto
        {
            get { return this._EstadoNomeCurto; }
            set { this._EstadoNomeCurto = value; }
        }

        public string Figura
        {
            get { return this._Figura; }
            set { this._Figura = value; }
        }

        public string DescricaoMissao
        {
            get { return this._DescricaoMissao; }
            set { this._DescricaoMissao = value; }
        }
    }

    public class BEDadosACD_Comprovativo
    {
        private string _Cab;

        public string Cab
        {
            get { return this._Cab; }
            set { this._Cab = value; }
        }

        private string _TipoComprovativoNome;

        public string TipoComprovativoNome
        {
            get { return this._TipoComprovativoNome; }
            set { this._TipoComprovativoNome = value; }
        }

        /// <summary>
        /// NomeFicheiroOriginal and NomeFicheiro are two independent strings, so changing one file
        /// name leaves the other as it was.
        /// </summary>
        private string _NomeFicheiroOriginal;

        public string NomeFicheiroOriginal
        {
            get { return this._NomeFicheiroOriginal; }
            set { this._NomeFicheiroOriginal = value; }
        }

        private string _NomeFicheiro;

        public string NomeFicheiro
        {
            get { return this._NomeFicheiro; }
            set { this._NomeFicheiro = value; }
        }
        
        /// <summary>
        /// DataComprovativo is not nullable, so it reads DateTime.MinValue when unset, unlike
        /// AssinadoEm in BEDadosACD_Formulario, which can be null.
        /// </summary>
        private DateTime _DataComprovativo;

        public DateTime DataComprovativo
        {
            get { return this._DataComprovativo; }
            set { this._DataComprovativo = value; }
        }

        /// <summary>
        /// RegistoID and DocumentoID are strings, not numbers, so numeric IDs must be converted to
        /// text before assignment, and they then compare as text, where "10" sorts before "9".
        /// </summary>
        private string _RegistoID;

        public string RegistoID
        {
            get { return this._RegistoID; }
            set { this._RegistoID = value; }
        }

        private string _DocumentoID;

        public string DocumentoID
        {
            get { return this._DocumentoID; }
            set { this._DocumentoID = value; }
        }

        private string _Nome;

        public string Nome
        {
            get { return this._Nome; }
            set { this._Nome = value; }
        }

        private string _NumeroMecanografico;

        public string NumeroMecanografico
        {
            get { return this._NumeroMecanografico; }
            set { this._NumeroMecanografico = value; }
        }

        /// <summary>
        /// ExternoUM reads false until it is set.
        /// </summary>
        private bool _ExternoUM;

        public bool ExternoUM
        {
            get { return this._ExternoUM; }
            set { this._ExternoUM = value; }
        }

    }

    public class BEDadosACD_Formulario
    {
        private string _Cab;

        public string Cab
        {
            get { return this._Cab; }
            set { this._Cab = value; }
        }

        private string _TipoDocumentoNome;

        public string TipoDocumentoNome
        {
            get { return this._TipoDocumentoNome; }
            set { this._TipoDocumentoNome = value; }
        }

        /// <summary>
        /// AssinadoEm is nullable, so it stays null until set, and HasValue tells whether a date is
        /// present.
        /// </summary>
        private DateTime? _AssinadoEm;

        public DateTime? AssinadoEm
        {
            get { return this._AssinadoEm; }
            set { this._AssinadoEm = value; }
        }

        /// <summary>
        /// AssinadoPor is a separate string with no tie to AssinadoEm, so one can be set while the
        /// other stays empty.
        /// </summary>
        private string _AssinadoPor;

        public string AssinadoPor
        {
            get { return this._AssinadoPor; }
            set { this._AssinadoPor = value; }
        }
        
        private string _RegistoID;

        public string RegistoID
        {
            get { return this._RegistoID; }
            set { this._RegistoID = value; }
        }

        private string _DocumentoID;

        public string DocumentoID
        {
            get { return this._DocumentoID; }
            set { this._DocumentoID = value; }
        }

        private string _Nome;

        public string Nome
        {
            get { return this._Nome; }
            set { this._Nome = value; }
        }

        private string _NumeroMecanografico;

        public string NumeroMecanografico
        {
            get { return this._NumeroMecanografico; }
            set { this._NumeroMecanografico = value; }
        }

        private bool _ExternoUM;

        public bool ExternoUM
        {
            get { return this._ExternoUM; }
            set { this._ExternoUM = value; }
        }

        private string _NomeFicheiroOriginal;

        public string NomeFicheiroOriginal
        {
            get { return this._NomeFicheiroOriginal; }
            set { this._NomeFicheiroOriginal = value; }
        }

        private string _NomeFicheiro;

        public string NomeFicheiro
        {
            get { return this._NomeFicheiro; }
            set { this._NomeFicheiro = value; }
        }

        /// <summary>
        /// DescricaoMissao matches the property in BEDadosACD_Historico by name only; the two
        /// classes share no base type, so code that handles both has to read each one separately.
        /// </summary>
        private string _DescricaoMissao;

        public string DescricaoMissao
        {
            get { return this._DescricaoMissao; }
            set { this._DescricaoMissao = value; }
        }
    }

    public class BEDadosACD_Cabimentos
    {
        /// <summary>
        /// AnoPDSP and IDPDSP are short, with a range of -32768 to 32767. Assigning an int needs an
        /// explicit cast, which in an unchecked context wraps values above 32767, so 40000 becomes
        /// -25536.
        /// </summary>
        private short _AnoPDSP;

        public short AnoPDSP
        {
            get { return this._AnoPDSP; }
            set { this._AnoPDSP = value; }
        }

        private short _IDPDSP;

        public short IDPDSP
        {
            get { return this._IDPDSP; }
            set { this._IDPDSP = value; }
        }

        /// <summary>
        /// FornecedorCodigo and FornecedorNome are stored independently, and nothing here looks up
        /// the name from the code.
        /// </summary>
        private string _FornecedorCodigo;

        public string FornecedorCodigo
        {
            get { return this._FornecedorCodigo; }
            set { this._FornecedorCodigo = value; }
        }

        private string _FornecedorNome;

        public string FornecedorNome
        {
            get { return this._FornecedorNome; }
            set { this._FornecedorNome = value; }
        }
    }
}
