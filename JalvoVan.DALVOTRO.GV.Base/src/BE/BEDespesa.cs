using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEDespesa : IDisposable
    {
        #region " Definição """"
        private short _Ano;
        private int _ID;
        private int _IDNotaEncomenda;
        private string _NumeroRequisicao;
        private System.DateTime _Data;
        private string _CodigoFornecedor;
        private string _FornecedorNIF;
        private string _FornecedorMorada;
        private string _FornecedorNome;
        private string _FornecedorLocalidade;
        private string _FornecedorCodigoPostal;
        private string _FornecedorPais;
        private string _FornecedorTelefone;
        private string _FornecedorFax;
        private string _FornecedorEMail;
        private string _FornecedorHttp;
        private string _Estado;
        private decimal _ValorTotal;
        private decimal _ValorIVA;
        private string _NotaUtilizador;
        private string _Entidade;
        private string _DescricaoLegislacao;
        private System.DateTime _DataEstado;
        private string _ZalreVanRegistoResumoDesp;
        private string _ZalreVanDocumentoResumoDesp;
        private string _ZalreVanRegistoRececaoBensServ;
        private string _ZalreVanDocumentoRececaoBensServ;
        private string _EstadoACD;
        private string _OrigemPDSP;
        private System.DateTime _BIGeradoEM;
        #endregion

        #region " Class Constructor, Dispose """"
        public BEDespesa() { }
        public void Dispose(){}
        #endregion

        #region " Propriedades """"
        public short Ano { get => _Ano; set => _Ano = value; }
        public int ID { get => _ID; set => _ID = value; }
        public int IDNotaEncomenda { get => _IDNotaEncomenda; set => _IDNotaEncomenda = value; }
        public string NumeroRequisicao { get => _NumeroRequisicao; set => _NumeroRequisicao = value; }
        public DateTime Data { get => _Data; set => _Data = value; }
        public string CodigoFornecedor { get => _CodigoFornecedor; set => _CodigoFornecedor = value; }
        public string FornecedorNIF { get => _FornecedorNIF; set => _FornecedorNIF = value; }
        public string FornecedorMorada { get => _FornecedorMorada; set => _FornecedorMorada = value; }
        public string FornecedorNome { get => _FornecedorNome; set => _FornecedorNome = value; }
        public string FornecedorLocalidade { get => _FornecedorLocalidade; set => _FornecedorLocalidade = value; }
        public string FornecedorCodigoPostal { get => _FornecedorCodigoPostal; set => _FornecedorCodigoPostal = value; }
        public string FornecedorPais { get => _FornecedorPais; set => _FornecedorPais = value; }
        public string FornecedorTelefone { get => _FornecedorTelefone; set => _FornecedorTelefone = value; }
        public string FornecedorFax { get => _FornecedorFax; set => _FornecedorFax = value; }
        public string FornecedorEMail { get => _FornecedorEMail; set => _FornecedorEMail = value; }
        public string FornecedorHttp { get => _FornecedorHttp; set => _FornecedorHttp = value; }
        public string Estado { get => _Estado; set => _Estado = value; }
        public decimal ValorTotal { get => _ValorTotal; set => _ValorTotal = value; }
        public decimal ValorIVA { get => _ValorIVA; set => _ValorIVA = value; }
        public string NotaUtilizador { get => _NotaUtilizador; set => _NotaUtilizador = value; }
        public string Entidade { get => _Entidade; set => _Entidade = value; }
        public string DescricaoLegislacao { get => _DescricaoLegislacao; set => _DescricaoLegislacao = value; }
        public DateTime DataEstado { get => _DataEstado; set => _DataEstado = value; }
        public string ZalreVanRegistoResumoDesp { get => _ZalreVanRegistoResumoDesp; set => _ZalreVanRegistoResumoDesp = value; }
        public string ZalreVanDocumentoResumoDesp { get => _ZalreVanDocumentoResumoDesp; set => _ZalreVanDocumentoResumoDesp = value; }
        public string ZalreVanRegistoRececaoBensServ { get => _ZalreVanRegistoRececaoBensServ; set => _ZalreVanRegistoRececaoBensServ = value; }
        public string ZalreVanDocumentoRececaoBensServ { get => _ZalreVanDocumentoRececaoBensServ; set => _ZalreVanDocumentoRececaoBensServ = value; }
        public string EstadoACD { get => _EstadoACD; set => _EstadoACD = value; }
        public string OrigemPDSP { get => _OrigemPDSP; set => _OrigemPDSP = value; }
        public DateTime BIGeradoEM { get => _BIGeradoEM; set => _BIGeradoEM = value; }
        #endregion
    }

    [Serializable]
    public class BEDespesa_ComNCompromisso : BEDespesa
    {
        private string _NCompromisso;
        private bool _Centralizado;
        private string _EstadoAutorizacaoPagamento;
        private string _EstadoValidacaoRececao;

        public string NCompromisso { get => _NCompromisso; set => _NCompromisso = value; }
        public bool Centralizado { get => _Centralizado; set => _Centralizado = value; }
        public string EstadoAutorizacaoPagamento { get => _EstadoAutorizacaoPagamento; set => _EstadoAutorizacaoPagamento = value; }
        public string EstadoValidacaoRececao { get => _EstadoValidacaoRececao; set => _EstadoValidacaoRececao = value; }
    }
    [Serializable]
    public class BEDespesa_ComListaDocs : BEDespesa
    {
        private System.Collections.Generic.List<BEDespesaDocumento> _Documentos;

        public System.Collections.Generic.List<BEDespesaDocumento> Documentos { get => _Documentos; set => _Documentos = value; }
    }
    [Serializable]
    public class BEDespesa_ComListaDocs_Linhas : BEDespesa
    {
        private System.Collections.Generic.List<BEDespesaDocumento_ComListaLinhas> _Documentos;

        public System.Collections.Generic.List<BEDespesaDocumento_ComListaLinhas> Documentos { get => _Documentos; set => _Documentos = value; }
    }
    [Serializable]
    public class ProcessosACDPedidosDespesa
    {
        #region "Definição"

        private int _ID;
        private short _Ano;
        private string _IDProcesso;

        #endregion

        #region "Propriedades"

        public int ID { get => _ID; set => _ID = value; }
        public short Ano { get => _Ano; set => _Ano = value; }
        public string IDProcesso { get => _IDProcesso; set => _IDProcesso = value; }
        #endregion
    }

    [Serializable]
    public class BEDespesa_ComProcessoDespesaZalreVan : BEDespesa
    {
        private string _ProcessoDespesa_ZalreVan;

        public string ProcessoDespesa_ZalreVan { get => _ProcessoDespesa_ZalreVan; set => _ProcessoDespesa_ZalreVan = value; }
    }
    
    [Serializable]
    public class BEDespesaAnexos : IDisposable
    {
        #region " Definição """"
        private string _TipoDocumento;
        private string _IDRegistoZalreVan;
        private string _IDDocumentoZalreVan;

        #endregion

        #region " Class Constructor, Dispose """"
        public BEDespesaAnexos() { }
        public void Dispose(){ }
        #endregion

        #region " Propriedades """"
        public string TipoDocumento { get => _TipoDocumento; set => _TipoDocumento = value; }
        public string IDRegistoZalreVan { get => _IDRegistoZalreVan; set => _IDRegistoZalreVan = value; }
        public string IDDocumentoZalreVan { get => _IDDocumentoZalreVan; set => _IDDocumentoZalreVan = value; }
        #endregion
    }

    [Serializable]
    public class BEDespesaAprovacao
    {
        private string _DESP;
        private int _IDDesp;
        private int _IDNotaEncomenda;
        private string _NCompromisso;
        private string _NE;
        private string _Documento;
        private string _NumeroFatura;
        private string _Fornecedor;
        private string _Estado;
        private string _EstadoAutorizacaoPagamento;
        private decimal _Valor;
        private string _ZalreVanDocumento;
        private string _ZalreVanRegisto;
        private string _EstadoDespesaGV;
        private string _EstadoValidacaoBibliografica;

        public string DESP { get => _DESP; set => _DESP = value; }
        public int IDDesp { get => _IDDesp; set => _IDDesp = value; }
        public int IDNotaEncomenda { get => _IDNotaEncomenda; set => _IDNotaEncomenda = value; }
        public string NCompromisso { get => _NCompromisso; set => _NCompromisso = value; }
        public string NE { get => _NE; set => _NE = value; }
        public string Documento { get => _Documento; set => _Documento = value; }
        public string NumeroFatura { get => _NumeroFatura; set => _NumeroFatura = value; }
        public string Fornecedor { get => _Fornecedor; set => _Fornecedor = value; }
        public string Estado { get => _Estado; set => _Estado = value; }
        public string EstadoAutorizacaoPagamento { get => _EstadoAutorizacaoPagamento; set => _EstadoAutorizacaoPagamento = value; }
        public decimal Valor { get => _Valor; set => _Valor = value; }
        public string ZalreVanDocumento { get => _ZalreVanDocumento; set => _ZalreVanDocumento = value; }
        public string ZalreVanRegisto { get => _ZalreVanRegisto; set => _ZalreVanRegisto = value; }
        public string EstadoDespesaGV { get => _EstadoDespesaGV; set => _EstadoDespesaGV = value; }
        public string EstadoValidacaoBibliografica { get => _EstadoValidacaoBibliografica; set => _EstadoValidacaoBibliografica = value; }
    }

    [Serializable]
    public class BEDespesaAprovacao_ParaValidacaoRececaoBensServicos
    {
        private int _IDLinha;
        private int _IDPedidoDespesaLinha;
        private short _Ano;
        private int _IDDespesa;
        private string _EstadoDesp;
        private string _NumeroFatura;
        private DateTime _DataFatura;
        private string _Descricao;
        private decimal _Valor;
        private string _NotaEstado;
        private string _EstadoValidacaoRececao;
        private string _RecececaoValidadaPorNome;
        private string _RecececaoValidadaPor;
        private DateTime? _RecececaoValidadaEm;
        private string _EstadoAutorizacaoPagamento;
        private string _AutorizacaoPagamentoPorNome;
        private string _AutorizacaoPagamentoPor;
        private DateTime? _AutorizacaoPagamentoEm;

        public int IDLinha { get => _IDLinha; set => _IDLinha = value; }
        public int IDPedidoDespesaLinha { get => _IDPedidoDespesaLinha; set => _IDPedidoDespesaLinha = value; }
        public short Ano { get => _Ano; set => _Ano = value; }
        public int IDDespesa { get => _IDDespesa; set => _IDDespesa = value; }
        public string EstadoDesp { get => _EstadoDesp; set => _EstadoDesp = value; }
        public string NumeroFatura { get => _NumeroFatura; set => _NumeroFatura = value; }
        public DateTime DataFatura { get => _DataFatura; set => _DataFatura = value; }
        public string Descricao { get => _Descricao; set => _Descricao = value; }
        public decimal Valor { get => _Valor; set => _Valor = value; }
        public string NotaEstado { get => _NotaEstado; set => _NotaEstado = value; }
        public string EstadoValidacaoRececao { get => _EstadoValidacaoRececao; set => _EstadoValidacaoRececao = value; }
        public string RecececaoValidadaPorNome { get => _RecececaoValidadaPorNome; set => _RecececaoValidadaPorNome = value; }
        public string RecececaoValidadaPor { get => _RecececaoValidadaPor; set => _RecececaoValidadaPor = value; }
        public DateTime? RecececaoValidadaEm { get => _RecececaoValidadaEm; set => _RecececaoValidadaEm = value; }
        public string EstadoAutorizacaoPagamento { get => _EstadoAutorizacaoPagamento; set => _EstadoAutorizacaoPagamento = value; }
        public string AutorizacaoPagamentoPorNome { get => _AutorizacaoPagamentoPorNome; set => _AutorizacaoPagamentoPorNome = value; }
        public string AutorizacaoPagamentoPor { get => _AutorizacaoPagamentoPor; set => _AutorizacaoPagamentoPor = value; }
        public DateTime? AutorizacaoPagamentoEm { get => _AutorizacaoPagamentoEm; set => _AutorizacaoPagamentoEm = value; }

    }
}
