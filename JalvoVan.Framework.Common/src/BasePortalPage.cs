using System;
using System.Collections.Generic;
using System.Security.Claims;

namespace JalvoVan.Framework.Common
{
    /// <summary>
    /// The page every portal page derives from. The master pages fill it with the user's
    /// SharePoint context (login, claims, profiles) and the period; views and selectors reach it
    /// through HttpContext.Current.Handler.
    /// </summary>
    public class BasePortalPage : System.Web.UI.Page
    {
        public string CurrentUserLogin
        {
            get { return (string)ViewState["CurrentUserLogin"]; }
            set { ViewState["CurrentUserLogin"] = value; }
        }

        public string SPRequestQuerystring
        {
            get { return (string)ViewState["SPRequestQuerystring"]; }
            set { ViewState["SPRequestQuerystring"] = value; }
        }

        public List<Claim> SPClaims
        {
            get { return (List<Claim>)ViewState["SPClaims"]; }
            set { ViewState["SPClaims"] = value; }
        }

        public string SPPrimaryProfile
        {
            get { return (string)ViewState["SPPrimaryProfile"]; }
            set { ViewState["SPPrimaryProfile"] = value; }
        }

        public List<string> SPSecondaryProfiles
        {
            get { return (List<string>)ViewState["SPSecondaryProfiles"]; }
            set { ViewState["SPSecondaryProfiles"] = value; }
        }

        public int Ano
        {
            get { return ViewState["Ano"] == null ? 0 : (int)ViewState["Ano"]; }
            set { ViewState["Ano"] = value; }
        }

        public int Periodo
        {
            get { return ViewState["Periodo"] == null ? 0 : (int)ViewState["Periodo"]; }
            set { ViewState["Periodo"] = value; }
        }

        ///<summary>
        ///Verificação se já passou pela page de remote event do SP
        ///</summary>
        protected override void OnPreInit(EventArgs e)
        {
            Uri redirectUrl;
            // PreInit runs before Init, so any redirect happens before the masters read the
            // SharePoint context.
            switch (SharePointContextProvider.CheckRedirectionStatus(Context, out redirectUrl))
            {
                case RedirectionStatus.Ok:
                    break;
                case RedirectionStatus.ShouldRedirect:
                    // With endResponse true the request ends here and nothing after this runs.
                    Response.Redirect(redirectUrl.AbsoluteUri, endResponse: true);
                    break;
                case RedirectionStatus.CanNotRedirect:
                    // No redirect target can be built, so a plain message is written and the
                    // response ended.
                    Response.Write("An error occurred while processing your request.");
                    Response.End();
                    break;
            }
            base.OnPreInit(e);
        }
    }
}
