/*
 * Holds a CentroResponsabilidade code, its description and two flags, each through a plain get/set
 * property. It adds one read-only property that joins code and description into a single text.
 * Both flags default to false until set, and the strings default to null.
 */
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    using System;

    [Serializable]
    public class BECentroResponsabilidade : IDisposable
    {
        private String _CentroResponsabilidade;
        private String _Descricao;
        private Boolean _DespesaCentralizada;
        private bool _PresidenciaEscola;

        public BECentroResponsabilidade()
        {
        }

        public void Dispose()
        {

        }

        #region Properties

        public String CentroResponsabilidade
        {
            get
            {
                return this._CentroResponsabilidade;
            }
            set
            {
                this._CentroResponsabilidade = value;
            }
        }

        public String Descricao
        {
            get
            {
                return this._Descricao;
            }
            set
            {
                this._Descricao = value;
            }
        }

        public Boolean DespesaCentralizada
        {
            get
            {
                return this._DespesaCentralizada;
            }
            set
            {
                this._DespesaCentralizada = value;
            }
        }

        public bool PresidenciaEscola
        {
            get
            {
                return this._PresidenciaEscola;
            }
            set
            {
                this._PresidenciaEscola = value;
            }
        }

        /// <summary>
        /// The text is built on every read from the two properties rather than stored, so it always
        /// follows their current values. A code of "12" with description "X" gives "12 - X". Null
        /// parts concatenate as empty, so a null Descricao gives "12 - ".
        /// </summary>
        public String CentroResponsabilidadeDescricao
        {
            get
            {
                return CentroResponsabilidade + " - " + Descricao;
            }
        }

        #endregion
    }
}
