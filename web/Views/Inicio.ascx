<%@ Control Language="C#" AutoEventWireup="true" Inherits="JalvoVan.Framework.Web.UI.BaseView" %>
<%@ Register TagPrefix="jv" Namespace="JalvoVan.Framework.Web.UI.Controls" Assembly="JalvoVan.Framework.Web.UI" %>
<script runat="server">
    // The portal's entry view (INICIO): the signed-in user's card, from the claims of the host web.
    protected void Page_Load(object sender, EventArgs e)
    {
        cartao.Claims = CurrentPage.SPClaims;
        cartao.BindDados();
    }
</script>
<div class="vista" id="<%= ClientID %>">
    <% if (ShowTitle) { %><h2><%= Server.HtmlEncode(Nome) %></h2><% } %>
    <p class="periodo">Período: <%= CurrentPage.Ano %>/<%= CurrentPage.Periodo %></p>
    <jv:DadosGeraisWrapper ID="cartao" runat="server" ModoVisualizacao="Claims" />
</div>
