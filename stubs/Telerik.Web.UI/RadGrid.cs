// Stand-in for Telerik's RadGrid, GridTableView, GridPagerItem and GridPagingManager
// (Telerik.Web.UI): a table of the rows of the current page, one column per field, with a pager
// row that the host fills in ItemCreated. The page's rows and the paging state are kept in view
// state, so the pager and its buttons are made again on a postback before its events are raised.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class GridNeedDataSourceEventArgs : EventArgs
    {
    }

    public delegate void GridNeedDataSourceEventHandler(object sender, GridNeedDataSourceEventArgs e);

    public class GridItemEventArgs : EventArgs
    {
        public GridItemEventArgs(GridItem item)
        {
            Item = item;
        }

        public GridItem Item { get; private set; }
    }

    public delegate void GridItemEventHandler(object sender, GridItemEventArgs e);

    public class GridItem : TableRow, INamingContainer
    {
        internal GridItem(GridTableView owner)
        {
            OwnerTableView = owner;
        }

        public GridTableView OwnerTableView { get; private set; }
    }

    /// <summary>The paging state of a table view.</summary>
    public class GridPagingManager
    {
        private readonly GridTableView tableView;

        internal GridPagingManager(GridTableView tableView)
        {
            this.tableView = tableView;
        }

        public int PageCount
        {
            get { return tableView.PageCount; }
        }

        public int CurrentPageIndex
        {
            get { return tableView.CurrentPageIndex; }
        }
    }

    /// <summary>The pager row: one cell, PagerContentCell, across every column.</summary>
    public class GridPagerItem : GridItem
    {
        internal GridPagerItem(GridTableView owner, int columns) : base(owner)
        {
            Paging = new GridPagingManager(owner);
            PagerContentCell = new TableCell();
            PagerContentCell.ColumnSpan = Math.Max(columns, 1);
            Cells.Add(PagerContentCell);
        }

        public GridPagingManager Paging { get; private set; }
        public TableCell PagerContentCell { get; private set; }
    }

    public class GridTableView : Table, INamingContainer
    {
        private readonly RadGrid owner;

        internal GridTableView(RadGrid owner)
        {
            this.owner = owner;
            // The master view is named MasterTableView in this stub, so its client IDs differ from
            // Telerik's, where this view's ID ends in ctl00.
            ID = "MasterTableView";
        }

        public int CurrentPageIndex
        {
            get { return ViewState["CurrentPageIndex"] == null ? 0 : (int)ViewState["CurrentPageIndex"]; }
            set { ViewState["CurrentPageIndex"] = value; }
        }

        public int PageCount
        {
            get { return ViewState["PageCount"] == null ? 0 : (int)ViewState["PageCount"]; }
        }

        internal bool Bound
        {
            get { return ViewState["Rows"] != null; }
        }

        /// <summary>Gets the data again (NeedDataSource) and shows the current page.</summary>
        public void Rebind()
        {
            owner.Rebind();
        }

        /// <summary>Takes the rows of the current page from the grid's data source.</summary>
        public override void DataBind()
        {
            List<object> all = new List<object>();
            object source = owner.DataSource is IListSource ? ((IListSource)owner.DataSource).GetList() : owner.DataSource;
            if (source != null)
                foreach (object row in (IEnumerable)source)
                    all.Add(row);

            // Columns here are always the public properties of the first row, written as encoded
            // text; Telerik's grid also takes declared columns and templates, which this stub
            // lacks.
            List<string> columns = new List<string>();
            if (all.Count > 0)
                foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(all[0]))
                    columns.Add(p.Name);

            int size = owner.AllowPaging ? owner.PageSize : Math.Max(all.Count, 1);
            ViewState["PageCount"] = (all.Count + size - 1) / size;
            List<string[]> rows = new List<string[]>();
            for (int i = CurrentPageIndex * size; i >= 0 && i < all.Count && i < (CurrentPageIndex + 1) * size; i++)
            {
                string[] cells = new string[columns.Count];
                for (int c = 0; c < columns.Count; c++)
                    cells[c] = Convert.ToString(DataBinder.GetPropertyValue(all[i], columns[c]));
                rows.Add(cells);
            }
            ViewState["Columns"] = columns.ToArray();
            ViewState["Rows"] = rows;
            ChildControlsCreated = false;
            EnsureChildControls();
        }

        protected override void CreateChildControls()
        {
            Rows.Clear();
            if (!Bound)
                return;
            string[] columns = (string[])ViewState["Columns"];
            TableHeaderRow header = new TableHeaderRow();
            foreach (string c in columns)
                header.Cells.Add(new TableHeaderCell { Text = c });
            Rows.Add(header);
            foreach (string[] cells in (List<string[]>)ViewState["Rows"])
            {
                GridItem item = new GridItem(this);
                foreach (string text in cells)
                    item.Cells.Add(new TableCell { Text = System.Web.HttpUtility.HtmlEncode(text) });
                Rows.Add(item);
            }
            // The pager row is only an empty cell for the ItemCreated handler to fill, whereas
            // Telerik's grid draws its own page buttons there.
            if (owner.AllowPaging)
            {
                GridPagerItem pager = new GridPagerItem(this, columns.Length);
                pager.ID = "Pager";
                pager.TableSection = TableRowSection.TableFooter;
                Rows.Add(pager);
                // ItemCreated is raised only for the pager in this stub, unlike Telerik's grid,
                // which raises it for each item it makes, header and data rows included.
                owner.OnItemCreated(new GridItemEventArgs(pager));
            }
        }
    }

    public class RadGrid : WebControl, INamingContainer
    {
        private readonly GridTableView masterTableView;

        public RadGrid() : base(HtmlTextWriterTag.Div)
        {
            PageSize = 10;
            masterTableView = new GridTableView(this);
            Controls.Add(masterTableView);
        }

        public object DataSource { get; set; }
        public bool AllowPaging { get; set; }
        public int PageSize { get; set; }

        public GridTableView MasterTableView
        {
            get { return masterTableView; }
        }

        /// <summary>Raised when the grid needs its data: on its first showing and on Rebind.</summary>
        public event GridNeedDataSourceEventHandler NeedDataSource;
        public event GridItemEventHandler ItemCreated;

        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            masterTableView.DataBind();
        }

        public void Rebind()
        {
            if (NeedDataSource != null)
                NeedDataSource(this, new GridNeedDataSourceEventArgs());
            DataBind();
        }

        internal void OnItemCreated(GridItemEventArgs e)
        {
            if (ItemCreated != null)
                ItemCreated(this, e);
        }

        protected override void OnPreRender(EventArgs e)
        {
            if (!masterTableView.Bound)
                Rebind();
            base.OnPreRender(e);
        }
    }
}
