<%@ Page Language="C#" Inherits="JalvoVan.Framework.Common.BasePortalPage" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Write("página carregada");
    }
</script>
