/*
 * Serializable code-and-description pair whose DescricaoComposta builds a display label.
 */
using System;
using System.Web;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEDimensaoNaoCriadaGV
    {
        #region Atributos privados
        private string _Codigo;
        private string _Descricao;
        #endregion

        #region Propriedades
        public string Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }

        public string Descricao
        {
            get { return _Descricao; }
            set { _Descricao = value; }
        }

        public string DescricaoComposta
        {
            get {
                // CRDes starts empty, so the branch always runs: Codigo "10" and Descricao "Obras"
                // give "10 - Obras", and a null part becomes empty, giving " - Obras".
                string CRDes = "";

                if(CRDes == "")
                {
                    CRDes = this.Codigo + " - " + this.Descricao;
                }


                return CRDes; }
        }
        #endregion

    }
}
