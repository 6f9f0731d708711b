<%@ Application Language="C#" %>
<script runat="server">
    // As the web application does (web/App_Start): EF's missing resources are served first.
    protected void Application_Start(object sender, EventArgs e)
    {
        EntityFrameworkResources.ResourceShim.Register();
    }
</script>
