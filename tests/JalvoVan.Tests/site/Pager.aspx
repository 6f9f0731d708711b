<%@ Page Language="C#" %>
<%@ Import Namespace="System.Linq" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<script runat="server">
    // A grid of ?rows= rows, one a page, paged by UMCustomPager as a host of it does.
    protected void Grid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        Grid.DataSource = Enumerable.Range(1, int.Parse(Request.QueryString["rows"])).Select(i => new { Linha = "linha " + i }).ToList();
    }

    protected void Grid_ItemCreated(object sender, GridItemEventArgs e)
    {
        GridPagerItem pager = e.Item as GridPagerItem;
        if (pager != null)
            pager.PagerContentCell.Controls.Add(new JalvoVan.Framework.Web.UI.UMCustomPager(pager.Paging, pager.OwnerTableView, 10));
    }
</script>
<html>
<body>
    <form id="form1" runat="server">
        <telerik:RadGrid ID="Grid" runat="server" AllowPaging="true" PageSize="1" OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid_ItemCreated" />
    </form>
</body>
</html>
