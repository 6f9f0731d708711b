using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JalvoVan.DALVOTRO.GV.Base.DS;
using JalvoVan.DALVOTRO.GV.Base.BE;
using Telerik.Web.UI;

namespace JalvoVan.DALVOTRO.GV.Base
{
    /// <summary>
    /// Picker for purchase orders. It is filtered by year, login, profile, NE id, origin and
    /// integration state, which the page sets and control state keeps.
    /// </summary>
    public class DALVOTRO_rcNotasEncomendas : RadComboBox
    {
        #region Acesso aos Dados

        /// <summary>
        ///Codigo do registo seleccionado
        /// </summary>
        public string Codigo { get { return this.SelectedValue; } }
        /// <summary>
        /// Descricao do registo seleccionado
        /// </summary>
        public string Descricao { get { return this.Text; } }

        /// <summary>
        ///Ano da NE
        /// </summary>
        public Int16 Ano { get; set; }
        /// <summary>
        /// Login na DSI
        /// </summary>
        public string Login { get; set; }
        /// <summary>
        /// Perfil na DSI
        /// </summary>
        public string Perfil { get; set; }
        /// <summary>
        /// idNE do registo
        /// </summary>
        public int idNE { get; set; }
        /// <summary>
        /// Origem da NE
        /// </summary>
        public string Origem { get; set; }
        /// <summary>
        /// Situação da NE: integrados ou não na NA
        /// </summary>
        public string Integrados { get; set; }
       
        #endregion

        #region entradas no control_state (savecontrolstate e loadcontrol state) - para propriedades passadas dinâmicamente
        /// <summary>
        /// Grava as propriedades Dinâmicas do Controlo
        /// </summary>
        /// <returns>Lista de objectos a gravar</returns>
        protected override object SaveControlState()
        {
            // The order of this array is the contract with LoadControlState. New properties are
            // appended at the end and read from the same index.
            return new object[] { base.SaveControlState(), this.Ano, this.Login, this.Perfil, this.idNE, this.Origem, this.Integrados };
        }

        /// <summary>
        /// Carrega as propriedades Dinâmicas do Controlo
        /// </summary>
        /// <param name="savedState">Lista de objectos a carregar</param>
        protected override void LoadControlState(object savedState)
        {
            object[] myState = (object[])savedState;
            base.LoadControlState(myState[0]);
            // Ano is boxed as Int16. Unboxing it as any other numeric type throws.
            this.Ano = (Int16)myState[1];
            this.Login = (string)myState[2];
            this.Perfil = (string)myState[3];
            this.idNE = (int)myState[4];
            this.Origem = (string)myState[5];
            this.Integrados = (string)myState[6];
        }
        #endregion

        #region construtor

        public DALVOTRO_rcNotasEncomendas()
        {
            InitMethods();
        }


        #endregion

        #region funcs e methods

        //Método chamado no construtor + tarde do U
        protected void InitMethods()
        {
            CommonUI ccss = new CommonUI();
            //estilos
            ccss.GenericConfigurations(this);
            //templates
            this.HeaderTemplate = new IT_NE(ListItemType.Header);
            this.ItemTemplate = new IT_NE(ListItemType.Item);
            //adicionar handlers de metodos a este combo
            this.ItemsRequested += new RadComboBoxItemsRequestedEventHandler(DALVOTRO_rcNotasEncomendas_ItemsRequested);
        }

        private void DALVOTRO_rcNotasEncomendas_ItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e)
        {
            // An empty Integrados means no filter (null). Otherwise it must be "true" or "false"
            // in any case, or bool.Parse throws.
            Nullable<bool> integr = null;

            if (!String.IsNullOrEmpty(this.Integrados))
                integr = bool.Parse(this.Integrados);

            // A null Origem is sent to the query as an empty string.
            string origem = this.Origem == null ? "" : this.Origem;

            DSNotasEncomenda ds = new DSNotasEncomenda();
            // The query returns every match for the typed text. Paging into pages of ten happens
            // in memory in ItemsRequest_DataTable.
            DataTable data = ds.getNotasEncomenda_AcessoDIM(this.Ano, this.Login, this.Perfil, this.idNE, e.Text, origem, integr);

            //actualizar controlo
            ItemsRequest_DataTable(this, e, data, "ID", "DESCRICAO", "NE", "NC", "Forn");
        }

        /// <summary>
        /// Preenche o dropdownlist a partir de um  DataTable
        /// </summary>
        /// <param name="rc">Referência do controlo BD</param>
        /// <param name="e">Evento</param>
        /// <param name="data">Data Table</param>
        /// <param name="Codigo">Campo com o código</param>
        /// <param name="Descricao">Campo com a Descrição</param>
        /// <param name="NE">Campo com o NE</param>
        /// <param name="NC">Campo com o NC</param>
        /// <param name="Forn">Campo com o Fornecedor</param>
        public void ItemsRequest_DataTable(RadComboBox rc, RadComboBoxItemsRequestedEventArgs e, System.Data.DataTable data, string Codigo, string Descricao, string NE, string NC, string Forn)
        {
            // Local version of the paging helper. It also copies the NE, NC and Forn columns into
            // item attributes, which IT_NE reads when it binds each row.
            try
            {
                const int TPage = 10;
                var itemOffset = e.NumberOfItems; //parametros relativos à paginação dos registos
                // Pages are ten rows from what the client already has. For example, with 23 rows
                // and 20 loaded, the end is cut to 23 and rows 20 to 22 are added.
                var endOffset = itemOffset + TPage;
                if (endOffset > data.Rows.Count)
                    endOffset = data.Rows.Count;

                for (var i = itemOffset; i < endOffset; i++)
                {
                    var item = new RadComboBoxItem(data.Rows[i][Descricao].ToString(), data.Rows[i][Codigo].ToString());
                    item.Attributes.Add("NE", data.Rows[i][NE].ToString());
                    item.Attributes.Add("NC", data.Rows[i][NC].ToString());
                    item.Attributes.Add("Forn", data.Rows[i][Forn].ToString());
                    rc.Items.Add(item);
                }
                // aplicar mensagem soforme se encontrou registos ou não
                if (data.Rows.Count > 0)
                {
                    // Shows how many rows are visible so far (endOffset), not the total number of
                    // matches.
                    e.Message =
                        String.Format("Número de registos visíveis: <b>{0}</b>",endOffset.ToString());
                }
                else
                {
                    e.Message = "Não foram encontrados registos";
                }
                rc.DataBind();
            }
            catch (Exception)
            {
                // Any failure, such as a column name missing from the table, keeps the items
                // already added and shows the not-found message.
                e.Message = "Não foram encontrados registos";
            }
        }


        public void setData(string value, string text)
        {
            // The list is bound only when both value and text are given, so the value can match a
            // loaded item. Otherwise only the value and text are set.
            if (value != "" && text != "")
            {
                Nullable<bool> integr = null;

                if (!String.IsNullOrEmpty(this.Integrados))
                    integr = bool.Parse(this.Integrados);

                string origem = this.Origem == null ? "" : this.Origem;

                this.DataSource = new DSNotasEncomenda().getNotasEncomenda_AcessoDIM(this.Ano, this.Login, this.Perfil, this.idNE, "", origem, integr);
                this.DataValueField = "ID";
                this.DataTextField = "DESCRICAO";
                this.DataBind();
            }

            // Value and text are always assigned, even when empty.
            this.SelectedValue = value;
            this.Text = text;
        }

        #endregion
    }
}
