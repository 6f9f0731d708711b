<%@ Page Language="C#" MasterPageFile="~/MasterPages/PortalError.Master" Title="Erro" %>
<asp:Content ID="Message" ContentPlaceHolderID="PHMessage" runat="server">
    <h1>Ocorreu um erro</h1>
    <p>Não foi possível concluir o pedido. Tente novamente mais tarde.</p>
</asp:Content>
