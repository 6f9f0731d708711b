/*
 * Serializable management view of a dimension: its code and description, the
 * CentroResponsabilidade and Subcentro with their descriptions, and four bool settings. Every
 * member is an unchecked get/set property over a private field, and no constructor is declared, so
 * the default one leaves strings null and flags false.
 */
using System;
using System.Web;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEGestaoDimensao
    {
        #region Attributes
        /// <summary>
        /// Dimensao is stored on its own and not built from CentroResponsabilidade and Subcentro,
        /// so setting one does not update the others.
        /// </summary>
        private string _Dimensao;
        private string _DimensaoDescricao;        
        private string _CentroResponsabilidade;
        private string _CentroResponsabilidadeDescricao;
        private string _Subcentro;
        private string _SubcentroDescricao;
        /// <summary>
        /// Ativa, RecuperaIVA, Arquivar and FatorDepreciacaoAcelerada are independent bools, each
        /// false until set.
        /// </summary>
        private bool _Ativa;
        private bool _RecuperaIVA;
        private bool _Arquivar;
        private bool _FatorDepreciacaoAcelerada;
        #endregion

        #region Properties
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

        public string CentroResponsabilidade
        {
            get { return _CentroResponsabilidade; }
            set { _CentroResponsabilidade = value; }
        }

        public string CentroResponsabilidadeDescricao
        {
            get { return _CentroResponsabilidadeDescricao; }
            set { _CentroResponsabilidadeDescricao = value; }
        }

        public string Subcentro
        {
            get { return _Subcentro; }
            set { _Subcentro = value; }
        }

        public string SubcentroDescricao
        {
            get { return _SubcentroDescricao; }
            set { _SubcentroDescricao = value; }
        }

        public bool Ativa
        {
            get { return _Ativa; }
            set { _Ativa = value; }
        }

        public bool RecuperaIVA
        {
            get { return _RecuperaIVA; }
            set { _RecuperaIVA = value; }
        }

        public bool Arquivar
        {
            get { return _Arquivar; }
            set { _Arquivar = value; }
        }

        /// <summary>
        /// FatorDepreciacaoAcelerada is a bool, so it holds only on or off, not a numeric factor.
        /// </summary>
        public bool FatorDepreciacaoAcelerada
        {
            get { return _FatorDepreciacaoAcelerada; }
            set { _FatorDepreciacaoAcelerada = value; }
        }
        #endregion
    }
}
