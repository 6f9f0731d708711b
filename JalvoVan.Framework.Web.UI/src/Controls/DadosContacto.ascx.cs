/*
 * Code-behind of the contact card. Each property reads or writes straight through to one label or
 * to the image, so a caller that sets properties by name, like the wrapper's SetControlProperty
 * calls, can fill the card without touching its controls.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Framework.Common;
using Telerik.Web.UI;
using System.Data.Objects;
using JalvoVan.Framework.ProfileManager;

namespace JalvoVan.Framework.Web.UI.Controls
{
    public partial class DadosGerais : System.Web.UI.UserControl
    {
        #region Properties
        public string Foto
        {
            get { return imgPhoto.ImageUrl; }
            set { imgPhoto.ImageUrl = value; }
        }

        public string Nome
        {
            get { return lblNome.Text; }
            set { lblNome.Text = value; }
        }

        public string Cargos
        {
            get { return lblCargos.Text; }
            set { lblCargos.Text = value; }
        }

        public string Categoria
        {
            get { return lblCategoria.Text; }
            set { lblCategoria.Text = value; }
        }

        public string NomeEntidade
        {
            get { return lblEntidades.Text; }
            set { lblEntidades.Text = value; }
        }

        /// <summary>
        /// A Label writes its text without HTML encoding, which is why the wrapper can pass a
        /// ready-made mailto anchor here.
        /// </summary>
        public string Email
        {
            get { return lblEmail.Text; }
            set { lblEmail.Text = value; }
        }

        public string Telefone
        {
            get { return lblTelefone.Text; }
            set { lblTelefone.Text = value; }
        }

        /// <summary>
        /// Write-only: it only toggles the image's Visible flag, so a hidden photo keeps its
        /// ImageUrl.
        /// </summary>
        public bool ShowFoto
        {
            set { imgPhoto.Visible = value; }
        }
        #endregion

    }
}
