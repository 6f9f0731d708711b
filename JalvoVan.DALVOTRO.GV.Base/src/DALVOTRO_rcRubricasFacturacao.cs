using System;
using System.Data;
using System.Web.Security;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using JalvoVan.DALVOTRO.GV.Base.BE;
using JalvoVan.DALVOTRO.GV.Base.DS;

namespace JalvoVan.DALVOTRO.GV.Base
{
    /// <summary>
    /// Picker for billing headings of one revenue type (Receita). Receita is kept in control state
    /// for the callbacks.
    /// </summary>
    public class DALVOTRO_rcRubricasFacturacao : RadComboBox
    {
        #region Acesso aos Dados


        /// <summary>
        /// Codigo da RubricaFaturacao seleccionada
        /// </summary>
        public string Codigo { get { return base.SelectedValue; } }

        /// <summary>
        /// Descrição da rubrica seleccionada
        /// </summary>
        public string Descricao { get { return this.Text; } }

        /// <summary>
        /// objecto da rubrica selecionada
        /// </summary>
        public BERubricaFaturacao RubricaFaturacao
        {
            get
            {
                DSRubricasFaturacao rs = new DSRubricasFaturacao();
                // Each read queries the database. SelectedValue must parse as an int, so with no
                // selection int.Parse throws.
                return rs.getRubricasFacturacao(this.Receita, int.Parse(this.SelectedValue));
            }            
        }

        /// <summary>
        /// Tipo de Receita para pesquisar
        /// </summary>
        public int Receita { get; set; }

        #endregion

        #region entradas no control_state (savecontrolstate e loadcontrol state) - para propriedades passadas dinâmicamente
        /// <summary>
        /// Grava as propriedades Dinâmicas do Controlo
        /// </summary>
        /// <returns>Lista de objectos a gravar</returns>
        protected override object SaveControlState()
        {
            // Slot 0 is the base state and slot 1 is Receita. Keep this order in LoadControlState.
            return new object[] { base.SaveControlState(), this.Receita  };
        }

        /// <summary>
        /// Carrega as propriedades Dinâmicas do Controlo
        /// </summary>
        /// <param name="savedState">Lista de objectos a carregar</param>
        protected override void LoadControlState(object savedState)
        {
            object[] myState = (Object[])savedState;
            base.LoadControlState(myState[0]);
            // Receita is boxed as int. Unboxing it as another type throws.
            this.Receita = (Int32)myState[1];
        }
        #endregion

        #region Construtor

        /// <summary>
        /// Construtor do Objecto
        /// </summary>
        public DALVOTRO_rcRubricasFacturacao()
        {
            InitMethods();
        }

        #endregion

        #region Metodos

        protected void InitMethods()
        {
            CommonUI ccss = new CommonUI();
            //configurações básicas de visualização e propriedades
            ccss.GenericConfigurations(this);
            //templates
            this.HeaderTemplate = new IT_Generic(ListItemType.Header);
            this.ItemTemplate = new IT_Generic(ListItemType.Item);
            //adicionar handlers de metodos a este combo
            this.ItemsRequested += new RadComboBoxItemsRequestedEventHandler(DALVOTRO_rcRubricasFacturacao_ItemsRequested);
        }

        private void DALVOTRO_rcRubricasFacturacao_ItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e)
        {
            DSRubricasFaturacao dsRF = new DSRubricasFaturacao();
            // Receita limits the search to one revenue type. It must already be set when the
            // callback runs, which control state provides.
            DataTable data = dsRF.getListRubricasFacturacao(e.Text, this.Receita);
            CommonUI ccss = new CommonUI();
            ccss.ItemsRequest_DataTable(this, e, data, "Codigo", "Descricao", null);
        }


        public void setData(string value, string text)
        {

            // The value is always assigned. When it is empty, the current text is left unchanged.
            this.SelectedValue = value;
            if (!String.IsNullOrEmpty(value))
            {
                if (!String.IsNullOrEmpty(text))
                    this.Text = text;
                else
                {
                    // With no text, the value must be numeric or Int32.Parse throws. An unknown
                    // heading leaves the text as it was.
                    BERubricaFaturacao rub = new DSRubricasFaturacao().getRubricasFacturacao(this.Receita, Int32.Parse(value));

                    if (rub != null)
                        this.Text = rub.Descricao;
                }
            }
            

        }
        #endregion

    }
}
