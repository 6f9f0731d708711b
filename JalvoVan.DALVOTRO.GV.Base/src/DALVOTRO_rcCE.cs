/*
 * Offers BEClassificadorEconomico entries from DSClassificadorEconomico as an on-demand, paged
 * combo list, with display text "code - description" and the code as the item value. Each request
 * filters the source by the typed text, and also by EntidadeFinanciadora and ContaProjeto when
 * they are set. Those two values are saved and restored through control state. IT_CE renders the
 * header and rows, and the DataBind call at the end of the request handler fills its labels.
 * setData fills the selection from code-behind, and Item re-reads the full entry for the current
 * Codigo.
 */
using System;
using System.Collections.Generic;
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
    public class DALVOTRO_rcCE : RadComboBox
    {
        //   Item -> BEClassificadorEconomico 
        public BEClassificadorEconomico Item
        {
            get
            {
                DSClassificadorEconomico ds = new DSClassificadorEconomico();
                // Each read builds a new data-source object and queries by Codigo, so repeated
                // reads repeat the lookup.
                return ds.getOneClassificadorEconomico(Codigo);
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
            // Strips the "code - " prefix used by the items: Codigo "A1" with Text "A1 - Rede"
            // gives "Rede". Text set by setData without that prefix comes back unchanged.
            get { return Text.Replace(Codigo + " - ", ""); }
        }

        //   EntidadeFinanciadora -> string
        private string _EntidadeFinanciadora;
        public string EntidadeFinanciadora
        {
            get { return _EntidadeFinanciadora; }
            set { _EntidadeFinanciadora = value; }
        }

        //   ContaProjeto -> string
        private string _ContaProjeto;
        public string ContaProjeto
        {
            get { return _ContaProjeto; }
            set { _ContaProjeto = value; }
        }


        //   Métodos mandatórios de alteração do estado da vista para persistência em qualquer página
        //   https://stackoverflow.com/questions/4987590/what-are-saveviewstate-loadviewstate-used-for-for-a-control
        #region 
        protected override Object SaveControlState()
        {
            // LoadControlState reads these by position, so the order (base state,
            // EntidadeFinanciadora, ContaProjeto) must match there.
            return new Object[] { base.SaveControlState(), EntidadeFinanciadora, ContaProjeto };
        }
        protected override void LoadControlState(Object savedState)
        {
            Object[] state = (Object[])savedState;
            base.LoadControlState(state[0]);
            EntidadeFinanciadora = (string)state[1];
            ContaProjeto = (string)state[2];
        }
        #endregion


        /// <summary>
        /// Construtor do Objeto 
        /// </summary>
        public DALVOTRO_rcCE()
        {
            InitMethods();
        }

        //   Inicialização dos eventos e das configurações
        protected void InitMethods()
        {
            AutoPostBack = true;
            EnableVirtualScrolling = true;
            HighlightTemplatedItems = true;
            EnableLoadOnDemand = false;

            CausesValidation = false;

            Width = new Unit("500px");
            MaxHeight = new Unit("200px");

            HeaderTemplate = new IT_CE(ListItemType.Header);
            ItemTemplate = new IT_CE(ListItemType.Item);

            ItemsRequested += DALVOTRO_rcCE_ItemsRequested;

            ShowMoreResultsBox = true;
            EnableVirtualScrolling = true;
            // These assignments run after the earlier group, so load on demand ends up enabled and
            // ItemsRequested fills the list.
            EnableLoadOnDemand = true;

            // Names a client-side JavaScript function that the hosting page has to define.
            OnClientBlur = "OnClientBlurHandler";

            EmptyMessage = "Insira o valor a selecionar";
            LoadingMessage = "Loading...";
        }
        //   ItemRequested Event
        private void DALVOTRO_rcCE_ItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e)
        {
            // Without EntidadeFinanciadora, active entries are filtered here by code or
            // description. With it, the data layer does the filtering, and EntidadeFinanciadora
            // must parse as an int, which happens outside the try below.
            DSClassificadorEconomico ds = new DSClassificadorEconomico();
            List<BEClassificadorEconomico> lst = new List<BEClassificadorEconomico>();
            // An empty ContaProjeto is passed to the data layer as null.
            string contaProj = string.IsNullOrEmpty(ContaProjeto) ? null : ContaProjeto;
            // Removes the selected "code - " prefix, so reopening on a chosen entry searches by
            // the description only. Upper-casing makes the Contains checks case-insensitive.
            string filter = e.Text.Replace(SelectedValue + " - ", "").ToUpper();
            //
            if (string.IsNullOrEmpty(EntidadeFinanciadora))
                lst = ds.getListClassificadorEconomico(contaProj, true).Where(p => p.Activa && (p.ClassificacaoEconomica.ToUpper().Contains(filter) || p.DescricaoClassificacaoEconomica.ToUpper().Contains(filter))).ToList();
            else
                lst = ds.getListClassificadorEconomicoByIDEntidadeFinanciadora(int.Parse(EntidadeFinanciadora), contaProj, filter).Where(p => p.Activa).ToList();
            //
            try
            {
                int num = 10;
                // NumberOfItems is how many items are already shown, so each request appends up to
                // 10 more. For example, 25 matches with 20 shown adds rows 20 to 24 and reports
                // 25.
                int start = e.NumberOfItems;
                int end = start + num;
                if (end > lst.Count)
                {
                    end = lst.Count;
                }
                for (int i = start; i < end; i++)
                {
                    // Text is "code - description" and value is the code; Descricao and IT_CE
                    // strip the prefix off again.
                    RadComboBoxItem item = new RadComboBoxItem((lst[i].ClassificacaoEconomica + " - " + lst[i].DescricaoClassificacaoEconomica), lst[i].ClassificacaoEconomica);
                    Items.Add(item);
                }
                if (lst.Count > 0)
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
                // Any failure while building the items is reported as no records found rather than
                // thrown.
                e.Message = "Não foram encontrados registos";
            }
        }

        /// <summary>
        /// Migração de Dados para o Objeto
        /// (migra o valor do código fornecido bem como a descrição correspondente)
        /// </summary>
        /// <param name="value">Código dos CLASSIFICADORES ECONÓMICOS</param>
        /// <param name="text">Descrição dos CLASSIFICADORES ECONÓMICOS</param>
        public void setData(string value, string text)
        {
            // SelectedValue is set in every case. An empty value clears Text, a given text is used
            // as is, and otherwise the description is looked up, leaving Text unchanged when
            // nothing is found.
            SelectedValue = value;
            if (!string.IsNullOrEmpty(value))
            {
                if (!string.IsNullOrEmpty(text))
                {
                    Text = text;
                }
                else
                {
                    DSClassificadorEconomico ds = new DSClassificadorEconomico();
                    BEClassificadorEconomico be = ds.getOneClassificadorEconomico(value);
                    if (be != null)
                    {
                        Text = be.DescricaoClassificacaoEconomica;
                    }
                }
            }
            else
                this.Text = "";
        }


    }
}
