<%@ Page Language="C#" MasterPageFile="~/MasterPages/Default.Master" Inherits="JalvoVan.Framework.Common.BasePortalPage" Title="Portal" %>
<%-- The portal: menu, period, help and the view asked for (?view=), else the user's entry view. Opened from the host web: ?SPHostUrl=...&SenderId=... --%>
