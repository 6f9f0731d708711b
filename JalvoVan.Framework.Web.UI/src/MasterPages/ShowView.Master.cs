/*
 * Builds a page that shows the single view named by the view query value, with no functionality
 * parameter. Page_Init copies the SharePoint user context into the BasePortalPage, and
 * CarregaVista then stores the year and period and requires a default functionality for the user.
 * It looks up the view code, clears ViewPlaceHolder and adds the view under an application-based
 * ID, or shows the blocked panel. A missing view code, user or authentication leads to the
 * permissions page.
 */
namespace JalvoVan.Framework.Web.UI.MasterPages
{
    using System;
    using System.Security.Claims;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Hosting;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using JalvoVan.Framework.Common;
    using Microsoft.SharePoint.Client;
    using System.Security.Permissions;
    using JalvoVan.Framework.DataAccess;
    using System.Security.Principal;

    public class ShowView : System.Web.UI.MasterPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder PHead;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder PHWidgets;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanelGlobal;
        /// <summary>
        /// Receives the view that CarregaVista finds by this ID and clears before adding.
        /// </summary>
        protected global::System.Web.UI.WebControls.PlaceHolder ViewPlaceHolder;
        /// <summary>
        /// Shown in place of ViewPlaceHolder when the view is blocked.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel pnBloqueadaInfo;
        protected global::JalvoVan.Framework.Web.UI.Controls.FuncionalidadeBloqueada bloq;

        #region Métodos Privados

        ///<summary>
        ///Método para carregar o contexto Sharepoint
        ///</summary>
        private void CarregaContextoSharepoint()
        {
            List<Claim> Claims;
            // The Uri constructor throws when SPHostUrl is missing or not an absolute URI, so such
            // a request fails before the SharePoint context is read.
            Uri hostWeb = new Uri(Request.QueryString["SPHostUrl"]);

            UMImpersonation imp = new UMImpersonation();
            imp.Start();
            SharePointContext ctx = SharePointContextProvider.Current.GetSharePointContext(HttpContext.Current);
            // The claims come back through the out parameter, and the client context is disposed
            // at the end of the block while the values copied onto the page remain.
            using (var userClientContext = ctx.CreateUserClientContextForSPHost(out Claims))
            {
                Profile p = ProfileHelper.GetClaimsProfile(Claims);
                ((BasePortalPage)Page).CurrentUserLogin = p.Login;

                //guarda os valores no viewstate para serem utilizados nas ações Ajax
                ((BasePortalPage)Page).SPRequestQuerystring = "SPHostUrl=" + Server.UrlEncode(Request.QueryString["SPHostUrl"]) + "&SenderId=" + Server.UrlEncode(Request.QueryString["SenderId"]);
                ((BasePortalPage)Page).SPClaims = Claims;
                ((BasePortalPage)Page).SPPrimaryProfile = p.PerfilPrimario;
                ((BasePortalPage)Page).SPSecondaryProfiles = p.PerfisSecundarios;
            }
        }

