using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Billing item tied to a receipt through IDReceita. Valor is a base amount, not the final
    /// total, so any VAT has to be applied separately according to IsentoIva and RubricaTaxaIva.
    /// The audit dates are nullable, so null means never inserted or never changed.
    /// </summary>
    [Serializable]
    public class BERubricaFaturacao
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// ID Da receita
        /// </summary>
        public int IDReceita { get; set; }
        /// <summary>
        /// Descricao livre, preenchido por defeito com a descrição do GIAF
        /// </summary>
        public string Descricao { get; set; }
        /// <summary>
        /// - Préloadida com código da rubrica de faturação de "um": USP_GIAF_select_RubricasFaturacao
        /// - Desta forma a gestão de rubricas de faturação é feita fora do DALVOTRO e o que se escreve no GIAF transita sem associações feitas no DALVOTRO
        /// </summary>
        public string CodigoRubricaGIAF { get; set; }
        /// <summary>
        /// Descricao da rubrica de faturacao
        /// </summary>
        public string DescricaoRubricaGIAF { get; set; }
        /// <summary>
        /// valor base: NÃO ES O VALOR FINAL, E o VALOR BASE. O IVA poderá estar incluído ou não em função do PodeAlterarValor e de BERubricaFaturacao_GIAF.IvaIncluido
        /// </summary>
        public decimal Valor { get; set; }
        /// <summary>
        /// - O valor inicial é precarregado a partir do de base: Se a rubrica estiver ligada há receita o valor é editavelSe a rubrica for avulsa
        /// - o valor é aceite, mas depois o IVA não é calculado 
        ///  por defeito fica a false, pois
        /// - 990 - Overheads);
        /// - 997 - Corrige valor arredondamento;
        /// - 999 - diferenca Tesouraria
        /// </summary>
        public bool ValorAlteravel { get; set; }
        /// <summary>
        /// Tipo de taxa iva preenchido à nascença com valor da rubrica de faturação. Caso específico: se a receita VAI claramente incluir o IVA (BERubricaFaturacao.IsentoIva=false e BERubricaFaturacao.IvaIncluido=true ) então associa-se taxa a zero , pois assim o iva total do documento fica sempre por defeito a zero. Se, for posteriromente dado como "taxa Alteravel", o utilizador passa a valor pretendido e nesse momento recalcula a parte do Iva.
        /// </summary>
        public decimal RubricaTaxaIva { get; set; }
        /// <summary>
        /// Se a rubrica de faturação está isenta de IVA: este campo NUNCA é write no GIAF: USP_GIAF_insert_DocumentoReceitaLinha   
        /// </summary>
        public bool IsentoIva { get; set; }
        /// <summary>
        /// Holds the exemption reason; it only has meaning when IsentoIva is true, and with no
        /// exemption it may stay null.
        /// </summary>
        public string MotivoIsencaoIva { get; set; }
        /// <summary>
        /// Says whether the user may change the exemption reason for this item, independently of
        /// whether the amount itself is editable.
        /// </summary>
        public bool MotivoIsencaoIvaAlteravel { get; set; }
        /// <summary>
        /// Marks an item that can be left off a receipt; bool defaults to false, so items count as
        /// required unless this is set.
        /// </summary>
        public bool Opcional { get; set; }
        /// <summary>
        /// Audit
        /// </summary>
        public DateTime? InseridoEm { get; set; }
        /// <summary>
        /// Audit
        /// </summary>
        public string InseridoPor { get; set; }
        /// <summary>
        /// Audit
        /// </summary>
        public DateTime? AlteradoEm { get; set; }
        /// <summary>
        /// Audit
        /// </summary>
        public string AlteradoPor { get; set; }
    }
}
