/*
 * Builds the main portal page around one view that is loaded at run time. During Init it copies
 * the SharePoint user context into the BasePortalPage, which every cast here assumes the content
 * page derives from. For a non-empty login it then loads the period selector and chooses a view
 * from the query string, the user's first active profile or a default functionality. The view goes
 * into ViewPlaceHolder, or the blocked-functionality panel is shown instead. CarregaVista leaves
 * the application ID and view code in aj_appID and aj_view, which Page_Load reads on the first
 * request to fill in the help text, so Init must finish before Load.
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
    using JalvoVan.Framework.DataAccess;
    using System.Security.Principal;
    using JalvoVan.Framework.DataAccess.BLL;
    using System.Web.UI.HtmlControls;
    using Telerik.Web.UI;

    public class Default : System.Web.UI.MasterPage
    {
        protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder PHead;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
        protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder PHWidgets;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_HelpEspacamento;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Help;
        protected global::System.Web.UI.WebControls.Label lbAjuda;
        protected global::System.Web.UI.WebControls.PlaceHolder SelectorPlaceHolder;
        protected global::JalvoVan.Framework.Web.UI.Controls.MenuWrapper Left;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder PHLeft;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanelGlobal;
        /// <summary>
        /// Target of CarregaVista, which finds it by ID with FindControl and replaces its children
        /// with the chosen view.
        /// </summary>
        protected global::System.Web.UI.WebControls.PlaceHolder ViewPlaceHolder;
        /// <summary>
        /// Shown in place of ViewPlaceHolder when the loaded view reports itself blocked.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel pnBloqueadaInfo;
        protected global::JalvoVan.Framework.Web.UI.Controls.FuncionalidadeBloqueada bloq;
        protected global::System.Web.UI.WebControls.Label lblscr;

        #region Propriedades
        /// <summary>
        /// -1 here and an empty aj_view are sentinels for "no view loaded". CarregaVista sets both
        /// at its end, and Page_Load looks up help only when both have changed.
        /// </summary>
        private int aj_appID = -1;
        private string aj_view = "";
        #endregion

        #region Métodos Nativos
        ///<summary>
        ///Page load Initiator
        ///</summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Help is looked up only on the first request, and postbacks do not recompute the
            // label or the visibility of the two divs.
            if (!IsPostBack)
            {
                if (aj_appID != -1 && aj_view != "")
                {
                    string txtHelp = BLLAjuda.GetTextoAjuda(aj_appID, aj_view);
                    
                    lbAjuda.Text = txtHelp;
                    // Empty text hides both the help box and its spacer div so no blank help area
                    // remains, and any other text shows both.
                    if (txtHelp == "") { 
                        div_Help.Visible = false;
                        div_HelpEspacamento.Visible = false;
                    }
                    else { 
                        div_Help.Visible = true;
                        div_HelpEspacamento.Visible = true;
                    }
                }
            }
        }





        ///<summary>
        ///Método para carregar este master page
        ///</summary>
        protected void Page_Init(object s, EventArgs e)
        {
            // Must run first, because it sets CurrentUserLogin, the claims and the profiles on the
            // page, which the login check below and CarregaVista depend on.
            this.CarregaContextoSharepoint();

            // Only an empty login is sent to the permissions page here. A null login goes on to
            // CarregaPeriodo and CarregaVista, and CarregaVista then loads no view.
            if (((BasePortalPage)Page).CurrentUserLogin == string.Empty)
            {
                Configurations.RedirectToPermitionsDenied();
            }
            else
            {
                // Both run in Init on every request, postbacks included, so these controls added
                // at run time are recreated before view state is restored and their state and
                // events carry over.
                this.CarregaPeriodo();
                this.CarregaVista();
            }
        }
        #endregion Métodos/Eventos Nativos

        #region Eventos dos Controlos
        ///<summary>
        ///Evento disparado quando ocorre um erro de async
        ///</summary>
        protected void ScriptManager_AsyncPostBackError(object sender, AsyncPostBackErrorEventArgs e)
        {
            // The client gets a fixed prefix, a newline and the exception message instead of the
            // default async error text.
            RadScriptManager1.AsyncPostBackErrorMessage = "Ocorreu um erro!\n" + e.Exception.Message;
        }
        #endregion Eventos dos Controlos

        #region Métodos Privados
        ///<summary>
        ///Método para carregar o contexto Sharepoint
        ///</summary>
        private void CarregaContextoSharepoint()
        {
            List<Claim> Claims;
            // The Uri constructor throws when SPHostUrl is missing or not an absolute URI, so such
            // a request fails here before the SharePoint context is read.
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
        ///Método para carregar o Selector de Periodos
        ///</summary>
        private void CarregaPeriodo()
        {
            //só se o periodo é carregado aqui
            if (Configurations.SelectorControlAvailable)
            {
                // Looked up by ID, and if it is not found no selector is loaded.
                PlaceHolder SelectorPlaceHolder = (PlaceHolder)this.FindControl("SelectorPlaceHolder");
                if (SelectorPlaceHolder != null)
                    if (Configurations.SelectorControl != "")
                    {
                        //carrega selector de periodo e o nó de ligação
                        BaseSelectorControl bUC = (BaseSelectorControl)Page.LoadControl(Configurations.SelectorControl);

                        // Clearing first leaves exactly one selector in the placeholder.
                        SelectorPlaceHolder.Controls.Clear();
                        SelectorPlaceHolder.Controls.Add(bUC);
                    }// fim if
            }// fim if SelectorControlAvailable
            else
            {
                ((BasePortalPage)Page).Ano = 1;
                ((BasePortalPage)Page).Periodo = 1;
            }
        }

        ///<summary>
        ///Método para colocar a vista na página inicial
        ///</summary>
        private void CarregaVista()
        {
            // If the placeholder is missing or the login is null, the method loads no view and
            // aj_appID stays -1, so Page_Load shows no help.
            PlaceHolder viewPlaceHolder = (PlaceHolder)this.FindControl("ViewPlaceHolder");
            string fkView = null;

            if (viewPlaceHolder != null)
                if (((BasePortalPage)Page).CurrentUserLogin != null)
                {
                    // A request whose ASP.NET user is not authenticated goes to the permissions
                    // page even though a SharePoint login was read.
                    if (HttpContext.Current.User.Identity.IsAuthenticated)
                    {
                        // Cached active profiles for this login and application, which give the
                        // entry screen used when no view is requested.
                        List<VW_UtilizadorPerfis> lup = new BLLUtilizadorPerfis().GetPerfisUtilizadorAtivoCache(((BasePortalPage)Page).CurrentUserLogin, Configurations.AppID);
                        if (lup != null)
                        {
                            // Only the first profile is consulted, so the order of the list
                            // decides which entry screen is used.
                            if (lup.Count > 0)
                            {
                                // An explicit view wins over the entry screen.
                                fkView = Request.Params["view"] != null ? Request.QueryString["view"] : lup[0].FuncionalidadeEntradaID;
                            }
                        }
                        // With a null or empty profile list a requested view is still the one
                        // loaded, as it is the one BaseView checks.
                        if (fkView == null) fkView = Request.QueryString["view"];

                        //quando não é passado view= verifica se o utilizador tem alguma funcionalidades que possa ser utilizada como default
                        if (fkView == null)
                        {
                            // Last fallback: a default functionality for the user, where one with
                            // AplicacaoID 0 counts as none and leaves fkView null.
                            Funcionalidades funcionalidadeDefault = BLLFuncionalidades.GetFuncionalidadeDefaultCache(Configurations.AppID, "", ((BasePortalPage)Page).CurrentUserLogin);

                            if (funcionalidadeDefault != null)
                                if (funcionalidadeDefault.AplicacaoID != 0)
                                    fkView = funcionalidadeDefault.Codigo;
                        }

                        // Reached when the query string, the profiles and the default
                        // functionality all gave no view.
                        if (fkView == null)
                        {
                            Configurations.RedirectToPermitionsDenied();
                        }


                        // Resolves the view code to the row whose ViewControl holds the path that
                        // LoadControl loads below.
                        VW_FuncionalidadesEVistas fbACarregar = BLLFuncionalidades.GetView(Configurations.AppID, fkView);
                        if (fbACarregar == null) Configurations.RedirectToPermitionsDenied();

                        //URL da view a ser carregada
                        string viewName = fbACarregar.ViewControl;

                        // The cast throws InvalidCastException when the control at ViewControl
                        // does not derive from BaseView.
                        BaseView vw = (BaseView)Page.LoadControl(viewName);

                        //remove os nós e adiciona a view
                        viewPlaceHolder.Controls.Clear();

                        // A fixed ID gives the view the same control ID on every request, which
                        // matching postback events and view state to it relies on.
                        vw.ID = "_v1";
                        vw.Nome = fbACarregar.Nome;

                        viewPlaceHolder.Controls.Add(vw);

                        // The view stays in the control tree either way, and only the visibility
                        // switches between it and the blocked panel.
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

                        // Recorded for Page_Load, which fetches the help text for this application
                        // and view code.
                        aj_appID = Configurations.AppID;
                        aj_view = fkView;

                        
                    }
                    else
                    {
                        Configurations.RedirectToPermitionsDenied();
                    }
                }
        }
        #endregion Métodos Privados

    }
}
