/*
 * Holds one row as a plain mutable record of eight strings, without the Serializable attribute
 * that BEAno and several neighbouring records carry.
 */
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    public class BECaixa
    {
        /// <summary>
        /// Codigo and CodigoCaixa, like Descricao and DescricaoCaixa, are separate fields; setting
        /// one does not fill or check the other.
        /// </summary>
        private string _Codigo;
        private string _CodigoCaixa;
        private string _DescricaoCaixa;
        /// <summary>
        /// The tesouraria code and description are likewise independent of each other. Estado is
        /// free text, with no set of allowed values enforced here.
        /// </summary>
        private string _CodigoTesouraria;
        private string _DescricaoTesouraria;
        private string _Descricao;
        private string _CentroResponsabilidade;
        private string _Estado;

        public string Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }
        public string CodigoCaixa
        {
            get { return _CodigoCaixa; }
            set { _CodigoCaixa = value; }
        }
        public string DescricaoCaixa
        {
            get { return _DescricaoCaixa; }
            set { _DescricaoCaixa = value; }
        }
        public string CodigoTesouraria
        {
            get { return _CodigoTesouraria; }
            set { _CodigoTesouraria = value; }
        }
        public string DescricaoTesouraria
        {
            get { return _DescricaoTesouraria; }
            set { _DescricaoTesouraria = value; }
        }
        public string Descricao
        {
            get { return _Descricao; }
            set { _Descricao = value; }
        }
        public string CentroResponsabilidade
        {
            get { return _CentroResponsabilidade; }
            set { _CentroResponsabilidade = value; }
        }
        public string Estado
        {
            get { return _Estado; }
            set { _Estado = value; }
        }
    }
}
