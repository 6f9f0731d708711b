/*
 * Serializable row of saldo data for one dimension: a DESPESA_RECEITA marker, the year, CRESP and
 * SUBCENTRO codes with their descriptions, TIPO_SUBCENTRO, CONTA_PROJECTO, several SALDO-type
 * figures and a FLAG_ENC value. Each uppercase property simply wraps a private field, and only ANO
 * is numeric.
 */
using System;
using System.Web;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEDimensaoGIAF_DadosSaldo
    {
        #region Atributos privados

        private string _DESPESA_RECEITA;
        private int _ANO;
        private string _CRESP;
        private string _DESC_CRESP;
        private string _SUBCENTRO;
        private string _DESC_SUBCENTRO;
        private string _TIPO_SUBCENTRO;
        private string _DESC_TIPO_SUBC;
        private string _CONTA_PROJECTO;
        private string _DESC_CONTA_PROJ;
        /// <summary>
        /// SALDO, SALDO_ORC, AUT_NEG and PLAF_AUT are held as strings, so any arithmetic or
        /// comparison needs the caller to parse them, and their text format, such as the decimal
        /// separator, depends on whatever filled them.
        /// </summary>
        private string _SALDO;
        private string _SALDO_ORC;
        private string _AUT_NEG;
        private string _PLAF_AUT;
        /// <summary>
        /// FLAG_ENC is a string, not a bool, so tests on it compare text.
        /// </summary>
        private string _FLAG_ENC;

        #endregion

        #region Atributos públicos

        public string DESPESA_RECEITA
        {
            get { return _DESPESA_RECEITA; }
            set { _DESPESA_RECEITA = value; }
        }
        /// <summary>
        /// ANO is an int while the BEDespesas classes use Int16 for Ano, so copying into those
        /// needs an explicit cast that overflows above 32767.
        /// </summary>
        public int ANO
        {
            get { return _ANO; }
            set { _ANO = value; }
        }
        public string CRESP
        {
            get { return _CRESP; }
            set { _CRESP = value; }
        }
        public string DESC_CRESP
        {
            get { return _DESC_CRESP; }
            set { _DESC_CRESP = value; }
        }
        public string SUBCENTRO
        {
            get { return _SUBCENTRO; }
            set { _SUBCENTRO = value; }
        }
        public string DESC_SUBCENTRO
        {
            get { return _DESC_SUBCENTRO; }
            set { _DESC_SUBCENTRO = value; }
        }
        public string TIPO_SUBCENTRO
        {
            get { return _TIPO_SUBCENTRO; }
            set { _TIPO_SUBCENTRO = value; }
        }
        public string DESC_TIPO_SUBC
        {
            get { return _DESC_TIPO_SUBC; }
            set { _DESC_TIPO_SUBC = value; }
        }
        public string CONTA_PROJECTO
        {
            get { return _CONTA_PROJECTO; }
            set { _CONTA_PROJECTO = value; }
        }
        public string DESC_CONTA_PROJ
        {
            get { return _DESC_CONTA_PROJ; }
            set { _DESC_CONTA_PROJ = value; }
        }
        public string SALDO
        {
            get { return _SALDO; }
            set { _SALDO = value; }
        }
        public string SALDO_ORC
        {
            get { return _SALDO_ORC; }
            set { _SALDO_ORC = value; }
        }
        public string AUT_NEG
        {
            get { return _AUT_NEG; }
            set { _AUT_NEG = value; }
        }
        public string PLAF_AUT
        {
            get { return _PLAF_AUT; }
            set { _PLAF_AUT = value; }
        }
        public string FLAG_ENC
        {
            get { return _FLAG_ENC; }
            set { _FLAG_ENC = value; }
        }

        #endregion

        #region Construtor
        /// <summary>
        /// The empty constructor leaves every string null and ANO at 0.
        /// </summary>
        public BEDimensaoGIAF_DadosSaldo()
        { }
        #endregion
    }
}
