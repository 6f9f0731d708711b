<%@ Control Language="C#" AutoEventWireup="true" Inherits="JalvoVan.Framework.Web.UI.Controls.DadosGerais" LinePragmas="false" %>
<div class="dados-gerais">
    <asp:Image ID="imgPhoto" runat="server" CssClass="foto" AlternateText="Fotografia" />
    <div class="dados">
        <div class="nome"><asp:Label ID="lblNome" runat="server" /></div>
        <div class="cargos"><asp:Label ID="lblCargos" runat="server" /></div>
        <div class="categoria"><asp:Label ID="lblCategoria" runat="server" /></div>
        <div class="entidades"><asp:Label ID="lblEntidades" runat="server" /></div>
        <div class="email"><asp:Label ID="lblEmail" runat="server" /></div>
        <div class="telefone"><asp:Label ID="lblTelefone" runat="server" /></div>
    </div>
</div>
