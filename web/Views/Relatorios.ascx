<%@ Control Language="C#" AutoEventWireup="true" Inherits="JalvoVan.Framework.Web.UI.BaseView" %>
<%-- The reports (RELATORIOS): only their list, for those with the right to them. --%>
<div class="vista" id="<%= ClientID %>">
    <% if (ShowTitle) { %><h2><%= Server.HtmlEncode(Nome) %></h2><% } %>
    <p>Não há relatórios disponíveis.</p>
</div>
