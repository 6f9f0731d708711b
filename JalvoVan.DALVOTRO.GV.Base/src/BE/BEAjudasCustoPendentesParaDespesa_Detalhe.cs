/*
 * Holds one detail row as a mutable serializable record of get/set properties over private fields.
 * The row carries the same AnoACD, NumeradorACD, AnoPDSP and IDPDSP names as the header record,
 * plus IDEncargo and IDLinhaPDSP. No property validates, defaults or derives anything. The class
 * holds no reference to a header object, so a row is linked to a header only by matching those key
 * values.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable()]
    public class BEAjudasCustoPendentesParaDespesa_Detalhe
    {
        private int _AnoACD;
        private int _NumeradorACD;
        private int _IDEncargo;
        private int _AnoPDSP;
        private int _IDPDSP;
        private int _IDLinhaPDSP;
        private string _Descricao;
        /// <summary>
        /// Dimensao and DimensaoDescricao are separate strings; changing one does not update the
        /// other.
        /// </summary>
        private string _Dimensao;
        private string _DimensaoDescricao;
        /// <summary>
        /// Considerar is a plain flag, false until set; by itself it does not zero or exclude any
        /// of the amounts below.
        /// </summary>
        private bool _Considerar;
        /// <summary>
        /// The six decimal amounts are independent. Nothing here checks that Valor stays within
        /// ValorLimite, or that the considered values add up to anything, so any such rule has to
        /// be enforced outside this class.
        /// </summary>
        private decimal _Valor;
        private decimal _ValorCabimentado;
        private decimal _ValorLimite;
        private decimal _ValorComprometido;
        private decimal _ValorConsideradoUnidade;
        private decimal _ValorConsideradoDRH;
        /// <summary>
        /// Both dates read as DateTime.MinValue until assigned. Each is set on its own and is not
        /// updated by the ValorConsideradoUnidade or ValorConsideradoDRH setters.
        /// </summary>
        private DateTime _DataAlteracaoUnidade;
        private DateTime _DataAlteracaoDRH;

        public int AnoACD
        {    
            get { return _AnoACD; }
            set { _AnoACD = value; }
        }

        public int NumeradorACD
        {
            get { return _NumeradorACD; }
            set { _NumeradorACD = value; }
        }

        public int IDEncargo
        {
            get { return _IDEncargo; }
            set { _IDEncargo = value; }
        }

        public int AnoPDSP
        {
            get { return _AnoPDSP; }
            set { _AnoPDSP = value; }
        }

        public int IDPDSP
        {
            get { return _IDPDSP; }
            set { _IDPDSP = value; }
        }

        public int IDLinhaPDSP
        {
            get { return _IDLinhaPDSP; }
            set { _IDLinhaPDSP = value; }
        }

        public string Descricao
        {
            get { return _Descricao; }
            set { _Descricao = value; }
        }

        public string Dimensao
        {
            get { return _Dimensao; }
            set { _Dimensao = value; }
        }

        public string DimensaoDescricao
        {
            get { return _DimensaoDescricao; }
            set { _DimensaoDescricao = value; }
        }

        public bool Considerar
        {
            get { return _Considerar; }
            set { _Considerar = value; }
        }

        public decimal Valor
        {
            get { return _Valor; }
            set { _Valor = value; }
        }

        public decimal ValorCabimentado
        {
            get { return _ValorCabimentado; }
            set { _ValorCabimentado = value; }
        }

        public decimal ValorLimite
        {
            get { return _ValorLimite; }
            set { _ValorLimite = value; }
        }

        public decimal ValorComprometido
        {
            get { return _ValorComprometido; }
            set { _ValorComprometido = value; }
        }

        public decimal ValorConsideradoUnidade
        {
            get { return _ValorConsideradoUnidade; }
            set { _ValorConsideradoUnidade = value; }
        }

        public decimal ValorConsideradoDRH
        {
            get { return _ValorConsideradoDRH; }
            set { _ValorConsideradoDRH = value; }
        }

        public DateTime DataAlteracaoUnidade
        {
            get { return _DataAlteracaoUnidade; }
            set { _DataAlteracaoUnidade = value; }
        }

        public DateTime DataAlteracaoDRH
        {
            get { return _DataAlteracaoDRH; }
            set { _DataAlteracaoDRH = value; }
        }
    }
}
