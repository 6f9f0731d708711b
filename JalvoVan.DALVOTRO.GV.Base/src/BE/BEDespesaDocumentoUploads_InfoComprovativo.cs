/*
 * Extends the upload record with a header id, a dropdown description, a dimension, an agreed
 * amount, a proven amount and a proof id. Each is a plain get/set, and the class enforces no
 * relation between the two amounts.
 */
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    public class BEDespesaDocumentoUploads_InfoComprovativo : BEDespesaDocumentoUploads
    {
        #region variáveis privadas
        private int _IDCab;
        private string _DescricaoDDL;
        private string _Dimensao;
        /// <summary>
        /// Both amounts read 0 if never set.
        /// </summary>
        private decimal _ValorAcordado;
        private decimal _ValorComprovado;
        private int _IDComprovativo;
        #endregion

        #region propriedades
        public int IDCab { get => _IDCab; set => _IDCab = value; }
        public string DescricaoDDL { get => _DescricaoDDL; set => _DescricaoDDL = value; }
        public string Dimensao { get => _Dimensao; set => _Dimensao = value; }
        public decimal ValorAcordado { get => _ValorAcordado; set => _ValorAcordado = value; }
        public decimal ValorComprovado { get => _ValorComprovado; set => _ValorComprovado = value; }
        public int IDComprovativo { get => _IDComprovativo; set => _IDComprovativo = value; }
        #endregion
    }
}
