namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Classe auxiliar para AnexosGV do WSUM_GV_SP_DefineAnexosGV
    /// </summary>
    public class BEProcessoDespesaAnexos
    {
        /// <summary>
        /// Tipo em ZALREVAN
        /// </summary>
        public string TIPO { get; set; }
        /// <summary>
        /// Ordem síntética no procedimento GV
        /// </summary>
        public string ORDEM { get; set; }
        /// <summary>
        /// Descrição síntetica presente no edital na HTML
        /// </summary>
        public string DESCRICAO { get; set; }
        /// <summary>
        /// ID em ZALREVAN
        /// </summary>
        public string ZALREVAN_REGISTO { get; set; }
        /// <summary>
        /// Documento em um
        /// </summary>
        public string ZALREVAN_DOCUMENTO { get; set; }
        /// <summary>
        /// Recuperação de IVA
        /// </summary>
        public string RecuperaIVA { get; set; }
    }
}
