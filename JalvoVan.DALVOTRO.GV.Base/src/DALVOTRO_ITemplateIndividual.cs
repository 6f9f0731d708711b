/*
 * Builds the header and item templates that lay out a RadComboBox drop-down as fixed-width table
 * columns: IT_NIF_Nome shows two columns and IT_NE shows three. Each class keeps the ListItemType
 * given to its constructor. For Header, InstantiateIn writes static column titles. For Item, it
 * writes a table with empty labels tagged by ID. The labels are filled later, when the combo item
 * data-binds: the placeholder's DataBinding handler reaches its RadComboBoxItem through
 * NamingContainer and copies item attributes or text into the labels by ID. Any other ListItemType
 * produces an empty placeholder.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace JalvoVan.DALVOTRO.GV.Base
{
    /// <summary>
    /// Templates do NIF | Nome
    /// </summary>
    public class IT_NIF_Nome : ITemplate
    {
        /// <summary>
        /// Set once in the constructor; it decides whether InstantiateIn writes the title row or
        /// the bindable item row.
        /// </summary>
        ListItemType templateType;

        /// <summary>
        /// Templates do NIF | Nome
        /// </summary>
        /// <param name="type">Tipo de Listitem</param>
        public IT_NIF_Nome(ListItemType type)
        {
            templateType = type;
        }

        /// <summary>
        /// Instanciar o template
        /// </summary>
        /// <param name="container">Control Container</param>
        public void InstantiateIn(System.Web.UI.Control container)
        {
            PlaceHolder ph = new PlaceHolder();
            Label Item1Label = new Label();
            Label Item2Label = new Label();
            // Item_DataBinding finds the labels by these IDs through FindControl, so renaming one
            // here means renaming it there too.
            Item1Label.ID = "item1";
            Item2Label.ID = "item2";
            switch (templateType)
            {
                case ListItemType.Header:
                    // The 100px first cell matches the item row's first cell, so the titles sit
                    // above their values.
                    ph.Controls.Add(new LiteralControl("<table style='width:100%' cellspacing='0' cellpadding='2'><tr><td style='width: 100px;'>NIF</td><td>Nome</td></tr></table>"));
                    break;
                case ListItemType.Item:
                    ph.Controls.Add(new LiteralControl("<table style='width:100%' cellspacing='0' cellpadding='2'><tr><td style='width: 100px;'>"));
                    ph.Controls.Add(Item1Label);
                    ph.Controls.Add(new LiteralControl("</td><td>"));
                    ph.Controls.Add(Item2Label);
                    ph.Controls.Add(new LiteralControl("</td></tr></table>"));
                    // The values are not known when the template is instantiated, so filling the
                    // labels waits until data binding reaches this placeholder, which then arrives
                    // as the handler's sender.
                    ph.DataBinding += new EventHandler(Item_DataBinding);
                    break;
            }
            container.Controls.Add(ph);
        }

        private static void Item_DataBinding(object sender, EventArgs e)
        {
            PlaceHolder ph = (PlaceHolder)sender;
            // The cast assumes the template is instantiated inside a RadComboBoxItem; used in any
            // other container it throws.
            RadComboBoxItem container = (RadComboBoxItem)ph.NamingContainer;

            // Calling ToString here means every item must carry an NIF attribute, since a missing
            // one is null. The name comes from the item's own text, not from an attribute.
            string nif = container.Attributes["NIF"].ToString();
            string nome = container.Text;

            ((Label)ph.FindControl("item1")).Text = nif;
            ((Label)ph.FindControl("item2")).Text = nome;

        }
    }

    /// <summary>
    /// Template do NE | NC | Fornecedor
    /// </summary>
    public class IT_NE : ITemplate
    {
        ListItemType templateType;

        /// <summary>
        /// Template do NE | NC | Fornecedor
        /// </summary>
        /// <param name="type">Tipo de ListItem</param>
        public IT_NE(ListItemType type)
        {
            templateType = type;
        }

        /// <summary>
        /// Instanciar
        /// </summary>
        /// <param name="container">ControlContainer</param>
        public void InstantiateIn(System.Web.UI.Control container)
        {
            PlaceHolder ph = new PlaceHolder();
            Label Item1Label = new Label();
            Label Item2Label = new Label();
            Label Item3Label = new Label();
            Item1Label.ID = "item1";
            Item2Label.ID = "item2";
            Item3Label.ID = "item3";

            switch (templateType)
            {
                case ListItemType.Header:
                    // The 100px and 200px cells match the widths in the item row, so the three
                    // titles align with their columns.
                    ph.Controls.Add(new LiteralControl("<table style='width:100%' cellspacing='0' cellpadding='2'><tr><td style='width: 100px;'>NE</td><td style='width: 200px;'>Número de Compromisso</td><td>Fornecedor</td></tr></table>"));
                    break;
                case ListItemType.Item:
                    ph.Controls.Add(new LiteralControl("<table style='width:100%' cellspacing='0' cellpadding='2'><tr><td style='width: 100px;'>"));
                    ph.Controls.Add(Item1Label);
                    ph.Controls.Add(new LiteralControl("</td><td style='width: 200px;'>"));
                    ph.Controls.Add(Item2Label);
                    ph.Controls.Add(new LiteralControl("</td><td>"));
                    ph.Controls.Add(Item3Label);
                    ph.Controls.Add(new LiteralControl("</td></tr></table>"));
                    // The same late binding as in IT_NIF_Nome: labels are filled only once the
                    // item data-binds.
                    ph.DataBinding += new EventHandler(Item_DataBinding);
                    break;
            }
            container.Controls.Add(ph);
        }

        private static void Item_DataBinding(object sender, EventArgs e)
        {
            PlaceHolder ph = (PlaceHolder)sender;
            RadComboBoxItem container = (RadComboBoxItem)ph.NamingContainer;

            // The attributes come from ItemsRequest_DataTable in DALVOTRO_rcNotasEncomendas. A
            // missing one gives null and an empty label.
            string ne = container.Attributes["NE"];
            string nc = container.Attributes["NC"];
            string forn = container.Attributes["Forn"];

            ((Label)ph.FindControl("item1")).Text = ne;
            ((Label)ph.FindControl("item2")).Text = nc;
            ((Label)ph.FindControl("item3")).Text = forn;
        }
    }
}
