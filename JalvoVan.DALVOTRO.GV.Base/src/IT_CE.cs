/*
 * Template used by the economic classifier combo that builds a two-column table: static titles for
 * the header, and two labels for each item. When an item is data-bound, the handler reads the
 * owning RadComboBoxItem and puts its value in the first label and its text, minus the "value - "
 * prefix, in the second.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Telerik.Web.UI;

namespace JalvoVan.DALVOTRO.GV.Base
{
    public class IT_CE : ITemplate
    {
        private ListItemType templateType;

        //   Construtor Objeto IT_CE
        public IT_CE(ListItemType type)
        {
            templateType = type;
        }

        //   Criação dos Controlos
        public void InstantiateIn(System.Web.UI.Control container)
        {
            PlaceHolder ph = new PlaceHolder();
            //
            Label item1 = new Label();
            Label item2 = new Label();
            //
            item1.ID = "item1";
            item2.ID = "item2";
            //
            switch (templateType)
            {
                case ListItemType.Header:
                    // The header is static markup and gets no binding handler.
                    ph.Controls.Add(new LiteralControl("<table style='width:100%' cellspacing='0' cellpadding='2'><tr><td style='width: 100px;'>Código</td><td>Descrição</td></tr></table>"));
                    break;
                case ListItemType.Item:
                    ph.Controls.Add(new LiteralControl("<table style='width:100%' cellspacing='0' cellpadding='2'><tr><td style='width: 100px;'>"));
                    ph.Controls.Add(item1);
                    ph.Controls.Add(new LiteralControl("</td><td>"));
                    ph.Controls.Add(item2);
                    ph.Controls.Add(new LiteralControl("</td></tr></table>"));
                    // Only item rows are bound. Any other ListItemType adds an empty placeholder.
                    ph.DataBinding += Item_DataBinding;
                    break;
            }
            //
            container.Controls.Add(ph);
        }

        //   Preenchimento da Combo Assistida
        private static void Item_DataBinding(object sender, EventArgs e)
        {
            PlaceHolder ph = (PlaceHolder)sender;
            // The placeholder's naming container must be the RadComboBoxItem. For value "A1" and
            // text "A1 - Rede", the labels show "A1" and "Rede". The IDs looked up below must
            // match the ones set in InstantiateIn.
            RadComboBoxItem item = (RadComboBoxItem)ph.NamingContainer;
            string value = item.Value;
            string text = item.Text.Replace(value + " - ", "");
            //
            ((Label)ph.FindControl("item1")).Text = value;
            ((Label)ph.FindControl("item2")).Text = text;
        }
    }
}
