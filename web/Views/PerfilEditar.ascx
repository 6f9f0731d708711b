<%@ Control Language="C#" AutoEventWireup="true" Inherits="JalvoVan.Framework.Web.UI.BaseView" %>
<%@ Register TagPrefix="jv" Namespace="JalvoVan.Framework.Web.UI.Controls" Assembly="JalvoVan.Framework.Web.UI" %>
<script runat="server">
    // A person's profile (PERFIL_EDITAR, a view of PERFIS, opened in a popup): the card of the
    // person whose employee number comes in ExtraParams (nmec=...), and whether editing is blocked.
    protected void Page_Load(object sender, EventArgs e)
    {
        pessoa.NMecanografico = ExtraParams["nmec"];
        pessoa.BindDados();
    }
</script>
<div class="vista" id="<%= ClientID %>">
    <% if (ShowTitle) { %><h2><%= Server.HtmlEncode(Nome) %></h2><% } %>
    <% if (EstaBloqueada(null, "EDITAR")) { %><p class="edicao">A edição de perfis está bloqueada.</p><% } %>
    <jv:DadosGeraisWrapper ID="pessoa" runat="server" ModoVisualizacao="Profile" />
</div>
