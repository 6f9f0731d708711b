<%@ Page Language="C#" Inherits="JalvoVan.Framework.Common.BasePortalPage" %>
<script runat="server">
    // Hosts Vista.ascx while the portal is in maintenance (EmManutencao is "S" for this page, web.config).
    protected void Page_Init(object sender, EventArgs e)
    {
        CurrentUserLogin = User.Identity.Name;
        form1.Controls.Add(LoadControl("~/Vista.ascx"));
    }
</script>
<html><body><form id="form1" runat="server"></form></body></html>
