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
    /// Type-ahead picker for responsibility centres. The settings the page assigns at run time are
    /// kept in control state, so they survive postbacks even when view state is off.
    /// </summary>
    public class DALVOTRO_rcCentrosResponsabilidade : RadComboBox
    {
        #region Acesso aos Dados

        /// <summary>
        /// Codigo do centro de Responsabilidade seleccionado
        /// </summary>
        public string Codigo { get { return base.SelectedValue; } }

        /// <summary>
        /// Descrição do centro de Responsabilidade seleccionado
        /// </summary>
        public string Descricao { get { return this.Text; } }

        /// <summary>
        /// página de login
        /// </summary>
        public string PageLogin { get; set; }

        /// <summary>
        /// página de perfil
        /// </summary>
        public string PagePerfil { get; set; }

        /// <summary>
        /// variável para limitar os centros de responsabilidade visíveis
        /// </summary>
        public Globals.DimensoesTipoContexto Contexto { get; set; }

        /// <summary>
        /// Utilizado no dimRegisto do módulo DIM para ou não mostrar os Centros de Responsabilidade Provisórios
        /// </summary>
        public bool SoAtivas { get; set; }

        #endregion

        #region construtor

        public DALVOTRO_rcCentrosResponsabilidade()
        {
            InitMethods();
        }


        #endregion

        #region entradas no control_state (savecontrolstate e loadcontrol state) - para propriedades passadas dinâmicamente
        /// <summary>
        /// Grava as propriedades Dinâmicas do Controlo
        /// </summary>
        /// <returns>Lista de objectos a gravar</returns>
        protected override object SaveControlState()
        {
            // The order of this array is the contract with LoadControlState: slot 0 is the base
            // state, then login, profile, context and the active-only flag. A new property must be
            // appended here and read from the same index there.
            return new object[] { base.SaveControlState(), this.PageLogin, this.PagePerfil, this.Contexto, this.SoAtivas };
        }

        /// <summary>
        /// Carrega as propriedades Dinâmicas do Controlo
        /// </summary>
        /// <param name="savedState">Lista de objectos a carregar</param>
        protected override void LoadControlState(object savedState)
        {
            object[] myState = (object[])savedState;
            // The base state is restored from slot 0 first, so the order matches SaveControlState.
            base.LoadControlState(myState[0]);
            this.PageLogin = (string)myState[1];
            this.PagePerfil = (string)myState[2];
            // These casts are unchecked. State saved with a different layout throws
            // InvalidCastException or IndexOutOfRangeException.
            this.Contexto = (Globals.DimensoesTipoContexto)myState[3];
            this.SoAtivas = (bool)myState[4];
        }
        #endregion

        #region funcs e methods

        //Método chamado no construtor + tarde do U
        /// <summary>
        /// configuração dos métodos
        /// </summary>
        protected void InitMethods()
        {
            CommonUI ccss = new CommonUI();
            //estilos
            ccss.GenericConfigurations(this);
            //templates
            this.HeaderTemplate = new IT_Generic(ListItemType.Header);
            // The templates are set in the constructor so they exist before the items are created
            // on the callback.
            this.ItemTemplate = new IT_Generic(ListItemType.Item);
            //adicionar handlers de metodos a este combo
            this.ItemsRequested += new RadComboBoxItemsRequestedEventHandler(DALVOTRO_rcCentrosResponsabilidade_ItemsRequested);
            this.Load += new EventHandler(this.DALVOTRO_rcCentrosResponsabilidade_Load);
        }

        private void DALVOTRO_rcCentrosResponsabilidade_Load(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(this.Contexto.ToString()))
            {
                this.Enabled = false;
                this.EmptyMessage = "O contexto de utilização do controlo não se encontra inicializado";
            }
        }

        private void DALVOTRO_rcCentrosResponsabilidade_ItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e)
        {
            // The query always gets "%", so it returns every dimension this login and profile may
            // see in the context, and typed text is filtered in memory below. Grouping by code and
            // description keeps one entry per centre. ToDictionary throws if one code comes with
            // two different descriptions.
            DSDimensao dsDimensao = new DSDimensao();
            //agrupar por CR, para não se repetir
            var data = dsDimensao.getListDimensoesBE(this.PageLogin, this.PagePerfil, "%", this.Contexto, this.SoAtivas).GroupBy(
                p => new { p.CentroResponsabilidade, p.DescricaoCentroResponsabilidade }).Select(p => p.Key).ToDictionary(
                t => t.CentroResponsabilidade, t => t.DescricaoCentroResponsabilidade);

            //filtrar os resultados
            //o filtro faz uma pesquisa por código OU por descrição / nome
            var filtrados = data.Where(t => t.Key.ToUpper().Contains(e.Text.ToUpper()) || t.Value.ToUpper().Contains(e.Text.ToUpper())).ToDictionary(t => t.Key, t => t.Value);

            //converter dictionary para DataTable e actualizar controlo
            var table = new System.Data.DataTable();
            // The filter above ignores case and matches either the code or the description. Empty
            // text matches everything because Contains("") is true. These column names must match
            // the value and text fields passed to the helper below.
            table.Columns.Add("Codigo");
            table.Columns.Add("Descricao");
            foreach (var i in filtrados)
                table.Rows.Add(i.Key, i.Value);

            CommonUI ccss = new CommonUI();
            // Paging over the filtered table is left to the shared helper. Null means no extra
            // item attributes.
            ccss.ItemsRequest_DataTable(this, e, table, "Codigo", "Descricao", null);
        }

        /// <summary>
        /// Carrega os dados para o controlo: dá o valor por defeito seleccionado
        /// </summary>
        /// <param name="valueCR">Código do centro de responsabilidade</param>
        /// <param name="textCR">Descrição do Centro de responsabilidade</param>
        public void setData(string valueCR, string textCR)
        {
            // The value is always assigned. When it is empty, the current text is left unchanged.
            this.SelectedValue = valueCR;
            if (!String.IsNullOrEmpty(valueCR))
            {
                if (!String.IsNullOrEmpty(textCR))
                    this.Text = textCR;
                else
                {
                    // With a code but no text, the description is looked up. An unknown code
                    // clears both the value and the text, so no selection is left without a
                    // description.
                    BECentroResponsabilidade cr = new DSCentroResponsabilidade().getOneCentroResponsabilidade(valueCR);
                    if (cr == null)
                    {
                        this.SelectedValue = "";
                        this.Text = "";
                    }
                    else
                    {
                        this.Text = cr.Descricao;
                    }
                }
            }
        }
        #endregion
    }
}
