/*
 * Describes one proof document as a mutable serializable record: its own ID, plus AnoACD,
 * NumeradorACD, IsAditamento and IDEncargo values that share names with the neighbouring detail
 * classes. NomeFicheiro, NomeFicheiroOriginal, AnoACD, NumeradorACD and IsAditamento are the five
 * values that the IDComprovativoFinanceiroACD class packs into one string. AnoACD is int here but
 * short in that class, so it needs a cast when passed across.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable()]
    public class BEAjudasCustoPendentesParaDespesa_Detalhe_Comprovativo
    {
        private int _ID;
        private int _AnoACD;
        private int _NumeradorACD;
        private bool _IsAditamento;
        private int _IDEncargo;
        private int _IDTipoComprovativoVerbas;
        private string _DescricaoTipoComprovativoVerbas;
        /// <summary>
        /// NomeFicheiro and NomeFicheiroOriginal are kept apart, and neither is derived from the
        /// other; both are null when unset.
        /// </summary>
        private string _NomeFicheiro;
        private string _NomeFicheiroOriginal;
        /// <summary>
        /// DataAlteracao and Login are stored as given; the setters do not stamp the current time
        /// or user.
        /// </summary>
        private DateTime _DataAlteracao;
        private string _Login;
        private bool _IsDigital;
    
        public int ID
        {    
            get { return _ID; }
            set { _ID = value; }
        }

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

        public bool IsAditamento
        {    
            get { return _IsAditamento; }
            set { _IsAditamento = value; }
        }

        public int IDEncargo
        {
            get { return _IDEncargo; }
            set { _IDEncargo = value; }
        }

        public int IDTipoComprovativoVerbas
        {
            get { return _IDTipoComprovativoVerbas; }
            set { _IDTipoComprovativoVerbas = value; }
        }

        public string DescricaoTipoComprovativoVerbas
        {
            get { return _DescricaoTipoComprovativoVerbas; }
            set { _DescricaoTipoComprovativoVerbas = value; }
        }

        public string NomeFicheiro
        {
            get { return _NomeFicheiro; }
            set { _NomeFicheiro = value; }
        }

        public string NomeFicheiroOriginal
        {
            get { return _NomeFicheiroOriginal; }
            set { _NomeFicheiroOriginal = value; }
        }

        public DateTime DataAlteracao
        {
            get { return _DataAlteracao; }
            set { _DataAlteracao = value; }
        }

        public string Login
        {
            get { return _Login; }
            set { _Login = value; }
        }

        public bool IsDigital
        {
            get { return _IsDigital; }
            set { _IsDigital = value; }
        }
    }
}
