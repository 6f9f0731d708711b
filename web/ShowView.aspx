<%@ Page Language="C#" MasterPageFile="~/MasterPages/ShowView.Master" Inherits="JalvoVan.Framework.Common.BasePortalPage" Title="Portal" %>
<%-- One view alone: ?view=...&ano=...&periodo=... with the host web's parameters (?SPHostUrl=...). --%>
