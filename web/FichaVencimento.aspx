<%@ Page Language="C#" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="JalvoVan.ERP.DRH.ServicesWrapper" %>
<%@ Import Namespace="JalvoVan.ERP.DRH.ServicesWrapper.ServiceVencimentos" %>
<script runat="server">
    // Example caller of ReportsWrapper (no page of the program calls it): the payslip report of one contract as a PDF,
    // e.g. FichaVencimento.aspx?anoInicio=2024&mesInicio=1&anoFim=2024&mesFim=3&contrato=101&nmec=5001&nome=Ana
    protected void Page_Load(object sender, EventArgs e)
    {
        var wrapper = new ReportsWrapper(ConfigurationManager.AppSettings["DRH.Reports.UserName"], ConfigurationManager.AppSettings["DRH.Reports.Password"]);
        var contratos = new List<R_ListaContratos> { new R_ListaContratos { NContratok__BackingField = int.Parse(Request.QueryString["contrato"]),
            NMeck__BackingField = int.Parse(Request.QueryString["nmec"]), Nomek__BackingField = Request.QueryString["nome"] } };
        byte[] pdf = wrapper.GetReportFichaVencimento(int.Parse(Request.QueryString["anoInicio"]), int.Parse(Request.QueryString["mesInicio"]),
            int.Parse(Request.QueryString["anoFim"]), int.Parse(Request.QueryString["mesFim"]), contratos);
        Response.ContentType = "application/pdf";
        Response.BinaryWrite(pdf);
        Response.End();
    }
</script>
