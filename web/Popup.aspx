<%@ Page Language="C#" MasterPageFile="~/MasterPages/PopupDefault.Master" Inherits="JalvoVan.Framework.Common.BasePortalPage" Title="Portal" %>
<%-- A view in a popup: ?view=...&pv=<its functionality> with the host web's parameters (?SPHostUrl=...). --%>
