using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Telerik.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Configuration;
using System.Web.UI;
using System.Security;
using System.Security.Policy;
using JalvoVan.DALVOTRO.GV.Base.DS;
using JalvoVan.DALVOTRO.GV.Base.BE;
using JalvoVan.DALVOTRO.GV.Base;

namespace JalvoVan.DALVOTRO.GV.Base
{
    /// <summary>
    /// Caixa de escolha dos subcentros de um centro de responsabilidade
    /// </summary>
    public class DALVOTRO_rcSubCentro : RadComboBox
    {
        private string pageLogin;
        private string pagePerfil;
        private Globals.DimensoesTipoContexto contexto;
        private bool soAtivas;

		/// <summary>
        /// Obtém o código da seleção atual do subcentro
        /// </summary>
        public string Codigo
        {
            get { return SelectedValue; }
        }

        /// <summary>
        /// Obtem a descrição do subcentro
        /// </summary>
        public string Descricao
        {
            get
            {
                return this.Text;
            }
        }

        /// <summary>
        /// Obtém ou define página de login usada na pesquisa das dimensões.
        /// </summary>
        public string PageLogin
        {
            get { return pageLogin; }
            set { pageLogin = value; }
        }

        /// <summary>
        /// Obtém ou define página do perfil usada na pesquisa das dimensões.
        /// </summary>
        public string PagePerfil
        {
            get { return pagePerfil; }
            set { pagePerfil = value; }
        }

        /// <summary>
        /// Obtém ou define centro de responsabilidade
        /// </summary>
        public string CentroResponsabilidade
        {
            // Kept in ViewState rather than control state, and read back as an empty string when
            // never set, so the emptiness checks never see null.
            get { return ViewState["CentroResponsabilidade"] == null ? "" : (string)ViewState["CentroResponsabilidade"]; }
            set { ViewState["CentroResponsabilidade"] = value; }
        }

        /// <summary>
        /// Obtém ou define o contexto de utilização das dimensões marcado no controlo
        /// </summary>
        public Globals.DimensoesTipoContexto Contexto
        {
            get { return contexto; }
            set { contexto = value; }
        }

        /// <summary>
        /// Ativa a seleção de dimensões apenas ativas
        /// </summary>
        public bool SoAtivas
        {
            get
            {
                return soAtivas;
            }
            set
            {
                soAtivas = value;
            }
        }

        // -- Instance methods
        public DALVOTRO_rcSubCentro()
        {
            InitMethods();
        }

        protected void InitMethods()
        {
            // Configuration settings
            new CommonUI().GenericConfigurations(this);

            // Templates settings
            HeaderTemplate = new IT_Generic(ListItemType.Header);
            ItemTemplate = new IT_Generic(ListItemType.Item);

            // Events
            this.ItemsRequested += new RadComboBoxItemsRequestedEventHandler(DALVOTRO_rcSubCentro_ItemsRequested);
            this.Load += new EventHandler(DALVOTRO_rcSubCentro_Load);
        }

        protected override object SaveControlState()
        {
            // Slot order must match LoadControlState: 0 is the base state, then login page,
            // profile page, context and the active-only flag.
            object[] controlState = new object[5];
            controlState[0] = base.SaveControlState();
            controlState[1] = this.PageLogin;
            controlState[2] = this.PagePerfil;
            controlState[3] = this.Contexto;
            controlState[4] = this.SoAtivas;

            return controlState;
        }

        protected override void LoadControlState(object savedState)
        {
            object[] controlState = (object[])savedState;
            base.LoadControlState(controlState[0]);
            this.PageLogin = (string)controlState[1];
            this.PagePerfil = (string)controlState[2];
            // Unboxing casts require these slots to hold exactly the enum and bool written by
            // SaveControlState.
            this.Contexto = (Globals.DimensoesTipoContexto)controlState[3];
            this.SoAtivas = (bool)controlState[4];
        }

        // -- Delegates
        /// <summary>
        /// Ao carregar a página, valida a disponbilidade do controlo com base no centro de responsabilidade e no contexto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DALVOTRO_rcSubCentro_Load(object sender, EventArgs e)
        {
            // Disabled until a cost centre is chosen.
            if (String.IsNullOrEmpty(this.CentroResponsabilidade))
            {
                this.Enabled = false;
                EmptyMessage = "Deverá selecionar um centro de responsabilidade";
            }

            // An enum's ToString never returns empty, so this check does not disable the control
            // for a default context.
            if (String.IsNullOrEmpty(this.Contexto.ToString()))
            {
                this.Enabled = false;
                EmptyMessage = "O contexto de utilização do controlo não se encontra inicializado";
            }
        }

        public void Refresh()
        {
            // Clears both the selected value and the text.
            this.SelectedValue = "";
            this.Text = "";
            this.Enabled = true;
            EmptyMessage = "Insira o valor a selecionar";

            if (String.IsNullOrEmpty(this.CentroResponsabilidade))
            {
                this.Enabled = false;
                EmptyMessage = "Deverá selecionar um centro de responsabilidade";
            }
        }

        /// <summary>
        /// Sempre que existir um pedido de itens da caixa de escolha
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DALVOTRO_rcSubCentro_ItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e)
        {
            // Items load only for a chosen cost centre; otherwise the request returns with no
            // items.
            if (!String.IsNullOrEmpty(CentroResponsabilidade))
            {
                DSDimensao dsdimensao = new DSDimensao();
                // Fetches all dimensions with the "%" pattern and filters by cost centre in
                // memory. Distinct removes repeated pairs, but ToDictionary throws if one
                // sub-centre code appears with two different descriptions.
                Dictionary<string, string> data = dsdimensao.getListDimensoesBE(this.PageLogin, this.PagePerfil, "%", this.Contexto, this.SoAtivas).Where(p => p.CentroResponsabilidade == CentroResponsabilidade).Select(p => new { p.Subcentro, p.DescricaoSubcentro}).Distinct().ToDictionary(t => t.Subcentro, t => t.DescricaoSubcentro);
                // Matches typed text against either the code or the description, ignoring case.
                data = data.Where(p => p.Key.ToUpper().Contains(e.Text.ToUpper()) || p.Value.ToUpper().Contains(e.Text.ToUpper())).ToDictionary(t => t.Key, t => t.Value);

                // Column names must match the value and text field names passed to
                // ItemsRequest_DataTable.
                DataTable table = new DataTable();
                table.Columns.Add("Codigo");
                table.Columns.Add("Descricao");

                foreach (var item in data)
                {
                    table.Rows.Add(item.Key, item.Value);
                }

                CommonUI cmun = new CommonUI();
                cmun.ItemsRequest_DataTable(this, e, table, "Codigo", "Descricao", null);
            }
        }

        /// <summary>
        /// Sets the selection from a code. When no text is given, the description is looked up; if
        /// the lookup returns null the previous text stays. An empty code clears the text.
        /// </summary>
        public void setData(string value, string text)
        {
            SelectedValue = value;
            if (!String.IsNullOrEmpty(value))
            {
                if (!String.IsNullOrEmpty(text))
                    this.Text = text;
                else
                {
                    DSDimensao dsdimensao = new DSDimensao();
                    BESubcentro besubcentros = dsdimensao.getOneSubcentros(value);
                    if (besubcentros != null)
                        this.Text = besubcentros.Descricao;
                }
            }
            else this.Text = ""; 
        }
    }
}
