<%@ Page Language="C#" MasterPageFile="~/MasterPages/PortalError.Master" Title="Acesso negado" %>
<asp:Content ID="Message" ContentPlaceHolderID="PHMessage" runat="server">
    <h1>Acesso negado</h1>
    <p>Não tem permissão para aceder a esta página.</p>
</asp:Content>
