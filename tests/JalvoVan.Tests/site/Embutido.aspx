<%@ Page Language="C#" %>
<%@ Register TagPrefix="jv" Namespace="JalvoVan.Framework.Web.UI" Assembly="JalvoVan.Framework.Web.UI" %>
<script runat="server">
    // A user control embedded in an assembly, loaded by name and given a property.
    protected void Page_Load(object sender, EventArgs e)
    {
        dados.SetControlProperty("Nome", "Nome embutido");
        Response.Write("Nome=" + dados.GetControlProperty("Nome"));
    }
</script>
<html><body><form id="form1" runat="server">
    <jv:EmbeddedUserControlLoader ID="dados" runat="server" AssemblyName="JalvoVan.Framework.Web.UI" ControlNamespace="JalvoVan.Framework.Web.UI.Controls" ControlClassName="DadosGerais" />
</form></body></html>
