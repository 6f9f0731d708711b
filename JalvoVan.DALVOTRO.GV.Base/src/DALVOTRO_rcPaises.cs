/*
 * Combo box of countries loaded on demand from DSPais through the shared CommonUI helpers, with
 * CODIGO as value and DESCRICAO as text. IT_Generic renders the rows. setData fills the selection
 * from code-behind and fetches the description through DSPais when no text is given.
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
    public class DALVOTRO_rcPaises : RadComboBox
    {
        //   Codigo     -> string 
        public string Codigo
        {
            get { return SelectedValue; }
        }

        //   Descrição -> string 
        public string Descricao
        {
            get { return Text; }
        }


        /// <summary>
        /// Construtor do Objeto 
        /// </summary>
        public DALVOTRO_rcPaises()
        {
            InitMethods();
        }

        //   Inicialização dos eventos e das configurações
        protected void InitMethods()
        {
            // EmptyMessage is assigned after the shared configuration runs, so it overrides any
            // prompt that call sets.
            CommonUI commonFunctions = new CommonUI();
            //
            commonFunctions.GenericConfigurations(this);
            //
            EmptyMessage = "Selecione um País";
            //
            HeaderTemplate = new IT_Generic(ListItemType.Header);
            ItemTemplate = new IT_Generic(ListItemType.Item);

            ItemsRequested += DALVOTRO_rcPaises_ItemsRequested;
        }
        //   ItemRequested Event
        private void DALVOTRO_rcPaises_ItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e)
        {
            DSPais ds = new DSPais();
            // Requests the rows already shown plus 10 more, so 0 shown asks for 10.
            DataTable dtFill = ds.getListPais(e.Text, 10 + e.NumberOfItems);
            //
            new CommonUI().ItemsRequest_DataTable(this, e, dtFill, "CODIGO", "DESCRICAO", null);
        }

        /// <summary>
        /// Migração de Dados para o Objeto
        /// (migra o valor do código fornecido bem como a descrição correspondente)
        /// </summary>
        /// <param name="value">Código dos PAÍS</param>
        /// <param name="text">Descrição dos PAÍS</param>
        public void setData(string value, string text)
        {
            // SelectedValue is set in every case. An empty value clears Text, a given text is used
            // as is, and otherwise the country is looked up, leaving Text unchanged if it is not
            // found.
            SelectedValue = value;
            if (!string.IsNullOrEmpty(value))
            {
                if (!string.IsNullOrEmpty(text))
                {
                    Text = text;
                }
                else
                {
                    DSPais ds = new DSPais();
                    BEPais be = ds.GetOnePais(value);
                    if (be != null)
                    {
                        // Shows only the description, with no code prefix.
                        Text = be.Descricao;
                    }
                }
            }
            else
                this.Text = "";
        }
    }
}
