<%@ Page Language="C#" Inherits="JalvoVan.Framework.Common.BasePortalPage" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="System.Security.Claims" %>
<%@ Import Namespace="JalvoVan.Framework.Common" %>
<script runat="server">
    // Reads the SharePoint context as the master pages' CarregaContextoSharepoint does.
    protected void Page_Init(object sender, EventArgs e)
    {
        List<Claim> Claims;
        UMImpersonation imp = new UMImpersonation();
        imp.Start();
        SharePointContext ctx = SharePointContextProvider.Current.GetSharePointContext(HttpContext.Current);
        using (var userClientContext = ctx.CreateUserClientContextForSPHost(out Claims))
        {
            Profile p = ProfileHelper.GetClaimsProfile(Claims);
            CurrentUserLogin = p.Login;
            SPClaims = Claims;
            SPPrimaryProfile = p.PerfilPrimario;
            SPSecondaryProfiles = p.PerfisSecundarios;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Write("login=" + CurrentUserLogin + "|primario=" + SPPrimaryProfile + "|secundarios=" + string.Join(",", SPSecondaryProfiles)
            + "|nome=" + SPClaims.GetClaimsProfile().Nome + "|cargos=" + string.Join(",", SPClaims.GetClaimsProfile().PerfilSecundarioDesignacao));
    }
</script>
