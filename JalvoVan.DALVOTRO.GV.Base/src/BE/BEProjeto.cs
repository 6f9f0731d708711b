using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Marked serializable so project records can be copied by value across process or session
    /// boundaries. The non-nullable term date defaults to DateTime.MinValue when unset, while the
    /// extension date stays null until an extension exists, so a null check on it tells extended
    /// projects apart.
    /// </summary>
    [Serializable]
    public class BEProjeto
    {
        /// <summary>
        /// ID do projeto GV - ID em ZALREVAN
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// ID da entidade financiadora - WSUM_GEN_SP_GetTerceiros
        /// </summary>
        public int EntidadeFinanciadoraID { get; set; }
        /// <summary>
        /// Sigla da entidade financiadora - WSUM_GEN_SP_GetTerceiros
        /// </summary>
        public string EntidadeFinanciadoraSigla { get; set; }
        /// <summary>
        /// Nome da entidade financiadora - WSUM_GEN_SP_GetTerceiros
        /// </summary>
        public string EntidadeFinanciadoraNome { get; set; }
        /// <summary>
        /// Data do termo de projeto - alerta obrigatorio de que o processo tem termo a finalizar
        /// </summary>
        public DateTime DataTermoProjecto { get; set; }
        /// <summary>
        /// Nullable data que assinala que houve extensao de termo de projeto.
        /// Utilizado para varios efeitos, nomeadamente para:
        ///  - decidir se esse projeto é acedido pelos gestores ou pelos financiadores via CPPD para requisitar extensoes,
        /// - calculo dos proximos termos
        /// - alertas que se apagam porque houve extensao
        /// </summary>
        public DateTime? DataExtensaoTermo { get; set; }
        /// <summary>
        /// Valor financeiro resultante da atribuição de um perfil de extensão de termo.
        /// Serve apenas para posterior utilização no calculo do próximo valor financeiro de ET e sua subsequente aplicação
        /// </summary>
        public decimal ValorDespesaExtensaoTermo { get; set; }
    }
}
