<%@ Page Language="C#" MasterPageFile="~/MasterPages/Manutencao.Master" Title="Manutenção" %>
<asp:Content ID="Message" ContentPlaceHolderID="PHMessage" runat="server">
    <h1>Portal em manutenção</h1>
    <p>O portal está em manutenção. Tente novamente mais tarde.</p>
</asp:Content>
