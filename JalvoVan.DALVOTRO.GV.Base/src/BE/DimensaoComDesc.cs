/*
 * Serializable pair of CentroResponsabilidade and Subcentro codes with their two descriptions,
 * each a plain get/set property over a private field.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class DimensaoComDesc
    {
        #region Atributos privados
        /// <summary>
        /// No constructor is declared, so all four values start null.
        /// </summary>
        private string _CentroResponsabilidade;
        private string _Subcentro;
        private string _CentroResponsabilidadeDescricao;
        private string _SubcentroDescricao;
        #endregion

        #region Atributos públicos
        public string CentroResponsabilidade
        {
            get { return _CentroResponsabilidade; }
            set { _CentroResponsabilidade = value; }
        }

        public string Subcentro
        {
            get { return _Subcentro; }
            set { _Subcentro = value; }
        }

        /// <summary>
        /// The descriptions are stored apart; a combined label such as "Obras/Norte" comes from
        /// BEDimensao.getDescricaoFromCRDescricaoAndSubcentroDescricao, not from this class.
        /// </summary>
        public string CentroResponsabilidadeDescricao
        {
            get { return _CentroResponsabilidadeDescricao; }
            set { _CentroResponsabilidadeDescricao = value; }
        }

        public string SubcentroDescricao
        {
            get { return _SubcentroDescricao; }
            set { _SubcentroDescricao = value; }
        }
        #endregion

    }
}
