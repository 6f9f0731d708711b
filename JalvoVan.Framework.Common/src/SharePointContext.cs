using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Web;
using System.Web.Security;
using JalvoVan.Framework.ProfileManager;
using Microsoft.SharePoint.Client;

namespace JalvoVan.Framework.Common
{
    public enum RedirectionStatus
    {
        Ok,
        ShouldRedirect,
        CanNotRedirect
    }

    /// <summary>
    /// Gives the pages the context of the SharePoint host web that opened the portal. A request has
    /// one when it carries the host web (SPHostUrl) and its user has signed in.
    /// </summary>
    public class SharePointContextProvider
    {
        private static readonly SharePointContextProvider current = new SharePointContextProvider();

        public static SharePointContextProvider Current
        {
            get { return current; }
        }

        /// <summary>
        /// Ok when the request has a context. Otherwise, when the host web is known, the user is to
        /// be sent to the sign-in page, which brings them back to this request; without a host
        /// web there is nowhere to go back to.
        /// </summary>
        public static RedirectionStatus CheckRedirectionStatus(HttpContext httpContext, out Uri redirectUrl)
        {
            redirectUrl = null;
            if (Current.GetSharePointContext(httpContext) != null)
                return RedirectionStatus.Ok;
            if (SharePointContext.GetSPHostUrl(httpContext.Request) == null)
                return RedirectionStatus.CanNotRedirect;

            redirectUrl = new Uri(httpContext.Request.Url, VirtualPathUtility.ToAbsolute(FormsAuthentication.LoginUrl)
                + "?ReturnUrl=" + HttpUtility.UrlEncode(httpContext.Request.RawUrl));
            return RedirectionStatus.ShouldRedirect;
        }

        /// <summary>The context of the request's user, or null when it has none.</summary>
        public SharePointContext GetSharePointContext(HttpContext httpContext)
        {
            Uri spHostUrl = SharePointContext.GetSPHostUrl(httpContext.Request);
            if (spHostUrl == null || httpContext.User == null || !httpContext.User.Identity.IsAuthenticated)
                return null;
            return new SharePointContext(spHostUrl, httpContext.User.Identity.Name);
        }
    }

    /// <summary>
    /// The SharePoint context of one user: the host web and the user's login.
    /// </summary>
    public class SharePointContext
    {
        private readonly Uri spHostUrl;
        private readonly string login;

        internal SharePointContext(Uri spHostUrl, string login)
        {
            this.spHostUrl = spHostUrl;
            this.login = login;
        }

        internal static Uri GetSPHostUrl(HttpRequest request)
        {
            Uri spHostUrl;
            return Uri.TryCreate(request.QueryString["SPHostUrl"], UriKind.Absolute, out spHostUrl) ? spHostUrl : null;
        }

        /// <summary>
        /// Opens the host web for the user; the user's claims come from the directory profiles
        /// that the profile manager holds for SharePoint.
        /// </summary>
        public ClientContext CreateUserClientContextForSPHost(out List<Claim> claims)
        {
            BLLUserProfiles perfis = new BLLUserProfiles();
            claims = ProfileHelper.GetClaims(login, perfis.GetSharePointPrimaryProfile(login), perfis.GetSharePointSecundaryProfile(login));
            return new ClientContext(spHostUrl);
        }
    }
}
