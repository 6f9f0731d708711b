using System.Collections.Generic;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    #region BEReceitaDiretaComLinhas
    /// <summary>
    /// Classe auxiliar com objecto cabecalho e uma fila de linhas
    /// </summary>
    public class BEReceitaDiretaComLinhas
    {
        /// <summary>
        /// Objeto com o cabeçalho do documento
        /// </summary>
        public BEReceitaDireta cabecalho { get; set; }
        /// <summary>
        /// Lista de linhas do documento
        /// </summary>
        public List<BEReceitaDiretaLinha> linhas { get; set; }
    }
    #endregion

    #region BEReceitaDireta
    /// <summary>
    /// Cabecalho de receita direta
    /// </summary>
    public class BEReceitaDireta
    {
        /// <summary>
        /// Código do tipo documento GV
        /// </summary>
        public string TipoDocumentoGV { get; set; }
        /// <summary>
        /// Código do tipo documento GIAF
        /// </summary>
        public string TipoDocumentoGIAF { get; set; }
        /// <summary>
        /// Código da serie documento GIAF
        /// </summary>
        public string SerieDocumentoGIAF { get; set; }
        /// <summary>
        /// Codigo do documnto no dalvotro
        /// </summary>
        public int IDReceita { get; set; }
        /// <summary>
        /// caixa do utilizador - WSUM_GV_SP_Get_CodigoPostoTrabalho_Utilizador
        /// </summary>
        public int CodigoCaixa { get; set; }
        /// <summary>
        /// Posto trabalho tesouraria - WSUM_GV_SP_Get_CodigoPostoTrabalho_Utilizador
        /// </summary>
        public int CodigoTesouraria { get; set; }
        /// <summary>
        /// Código da modalidade de pagamento
        /// </summary>
        public string ModalidadePagamento { get; set; }
        /// <summary>
        /// Código de grupo de terceiro
        /// </summary>
        public int grupoTerceiro { get; set; }
        /// <summary>
        /// Código cliente GIAF
        /// </summary>
        public string CodigoCliente { get; set; }
        /// <summary>
        /// Nif do cliente
        /// </summary>
        public string NIFCliente { get; set; }
        /// <summary>
        /// Nome para aparecer na guia de receita
        /// </summary>
        public string NomeCliente { get; set; }
        /// <summary>
        /// Login LDAP utilizador
        /// </summary>
        public string LoginUtilizador { get; set; }
        /// <summary>
        /// Nome do utilizador
        /// </summary>
        public string NomeUtilizador { get; set; }
    }
    #endregion

    #region BEReceitaDiretaLinha
    /// <summary>
    /// Linha de receita direta
    /// </summary>
    public class BEReceitaDiretaLinha
    {
        /// <summary>
        /// Rubrica de faturacao
        /// </summary>
        public string RubricaFaturacao { get; set; }
        /// <summary>
        /// Centro de responsabilidade
        /// </summary>
        public string CentroResponsabilidade { get; set; }
        /// <summary>
        /// Sub centro
        /// </summary>
        public string Subcentro { get; set; }
        /// <summary>
        /// Conta de projeto
        /// </summary>
        public string ContaProjeto { get; set; }
        /// <summary>
        /// Descrição da finalidade da receita
        /// </summary>
        public string Descricao { get; set; }
        /// <summary>
        /// Quantidade
        /// </summary>
        public decimal Quantidade { get; set; }
        /// <summary>
        /// Preco Unitario
        /// </summary>
        public decimal PrecoUnitario { get; set; }
        /// <summary>
        /// Preco liquido
        /// </summary>
        public decimal PrecoLiquido { get; set; }
        /// <summary>
        /// Taxa IVA
        /// </summary>
        public decimal TaxaIva { get; set; }
        /// <summary>
        /// Codigo isencao IVA
        /// </summary>
        public string CodigoIsencaoIva { get; set; }
        /// <summary>
        /// Valor IVA
        /// </summary>
        public decimal TotalIVA { get; set; }
        /// <summary>
        /// Total com IVA
        /// </summary>
        public decimal Total { get; set; }
    }
    #endregion

    #region BEReceitaDiretaOverheads
    /// <summary>
    /// Overheads
    /// </summary>
    public class BEReceitaDiretaOverheads
    {
        /// <summary>
        /// Centro de responsabilidade
        /// </summary>
        public string CentroResponsabilidadeDestino { get; set; }
        /// <summary>
        /// Conta de projeto
        /// </summary>
        public string ContaProjetoDestino { get; set; }
        /// <summary>
        /// Subcentro
        /// </summary>
        public string SubcentroDestino { get; set; }
        /// <summary>
        /// Valor: sem base de incidencia, é o valor necessário para chegar ao objetivo de overheads diferentes independentemente do nº de linhas a incluir.
        /// </summary>
        public decimal Valor { get; set; }
    }
    #endregion
}
