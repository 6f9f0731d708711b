/*
 * Holds one line of a document's distribution, made up of a code, a line number, three origin
 * identifiers and an amount, as plain get/set properties with no checks.
 */
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Unlike the other classes shown, this one has neither the Serializable attribute nor
    /// IDisposable. Its only constructor is the compiler-supplied parameterless one.
    /// </summary>
    public class DistribuicaoDocumentos
    {
        #region

        private string _CodigoDocumentoGIAF;
        public string CodigoDocumentoGIAF
        {
            get { return _CodigoDocumentoGIAF; }
            set { _CodigoDocumentoGIAF = value; }
        }

        /// <summary>
        /// NumLinha starts at 0 and accepts any int. The class does not check that line numbers
        /// under one CodigoDocumentoGIAF are unique or in order.
        /// </summary>
        private int _NumLinha;
        public int NumLinha
        {
            get { return _NumLinha; }
            set { _NumLinha = value; }
        }

        private string _CentroResponsabilidadeOrigem;
        public string CentroResponsabilidadeOrigem
        {
            get { return _CentroResponsabilidadeOrigem; }
            set { _CentroResponsabilidadeOrigem = value; }
        }

        private string _SubCentroOrigem;
        public string SubCentroOrigem
        {
            get { return _SubCentroOrigem; }
            set { _SubCentroOrigem = value; }
        }

        private string _ContaProjetoOrigem;
        public string ContaProjetoOrigem
        {
            get { return _ContaProjetoOrigem; }
            set { _ContaProjetoOrigem = value; }
        }

        /// <summary>
        /// Valor is a decimal that starts at 0 and takes any value. Nothing here sums the lines or
        /// compares them with a document total.
        /// </summary>
        private decimal _Valor;
        public decimal Valor
        {
            get { return _Valor; }
            set { _Valor = value; }
        }


        #endregion
    }
}
