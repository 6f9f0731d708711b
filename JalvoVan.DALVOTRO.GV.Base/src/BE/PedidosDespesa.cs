/*
 * Defines the expense-request record as a mutable data object, plus a derived version that adds
 * creation details and a CabGIAF date, login and name. The base class keeps every value in a
 * private c_-prefixed field behind a pass-through property with no checks, so any rule about which
 * fields belong together is left to the caller. The derived class can be used wherever the base
 * type is expected. Both classes are marked [Serializable], and Dispose on the base releases
 * nothing. A separate address/contact pair for goods and services closes the file.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    #region PedidosDespesa

    /// <summary>
    /// Business entity para a "GIAF.PedidosDespesa"
    /// </summary>
    [Serializable]
    public class BEPedidosDespesa : IDisposable
    {
        // Construtor
        public BEPedidosDespesa()
        { }
        // Dispose
        public void Dispose()
        { }
        /// <summary>
        /// Ano and ID are plain value types that default to 0, and nothing here checks that they
        /// name an existing request.
        /// </summary>
        private Int16 c_Ano;
        private Int32 c_ID;
        private string c_NumeroRequisicao;
        private DateTime c_Data;
        private string c_Estado;
        /// <summary>
        /// Like Data, DataEstado is non-nullable, so a request loaded without a state date reads
        /// DateTime.MinValue. DataPedidoCompromisso further down is nullable and reads null
        /// instead.
        /// </summary>
        private DateTime c_DataEstado;
        private decimal c_ValorTotal;

        private string c_ProcedimentoCodigo;
        private string c_ProcedimentoDescricao;
        private string c_TipoContractoCodigo;
        private string c_TipoContractoDescricao;
        private string c_Fundamento;
        private string c_Entidade;
        private string c_ProcedimentoLegislacao;
        private string c_OrigemPDSP;
        /// <summary>
        /// Both flags default to false, so an instance built without setting them reads false for
        /// EncerradoManualmente and Centralizado alike.
        /// </summary>
        private bool c_EncerradoManualmente;
        private bool c_Centralizado;

        private string c_EstadoPedidoCompromisso;
        private DateTime? c_DataPedidoCompromisso;
        private string c_PedidoCompromissoPor;
        /// <summary>
        /// Nullable decimal: null means no value was given, which stays distinct from an explicit
        /// 0. Code that sums these must choose how to treat null; for example, GetValueOrDefault()
        /// turns null into 0.
        /// </summary>
        private decimal? c_PedidoCompromissoValor;
        private string c_LocalEntrega;
        private string c_ContatoBensServicos;
        private string c_NotasPNE;

        /// <summary>
        /// A nullable pair with no link enforced: either can be null while the other has a value,
        /// so callers that use them together should check HasValue on both.
        /// </summary>
        private Int16? c_AnoCABOriginal;
        private Int32? c_IDCABOriginal;

        //	Propriedades
        public Int16 Ano
        {
            get { return c_Ano; }
            set { c_Ano = value; }
        }
        public Int32 ID
        {
            get { return c_ID; }
            set { c_ID = value; }
        }
        public string NumeroRequisicao
        {
            get { return c_NumeroRequisicao; }
            set { c_NumeroRequisicao = value; }
        }
        public DateTime Data
        {
            get { return c_Data; }
            set { c_Data = value; }
        }
        public string Estado
        {
            get { return c_Estado; }
            set { c_Estado = value; }
        }
        public DateTime DataEstado
        {
            get { return c_DataEstado; }
            set { c_DataEstado = value; }
        }
        public decimal ValorTotal
        {
            get { return c_ValorTotal; }
            set { c_ValorTotal = value; }
        }
        public string ProcedimentoCodigo
        {
            get { return c_ProcedimentoCodigo; }
            set { c_ProcedimentoCodigo = value; }
        }
        public string ProcedimentoDescricao
        {
            get { return c_ProcedimentoDescricao; }
            set { c_ProcedimentoDescricao = value; }
        }
        public string TipoContractoCodigo
        {
            get { return c_TipoContractoCodigo; }
            set { c_TipoContractoCodigo = value; }
        }
        public string TipoContractoDescricao
        {
            get { return c_TipoContractoDescricao; }
            set { c_TipoContractoDescricao = value; }
        }
        public string Fundamento
        {
            get { return c_Fundamento; }
            set { c_Fundamento = value; }
        }
        public string Entidade
        {
            get { return c_Entidade; }
            set { c_Entidade = value; }
        }
        public string ProcedimentoLegislacao
        {
            get { return c_ProcedimentoLegislacao; }
            set { c_ProcedimentoLegislacao = value; }
        }
        public string OrigemPDSP
        {
            get { return c_OrigemPDSP; }
            set { c_OrigemPDSP = value; }
        }

        public bool EncerradoManualmente
        {
            get { return c_EncerradoManualmente; }
            set { c_EncerradoManualmente = value; }
        }
        public bool Centralizado
        {
            get { return c_Centralizado; }
            set { c_Centralizado = value; }
        }

        public string EstadoPedidoCompromisso
        {
            get { return c_EstadoPedidoCompromisso; }
            set { c_EstadoPedidoCompromisso = value; }
        }
        public DateTime? DataPedidoCompromisso
        {
            get { return c_DataPedidoCompromisso; }
            set { c_DataPedidoCompromisso = value; }
        }

        public string PedidoCompromissoPor
        {
            get { return c_PedidoCompromissoPor; }
            set { c_PedidoCompromissoPor = value; }
        }
        public decimal? PedidoCompromissoValor
        {
            get { return c_PedidoCompromissoValor; }
            set { c_PedidoCompromissoValor = value; }
        }        
        public string LocalEntrega
        {
            get { return c_LocalEntrega; }
            set { c_LocalEntrega = value; }
        }
        public string ContatoBensServicos
        {
            get { return c_ContatoBensServicos; }
            set { c_ContatoBensServicos = value; }
        }
        public string NotasPNE
        {
            get { return c_NotasPNE; }
            set { c_NotasPNE = value; }
        }

        public Int16? AnoCABOriginal
        {
            get { return c_AnoCABOriginal; }
            set { c_AnoCABOriginal = value; }
        }
        public Int32? IDCABOriginal
        {
            get { return c_IDCABOriginal; }
            set { c_IDCABOriginal = value; }
        }
    }
    #endregion

    #region PedidosDespesa_VersãoComInfoCriação
    /// <summary>
    /// Business entity que herda da BEPedidosDespesa mas que inclui a informação da criação dos Pedidos de Despesa
    /// </summary>
    [Serializable]
    public class BEPedidosDespesa_ComInfoCriacao : BEPedidosDespesa
    {
        private string c_InseridoPor;
        private string c_InseridoPorNome;
        /// <summary>
        /// Non-nullable, so an unassigned creation time reads DateTime.MinValue.
        /// </summary>
        private DateTime c_InseridoEm;

        /// <summary>
        /// Stored separately from the inherited PedidoCompromissoPor, and nothing keeps the two
        /// consistent.
        /// </summary>
        private string c_PedidoCompromissoPorNome;

        /// <summary>
        /// CabGIAF_Data, CabGIAF_Login and CabGIAF_Nome are each set independently. The date is
        /// non-nullable and reads DateTime.MinValue when not filled, while the two strings read
        /// null.
        /// </summary>
        private DateTime c_CabGIAF_Data;
        private string c_CabGIAF_Login;
        private string c_CabGIAF_Nome;

        public string InseridoPor
        {
            get { return c_InseridoPor; }
            set { c_InseridoPor = value; }
        }
        public string InseridoPorNome
        {
            get { return c_InseridoPorNome; }
            set { c_InseridoPorNome = value; }
        }
        public DateTime InseridoEm
        {
            get { return c_InseridoEm; }
            set { c_InseridoEm = value; }
        }

        public string PedidoCompromissoPorNome
        {
            get { return c_PedidoCompromissoPorNome; }
            set { c_PedidoCompromissoPorNome = value; }
        }
        public DateTime CabGIAF_Data
        {
            get { return c_CabGIAF_Data; }
            set { c_CabGIAF_Data = value; }
        }
        public string CabGIAF_Login
        {
            get { return c_CabGIAF_Login; }
            set { c_CabGIAF_Login = value; }
        }
        public string CabGIAF_Nome
        {
            get { return c_CabGIAF_Nome; }
            set { c_CabGIAF_Nome = value; }
        }
    }

    #endregion

    /// <summary>
    /// The attribute applies to the class below even though it precedes the doc comment.
    /// </summary>
    [Serializable]
    /// <summary>
    /// Business entity para a "GIAF.MoradaEContatoEntregaBensEServicos"
    /// </summary>
    public class BEMoradaEContatoEntregaBensEServicos : IDisposable
    {
        // Variáveis locais
        private string e_Morada;
        private string e_Contato;

        // Construtor
        public BEMoradaEContatoEntregaBensEServicos()
        {
        }
        // Dispose
        public void Dispose()
        { }

        //	Propriedades
        public string Morada { get { return e_Morada; } set { e_Morada = value; } }
        /// <summary>
        /// Same two-string shape as BEMoradaEContatoEntregaFinanceiro, but a distinct type, so
        /// values must be copied between them.
        /// </summary>
        public string Contato { get { return e_Contato; } set { e_Contato = value; } }
    }
}
