/*
 * Sets up Telerik RadComboBox controls and builds form markup in ASP.NET panels.
 * GenericConfigurations sets a combo's behaviour and client handlers. ItemsRequest_DataTable then
 * answers each request for more items with the next ten rows of a DataTable, using the code column
 * as each item's value and the description column as its text. IT_Generic is an item template that
 * shows those two values as a two-column table, with labels filled from the item's Value and Text
 * during data binding. The AddControlToPanel overloads wrap one or more controls in nested div
 * markup that starts with a label span.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Text.RegularExpressions;


namespace JalvoVan.DALVOTRO.GV.Base
{
    /// <summary>
    /// Holds instance helpers for combo setup and paging, plus static panel helpers; it has no
    /// fields, so one instance can serve any number of combos.
    /// </summary>
    public class CommonUI
    {
        /********************************************************
         * 
         * COMPLEX FUNCTIONS
         * 
         ********************************************************/

        public void GenericConfigurations(RadComboBox rc)
        {
   
                    // Each selection change posts back to the server, and with CausesValidation
                    // false that postback does not run the page's validators.
                    rc.AutoPostBack = true;
                    rc.EnableVirtualScrolling = true;
                    rc.HighlightTemplatedItems = true;
                    // Load on demand is assigned here and again below; the later assignment to
                    // true is the one that stands, so the combo raises the item requests that
                    // ItemsRequest_DataTable answers page by page.
                    rc.EnableLoadOnDemand = false;
                    rc.CausesValidation = false;
                    rc.Width = new Unit("500px");
                    rc.MaxHeight = new Unit("200px");
                    // With load on demand on, the "more results" box lets the user fetch the next
                    // page, which ItemsRequest_DataTable starts at the current item count.
                    rc.ShowMoreResultsBox = true;
                    rc.EnableVirtualScrolling = true;
                    rc.EnableLoadOnDemand = true;
                    // These are names of JavaScript functions that must be defined on the page;
                    // the combo calls them on blur and on each key press.
                    rc.OnClientBlur = "OnClientBlurHandler";
                    rc.OnClientKeyPressing = "HandleKeyPress";
                    rc.EmptyMessage = "Insira o valor a selecionar";
                    rc.LoadingMessage = "Loading...";


                   
        }

        /// <summary>
        /// Appends at most one page of rows to the combo, starting after the items already loaded,
        /// and sets the status message shown under the list. Any exception, such as a missing
        /// column or a null table, is caught and replaced by the "no records" message; items added
        /// before the failure stay in the list.
        /// </summary>
        public void ItemsRequest_DataTable(RadComboBox rc, RadComboBoxItemsRequestedEventArgs e, DataTable data, string KeyCodigo, string KeyDescricao, string[] aditionalFields)
        {
            try
            {
                int pageSize = 10;
                int endOffset;
                // The number of items the combo already holds is the index of the first row to
                // add, so repeated requests walk through the table in order.
                int countTodate = e.NumberOfItems;

                // For example, with 23 rows and 20 items already shown, endOffset is 30 and is
                // clamped to 23, so rows 20 to 22 are added; if the count already reaches the row
                // total, the loop adds nothing.
                endOffset = countTodate + pageSize;
                if (endOffset > data.Rows.Count)
                {
                    endOffset = data.Rows.Count;
                }

                for (int i = countTodate; i < endOffset; i++)
                {

                    // The description column becomes the visible text and the code column the
                    // value; IT_Generic later reads these back through Text and Value.
                    RadComboBoxItem item = new RadComboBoxItem(data.Rows[i][KeyDescricao].ToString(), data.Rows[i][KeyCodigo].ToString());

                    // A null array adds no attributes; otherwise each named column is copied onto
                    // the item as an attribute keyed by the column name, and a name that is not a
                    // column throws into the catch below.
                    if (aditionalFields != null)
                    {
                        foreach (string field in aditionalFields)
                        {
                            item.Attributes.Add(field, data.Rows[i][field].ToString());
                        }
                    }

                   
                    rc.Items.Add(item);

                }
                if (data.Rows.Count > 0)
                {
                    // endOffset is the running total of loaded rows, not the size of this page, so
                    // the 23-row example reports 23.
                    e.Message = string.Format("Número de registos visíveis: <b>{0}</b>", endOffset.ToString());
                }
                else
                {
                    e.Message = "Não foram encontrados registos";
                }
                // Binding the combo raises data binding on its items, which is what runs
                // IT_Generic.Item_DataBinding to fill the template labels.
                rc.DataBind();
            }
            catch 
            {
                e.Message = "Não foram encontrados registos";
            }
        }

        /// <summary>
        /// Writes an outer control-group div, an inner input-prepend/append div, the label span,
        /// the control, and the two closing divs. Controls render in the order they are added, so
        /// the control sits between the label and the closers; lblText and lblWidth are placed into
        /// the markup exactly as given.
        /// </summary>
        public static void AddControlToPanel(Panel pnl, string lblText, string lblWidth, Control ctr)
        {
            // Start of Control Group
            pnl.Controls.Add(new LiteralControl("<div class='control-group'>"));
            pnl.Controls.Add(new LiteralControl("<div class='input-prepend input-append'>"));
            pnl.Controls.Add(new LiteralControl("<span class='add-on' style='width:" + lblWidth + ";'> " + lblText + "</span>"));
            pnl.Controls.Add(ctr);
            pnl.Controls.Add(new LiteralControl("</div>"));
            pnl.Controls.Add(new LiteralControl("</div>"));
        }

        // Método simular ao anterior, mas que permite alterar a margem
        public static void AddControlToPanel(Panel pnl, string lblText, string lblWidth, Control ctr, string marginBottom)
        {
            // Start of Control Group
            pnl.Controls.Add(new LiteralControl("<div style='margin-bottom: "+ marginBottom +"' class='control-group'>"));
            // Same markup as the first overload, except that the outer div carries an inline
            // bottom margin; marginBottom is copied as written, so it must include its unit, e.g.
            // "5px".
            pnl.Controls.Add(new LiteralControl("<div class='input-prepend input-append'>"));
            pnl.Controls.Add(new LiteralControl("<span class='add-on' style='width:" + lblWidth + ";'> " + lblText + "</span>"));
            pnl.Controls.Add(ctr);
            pnl.Controls.Add(new LiteralControl("</div>"));
            pnl.Controls.Add(new LiteralControl("</div>"));
        }

        /// <summary>
        /// Same structure as the single-control overload, with every control in the list placed
        /// inside the same group after the one label.
        /// </summary>
        public static void AddControlToPanel(Panel pnl, string lblText, string lblWidth, List<Control> lstCtr)
        {
            // Start of Control Group
            pnl.Controls.Add(new LiteralControl("<div class='control-group'>"));
            pnl.Controls.Add(new LiteralControl("<div class='input-prepend input-append'>"));
            pnl.Controls.Add(new LiteralControl("<span class='add-on' style='width:" + lblWidth + ";'> " + lblText + "</span>"));
            // The controls render in list order; an empty list still writes the label span and the
            // closing divs.
            foreach (Control ctr in lstCtr)
            {
                pnl.Controls.Add(ctr);
            }
            pnl.Controls.Add(new LiteralControl("</div>"));
            pnl.Controls.Add(new LiteralControl("</div>"));
        }

        // Método simular ao anterior, mas que permite alterar a margem
        public static void AddControlToPanel(Panel pnl, string lblText, string lblWidth, List<Control> lstCtr, string marginBottom)
        {
            // Start of Control Group
            pnl.Controls.Add(new LiteralControl("<div style='margin-bottom: " + marginBottom + "' class='control-group'>"));
            // Combines the margin variant with the list variant: the bottom margin is on the outer
            // div and the listed controls share one label.
            pnl.Controls.Add(new LiteralControl("<div class='input-prepend input-append'>"));
            pnl.Controls.Add(new LiteralControl("<span class='add-on' style='width:" + lblWidth + ";'> " + lblText + "</span>"));
            foreach (Control ctr in lstCtr)
            {
                pnl.Controls.Add(ctr);
            }
            pnl.Controls.Add(new LiteralControl("</div>"));
            pnl.Controls.Add(new LiteralControl("</div>"));
        }
    }

    /// <summary>
    /// An item template built in code: its constructor records which kind of template row it
    /// renders, and InstantiateIn builds controls for that kind.
    /// </summary>
    public class IT_Generic : ITemplate
    {
        #region Members
        /// <summary>
        /// Set once in the constructor; it chooses the switch branch each time the template is
        /// instantiated.
        /// </summary>
        private ListItemType templateType;
        #endregion

        #region Constructors
        public IT_Generic(ListItemType type)
        {
            templateType = type;
        }
        #endregion



        #region ITemplate Members

        /// <summary>
        /// The header gets fixed column headings, and each item gets a two-cell table whose labels
        /// are left empty until data binding. Any other template kind gets an empty placeholder.
        /// </summary>
        public void InstantiateIn(Control container)
        {
            switch (templateType)
            {
                case ListItemType.Header:
                    // The labels created in this branch are never added to the placeholder, so the
                    // header is only the static table of headings.
                    PlaceHolder ph = new PlaceHolder();
                    Label lblHeaderItem1 = new Label();
                    Label lblHeaderItem2 = new Label();
                    lblHeaderItem1.ID = "item1";
                    lblHeaderItem2.ID = "item2";
                    ph.Controls.Add(new LiteralControl("<table style='width:100%' cellspacing='0' cellpadding='2'>" +
                                                        "<tr>" +
                                                        "<td style='width: 100px;'>" +
                                                        "Código" +
                                                        "</td>" +
                                                        "<td>" +
                                                        "Descrição" +
                                                        "</td>" +
                                                        "</tr>" +
                                                        "</table>"));
                    container.Controls.Add(ph);
                    break;
                case ListItemType.Item:
                    PlaceHolder ph2 = new PlaceHolder();
                    Label lblItem1 = new Label();
                    Label lblItem2 = new Label();
                    // These IDs must match the FindControl lookups in Item_DataBinding, which
                    // finds the labels by ID through the placeholder.
                    lblItem1.ID = "item1";
                    lblItem2.ID = "item2";
                    ph2.Controls.Add(new LiteralControl("<table style='width:100%' cellspacing='0' cellpadding='2'>" +
                                                        "<tr>" +
                                                        "<td style='width: 100px;'>"));
                    ph2.Controls.Add(lblItem1);
                    ph2.Controls.Add(new LiteralControl("</td>" +
                                                        "<td>"));
                    ph2.Controls.Add(lblItem2);
                    ph2.Controls.Add(new LiteralControl("</td>" +
                                                        "</tr>" +
                                                        "</table>"));
                    // The item's values are not known when the template is instantiated, so the
                    // labels are filled later, when the combo's DataBind reaches each item.
                    ph2.DataBinding += new EventHandler(Item_DataBinding);
                    container.Controls.Add(ph2);
                    break;
                // Any other template kind, such as a footer, gets an empty placeholder so the
                // container still receives a control.
                default:
                    container.Controls.Add(new PlaceHolder());
                    break;
            }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Finds the RadComboBoxItem that hosts the placeholder and copies its Value into the first
        /// label and its Text into the second. The cast of NamingContainer throws if the template
        /// is used anywhere other than a RadComboBox item.
        /// </summary>
        private static void Item_DataBinding(object sender, EventArgs e)
        {
            PlaceHolder ph = (PlaceHolder)sender;
            RadComboBoxItem item = (RadComboBoxItem)ph.NamingContainer;

            // Get data from cell

            string item1 = item.Value;
            // When the items come from ItemsRequest_DataTable, Value is the code column and Text
            // the description, so the code goes into the 100px first cell under the heading
            // "Código".
            string item2 = item.Text;

            ((Label)ph.FindControl("item1")).Text = item1;
            ((Label)ph.FindControl("item2")).Text = item2;
        }
        #endregion

    }

}
