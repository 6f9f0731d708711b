using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using JalvoVan.DALVOTRO.GV.Base.DS;
using JalvoVan.DALVOTRO.GV.Base.BE;
using Telerik.Web.UI;

namespace JalvoVan.DALVOTRO.GV.Base
{
    /// <summary>
    /// Supplier picker with NIF and name columns, filled ten rows at a time as the user types.
    /// </summary>
    public class DALVOTRO_rcFornecedores : RadComboBox
    {
        #region Acesso aos Dados

        /// <summary>
        ///Devolve o objecto fornecedor selecionado
        /// </summary>
        public BEFornecedor Item
        {
            // Each read queries the database by the selected code. NIF reads Item again, so keep
            // the result when you need several fields.
            get
            {
                DSFornecedor fornecedor = new DSFornecedor();
                return fornecedor.getOneFornecedor(this.Codigo);
            }
        }

        /// <summary>
        /// Codigo do fornecedor seleccionado
        /// </summary>
        public string Codigo { get { return base.SelectedValue; } }

        /// <summary>
        /// NIF do fornecedor seleccionado
        /// </summary>
        public string NIF { get { return this.Item.NIF; } }

        /// <summary>
        /// Nome do fornecedor seleccionado
        /// </summary>
        public string Nome { get { return this.Text; } }

        #endregion

        #region construtor

        public DALVOTRO_rcFornecedores()
        {
            InitMethods();
        }

        #endregion

        #region funcs e methods

        //Método chamado no construtor + tarde do U

        /// <summary>
        ///Método chamado no construtor + tarde do U
        /// </summary>
        protected void InitMethods()
        {
            CommonUI ccss = new CommonUI();
            //configurações básicas de visualização
            ccss.GenericConfigurations(this);
            //adicionar handlers de metodos a este combo
            this.HeaderTemplate = new IT_NIF_Nome(ListItemType.Header);
            this.ItemTemplate = new IT_NIF_Nome(ListItemType.Item);
            this.ItemsRequested += new RadComboBoxItemsRequestedEventHandler(DALVOTRO_rcFornecedores_ItemsRequested);
        }

        private void DALVOTRO_rcFornecedores_ItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e)
        {
            DSFornecedor dsfornecedor = new DSFornecedor();
            // Asks for the rows the client already holds plus ten, so the next page is present.
            // For example, with 20 loaded it requests 30 and the helper adds rows 20 to 29.
            DataTable data = dsfornecedor.getListFornecedores(e.Text, 10 + e.NumberOfItems);

            CommonUI ccss = new CommonUI();
            // "NIF" is passed as an extra column. IT_NIF_Nome reads the item attribute "NIF" when
            // it binds each row.
            ccss.ItemsRequest_DataTable(this, e, data, "Codigo", "Nome", new String[] { "NIF" });
        }

        #endregion
    }
}
