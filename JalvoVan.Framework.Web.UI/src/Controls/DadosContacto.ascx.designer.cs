namespace JalvoVan.Framework.Web.UI.Controls
{
    public partial class DadosGerais
    {
        protected global::System.Web.UI.WebControls.Image imgPhoto;

        protected global::System.Web.UI.WebControls.Label lblNome;

        protected global::System.Web.UI.WebControls.Label lblCargos;

        protected global::System.Web.UI.WebControls.Label lblCategoria;

        protected global::System.Web.UI.WebControls.Label lblEntidades;

        protected global::System.Web.UI.WebControls.Label lblEmail;

        protected global::System.Web.UI.WebControls.Label lblTelefone;
    }
}
