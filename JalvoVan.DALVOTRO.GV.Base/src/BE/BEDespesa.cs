using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEDespesa : IDisposable
    {
        #region " Definição """"
        private short oj;
        private int ok;
        private int ol;
        private string om;
        private System.DateTime oo;
        private string op;
        private string oq;
        private string os;
        private string ot;
        private string ou;
        private string ov;
        private string ow;
        private string ox;
        private string oy;
        private string oz;
        private string pa;
        private string pb;
        private decimal pc;
        private decimal pe;
        private string pf;
        private string pg;
        private string ph;
        private System.DateTime pi;
        private string pj;
        private string pk;
        private string pl;
        private string pm;
        private string pn;
        private string po;
        private System.DateTime pp;
        #endregion

        #region " Class Constructor, Dispose """"
        public BEDespesa() { }
        public void Dispose(){}
        #endregion

        #region " Propriedades """"
        public short Ano { get => oj; set => oj = value; }
        public int ID { get => ok; set => ok = value; }
        public int IDNotaEncomenda { get => ol; set => ol = value; }
        public string NumeroRequisicao { get => om; set => om = value; }
        public DateTime Data { get => oo; set => oo = value; }
        public string CodigoFornecedor { get => op; set => op = value; }
        public string FornecedorNIF { get => oq; set => oq = value; }
        public string FornecedorMorada { get => os; set => os = value; }
        public string FornecedorNome { get => ot; set => ot = value; }
        public string FornecedorLocalidade { get => ou; set => ou = value; }
        public string FornecedorCodigoPostal { get => ov; set => ov = value; }
        public string FornecedorPais { get => ow; set => ow = value; }
        public string FornecedorTelefone { get => ox; set => ox = value; }
        public string FornecedorFax { get => oy; set => oy = value; }
        public string FornecedorEMail { get => oz; set => oz = value; }
        public string FornecedorHttp { get => pa; set => pa = value; }
        public string Estado { get => pb; set => pb = value; }
        public decimal ValorTotal { get => pc; set => pc = value; }
        public decimal ValorIVA { get => pe; set => pe = value; }
        public string NotaUtilizador { get => pf; set => pf = value; }
        public string Entidade { get => pg; set => pg = value; }
        public string DescricaoLegislacao { get => ph; set => ph = value; }
        public DateTime DataEstado { get => pi; set => pi = value; }
        public string ZalreVanRegistoResumoDesp { get => pj; set => pj = value; }
        public string ZalreVanDocumentoResumoDesp { get => pk; set => pk = value; }
        public string ZalreVanRegistoRececaoBensServ { get => pl; set => pl = value; }
        public string ZalreVanDocumentoRececaoBensServ { get => pm; set => pm = value; }
        public string EstadoACD { get => pn; set => pn = value; }
        public string OrigemPDSP { get => po; set => po = value; }
        public DateTime BIGeradoEM { get => pp; set => pp = value; }
        #endregion
    }

    [Serializable]
    public class BEDespesa_ComNCompromisso : BEDespesa
    {
        private string pq;
        private bool pr;
        private string ps;
        private string pt;

        public string NCompromisso { get => pq; set => pq = value; }
        public bool Centralizado { get => pr; set => pr = value; }
        public string EstadoAutorizacaoPagamento { get => ps; set => ps = value; }
        public string EstadoValidacaoRececao { get => pt; set => pt = value; }
    }
    [Serializable]
    public class BEDespesa_ComListaDocs : BEDespesa
    {
        private System.Collections.Generic.List<BEDespesaDocumento> pu;

        public System.Collections.Generic.List<BEDespesaDocumento> Documentos { get => pu; set => pu = value; }
    }
    [Serializable]
    public class BEDespesa_ComListaDocs_Linhas : BEDespesa
    {
        private System.Collections.Generic.List<BEDespesaDocumento_ComListaLinhas> pv;

        public System.Collections.Generic.List<BEDespesaDocumento_ComListaLinhas> Documentos { get => pv; set => pv = value; }
    }
    [Serializable]
    public class ProcessosACDPedidosDespesa
    {
        #region "Definição"

        private int pw;
        private short px;
        private string py;

        #endregion

        #region "Propriedades"

        public int ID { get => pw; set => pw = value; }
        public short Ano { get => px; set => px = value; }
        public string IDProcesso { get => py; set => py = value; }
        #endregion
    }

    [Serializable]
    public class BEDespesa_ComProcessoDespesaZalreVan : BEDespesa
    {
        private string pz;

        public string ProcessoDespesa_ZalreVan { get => pz; set => pz = value; }
    }
    
    [Serializable]
    public class BEDespesaAnexos : IDisposable
    {
        #region " Definição """"
        private string qa;
        private string qb;
        private string qc;

        #endregion

        #region " Class Constructor, Dispose """"
        public BEDespesaAnexos() { }
        public void Dispose(){ }
        #endregion

        #region " Propriedades """"
        public string TipoDocumento { get => qa; set => qa = value; }
        public string IDRegistoZalreVan { get => qb; set => qb = value; }
        public string IDDocumentoZalreVan { get => qc; set => qc = value; }
        #endregion
    }

    [Serializable]
    public class BEDespesaAprovacao
    {
        private string qd;
        private int qe;
        private int qf;
        private string qg;
        private string qh;
        private string qi;
        private string qj;
        private string qk;
        private string ql;
        private string qm;
        private decimal qn;
        private string qo;
        private string qp;
        private string qq;
        private string qr;

        public string DESP { get => qd; set => qd = value; }
        public int IDDesp { get => qe; set => qe = value; }
        public int IDNotaEncomenda { get => qf; set => qf = value; }
        public string NCompromisso { get => qg; set => qg = value; }
        public string NE { get => qh; set => qh = value; }
        public string Documento { get => qi; set => qi = value; }
        public string NumeroFatura { get => qj; set => qj = value; }
        public string Fornecedor { get => qk; set => qk = value; }
        public string Estado { get => ql; set => ql = value; }
        public string EstadoAutorizacaoPagamento { get => qm; set => qm = value; }
        public decimal Valor { get => qn; set => qn = value; }
        public string ZalreVanDocumento { get => qo; set => qo = value; }
        public string ZalreVanRegisto { get => qp; set => qp = value; }
        public string EstadoDespesaGV { get => qq; set => qq = value; }
        public string EstadoValidacaoBibliografica { get => qr; set => qr = value; }
    }

    [Serializable]
    public class BEDespesaAprovacao_ParaValidacaoRececaoBensServicos
    {
        private int qs;
        private int qt;
        private short qu;
        private int qv;
        private string qw;
        private string qx;
        private DateTime qy;
        private string qz;
        private decimal ra;
        private string rb;
        private string rd;
        private string re;
        private string rf;
        private DateTime? rg;
        private string rh;
        private string ri;
        private string rj;
        private DateTime? rk;

        public int IDLinha { get => qs; set => qs = value; }
        public int IDPedidoDespesaLinha { get => qt; set => qt = value; }
        public short Ano { get => qu; set => qu = value; }
        public int IDDespesa { get => qv; set => qv = value; }
        public string EstadoDesp { get => qw; set => qw = value; }
        public string NumeroFatura { get => qx; set => qx = value; }
        public DateTime DataFatura { get => qy; set => qy = value; }
        public string Descricao { get => qz; set => qz = value; }
        public decimal Valor { get => ra; set => ra = value; }
        public string NotaEstado { get => rb; set => rb = value; }
        public string EstadoValidacaoRececao { get => rd; set => rd = value; }
        public string RecececaoValidadaPorNome { get => re; set => re = value; }
        public string RecececaoValidadaPor { get => rf; set => rf = value; }
        public DateTime? RecececaoValidadaEm { get => rg; set => rg = value; }
        public string EstadoAutorizacaoPagamento { get => rh; set => rh = value; }
        public string AutorizacaoPagamentoPorNome { get => ri; set => ri = value; }
        public string AutorizacaoPagamentoPor { get => rj; set => rj = value; }
        public DateTime? AutorizacaoPagamentoEm { get => rk; set => rk = value; }

    }
}
