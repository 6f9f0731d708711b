namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Raw billing item as read from GIAF, with upper-case names matching the source columns.
    /// IvaIncluido and PodeAlterarValor stay as strings as they come in, so comparisons must use
    /// their string codes, not bool conversion.
    /// </summary>
    public class BERubricaFaturacao_GIAF
    {
        /// <summary>
        /// Numeric GIAF item code; BERubricaFaturacao keeps it as the string CodigoRubricaGIAF, so
        /// converting between the two needs formatting.
        /// </summary>
        public int CODIGO { get; set; }
        /// <summary>
        /// GIAF description, copied into DescricaoRubricaGIAF and used as the default free
        /// description.
        /// </summary>
        public string DESCRICAO { get; set; }
        /// <summary>
        /// Valores: 0-19%; 1-21%; 2-0%; 5-23% IVA CONTINENTE; 6-23% IVA REGIÕES AUTÓNOMAS; 7-22% IVA.
        /// Permite que como isentand de IVA a tx fique a zero.
        /// </summary>
        public decimal RubricaTaxaIva { get; set; }
        /// <summary>
        /// DEFAULT: conecta 'inicialização' do valor principal, exceto se (ValorAlteravel true).
        /// Ou seja, se este valor for a TRUE, o valor pode ser alterado no ecran do sifium. Nesse caso, se não for alterado e o documento for enviado para o giaf, o valor em causa sairá sem IVA. Assim que for introduzido qualquer valor novo ou alterado no ecrã, o dalvotro vai atribuir o valor com IVA, segundo a taxa existente.
        /// Adepde directamente de BERubricaFaturacao.Valor
        /// </summary>
        public decimal ValorBase { get; set; }
        /// <summary>
        /// DALVOTRO NÃO USA ESTE VALOR. FAZ GIAF. ADEPDE DE BERubricaFaturacao.IsentoIva
        /// Se esta rubrica tem IVA incluido há integração (e o valor que vem do GIAF é o valor que se apresenta no ecram do dalvotro com IVA incluído). Este valor tem impacto na forma como é tratado o valor base
        /// </summary>
        public string IvaIncluido { get; set; }
        /// <summary>
        /// DALVOTRO NÃO USA ESTE VALOR. FAZ GIAF. ADEPDE DE BERubricaFaturacao.ValorAlteravel
        /// Diz se o valor muda. Este Campo tem 2 tipos de Valores:
        /// Quando 0 (não se pode alterar o valor e a água e para pagar), quando 1( pode-se alterar o valor), quando 2 apaga
        /// </summary>
        public string PodeAlterarValor { get; set; }
    }
}
