/*
 * Combo box of clients loaded on demand from DSCliente through the shared CommonUI helpers.
 * IT_NIF_Nome renders each row, and NIF is handed over as an extra column. Codigo is the selected
 * value, Nome the display text, and NIF comes from a fresh lookup of the whole client through
 * Item.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Telerik.Web.UI;

using JalvoVan.DALVOTRO.GV.Base;

using JalvoVan.DALVOTRO.GV.Base.BE;
using JalvoVan.DALVOTRO.GV.Base.DS;

namespace JalvoVan.DALVOTRO.GV.Base
{
    public class DALVOTRO_rcClientes : RadComboBox
    {
        //   Item -> BECliente 
        public BECliente Item
        {
            get
            {
                DSCliente ds = new DSCliente();
                // Every read creates a new data source and queries by the selected code.
                return ds.getOneClientesBE(Codigo);
            }
        }

        //   Codigo     -> string 
        public string Codigo
        {
            get { return SelectedValue; }
        }

        //   NIF -> string 
        //       (dispositivo do Cliente Externo da Facturação)
        public string NIF
        {
            // Goes through Item, so each access queries the client again.
            get { return Item.NIF; }
        }

        //   Nome -> string 
        //       (dispositivo do Cliente Interno da Requisição)
        public string Nome
        {
            get { return Text; }
        }

        
        /// <summary>
        /// Construtor do Objeto 
        /// </summary>
        public DALVOTRO_rcClientes()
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
            HeaderTemplate = new IT_NIF_Nome(ListItemType.Header);
            ItemTemplate = new IT_NIF_Nome(ListItemType.Item);

            ItemsRequested += DALVOTRO_rcClientes_ItemsRequested;
        }
        //   ItemRequested Event
        private void DALVOTRO_rcClientes_ItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e)
        {
            DSCliente ds = new DSCliente();
            // Asks for the rows already shown plus 10 more, so with 20 items shown it requests 30.
            // NIF is passed below as an extra column for the row template.
            DataTable dtFill = ds.getListClientes(e.Text, 10 + e.NumberOfItems);
            //
            new CommonUI().ItemsRequest_DataTable(this, e, dtFill, "Codigo", "Nome", new string[] { "NIF" });
        }
    }
}
