<%@ Control Language="C#" Inherits="JalvoVan.Framework.Web.UI.BaseView" %>
<%-- A view that shows what BaseView gives it: the user's highest access level and an extra parameter. --%>
nivel=<%= MaiorNivelAcesso() %>|extra=<%= ExtraParams["q"] %>
