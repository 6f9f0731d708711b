namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Classe auxiliar para manutenção de plafounds de Subcentro.
    /// Serve para identificar individualmente no GIAF quais os plafounds quando se trabalha com projetos integrados
    /// </summary>
    public class BESubcentroPlafounds
    {
        /// <summary>
        /// Subcentre code as a string, matching BESubcentro.Subcentro, so the two can be joined on
        /// it.
        /// </summary>
        public string Subcentro { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// Commitment cap; it is only checked when PlafondDefinidoParaSubcentro is true, since zero
        /// alone cannot tell a zero cap from none being set.
        /// </summary>
        public decimal SC_PlafondCabimentos { get; set; }
        /// <summary>
        /// KEY: flag que assinala se foi definido um plafond para este subcentro.
        /// CONTROLO VALORES DO SUBCENTRO FRENTE AO PLAFOND SÓ SÃO EXECUTADOS PARA ENTIDADES QUE TENHAM PLAFONDS NO DALVOTRO DEFINIDOS PELAS PPD
        /// </summary>
        public bool PlafondDefinidoParaSubcentro { get; set; }
    }
}
