using System.Security.Principal;
using System.Web;
using JalvoVan.Framework.ProfileManager;

namespace JalvoVan.Framework.Common
{
    /// <summary>
    /// Lets a signed-in user act as another one. When the profile manager holds an active
    /// impersonation for the user, the rest of the request runs as the impersonated login.
    /// </summary>
    public class UMImpersonation
    {
        /// <summary>
        /// Replaces the request's user by the impersonated one; it lasts until the request ends.
        /// </summary>
        public void Start()
        {
            HttpContext context = HttpContext.Current;
            if (context.User == null || !context.User.Identity.IsAuthenticated)
                return;

            VW_SP_UserImpersonation imp = new BLLUserProfiles().GetUserImpersonation(context.User.Identity.Name);
            if (imp != null)
                context.User = new GenericPrincipal(new GenericIdentity(imp.ImpersonateUser, context.User.Identity.AuthenticationType), new string[0]);
        }
    }
}
