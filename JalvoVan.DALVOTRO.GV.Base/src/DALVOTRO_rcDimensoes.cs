using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Telerik.Web.UI;

using JalvoVan.DALVOTRO.GV.Base;

using JalvoVan.DALVOTRO.GV.Base.BE;
using JalvoVan.DALVOTRO.GV.Base.DS;

namespace JalvoVan.DALVOTRO.GV.Base
{
    /// <summary>
    /// Cost dimension combo; results depend on the login, profile, context and active-only flag
    /// saved in control state.
    /// </summary>
    public class DALVOTRO_rcDimensoes : RadComboBox
    {
        //   Item -> BEDimensao 
        public BEDimensao BE_Dimensao
        {
            get
            {
                DSDimensao ds = new DSDimensao();
                // The data call filters by code as text, so FirstOrDefault keeps only the exact
                // code match, or null.
                return ds.getListDimensoesBE(PageLogin, PagePerfil, Codigo, Contexto, SoAtivas).FirstOrDefault(p => p.Dimensoes == Codigo);
            }
        }
        //   Item -> BEProjeto
        public BEProjeto Projeto
        {
            get
            {
                DSProjeto dsProjeto = new DSProjeto();
                // Reads the project linked to the selected dimension code, querying on every
                // access.
                return dsProjeto.getProjeto(SelectedValue);
            }
        }


        //   Codigo     -> string 
        public string Codigo
        {
            get { return SelectedValue; }
        }

        //   Descricao -> string 
        public string Descricao
        {
            get { return Text.Replace(Codigo + " - ", ""); }
        }

        //   PageLogin -> string 
        private string _pageLogin;
        public string PageLogin
        {
            get { return _pageLogin; }
            set { _pageLogin = value; }
        }

        //   PagePerfil -> string 
        private string _pagePerfil;
        public string PagePerfil
        {
            get { return _pagePerfil; }
            set { _pagePerfil = value; }
        }

        //   Contexto -> Globals.DimensoesTipoContexto
        private Globals.DimensoesTipoContexto _contexto;
        public Globals.DimensoesTipoContexto Contexto
        {
            get { return _contexto; }
            set { _contexto = value; }
        }

        //   SoAtivas -> bool
        private bool _soAtivas;
        public bool SoAtivas
        {
            get { return _soAtivas; }
            set { _soAtivas = value; }
        }


        /// <summary>
        /// Construtor do Objeto 
        /// </summary>
        public DALVOTRO_rcDimensoes()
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
            HeaderTemplate = new IT_Dimensoes(ListItemType.Header);
            ItemTemplate = new IT_Dimensoes(ListItemType.Item);

            ItemsRequested += DALVOTRO_rcDimensoes_ItemsRequested;

            Load += DALVOTRO_rcDimensoes_Load;
        }

        //   Métodos mandatórios de alteração do estado da vista para persistência em qualquer página
        //   https://stackoverflow.com/questions/4987590/what-are-saveviewstate-loadviewstate-used-for-for-a-control
        #region 
        protected override Object SaveControlState()
        {
            // All four filters go to control state; the order must match LoadControlState, and the
            // casts there need the same types.
            return new Object[] { base.SaveControlState(), PageLogin, PagePerfil, Contexto, SoAtivas };
        }
        protected override void LoadControlState(Object savedState)
        {
            Object[] state = (Object[])savedState;
            base.LoadControlState(state[0]);
            PageLogin = (string)state[1];
            PagePerfil = (string)state[2];
            Contexto = (Globals.DimensoesTipoContexto)state[3];
            SoAtivas = (bool)state[4];
        }
        #endregion

        /// <summary>
        /// Método de tratamento do Load do Visual Object
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void DALVOTRO_rcDimensoes_Load(object sender, EventArgs e)
        {
            // For an enum, ToString never returns empty, so this check never disables the control.
            if (string.IsNullOrEmpty(Contexto.ToString()))
            {
                this.Enabled = false;
                this.EmptyMessage = "O contexto de utilização do controlo não se encontra inicializado";
            }
        }


