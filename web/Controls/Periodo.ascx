<%@ Control Language="C#" AutoEventWireup="true" Inherits="JalvoVan.Framework.Web.UI.BaseSelectorControl" %>
<script runat="server">
    // The period selector (Configurations.SelectorControl): the year and month the portal's views
    // work on, the current ones until the user picks others.
    protected void Page_Init(object sender, EventArgs e)
    {
        for (int ano = DateTime.Today.Year; ano > DateTime.Today.Year - 5; ano--)
            ddlAno.Items.Add(ano.ToString());
        for (int mes = 1; mes <= 12; mes++)
            ddlPeriodo.Items.Add(mes.ToString());
        ddlPeriodo.SelectedValue = DateTime.Today.Month.ToString();
    }

    // Runs before the view's Page_Load: the selector sits before the view in the master.
    protected void Page_Load(object sender, EventArgs e)
    {
        CurrentPage.Ano = int.Parse(ddlAno.SelectedValue);
        CurrentPage.Periodo = int.Parse(ddlPeriodo.SelectedValue);
    }
</script>
<div class="periodo">
    <label>Ano</label> <asp:DropDownList ID="ddlAno" runat="server" AutoPostBack="true" />
    <label>Período</label> <asp:DropDownList ID="ddlPeriodo" runat="server" AutoPostBack="true" />
</div>
