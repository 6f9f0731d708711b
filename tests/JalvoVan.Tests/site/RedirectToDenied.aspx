<%@ Page Language="C#" %>
<script runat="server">
    // A caller that goes on after the denial, as the master pages do.
    protected void Page_Load(object sender, EventArgs e)
    {
        JalvoVan.Framework.Common.Configurations.RedirectToPermitionsDenied();
        Response.Write("depois da recusa");
    }
</script>
