/*
 * Provides a RadComboBox that loads users on demand. Each ItemsRequested event queries active
 * users matching the typed text and appends the next page of up to ten items, with Login as the
 * value and Nome as the text. Codigo and Descricao expose the selected value and text. Shared
 * styling and IT_Generic templates are applied in the constructor.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using JalvoVan.DALVOTRO.GV.Base.DS;

namespace JalvoVan.DALVOTRO.GV.Base
{
    public class DALVOTRO_rcUtilizadores : RadComboBox
    {
        #region Acesso aos Dados


        /// <summary>
        /// Codigo do utilizador
        /// </summary>
        public string Codigo { get { return base.SelectedValue; } }

        /// <summary>
        /// Nome do utilizador
        /// </summary>
        public string Descricao { get { return this.Text; } }

        #endregion

        #region Construtor

        /// <summary>
        /// Construtor do Objecto
        /// </summary>
        public DALVOTRO_rcUtilizadores()
        {
            InitMethods();
        }

        #endregion

        #region Métodos

        protected void InitMethods()
        {
            CommonUI ccss = new CommonUI();
            //configurações básicas de visualização e propriedades
            ccss.GenericConfigurations(this);
            //templates
            this.HeaderTemplate = new IT_Generic(ListItemType.Header);
            this.ItemTemplate = new IT_Generic(ListItemType.Item);
            //adicionar handlers de metodos a este combo
            this.ItemsRequested += new RadComboBoxItemsRequestedEventHandler(DALVOTRO_rcUtilizadores_ItemsRequested);
        }

        private void DALVOTRO_rcUtilizadores_ItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e)
        {
            try
            {
                const int TPage = 10;

                var itemOffset = e.NumberOfItems;
                // endOffset marks the end of this page and is passed to the query together with
                // the search text. For example, with 20 items already shown, endOffset is 30.
                var endOffset = itemOffset + TPage;

                DSUtilizador du = new DSUtilizador();
                DataTable data = du.getDRHActiveUsers(e.Text, endOffset);

                // If fewer rows come back, the page is cut short. With 25 rows and 20 items
                // already shown, endOffset becomes 25, so rows 20–24 are added.
                if (endOffset > data.Rows.Count)
                {
                    endOffset = data.Rows.Count;
                }

                for (var i = itemOffset; i < endOffset; i++)
                {
                    this.Items.Add(new RadComboBoxItem(data.Rows[i]["Nome"].ToString(), data.Rows[i]["Login"].ToString()));
                }

                if (data.Rows.Count > 0)
                {
                    // The message shows the last position reached against the total number of rows
                    // returned, for example 1–25 of 25.
                    e.Message =
                        String.Format("Registos <b>1</b>-<b>{0}</b> de <b>{1}</b>", endOffset.ToString(), data.Rows.Count.ToString());
                }
                else
                {
                    e.Message = "Não foram encontrados registos";
                }

                this.DataBind();
            }
            catch (Exception e1)
            {
                // Any failure, such as a missing Nome or Login column, is shown in the drop-down
                // message and does not propagate.
                e.Message = "Erro ao carregar utilizadores. " + e1.Message;

            }
        }



        #endregion

    }
}
