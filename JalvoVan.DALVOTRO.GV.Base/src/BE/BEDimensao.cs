/*
 * Serializable description of a dimension identified by a CentroResponsabilidade and Subcentro
 * pair, carrying Despesa, Receita and TransferenciasInternas flags, access and delegation details,
 * descriptions and an Ativa flag. The string constructor fills the pair by splitting a dotted
 * code, while a static helper joins two descriptions with a slash. All other values are plain
 * get/set properties with no link between them.
 */
using System;
using System.Web;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEDimensao
    {
        #region Attributes
        private string _CentroResponsabilidade;
        private string _Subcentro;
        private bool _Despesa;
        private bool _Receita;
        private bool _TransferenciasInternas;
        private string _OrigemAcesso;
        private string _Cargo;
        private string _CodigoEntidadeUtilizadorPerfil;
        private string _DelegadoPor;
        private string _DelegadoEm;
        private string _DescricaoCentroResponsabilidade;
        private string _DescricaoSubcentro;
        private string _Dimensoes;
        private string _DescricaoDimensoes;
        private bool _Ativa;
        #endregion

        #region Constructor
        /// <summary>
        /// Constroe o objeto vazio
        /// </summary>
        public BEDimensao() { }

        /// <summary>
        /// Constroe o objeto dado a_Dimensão portadora do  CentroResponsabilidade
        /// e Subcentro que identificam a mesma
        /// </summary>
        /// <param name="Dimensoes">CentroResponsabilidade.Subcentro da Dimensão</param>
        public BEDimensao(string Dimensoes)
        {            
            // Split on '.' needs at least one dot: "12.A" gives CentroResponsabilidade "12" and
            // Subcentro "A", "12.A.B" keeps only "12" and "A", while "12" alone throws
            // IndexOutOfRangeException at arrItens[1] and a null argument throws
            // NullReferenceException.
            string[] arrItens = Dimensoes.Split('.');
            CentroResponsabilidade = arrItens[0];
            // The Dimensoes property is not set here, so after this constructor it stays null even
            // though the code was passed in.
            Subcentro = arrItens[1];
        }
        #endregion

        #region Propriedades gerais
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

        public bool Despesa
        {
            get { return _Despesa; }
            set { _Despesa = value; }
        }

        public bool Receita
        {
            get { return _Receita; }
            set { _Receita = value; }
        }

        public bool TransferenciasInternas
        {
            get { return _TransferenciasInternas; }
            set { _TransferenciasInternas = value; }
        }
        #endregion

        #region Propriedades para despena gerencial
        /// <summary>
        /// OrigemAcesso through DelegadoEm are strings only; DelegadoEm is text, not a DateTime, so
        /// no date parsing happens in this class.
        /// </summary>
        public string OrigemAcesso
        {
            get { return _OrigemAcesso; }
            set { _OrigemAcesso = value; }
        }

        public string Cargo
        {
            get { return _Cargo; }
            set { _Cargo = value; }
        }

        public string CodigoEntidadeUtilizadorPerfil
        {
            get { return _CodigoEntidadeUtilizadorPerfil; }
            set { _CodigoEntidadeUtilizadorPerfil = value; }
        }

        public string DelegadoPor
        {
            get { return _DelegadoPor; }
            set { _DelegadoPor = value; }
        }

        public string DelegadoEm
        {
            get { return _DelegadoEm; }
            set { _DelegadoEm = value; }
        }
        #endregion

        public string DescricaoCentroResponsabilidade
        {
            get { return _DescricaoCentroResponsabilidade; }
            set { _DescricaoCentroResponsabilidade = value; }
        }

        public string DescricaoSubcentro
        {
            get { return _DescricaoSubcentro; }
            set { _DescricaoSubcentro = value; }
        }

        /// <summary>
        /// Setting Dimensoes does not re-split into CentroResponsabilidade and Subcentro, nor does
        /// changing those update this value; callers keep them consistent.
        /// </summary>
        public string Dimensoes
        {
            get { return _Dimensoes; }
            set { _Dimensoes = value; }
        }

        public string DescricaoDimensoes
        {
            get { return _DescricaoDimensoes; }
            set { _DescricaoDimensoes = value; }
        }

        public bool Ativa
        {
            get { return _Ativa; }
            set { _Ativa = value; }
        }

        /// <summary>
        /// Plain concatenation: ("Obras", "Norte") returns "Obras/Norte", and a null argument
        /// counts as empty, so (null, "Norte") gives "/Norte".
        /// </summary>
        public static string getDescricaoFromCRDescricaoAndSubcentroDescricao(string CentroResponsabilidadeDescricao, string SubcentroDescricao)
        {
            return CentroResponsabilidadeDescricao + "/" + SubcentroDescricao;
        }
    }
}
