using System.Data;
using System.Linq;
using System.Web.Security;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using JalvoVan.DALVOTRO.GV.Base.BE;
using JalvoVan.DALVOTRO.GV.Base.DS;

namespace JalvoVan.DALVOTRO.GV.Base
{
    /// <summary>
    /// Picker for movable assets. ID is the value and DESCRICAO the text, with paging in the shared
    /// helper.
    /// </summary>
    public class DALVOTRO_rcBensMoveis : RadComboBox
    {
        #region Acesso aos Dados

       
        /// <summary>
        /// Devolve o objecto do bem móvel selecionado
        /// </summary>
        public BEBensMoveis Item
        {
            get
            {                
                DSBensMoveis dx = new DSBensMoveis();
                // Each read queries by the code and keeps only the exact ID match. Returns null
                // when nothing matches or nothing is selected.
                return dx.getListBensMoveisBE(this.Codigo).FirstOrDefault(p => p.ID == this.Codigo);
            }
        }

        /// <summary>
        /// Codigo do bem móvel seleccionado
        /// </summary>
        public string Codigo { get { return base.SelectedValue; } }

        /// <summary>
        /// Descrição do bem móvel seleccionado
        /// </summary>
        public string Descricao { get { return this.Text; } }

        #endregion

        #region construtor

        /// <summary>
        /// Construtor do DALVOTRO-rcBensMoveis
        /// </summary>
        public DALVOTRO_rcBensMoveis()
        {
            InitMethods();
        }

        #endregion

        #region funcs e methods

        //Método chamado no construtor + tarde do U

        /// <summary>
        /// Definição dos métodos
        /// </summary>
        protected void InitMethods()
        {
            CommonUI ccss = new CommonUI();
            //configurações básicas de visualização e propriedades
            ccss.GenericConfigurations(this);
            //templates
            this.HeaderTemplate = new IT_Generic(ListItemType.Header);
            this.ItemTemplate = new IT_Generic(ListItemType.Item);
            //adicionar handlers de metodos a este combo
            this.ItemsRequested += new RadComboBoxItemsRequestedEventHandler(DALVOTRO_rcBensMoveis_ItemsRequested);
        }

        private void DALVOTRO_rcBensMoveis_ItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e)
        {
            DSBensMoveis dsBensMoveis = new DSBensMoveis();
            // Returns every match for the typed text. The shared helper takes the next ten from
            // the count the client already holds.
            DataTable data = dsBensMoveis.getListBensMoveis(e.Text);
            
            CommonUI ccss = new CommonUI();
            ccss.ItemsRequest_DataTable(this, e, data, "ID", "DESCRICAO", null);
        }

        #endregion

    }

}
