/*
 * Combo box of postal codes loaded on demand from DSCodigoPostal, optionally limited to the
 * country held in CodigoPais. CodigoPais survives postbacks through control state, so it only
 * needs setting once. The shared CommonUI helpers apply common settings and turn the returned
 * table into items with CODIGO as value and DESCRICAO as text. setData fills the selection from
 * code-behind, looking up the description when none is given.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Telerik.Web.UI;

using JalvoVan.DALVOTRO.GV.Base;
using JalvoVan.DALVOTRO.GV.Base.DS;

namespace JalvoVan.DALVOTRO.GV.Base
{
    public class DALVOTRO_rcCodigosPostais : RadComboBox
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

        //   CodigoPais -> string 
        private string _codigoPais = null;
        /// <summary>
        /// Optional country filter; null or empty means the request is sent without a country.
        /// </summary>
        public string CodigoPais
        {
            get { return _codigoPais; }
            set { _codigoPais = value; }
        }


        //   Métodos mandatórios de alteração do estado da vista para persistência em qualquer página
        //   https://stackoverflow.com/questions/4987590/what-are-saveviewstate-loadviewstate-used-for-for-a-control
        #region 
        protected override Object SaveControlState()
        {
            // LoadControlState reads these by position, so the base state must stay first and
            // CodigoPais second.
            return new Object[] { base.SaveControlState(), CodigoPais };
        }
        protected override void LoadControlState(Object savedState)
        {
            Object[] state = (Object[])savedState;
            base.LoadControlState(state[0]);
            CodigoPais = (string)state[1];
        }
        #endregion

        /// <summary>
        /// Construtor do Objeto 
        /// </summary>
        public DALVOTRO_rcCodigosPostais()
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

            ItemsRequested += DALVOTRO_rcCodigosPostais_ItemsRequested;
        }
        //   ItemRequested Event
        private void DALVOTRO_rcCodigosPostais_ItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e)
        {
            string paisData = null;
            // An empty string is turned into null before it reaches the data layer.
            if (!string.IsNullOrEmpty(CodigoPais))
                paisData = CodigoPais;
            //
            DSCodigoPostal ds = new DSCodigoPostal();
            // Requests the rows already shown plus 10; for example, 10 items shown asks for 20.
            DataTable dtFill = ds.getListCodigoPostal(e.Text, 10 + e.NumberOfItems, paisData);
            //
            new CommonUI().ItemsRequest_DataTable(this, e, dtFill, "CODIGO", "DESCRICAO", null);
        }

        /// <summary>
        /// Migração de Dados para o Objeto
        /// (migra o valor do código fornecido bem como a descrição correspondente)
        /// </summary>
        /// <param name="value">Código do CÓDIGO POSTAL</param>
        /// <param name="text">Descrição do CÓDIGO POSTAL</param>
        public void setData(string value, string text)
        {
            // SelectedValue is set before any checks, so an empty value also clears the selection;
            // Text is then emptied.
            SelectedValue = value;
            if (!string.IsNullOrEmpty(value))
            {
                if (!string.IsNullOrEmpty(text))
                {
                    Text = text;
                }
                else
                {
                    DSCodigoPostal ds = new DSCodigoPostal();
                    DataTable dt = ds.getOneCodigoPostal(value);
                    // Only the first row's DESCRICAO is used. With no rows, Text keeps its
                    // previous value.
                    if (dt.Rows.Count != 0)
                    {
                        Text = dt.Rows[0]["DESCRICAO"].ToString();
                    }
                }
            }
            else
                this.Text = "";
        }
    }
}
