/*
 * Template for the dimensions combo that lays out each row as a code column and a description
 * column inside a table. The header template adds fixed column titles. The item template adds two
 * labels and fills them on data binding from the owning RadComboBoxItem, taking the code from its
 * value and the description from its text with the "code - " prefix removed.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Telerik.Web.UI;

namespace JalvoVan.DALVOTRO.GV.Base
{
    public class IT_Dimensoes : ITemplate
    {
        private ListItemType templateType;

        //   Construtor Objeto IT_Dimensoes
        public IT_Dimensoes(ListItemType type)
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
            // Item_DataBinding finds the labels by these IDs, so they must stay in step.
            item2.ID = "item2";
            //
            switch (templateType)
            {
                case ListItemType.Header:
                    ph.Controls.Add(new LiteralControl("<table style='width:100%' cellspacing='0' cellpadding='2'><tr><td style='width: 100px;'>Código</td><td>Descrição</td></tr></table>"));
                    break;
                case ListItemType.Item:
                    ph.Controls.Add(new LiteralControl("<table style='width:100%' cellspacing='0' cellpadding='2'><tr><td style='width: 100px;'>"));
                    ph.Controls.Add(item1);
                    ph.Controls.Add(new LiteralControl("</td><td>"));
                    ph.Controls.Add(item2);
                    ph.Controls.Add(new LiteralControl("</td></tr></table>"));
                    // Only item rows receive the handler. The header needs no data, and other
                    // ListItemType values produce an empty placeholder.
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
            // Assumes the placeholder sits directly in a RadComboBoxItem. With value "CR.SC" and
            // text "CR.SC - X/Y", the labels get "CR.SC" and "X/Y".
            RadComboBoxItem item = (RadComboBoxItem)ph.NamingContainer;
            string value = item.Value;
            string text = item.Text.Replace(value + " - ", "");
            //
            ((Label)ph.FindControl("item1")).Text = value;
            ((Label)ph.FindControl("item2")).Text = text;
        }
    }
}
