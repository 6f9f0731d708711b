using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Framework.Common;
using JalvoVan.Framework.DataAccess;

namespace JalvoVan.Framework.Web.UI.Controls
{
    /// <summary>
    /// The portal's left menu: the tabs the signed-in user may see and, below each, the pages of
    /// its hierarchy that the user may reach. A page of a functionality opens that functionality's
    /// view on the current page (?view=), keeping the SharePoint parameters; a page with an
    /// external URL opens that URL.
    /// </summary>
    [ToolboxData("<{0}:MenuWrapper runat=server></{0}:MenuWrapper>")]
    public class MenuWrapper : WebControl
    {
        public MenuWrapper() : base(HtmlTextWriterTag.Div)
        {
        }

        /// <summary>Language of the menu's titles; "pt" unless set.</summary>
        public string Lang
        {
            get { return this.ViewState["Lang"] == null ? "pt" : (string)this.ViewState["Lang"]; }
            set { this.ViewState["Lang"] = value; }
        }

        private BasePortalPage CurrentPage
        {
            get { return (BasePortalPage)Page; }
        }

        /// <summary>Rendered after the master has read the user's SharePoint context (Page_Init).</summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            string login = CurrentPage.CurrentUserLogin;
            if (string.IsNullOrEmpty(login))
                return;

            BLLPermissoes permissoes = new BLLPermissoes();
            List<MenuPages> permitidas = permissoes.PagesUserPermission(Configurations.AppID, Lang, login);

            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (MenuTabs tab in permissoes.TabsUserPermission(Configurations.AppID, Lang, login).Where(t => t.Visible))
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                RenderLink(writer, tab.PageTitle, tab.FuncionalidadeID, null, tab.URLExt);
                List<MenuPages> paginas = permissoes.GetMenuGetTabPagesHier(Configurations.AppID, Lang, tab.PageID)
                    .Where(p => p.Visible && permitidas.Exists(x => x.PageID == p.PageID)).ToList();
                RenderPages(writer, paginas, tab.PageID);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        private void RenderPages(HtmlTextWriter writer, List<MenuPages> paginas, int parentPageID)
        {
            List<MenuPages> filhas = paginas.Where(p => p.ParentPageID == parentPageID).OrderBy(p => p.Ordem).ToList();
            if (filhas.Count == 0)
                return;

            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (MenuPages p in filhas)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                RenderLink(writer, p.PageTitle, p.FuncionalidadeID, p.Params, p.UrlExt);
                RenderPages(writer, paginas, p.PageID);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        private void RenderLink(HtmlTextWriter writer, string titulo, string funcionalidade, string parametros, string urlExt)
        {
            string url = null;
            if (!string.IsNullOrEmpty(urlExt))
                url = urlExt;
            else if (!string.IsNullOrEmpty(funcionalidade))
                url = Page.Request.Path + "?view=" + Page.Server.UrlEncode(funcionalidade)
                    + (string.IsNullOrEmpty(parametros) ? "" : "&" + parametros) + "&" + CurrentPage.SPRequestQuerystring;

            if (url != null)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, url);
                writer.RenderBeginTag(HtmlTextWriterTag.A);
            }
            else
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.WriteEncodedText(titulo);
            writer.RenderEndTag();
        }
    }
}
