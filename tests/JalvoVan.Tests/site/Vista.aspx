<%@ Page Language="C#" Inherits="JalvoVan.Framework.Common.BasePortalPage" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="JalvoVan.Framework.DataAccess" %>
<script runat="server">
    // Hosts Vista.ascx (?view=VISTA) as a master does, the user's rights being in the session as
    // BLLPermissoes keeps them: the view at level 1 in UO and at no level (OrdemNivel null) in SEM_NIVEL.
    protected void Page_Init(object sender, EventArgs e)
    {
        CurrentUserLogin = User.Identity.Name;
        Session["ACLS_1_" + CurrentUserLogin.ToLower()] = new List<AcessosUtilizador> {
            new AcessosUtilizador { AplicacaoID = 1, FuncionalidadeID = "VISTA", VistaID = "VISTA", Login = CurrentUserLogin, PermissaoID = "CONSULTAR", EntidadeUM = "SEM_NIVEL", NomeEntidade = "" },
            new AcessosUtilizador { AplicacaoID = 1, FuncionalidadeID = "VISTA", VistaID = "VISTA", Login = CurrentUserLogin, PermissaoID = "CONSULTAR", EntidadeUM = "UO", OrdemNivel = 1, NomeEntidade = "" } };
        form1.Controls.Add(LoadControl("~/Vista.ascx"));
    }
</script>
<html><body><form id="form1" runat="server"></form></body></html>
