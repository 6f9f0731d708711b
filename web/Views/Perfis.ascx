<%@ Control Language="C#" AutoEventWireup="true" Inherits="JalvoVan.Framework.Web.UI.BaseView" %>
<%@ Register TagPrefix="jv" Namespace="JalvoVan.Framework.Web.UI.Controls" Assembly="JalvoVan.Framework.Web.UI" %>
<%@ Import Namespace="JalvoVan.Framework.Common" %>
<%@ Import Namespace="JalvoVan.Framework.DataAccess" %>
<script runat="server">
    // The users' profiles (PERFIS): the user's access level, whether editing is blocked, the user's
    // card from the profile manager (by employee number) and the card of the unit the user's rights are in.
    protected string nmec;

    protected void Page_Load(object sender, EventArgs e)
    {
        nmec = new BLLUtilizadorPerfis().GetUtilizador(CurrentPage.CurrentUserLogin, Configurations.AppID).NMecanografico;
        pessoa.NMecanografico = nmec;
        pessoa.BindDados();
        unidade.CodUnidade = ACLsUtilizador[0].CodigoEntidade;
        unidade.BindDados();
    }
</script>
<div class="vista" id="<%= ClientID %>">
    <% if (ShowTitle) { %><h2><%= Server.HtmlEncode(Nome) %></h2><% } %>
    <p class="nivel">Nível de acesso: <%= Server.HtmlEncode(MaiorNivelAcesso()) %></p>
    <% if (TemPermissaoDe("EDITAR") && EstaBloqueada(null, "EDITAR")) { %><p class="edicao">A edição de perfis está bloqueada.</p><% } %>
    <p><a href="Popup.aspx?view=PERFIL_EDITAR&amp;pv=PERFIS&amp;ExtraParams=<%= Server.UrlEncode("nmec=" + nmec) %>&amp;<%= Server.HtmlEncode(CurrentPage.SPRequestQuerystring) %>" target="_blank">Perfil</a></p>
    <jv:DadosGeraisWrapper ID="pessoa" runat="server" ModoVisualizacao="Profile" />
    <jv:DadosGeraisWrapper ID="unidade" runat="server" ModoVisualizacao="Unidade" />
</div>
