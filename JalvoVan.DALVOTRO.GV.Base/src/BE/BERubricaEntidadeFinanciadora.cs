using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Rúbricas provém de "um"
    /// Classes classificadores económicos provém de um.dbo.CFG_CLASSIFICADORES_ECONOMICOS
    /// Estas rúbricas são usadas para classificar os empenhos de despesa. Nesta associação intermédia é identificada a descrição da
    /// rubrica e da classificação económica. Justifica-se esta associação por:
    /// - rubricas não virem com descrição de "um"
    /// - descrição de codificação económica a vir dupla que tem que ser evitada
    /// - diferenciar a entidade financiadora como condicionante ao emprego de determinada rubrica de determinada classificação económica, uma vez que a mesma rubrica pode aparecer ligada a várias entidades, e nós só queremos emparelhamentos que façam sentido para cada entidade
    /// </summary>
    [Serializable]
    public class BERubricaEntidadeFinanciadora : IDisposable
    {
        /// <summary>
        /// Identificador da associação
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Código do financiador - WSUM_GEN_SP_GetTerceiros
        /// </summary>
        public int IDEntidadeFinanciadora { get; set; }
        /// <summary>
        /// Nome do financiador - WSUM_GEN_SP_GetTerceiros
        /// </summary>
        public string DescricaoEntidadeFinanciadora { get; set; }
        /// <summary>
        /// Código da rúbrica da entidade financiadora
        /// </summary>
        public int IDRubricaEntidadeFinanciadora { get; set; }
        /// <summary>
        /// Descrição da rúbrica da entidade financiadora
        /// </summary>
        public string DescricaoRubricaEntidadeFinanciadora { get; set; }
        /// <summary>
        /// Código do classificador económico
        /// </summary>
        public string CodigoClassificadorEconomico { get; set; }
        /// <summary>
        /// Descrição do classificador económico
        /// </summary>
        public string DescricaoClassificadorEconomico { get; set; }

        #region IDisposable Members

        /// <summary>
        /// Dispose does nothing, so the IDisposable contract is only formal. Wrapping instances in
        /// using blocks is allowed but releases no resources and has no other effect.
        /// </summary>
        public void Dispose()
        {
        }


        #endregion
    }

    /// <summary>
    /// Balance check for one funder heading. Available balance is derived by comparing
    /// ValorOrcamentado with ValorGasto plus ValorGastoVerbas2011, e.g. 10000 budgeted, 6000 spent
    /// and 1500 legacy spend leaves 2500. All three default to zero, so an unloaded record shows
    /// the full budget.
    /// </summary>
    [Serializable]
    public class BEValidacaoSaldosRubricaEntidadeFinanciadora : IDisposable
    {
        /// <summary>
        /// Valor orcamentado na rubrica, usado para comparações de vários gastos
        /// </summary>
        public decimal ValorOrcamentado { get; set; }
        /// <summary>
        /// Parametro legado GIAF que adiciona 2011 aos gastos totais. O GIAF começou a funcionar em 2012 com orçamentos e o histórico anterior não está no GIAF, o que originava o orçamento inicial ser comparado com o total gasto acumulado desde o tempo em que não existia GIAF. Assim, o orçamento em GIAF é então o remanescente e por isso os gastos de 2012 têm que ser acrescentados.
        /// </summary>
        public decimal ValorGastoVerbas2011 { get; set; }
        /// <summary>
        /// Total de gastos comprometidos e efetivos
        /// </summary>
        public decimal ValorGasto { get; set; }

        #region IDisposable Members

        /// <summary>
        /// Empty Dispose, like the association class above: disposing has no effect and the object
        /// stays usable afterwards, so nothing must depend on disposal happening.
        /// </summary>
        public void Dispose()
        {
        }


        #endregion
    }
}
