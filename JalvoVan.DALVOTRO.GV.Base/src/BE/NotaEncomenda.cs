/*
 * Declares the data shapes for purchase-order records. BENotasEncomenda carries supplier fields,
 * order-note, commitment and cabimento numbers and dates, totals and e-mail tracking, and two
 * subclasses each add columns for other result shapes. GIAFNotaEncomenda is a separate upper-case
 * row type with its own field types, and two small classes hold an address/contact pair and a
 * country entry. Each property stores and returns its field unchanged, so no value is checked,
 * trimmed or defaulted beyond the language defaults. GIAFNotaEncomenda and BENotasEncomenda share
 * no base type, so moving data between them has to be done field by field.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// The attribute sits above the doc comment but still applies to BENotasEncomenda.
    /// SerializableAttribute is not inherited, so the subclasses below carry no such mark unless
    /// they declare it themselves.
    /// </summary>
    [Serializable]
    /// <summary>
    /// Business entity para as "GIAF.NotasEncomenda"
    /// </summary>
    public class BENotasEncomenda : IDisposable
    {
        // Variáveis locais
        private Int16 e_Ano;
        private Int32 e_ID;
        private DateTime e_Data;
        private string e_FornecedorCodigo;
        private string e_FornecedorNIF;
        private string e_FornecedorNome;
        private string e_FornecedorMorada;
        private string e_FornecedorLocalidade;
        private string e_FornecedorCodigoPostal;
        private string e_FornecedorPais;
        private string e_NumeroNotaEncomenda;
        /// <summary>
        /// Nullable, unlike Data above: null means the order-note date was never assigned, which
        /// stays distinct from the DateTime.MinValue that Data reports when unset. The commitment
        /// and cabimento dates that follow work the same way.
        /// </summary>
        private DateTime? e_DataNotaEncomenda;
        private string e_NumeroCompromisso;
        private DateTime? e_DataCompromisso;
        private string e_NumeroCabimento;
        private DateTime? e_DataCabimento;
        /// <summary>
        /// Held as text, not as a DateTime, so nothing here parses or checks it. Any value,
        /// including free text, is stored as given, and a caller must parse it before doing any
        /// date arithmetic.
        /// </summary>
        private string e_DataPrevistaEntrega;
        private string e_LocalEntregaFatura;
        private string e_ContatoFinanceiro;
        /// <summary>
        /// Decimal keeps amounts exact in base ten, so 0.10 + 0.20 gives exactly 0.30; an unset
        /// instance reports 0.
        /// </summary>
        private decimal e_ValorTotal;
        private string e_Utilizador;
        /// <summary>
        /// Defaults to false. Nothing in the class ties it to Email_EnviadoEm, so an instance can
        /// carry a send time while this flag is false, or the reverse.
        /// </summary>
        private bool e_Email_Enviado;
        private string e_Email_EnviadoPorLogin;
        private string e_Email_EnviadoPorNome;
        private string e_Email_EnviadoPara;
        private DateTime? e_Email_EnviadoEm;
        /// <summary>
        /// Three-state flag: null, true or false. An unset value reads as null rather than false,
        /// so callers must check HasValue before using it as a condition.
        /// </summary>
        private Nullable<bool> e_Disponibilizada;
        private string e_ID_ZALREVAN_NE1;
        private string e_ID_ZALREVAN_NE2;
        private string e_Email_Envio;
        private string e_FornecedorNacional;


        // Construtor
        public BENotasEncomenda()
        { }
        // Dispose
        public void Dispose()
        { }

        //	Propriedades
        public Int16 Ano
        {
            get { return e_Ano; }
            set { e_Ano = value; }
        }
        public Int32 ID
        {
            get { return e_ID; }
            set { e_ID = value; }
        }
        public DateTime Data
        {
            get { return e_Data; }
            set { e_Data = value; }
        }
        public string FornecedorCodigo
        {
            get { return e_FornecedorCodigo; }
            set { e_FornecedorCodigo = value; }
        }
        public string FornecedorNIF
        {
            get { return e_FornecedorNIF; }
            set { e_FornecedorNIF = value; }
        }
        public string FornecedorNome
        {
            get { return e_FornecedorNome; }
            set { e_FornecedorNome = value; }
        }
        public string FornecedorMorada
        {
            get { return e_FornecedorMorada; }
            set { e_FornecedorMorada = value; }
        }
        public string FornecedorLocalidade
        {
            get { return e_FornecedorLocalidade; }
            set { e_FornecedorLocalidade = value; }
        }
        public string FornecedorCodigoPostal
        {
            get { return e_FornecedorCodigoPostal; }
            set { e_FornecedorCodigoPostal = value; }
        }
        public string FornecedorPais
        {

            get { return e_FornecedorPais; }

            set { e_FornecedorPais = value; }

        }
        public string NumeroNotaEncomenda
        {
            get { return e_NumeroNotaEncomenda; }
            set { e_NumeroNotaEncomenda = value; }
        }
        public DateTime? DataNotaEncomenda
        {
            get { return e_DataNotaEncomenda; }
            set { e_DataNotaEncomenda = value; }
        }
        public string NumeroCompromisso
        {
            get { return e_NumeroCompromisso; }
            set { e_NumeroCompromisso = value; }
        }
        public DateTime? DataCompromisso
        {
            get { return e_DataCompromisso; }
            set { e_DataCompromisso = value; }
        }
        public string NumeroCabimento
        {
            get { return e_NumeroCabimento; }
            set { e_NumeroCabimento = value; }
        }
        public DateTime? DataCabimento
        {
            get { return e_DataCabimento; }
            set { e_DataCabimento = value; }
        }
        public string DataPrevistaEntrega
        {
            get { return e_DataPrevistaEntrega; }
            set { e_DataPrevistaEntrega = value; }
        }
        public string LocalEntregaFatura
        {
            get { return e_LocalEntregaFatura; }
            set { e_LocalEntregaFatura = value; }
        }
        public string ContatoFinanceiro
        {
            get { return e_ContatoFinanceiro; }
            set { e_ContatoFinanceiro = value; }
        }
        public decimal ValorTotal
        {
            get { return e_ValorTotal; }
            set { e_ValorTotal = value; }
        }
        public string Utilizador
        {
            get { return e_Utilizador; }
            set { e_Utilizador = value; }
        }
        public bool Email_Enviado
        {
            get { return e_Email_Enviado; }
            set { e_Email_Enviado = value; }
        }
        public string Email_EnviadoPorLogin
        {
            get { return e_Email_EnviadoPorLogin; }
            set { e_Email_EnviadoPorLogin = value; }
        }
        public string Email_EnviadoPorNome
        {
            get { return e_Email_EnviadoPorNome; }
            set { e_Email_EnviadoPorNome = value; }
        }
        public string Email_EnviadoPara
        {
            get { return e_Email_EnviadoPara; }
            set { e_Email_EnviadoPara = value; }
        }
        public DateTime? Email_EnviadoEm
        {
            get { return e_Email_EnviadoEm; }
            set { e_Email_EnviadoEm = value; }
        }


        public Nullable<bool> Disponibilizada
        {
            get { return e_Disponibilizada; }
            set { e_Disponibilizada = value; }
        }

        public string ID_ZALREVAN_NE1
        {
            get { return e_ID_ZALREVAN_NE1; }
            set { e_ID_ZALREVAN_NE1 = value; }
        }

        public string ID_ZALREVAN_NE2
        {
            get { return e_ID_ZALREVAN_NE2; }
            set { e_ID_ZALREVAN_NE2 = value; }
        }


        public string Email_Envio
        {
            get { return e_Email_Envio; }
            set { e_Email_Envio = value; }
        }

        public string FornecedorNacional
        {
            get { return e_FornecedorNacional; }
            set { e_FornecedorNacional = value; }
        }
    }

    /// <summary>
    /// Classe que herda da BENotasEncomenda mas que inclui a coluna "CodigoConsultaOnline".
    /// </summary>
    public class BENotasEncomenda_Com_CodigoConsultaOnline : BENotasEncomenda
    {
        /// <summary>
        /// The only member this subclass adds; every other field comes from BENotasEncomenda, so an
        /// instance can be passed wherever the base type is expected.
        /// </summary>
        private string e_CodigoConsultaOnline;
        public string CodigoConsultaOnline
        {
            get { return e_CodigoConsultaOnline; }
            set { e_CodigoConsultaOnline = value; }
        }
    }


    /// <summary>
    /// Business entity para as "GIAF.NotasEncomenda" retornadas pelo SP
    /// </summary>
    public class GIAFNotaEncomenda
    {
        // Variáveis locais        
        private int e_ANO;
        private int e_NUM_PED_GV;
        private string e_ESTADO;
        private string e_NOTAENCOMENDA;
        /// <summary>
        /// Non-nullable, unlike DataNotaEncomenda in BENotasEncomenda: an unassigned field reads
        /// DateTime.MinValue. Copying it into the base entity carries MinValue across unless the
        /// caller maps it to null.
        /// </summary>
        private DateTime e_DATAENCOMENDA;
        private string e_NUMEROCOMPROMISSO;
        private DateTime e_DATACOMPROMISSO;
        private string e_NUMEROCABIMENTO;
        private DateTime e_DATACABIMENTO;
        private string e_CODIGOFORNECEDOR;
       
        //	Setter e Getters
        public int ANO
        {
            // Int rather than the Int16 used by BENotasEncomenda.Ano, so copying across needs an
            // explicit cast. In an unchecked context a year above 32767 wraps, for example 40000
            // becomes 40000 - 65536 = -25536.
            get { return e_ANO; }
            set { e_ANO = value; }
        }

        public int NUM_PED_GV
        {
            get { return e_NUM_PED_GV; }
            set { e_NUM_PED_GV = value; }
        }

        public string ESTADO
        {
            get { return e_ESTADO; }
            set { e_ESTADO = value; }
        }

        public string NOTAENCOMENDA
        {
            get { return e_NOTAENCOMENDA; }
            set { e_NOTAENCOMENDA = value; }
        }

        public DateTime DATAENCOMENDA
        {
            get { return e_DATAENCOMENDA; }
            set { e_DATAENCOMENDA = value; }
        }

        public string NUMEROCOMPROMISSO
        {
            get { return e_NUMEROCOMPROMISSO; }
            set { e_NUMEROCOMPROMISSO = value; }
        }

        public DateTime DATACOMPROMISSO
        {
            get { return e_DATACOMPROMISSO; }
            set { e_DATACOMPROMISSO = value; }
        }

        public string NUMEROCABIMENTO
        {
            get { return e_NUMEROCABIMENTO; }
            set { e_NUMEROCABIMENTO = value; }
        }

        public DateTime DATACABIMENTO
        {
            get { return e_DATACABIMENTO; }
            set { e_DATACABIMENTO = value; }
        }

        public string CODIGOFORNECEDOR
        {
            get { return e_CODIGOFORNECEDOR; }
            set { e_CODIGOFORNECEDOR = value; }
        }
        
    }


    /// <summary>
    /// Classe que herda da BENotasEncomenda mas com os campos "PedidoCompromisso" e "NotaEncomenda".
    /// </summary>
    public class Get_NotasEncomenda : BENotasEncomenda
    {
        /// <summary>
        /// Separate from the inherited NumeroNotaEncomenda and NumeroCompromisso: setting
        /// NotaEncomenda or PedidoCompromisso leaves those base fields unchanged. Code that reads
        /// one name will not see a value written under the other.
        /// </summary>
        private string e_PedidoCompromisso;
        private string e_NotaEncomenda;
        /// <summary>
        /// Defaults to false when not set, and it is not linked to BEPedidosDespesa.Centralizado.
        /// </summary>
        private bool e_DespesaCentralizada;

        public string PedidoCompromisso
        {
            get { return e_PedidoCompromisso; }
            set { e_PedidoCompromisso = value; }
        }

        public string NotaEncomenda
        {
            get { return e_NotaEncomenda; }
            set { e_NotaEncomenda = value; }
        }
        public bool DespesaCentralizada
        {
            get { return e_DespesaCentralizada; }
            set { e_DespesaCentralizada = value; }
        }
    }

    /// <summary>
    /// Business entity para a "GIAF.MoradaEContatoEntregaFinanceiro"
    /// </summary>
    [Serializable]
    public class BEMoradaEContatoEntregaFinanceiro : IDisposable
    {
        // Variáveis locais
        private string e_Morada;
        /// <summary>
        /// Same two-string shape as BEMoradaEContatoEntregaBensEServicos, but the types are
        /// unrelated, so one cannot be passed where the other is expected without copying both
        /// values.
        /// </summary>
        private string e_Contato;
        
        // Construtor
        public BEMoradaEContatoEntregaFinanceiro()
        {
        }
        // Dispose
        public void Dispose()
        { }

        //	Propriedades
        public string Morada { get { return e_Morada; } set { e_Morada = value; } }
        public string Contato { get { return e_Contato; } set { e_Contato = value; } }
    }


    /// <summary>
    /// Business entity para as "NotasEncomenda_XXXX.Pais"
    /// </summary>
    public class BEPais
    {
        // Variáveis locais
        private string e_Codigo;
        /// <summary>
        /// Unlike most entities here, BEPais is neither [Serializable] nor IDisposable, so it
        /// cannot be the resource of a using statement.
        /// </summary>
        private string e_Descricao;
        private string e_AreaPais;

        //Getter e Setter
        public string Codigo
        {
            get { return e_Codigo; }
            set { e_Codigo = value; }
        }
        public string Descricao
        {
            get { return e_Descricao; }
            set { e_Descricao = value; }
        }
        public string AreaPais
        {
            get { return e_AreaPais; }
            set { e_AreaPais = value; }
        }
    }
}
