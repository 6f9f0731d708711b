/*
 * Combo box whose items are loaded on demand from DSCPV.getListCPV using the typed text. The
 * shared CommonUI helpers apply the common settings and turn the returned table into combo items.
 * IT_Generic renders the header and rows, and Codigo and Descricao read back the selection.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Telerik.Web.UI;

using JalvoVan.DALVOTRO.GV.Base;
using JalvoVan.DALVOTRO.GV.Base.DS;

namespace JalvoVan.DALVOTRO.GV.Base
{
    public class DALVOTRO_rcCPV : RadComboBox
    {
        //   Codigo     -> string 
        public string Codigo
        {
            get { return SelectedValue; }
        }

        //   Descricao -> string 
        public string Descricao
        {
            get { return Text; }
        }


        /// <summary>
        /// Construtor do Objeto 
        /// </summary>
        public DALVOTRO_rcCPV()
        {
            InitMethods();
        }

        //   Inicialização dos eventos e das configurações
        protected void InitMethods()
        {
            CommonUI commonFunctions = new CommonUI();
            //
            commonFunctions.GenericConfigurations(this);
            //
            HeaderTemplate = new IT_Generic(ListItemType.Header);
            ItemTemplate = new IT_Generic(ListItemType.Item);

            ItemsRequested += DALVOTRO_rcCPV_ItemsRequested;
        }
        //   ItemRequested Event
        private void DALVOTRO_rcCPV_ItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e)
        {
            DSCPV ds = new DSCPV();
            // Unlike the other combos, no row count is passed: the typed text is the only
            // argument. CODIGO and DESCRICAO become each item's value and text.
            DataTable dtFill = ds.getListCPV(e.Text);
            //
            new CommonUI().ItemsRequest_DataTable(this, e, dtFill, "CODIGO", "DESCRICAO", null);
        }
    }
}