        //   ItemRequested Event
        private void DALVOTRO_rcDimensoes_ItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e)
        {
            //   No caso da Dimensao há uma particularidade de ser necessário retirar a chave da Entidade da descrição
            //   utilizada também em caso de texto de utilizador
            string filter = e.Text.Replace(SelectedValue + " - ", "");
            //
            DSDimensao ds = new DSDimensao();            
            // The whole filtered table is fetched every time; paging happens below in memory.
            DataTable dtFill = ds.getListDimensoes_CodDesc(PageLogin, PagePerfil, filter, Contexto, SoAtivas);
            //
            try
            {
                int num = 10;
                int start = e.NumberOfItems;
                int end = start + num;
                if (end > dtFill.Rows.Count)
                {
                    end = dtFill.Rows.Count;
                }
                // Appends the next ten rows after those already shown; the message shows the end
                // of the slice.
                for (int i = start; i < end; i++)
                {
                    Items.Add(new RadComboBoxItem(dtFill.Rows[i]["Dimensoes"] + " - " + dtFill.Rows[i]["DescricaoDimensoes"].ToString(), dtFill.Rows[i]["Dimensoes"].ToString()));
                }
                if (dtFill.Rows.Count > 0)
                {
                    e.Message = string.Format("Número de registos visíveis: <b>{0}</b>", end.ToString());
                }
                else
                {
                    e.Message = "Não foram encontrados registos";
                }
                this.DataBind();
            }
            catch
            {
                e.Message = "Não foram encontrados registos";
            }
        }

        /// <summary>
        /// Migração de Dados para o Objeto
        /// (migra os valores dos códigos fornecidos bem como as descrições correspondentes)
        /// </summary>
        /// <param name="valueCR">Código CENTRO RESPONSABILIDADE da Dimensão</param>
        /// <param name="valueSC">Código SECÇÃO Dimensão</param>
        /// <param name="textCR">Descrição CENTRO RESPONSABILIDADE da Dimensão</param>
        /// <param name="textSC">Descrição SECÇÃO da Dimensão</param>
        public void setData(string valueCR, string valueSC, string textCR, string textSC)
        {
            // The dimension code is "CR.SC". SelectedValue is set even when one part is empty,
            // giving a value like "CR.", and is empty when both are; Text is left unchanged.
            SelectedValue = string.IsNullOrEmpty(valueCR) && string.IsNullOrEmpty(valueSC) ? "" : valueCR + "." + valueSC;
            if (!string.IsNullOrEmpty(valueCR) && !string.IsNullOrEmpty(valueSC))
            {
                if (!string.IsNullOrEmpty(textCR) && !string.IsNullOrEmpty(textSC))
                {
                    // Given text is shown as "CR.SC - CR text/SC text", the same "code -
                    // description" form the templates split on.
                    Text = valueCR + "." + valueSC + " - " + textCR + "/" + textSC;
                }
                else
                {
                    //   No caso da Dimensao há uma particularidade de ser necessário retirar a chave da Entidade da descrição
                    //   utilizada também em caso de texto de utilizador
                    DSDimensao ds = new DSDimensao();
                    //   No caso da Descrição chamar Sem filtro de ATIVAS por causa dos Projetos antigos
                    BEDimensao be = ds.getListDimensoesBE(PageLogin, PagePerfil, valueCR + "." + valueSC, Contexto, false).FirstOrDefault(p => p.Dimensoes == valueCR + "." + valueSC);
                    // A code that matches no dimension clears both value and text.
                    if (be == null)
                    {
                        SelectedValue = "";
                        Text = "";
                    }
                    else
                    {
                        string descricao = be.DescricaoDimensoes;
                        Text = valueCR + "." + valueSC + " - " + descricao;
                    }
                }
            }
        }
    }
}
