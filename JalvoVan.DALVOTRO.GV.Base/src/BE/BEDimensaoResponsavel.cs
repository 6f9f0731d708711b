/*
 * Serializable link between a dimension (CentroResponsabilidade plus Subcentro) and a responsible
 * user's login and name, with a flag for whether that responsibility comes by delegation.
 */
using System;
using System.Web;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEDimensaoResponsavel
    {
        #region Atributos privados

        private string _Dimensao_CentroResponsabilidade;
        private string _Dimensao_Subcentro;
        private string _LoginResponsavel;
        private string _Nome;
        private bool _PorDelegacao;

        #endregion

        #region Atributos públicos

        /// <summary>
        /// The public names drop the Dimensao_ prefix of their backing fields, so serializers that
        /// read fields see different names than those reading properties.
        /// </summary>
        public string CentroResponsabilidade
        {
            get { return _Dimensao_CentroResponsabilidade; }
            set { _Dimensao_CentroResponsabilidade = value; }
        }

        public string Subcentro
        {
            get { return _Dimensao_Subcentro; }
            set { _Dimensao_Subcentro = value; }
        }

        public string LoginResponsavel
        {
            get { return _LoginResponsavel; }
            set { _LoginResponsavel = value; }
        }

        public string Nome
        {
            get { return _Nome; }
            set { _Nome = value; }
        }

        /// <summary>
        /// PorDelegacao defaults to false.
        /// </summary>
        public Boolean PorDelegacao
        {
            get { return _PorDelegacao; }
            set { _PorDelegacao = value; }
        }

        #endregion
    }
}