        ///<summary>
        ///Método para colocar a vista na página inicial
        ///</summary>
        private void CarregaVista()
        {
            PlaceHolder viewPlaceHolder = (PlaceHolder)this.FindControl("ViewPlaceHolder");
            string fkView = null;

            // With no ViewPlaceHolder or a null login the method adds nothing and redirects
            // nowhere.
            if (viewPlaceHolder != null)
                if (((BasePortalPage)Page).CurrentUserLogin != null) { 
                    // Inside this branch, ano and periodo are read only while Ano is still 0. A
                    // missing value gives 0, and int.Parse throws FormatException on a non-numeric
                    // one.
                    if (HttpContext.Current.User.Identity.IsAuthenticated)
                    {
                        //guarda o ano e o período para ser utilizada nas ações Ajax
                        if (((BasePortalPage)this.Page).Ano == 0)
                        {
                            ((BasePortalPage)this.Page).Ano = (Request.QueryString["ano"] != null) ? int.Parse(Request.QueryString["ano"].ToString()) : 0;
                            ((BasePortalPage)this.Page).Periodo = (Request.QueryString["periodo"] != null) ? int.Parse(Request.QueryString["periodo"].ToString()) : 0;
                        }

                        // Only checked, never used as a view: no default functionality, or one
                        // with AplicacaoID 0, sends the user to the permissions page.
                        Funcionalidades funcionalidadeDefault = BLLFuncionalidades.GetFuncionalidadeDefaultCache(Configurations.AppID, "", ((BasePortalPage)Page).CurrentUserLogin);

                        if (funcionalidadeDefault == null) Configurations.RedirectToPermitionsDenied();
                        if (funcionalidadeDefault.AplicacaoID == 0) Configurations.RedirectToPermitionsDenied();

                        //se está presente na query string = ir diretamente para a funcionalidade
                        fkView = Request.Params["view"] != null ? Request.QueryString["view"] : "";

                       

                        // Both a missing view key and ?view= with no value give an empty string,
                        // so the method redirects and returns before the lookup.
                        if (string.IsNullOrEmpty(fkView))
                        {
                            Configurations.RedirectToPermitionsDenied();
                            return; 
                        }

                       
                        // Looked up by application and view code only, with no functionality.
                        VW_FuncionalidadesEVistas fbACarregar = BLLFuncionalidades.GetView(Configurations.AppID, fkView);
                        if (fbACarregar == null) Configurations.RedirectToPermitionsDenied();

                        //URL da view a ser carregada
                        string viewName = fbACarregar.ViewControl;
                       
                        // The cast throws InvalidCastException when the control at ViewControl
                        // does not derive from BaseView.
                        BaseView vw = (BaseView)Page.LoadControl(viewName);
                        // For example, AplicacaoID 3 gives "_v1_3", the same on each postback that
                        // resolves to that row.
                        vw.ID = "_v1_" + fbACarregar.AplicacaoID;
                        vw.Nome = fbACarregar.Nome;

                        //remove os nós e adiciona a view
                        viewPlaceHolder.Controls.Clear();
                        // Added after Clear, so the placeholder holds only this view.
                        viewPlaceHolder.Controls.Add(vw);

                        // The view stays in the tree either way, and only visibility switches
                        // between it and the blocked panel.
                        if (!vw.EstaBloqueada())
                        {
                            viewPlaceHolder.Visible = true;
                            pnBloqueadaInfo.Visible = false;
                        }
                        else
                        {
                            viewPlaceHolder.Visible = false;
                            pnBloqueadaInfo.Visible = true;
                        }
                    }
                    else
                    {
                        Configurations.RedirectToPermitionsDenied();
                    }
                }
        }
        #endregion Métodos Privados

        #region Métodos/Eventos Nativos
        ///<summary>
        ///Page load Initiator
        ///</summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }



        ///<summary>
        ///Método para carregar este master page
        ///</summary>
        protected void Page_Init(object s, EventArgs e)
        {
            // Must run first, because it sets the login, claims and profiles that the check below
            // and CarregaVista read.
            this.CarregaContextoSharepoint();

            // Only an empty login redirects here, while a null login reaches CarregaVista, which
            // then adds nothing.
            if (((BasePortalPage)Page).CurrentUserLogin == string.Empty)
            {
                Configurations.RedirectToPermitionsDenied();
            }
            else
                this.CarregaVista();
        }
        #endregion Métodos/Eventos Nativos

        #region Eventos dos Controlos
        ///<summary>
        ///Evento disparado quando ocorre um erro de async
        ///</summary>
        protected void ScriptManager_AsyncPostBackError(object sender, AsyncPostBackErrorEventArgs e)
        {
            // The client gets a fixed prefix, a newline and the exception message as the async
            // error text.
            RadScriptManager1.AsyncPostBackErrorMessage = "Ocorreu um erro!\n" + e.Exception.Message;
        }
        #endregion Eventos dos Controlos
    }
}
