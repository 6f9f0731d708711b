/*
 * Implements a Telerik RadComboBox that lists a funding entity's budget headings, narrowed by the
 * entity, economic classification, responsibility centre and subcentre that the page sets on it.
 * SaveControlState and LoadControlState carry those four context strings across postbacks. Load
 * and Refresh disable the box, with an explanatory empty message, when the entity or the
 * classification is missing. ItemsRequested fetches matching headings through
 * DSRubricaEntidadeFinanciadora and adds them ten at a time. Item reloads the selected heading
 * from the entity, the selected code and the classification.
 */
using System;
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
    /// Caixa de escolha das rubricas da entidade financiadora
    /// </summary>
    public class DALVOTRO_rcREF : RadComboBox
    {
        /// <summary>
        /// These context values are not kept in ViewState, so they survive a postback only through
        /// the control-state array below, slots 1 to 4.
        /// </summary>
        private string entidadeFinanciadora;
        private string classificacaoEconomica;
        private string centroResponsabilidade;
        private string subcentro;

        // -- Properties
        /// <summary>
        /// Obtém o objeto da rubrica da entidade financiadora selecionada
        /// </summary>
        public JalvoVan.DALVOTRO.GV.Base.BE.BERubricaEntidadeFinanciadora Item
        {
            get
            {
                // When any of the three inputs is missing, the property returns this new empty
                // object, never null.
                JalvoVan.DALVOTRO.GV.Base.BE.BERubricaEntidadeFinanciadora result = new JalvoVan.DALVOTRO.GV.Base.BE.BERubricaEntidadeFinanciadora();

                if (!String.IsNullOrEmpty(EntidadeFinanciadora) && !String.IsNullOrEmpty(ClassificacaoEconomica) && !String.IsNullOrEmpty(this.Codigo))
                {
                    // int.Parse throws a FormatException when the entity or the selected value is
                    // not numeric, so both must be integer codes.
                    int currEntidade = int.Parse(EntidadeFinanciadora);
                    int currIDR = int.Parse(Codigo);
                    DSRubricaEntidadeFinanciadora dsrubricaentidadefinanciadora = new DSRubricaEntidadeFinanciadora();
                    // The selected value is used as the heading ID, and the centre and subcentre
                    // take no part in this lookup.
                    result = dsrubricaentidadefinanciadora.getOneRubricaEntidadeFinanciadora(currEntidade, currIDR, ClassificacaoEconomica);
                }

                return result;
            }
        }

        /// <summary>
        /// Obtém o código da seleção atual da rubrica da entidade financiadora
        /// </summary>
        public string Codigo
        {
            // Empty while nothing is selected, which makes Item return an empty object.
            get { return SelectedValue; }
        }

        /// <summary>
        /// Obtém a descrição da rubrica da entidade financiadora
        /// </summary>
        public string Descricao
        {
            get
            {
                return this.Text;
            }
        }

        /// <summary>
        /// Obtém ou define a entidade financiadora no context do controlo
        /// </summary>
        public string EntidadeFinanciadora
        {
            get { return entidadeFinanciadora; }
            set { entidadeFinanciadora = value; }
        }

        /// <summary>
        /// Obtém ou define a classificação económica
        /// </summary>
        public string ClassificacaoEconomica
        {
            get { return classificacaoEconomica; }
            set { classificacaoEconomica = value; }
        }

        /// <summary>
        /// Obtém ou define o centro de responsabilidade
        /// </summary>
        public string CentroResponsabilidade
        {
            get { return centroResponsabilidade; }
            set { centroResponsabilidade = value; }
        }

        /// <summary>
        /// Obtém ou define o subcentro
        /// </summary>
        public string Subcentro
        {
            get { return subcentro; }
            set { subcentro = value; }
        }

        // -- Instance methods
        public DALVOTRO_rcREF()
        {
            InitMethods();
        }

        /// <summary>
        /// Called from the constructor, so the settings, templates and handlers are in place before
        /// any lifecycle event reaches the control.
        /// </summary>
        protected void InitMethods()
        {
            // Configuration settings
            CommonUI cmnui = new CommonUI();
            cmnui.GenericConfigurations(this);

            // Templates settings
            HeaderTemplate = new IT_Generic(ListItemType.Header);
            ItemTemplate = new IT_Generic(ListItemType.Item);

            // Events
            ItemsRequested += new RadComboBoxItemsRequestedEventHandler(DALVOTRO_rcREF_ItemsRequested);
            this.Load += new EventHandler(DALVOTRO_rcREF_Load);
        }

        protected override object SaveControlState()
        {
            // Slot 0 holds the base state, and slots 1 to 4 must stay in the same order that
            // LoadControlState reads them.
            object[] controlState = new object[5];
            controlState[0] = base.SaveControlState();
            controlState[1] = EntidadeFinanciadora;
            controlState[2] = ClassificacaoEconomica;
            controlState[3] = CentroResponsabilidade;
            controlState[4] = Subcentro;

            return controlState;
        }

        protected override void LoadControlState(object savedState)
        {
            // Expects exactly the five-slot array written by SaveControlState; any change to that
            // layout makes these casts fail or swap values.
            object[] controlState = (object[])savedState;
            base.LoadControlState(controlState[0]);
            EntidadeFinanciadora = (string)controlState[1];
            ClassificacaoEconomica = (string)controlState[2];
            CentroResponsabilidade = (string)controlState[3];
            Subcentro = (string)controlState[4];
        }

        // -- Delegates
        /// <summary>
        /// Ao carregar a página, valida a disponbilidade do controlo com base na entidade financiadora e na classificação económica
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DALVOTRO_rcREF_Load(object sender, EventArgs e)
        {
            //Prevent wrong context usage
            if (String.IsNullOrEmpty(EntidadeFinanciadora) || String.IsNullOrEmpty(ClassificacaoEconomica))
            {
                // Load only ever disables the box; Refresh is what enables it again.
                this.Enabled = false;

                // The entity is checked first, so when both values are missing the project-only
                // message is shown.
                if (String.IsNullOrEmpty(EntidadeFinanciadora))
                    EmptyMessage = "Apenas para dimensões relativas a projetos!";
                else
                    EmptyMessage = "Deverá selecionar um classificador económico!";
            }
        }

        /// <summary>
        /// Clears the selection and text and re-enables the box, then repeats the Load check, so it
        /// should be called after the context properties change.
        /// </summary>
        public void Refresh()
        {
            ClearSelection();
            SelectedValue = "";
            this.Text = "";
            this.Enabled = true;
            EmptyMessage = "Insira o valor a selecionar";

            //Prevent wrong context usage
            if (String.IsNullOrEmpty(EntidadeFinanciadora) || String.IsNullOrEmpty(ClassificacaoEconomica))
            {
                this.Enabled = false;

                if (String.IsNullOrEmpty(EntidadeFinanciadora))
                    EmptyMessage = "Apenas para dimensões relativas a projetos!";
                else
                    EmptyMessage = "Deverá selecionar um classificador económico!";
            }
        }

        /// <summary>
        /// Sempre que existir um pedido de itens da caixa de escolha
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DALVOTRO_rcREF_ItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e)
        {
            // Requires all four context values, while Load checks only two; with an empty centre
            // or subcentre the handler adds no items and sets no message.
            if (!String.IsNullOrEmpty(EntidadeFinanciadora) && !String.IsNullOrEmpty(ClassificacaoEconomica) && !String.IsNullOrEmpty(CentroResponsabilidade) && !String.IsNullOrEmpty(Subcentro))
            {
                int currEntidade = int.Parse(EntidadeFinanciadora);
                DSRubricaEntidadeFinanciadora dsrubricaentidadefinanciadora = new DSRubricaEntidadeFinanciadora();
                var data = dsrubricaentidadefinanciadora.getListRubricaEntidadeFinanciadora(currEntidade, ClassificacaoEconomica, CentroResponsabilidade, Subcentro).ToList();
                // Keeps a heading when the typed text appears, ignoring case, in its ID or its
                // description; an empty text keeps every heading.
                data = data.Where(p =>
                    p.IDRubricaEntidadeFinanciadora.ToString().ToUpper().Contains(e.Text.ToUpper()) ||
                    p.DescricaoRubricaEntidadeFinanciadora.ToUpper().Contains(e.Text.ToUpper())).ToList();

                try
                {
                    const int pageSize = 10;
                    // NumberOfItems is the count already shown. For example, with 23 matches, a
                    // request at 10 adds items 10 to 19, and a request at 20 caps the end offset
                    // at 23 and adds 3.
                    int startOffset = e.NumberOfItems;
                    int endOffset = startOffset + pageSize;

                    if (endOffset > data.Count)
                    {
                        endOffset = data.Count;
                    }

                    for (int i = startOffset; i < endOffset; i++)
                    {
                        Items.Add(new RadComboBoxItem(data[i].DescricaoRubricaEntidadeFinanciadora, data[i].IDRubricaEntidadeFinanciadora.ToString()));
                    }

                    if (data.Count > 0)
                    {
                        // The message reports the end offset, which is the running total shown so
                        // far (for example 20 after the second page), not the number of matches.
                        e.Message = String.Format("Número de registos visíveis: <b>{0}</b>", endOffset.ToString());
                    }
                    else
                    {
                        e.Message = "Não foram encontrados registos";
                    }

                    // Items added before an exception in this block stay in the list; only the
                    // message changes.
                    this.DataBind();
                }
                catch
                {
                    // Any failure while paging or binding is reported with the same text as an
                    // empty result.
                    e.Message = "Não foram encontrados registos";
                }
            }
        }
    }
}
