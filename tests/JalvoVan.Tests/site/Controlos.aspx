<%@ Page Language="C#" Inherits="JalvoVan.Framework.Common.BasePortalPage" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="JalvoVan.Framework.DataAccess" %>
<%@ Import Namespace="JalvoVan.DALVOTRO.GV.Base" %>
<script runat="server">
    // Hosts the view of web/Views/ControlosOrcamento.ascx (?view=CONTROLOS_ORCAMENTO) as the masters
    // do, the user's right to it being in the session as BLLPermissoes keeps it. When the page opens,
    // ?cliente= gives the client picker a client by code, ?nif= the supplier picker a supplier by
    // NIF alone (their setData).
    private Control vista;

    protected void Page_Init(object sender, EventArgs e)
    {
        CurrentUserLogin = User.Identity.Name;
        Ano = DateTime.Today.Year;
        Session["ACLS_1_" + CurrentUserLogin.ToLower()] = new List<AcessosUtilizador> {
            new AcessosUtilizador { AplicacaoID = 1, FuncionalidadeID = "CONTROLOS_ORCAMENTO", VistaID = "CONTROLOS_ORCAMENTO", Login = CurrentUserLogin,
                PermissaoID = "CONSULTAR", EntidadeUM = "UO", OrdemNivel = 1, NomeEntidade = "" } };
        vista = LoadControl("~/ControlosOrcamento.ascx");
        vista.ID = "_v1_1";
        form1.Controls.Add(vista);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack && Request.QueryString["cliente"] != null)
            ((DALVOTRO_selClientes)vista.FindControl("selClientes")).setData(Request.QueryString["cliente"], false);
        if (!IsPostBack && Request.QueryString["nif"] != null)
            ((DALVOTRO_selFornecedores)vista.FindControl("selFornecedores")).setData("", Request.QueryString["nif"], false);
    }
</script>
<html><body><form id="form1" runat="server"><telerik:RadScriptManager ID="RadScriptManager1" runat="server" /><telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" /></form></body></html>
