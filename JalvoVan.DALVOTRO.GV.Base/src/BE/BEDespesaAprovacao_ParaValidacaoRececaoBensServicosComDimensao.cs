/*
 * Carries one expense approval row for the receipt-validation step. It extends
 * BEDespesaAprovacao_ParaValidacaoRececaoBensServicos with a dimension code and its description,
 * two authorization stamps, a bibliographic-cataloguing stamp and a request id. It only stores
 * values: each property is a plain get/set over its own private field, with no checks or
 * conversions. Being Serializable, its private fields are serialized along with the inherited
 * ones.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEDespesaAprovacao_ParaValidacaoRececaoBensServicosComDimensao : BEDespesaAprovacao_ParaValidacaoRececaoBensServicos
    {
        #region variaveis privadas

        private string _Dimensao;
        private string _DimensaoDescricao;
        private string _PDL_AutorizadaPor;
        private string _PDL_AutorizadaPorNome;
        /// <summary>
        /// Non-nullable, so an unset authorization date reads as DateTime.MinValue rather than
        /// null; code that reads it must test for that value to detect a missing stamp.
        /// </summary>
        private DateTime _PDL_AutorizadaEm;
        private string _PDL_AutorizadaPorDIM;
        private string _PDL_AutorizadaPorNomeDIM;
        /// <summary>
        /// Also non-nullable, and it defaults to DateTime.MinValue independently of
        /// PDL_AutorizadaEm.
        /// </summary>
        private DateTime _PDL_AutorizadaEmDIM;
        private string _CatalogacaoBibliografica_Por;
        private string _CatalogacaoBibliografica_PorNome;
        /// <summary>
        /// Nullable, unlike the two PDL dates, so a record with no cataloguing keeps null here.
        /// </summary>
        private DateTime? _CatalogacaoBibliografica_EM;
        private string _CatalogacaoBibliografica_OBS;
        
        /// <summary>
        /// An int, so it reads 0 when never assigned.
        /// </summary>
        private int _IDPedidoDespesa;
        #endregion

        #region propriedades

        public string Dimensao { get => _Dimensao; set => _Dimensao = value; }
        public string DimensaoDescricao { get => _DimensaoDescricao; set => _DimensaoDescricao = value; }
        public string PDL_AutorizadaPor { get => _PDL_AutorizadaPor; set => _PDL_AutorizadaPor = value; }
        public string PDL_AutorizadaPorNome { get => _PDL_AutorizadaPorNome; set => _PDL_AutorizadaPorNome = value; }
        public DateTime PDL_AutorizadaEm { get => _PDL_AutorizadaEm; set => _PDL_AutorizadaEm = value; }
        public string PDL_AutorizadaPorDIM { get => _PDL_AutorizadaPorDIM; set => _PDL_AutorizadaPorDIM = value; }
        public string PDL_AutorizadaPorNomeDIM { get => _PDL_AutorizadaPorNomeDIM; set => _PDL_AutorizadaPorNomeDIM = value; }
        public DateTime PDL_AutorizadaEmDIM { get => _PDL_AutorizadaEmDIM; set => _PDL_AutorizadaEmDIM = value; }
        public string CatalogacaoBibliografica_Por { get => _CatalogacaoBibliografica_Por; set => _CatalogacaoBibliografica_Por = value; }
        public string CatalogacaoBibliografica_PorNome { get => _CatalogacaoBibliografica_PorNome; set => _CatalogacaoBibliografica_PorNome = value; }
        public DateTime? CatalogacaoBibliografica_EM { get => _CatalogacaoBibliografica_EM; set => _CatalogacaoBibliografica_EM = value; }
        public string CatalogacaoBibliografica_OBS { get => _CatalogacaoBibliografica_OBS; set => _CatalogacaoBibliografica_OBS = value; }
        
        public int IDPedidoDespesa { get => _IDPedidoDespesa; set => _IDPedidoDespesa = value; }

        #endregion
    }
}
