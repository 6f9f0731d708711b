<%@ Control Language="C#" AutoEventWireup="true" Inherits="JalvoVan.Framework.Web.UI.BaseView" %>
<%@ Register TagPrefix="gv" Namespace="JalvoVan.DALVOTRO.GV.Base" Assembly="JalvoVan.DALVOTRO.GV.Base" %>
<%@ Import Namespace="JalvoVan.DALVOTRO.GV.Base" %>
<%@ Import Namespace="JalvoVan.DALVOTRO.GV.Base.BE" %>
<script runat="server">
    // The budget application's searchable combos and client/supplier pickers (CONTROLOS_ORCAMENTO),
    // each with the code it holds. Their settings are given once and kept in the controls' state:
    // the dimension combos list what the user sees as budget administrator when spending; the
    // classifiers and the funder's headings follow the project of the chosen dimension, the headings
    // also the chosen classifier, the subcentres the chosen CR. The pickers audit under the user's
    // login; the supplier picker shows the chosen supplier's rating.
    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack)
            return;
        string login = CurrentPage.CurrentUserLogin, perfil = Globals.PerfisGestaoVerbas.AdministradorGestaoVerbas.ToString();
        rcCentrosResponsabilidade.PageLogin = rcSubCentro.PageLogin = rcDimensoes.PageLogin = rcNotasEncomendas.Login = login;
        rcCentrosResponsabilidade.PagePerfil = rcSubCentro.PagePerfil = rcDimensoes.PagePerfil = rcNotasEncomendas.Perfil = perfil;
        rcCentrosResponsabilidade.Contexto = rcSubCentro.Contexto = rcDimensoes.Contexto = Globals.DimensoesTipoContexto.Despesa;
        rcNotasEncomendas.Ano = (short)CurrentPage.Ano;
        rcRubricasFacturacao.Receita = 9301;
        selClientes.UserLogin = selFornecedores.UserLogin = login;
    }

    protected void rcDimensoes_SelectedIndexChanged(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
    {
        BEDimensao dimensao = rcDimensoes.BE_Dimensao;
        BEProjeto projeto = dimensao == null ? null : rcDimensoes.Projeto;
        rcCE.EntidadeFinanciadora = rcREF.EntidadeFinanciadora = projeto == null ? null : projeto.EntidadeFinanciadoraID.ToString();
        rcREF.CentroResponsabilidade = dimensao == null ? null : dimensao.CentroResponsabilidade;
        rcREF.Subcentro = dimensao == null ? null : dimensao.Subcentro;
        rcCE.setData("", "");
        rcREF.ClassificacaoEconomica = null;
        rcREF.Refresh();
    }

    protected void rcCE_SelectedIndexChanged(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
    {
        rcREF.ClassificacaoEconomica = rcCE.Codigo;
        rcREF.Refresh();
    }

    protected void rcCentrosResponsabilidade_SelectedIndexChanged(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
    {
        rcSubCentro.CentroResponsabilidade = rcCentrosResponsabilidade.Codigo;
        rcSubCentro.Refresh();
    }
</script>
<script type="text/javascript">function radalert(m) { alert(m.replace(/<br\/?>/g, '\n')); }</script>
<div class="vista" id="<%= ClientID %>">
    <% if (ShowTitle) { %><h2><%= Server.HtmlEncode(Nome) %></h2><% } %>
    <table class="combos">
        <tr><td>Bem móvel</td><td><gv:DALVOTRO_rcBensMoveis ID="rcBensMoveis" runat="server" /></td><td class="codigo"><%: rcBensMoveis.Codigo %></td></tr>
        <tr><td>CPV</td><td><gv:DALVOTRO_rcCPV ID="rcCPV" runat="server" /></td><td class="codigo"><%: rcCPV.Codigo %></td></tr>
        <tr><td>Utilizador</td><td><gv:DALVOTRO_rcUtilizadores ID="rcUtilizadores" runat="server" /></td><td class="codigo"><%: rcUtilizadores.Codigo %></td></tr>
        <tr><td>País</td><td><gv:DALVOTRO_rcPaises ID="rcPaises" runat="server" /></td><td class="codigo"><%: rcPaises.Codigo %></td></tr>
        <tr><td>Código postal</td><td><gv:DALVOTRO_rcCodigosPostais ID="rcCodigosPostais" runat="server" /></td><td class="codigo"><%: rcCodigosPostais.Codigo %></td></tr>
        <tr><td>Cliente</td><td><gv:DALVOTRO_rcClientes ID="rcClientes" runat="server" /></td><td class="codigo"><%: rcClientes.Codigo %></td></tr>
        <tr><td>Fornecedor</td><td><gv:DALVOTRO_rcFornecedores ID="rcFornecedores" runat="server" /></td><td class="codigo"><%: rcFornecedores.Codigo %></td></tr>
        <tr><td>Centro de responsabilidade</td><td><gv:DALVOTRO_rcCentrosResponsabilidade ID="rcCentrosResponsabilidade" runat="server" OnSelectedIndexChanged="rcCentrosResponsabilidade_SelectedIndexChanged" /></td><td class="codigo"><%: rcCentrosResponsabilidade.Codigo %></td></tr>
        <tr><td>Subcentro</td><td><gv:DALVOTRO_rcSubCentro ID="rcSubCentro" runat="server" /></td><td class="codigo"><%: rcSubCentro.Codigo %></td></tr>
        <tr><td>Dimensão</td><td><gv:DALVOTRO_rcDimensoes ID="rcDimensoes" runat="server" OnSelectedIndexChanged="rcDimensoes_SelectedIndexChanged" /></td><td class="codigo"><%: rcDimensoes.Codigo %></td></tr>
        <tr><td>Classificador económico</td><td><gv:DALVOTRO_rcCE ID="rcCE" runat="server" OnSelectedIndexChanged="rcCE_SelectedIndexChanged" /></td><td class="codigo"><%: rcCE.Codigo %></td></tr>
        <tr><td>Rubrica da entidade financiadora</td><td><gv:DALVOTRO_rcREF ID="rcREF" runat="server" /></td><td class="codigo"><%: rcREF.Codigo %></td></tr>
        <tr><td>Nota de encomenda</td><td><gv:DALVOTRO_rcNotasEncomendas ID="rcNotasEncomendas" runat="server" /></td><td class="codigo"><%: rcNotasEncomendas.Codigo %></td></tr>
        <tr><td>Rubrica de faturação</td><td><gv:DALVOTRO_rcRubricasFacturacao ID="rcRubricasFacturacao" runat="server" /></td><td class="codigo"><%: rcRubricasFacturacao.Codigo %></td></tr>
    </table>
    <gv:DALVOTRO_selClientes ID="selClientes" runat="server" VerAdicionar="true" VerAlterarMorada="true" VerClear="true" />
    <p class="selecionado">Cliente: <%: selClientes.Cliente == null ? "" : selClientes.Cliente.CODIGO %></p>
    <gv:DALVOTRO_selFornecedores ID="selFornecedores" runat="server" VerAdicionar="true" VerAlterarMorada="true" VerClear="true" VerAvaliacaoFornecedor="true" />
    <p class="selecionado">Fornecedor: <%: selFornecedores.Fornecedor == null ? "" : selFornecedores.Fornecedor.CODIGO %></p>
</div>
