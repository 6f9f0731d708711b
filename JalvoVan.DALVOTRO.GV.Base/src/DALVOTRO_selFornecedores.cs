/*
 * Builds a supplier picker for ASP.NET WebForms: a combo box to choose a supplier, read-only
 * address fields, optional add, clear and change-address buttons, a rating tooltip, and a hidden
 * modal panel for creating a supplier or editing its address. Picking a supplier in the combo
 * fills the address fields, stores the supplier's code and NIF as attributes on the panel, locks
 * the picker and raises EventChange. The add and change-address buttons fill the modal through
 * setDataAddPnl and record the mode with SetAddPanelMode. rbSave_Click reads that mode back on the
 * next postback, validates the fields, then inserts or updates through DSFornecedor and writes a
 * log row through DSLogging. The Ver* flags and UserLogin live in control state, and SetEstado and
 * setVisivelBtns keep the locked or unlocked look of the picker consistent after each step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Web.UI;
using JalvoVan.DALVOTRO.GV;
using JalvoVan.DALVOTRO.GV.Base;
using JalvoVan.DALVOTRO.GV.Base.BE;
using JalvoVan.DALVOTRO.GV.Base.DS;

namespace JalvoVan.DALVOTRO.GV.Base
{
    public class DALVOTRO_selFornecedores : System.Web.UI.WebControls.Panel
    {
        /// <summary>
        /// Upper limit for the address text. It is set as the modal's address MaxLength and is
        /// checked again on the server in rbSave_Click, where a longer text (for example 61
        /// characters) marks the field red and sets a tooltip naming the limit.
        /// </summary>
        const short maxLengthMorada = 60;
        #region Controlos Utilizados
        private System.Web.UI.WebControls.TextBox tbMorada;
        private System.Web.UI.WebControls.TextBox tbLocalidade;
        private System.Web.UI.WebControls.TextBox tbCodigoPostal;
        private System.Web.UI.WebControls.TextBox tbPais;
        private System.Web.UI.WebControls.Panel pnAdd;
        private Telerik.Web.UI.RadButton rbAdd;
        private Telerik.Web.UI.RadButton rbClear;
        private Telerik.Web.UI.RadButton rbAlterarMorada;
        private DALVOTRO_rcFornecedores rcFornecedores;
        /// <summary>
        /// Holds the opening div of the modal's form body. The matching closing div is the last
        /// literal that ConfigModalPanel adds to the panel.
        /// </summary>
        private System.Web.UI.LiteralControl lc;
        private DALVOTRO_rcPaises rcNewPaisNIF;
        private DALVOTRO_rcPaises rcNewPaisNacionalidade;
        private System.Web.UI.WebControls.Label lblPnlAdd_Title;
        private System.Web.UI.WebControls.Label lblPnlAdd_Mode;
        private System.Web.UI.WebControls.TextBox tbNewNIF;
        private System.Web.UI.WebControls.TextBox tbNewNome;
        private System.Web.UI.WebControls.TextBox tbNewMorada;
        private System.Web.UI.WebControls.TextBox tbNewLocalidade;
        private DALVOTRO_rcCodigosPostais rcNewCodigoPostal;
        private DALVOTRO_rcPaises rcNewPais;
        private System.Web.UI.WebControls.TextBox tbNewEmail;
        private System.Web.UI.WebControls.TextBox tbNewTel1;
        private System.Web.UI.WebControls.TextBox tbNewTel2;
        private System.Web.UI.WebControls.TextBox tbNewFAX;
        private System.Web.UI.WebControls.TextBox tbNewWEB;
        private Telerik.Web.UI.RadComboBox rcNewNatJur;
        /// <summary>
        /// Tooltip attached to the supplier combo. It stays hidden until UpdateToolTip shows it,
        /// and only when VerAvaliacaoFornecedor is on.
        /// </summary>
        private Telerik.Web.UI.RadToolTip rtt;
        private System.Web.UI.WebControls.Panel pnlTooltipFornecedor;
        #endregion

        #region Propriedades Globais
        /// <summary>
        /// Switches that decide, in OnInit, whether the add, clear and change-address buttons and
        /// the rating tooltip exist at all. setVisivelBtns checks the same flags before touching a
        /// button, because a button whose flag was off was never created.
        /// </summary>
        public bool VerAdicionar { get; set; }
        public bool VerClear { get; set; }
        public bool VerAlterarMorada { get; set; }
        public bool VerAvaliacaoFornecedor { get; set; }
        public bool PopUp { get; set; }

        /// <summary>
        /// Login written to every log row that rbSave_Click stores. setDataAddPnl throws when it is
        /// empty, so it must be set before either modal button is used.
        /// </summary>
        public string UserLogin { get; set; }
        #endregion

        #region ControlState
        /// <summary>
        /// Packs the base state and the six properties into one array. LoadControlState reads them
        /// back by fixed index, so both methods must change together and new values must be
        /// appended, e.g. a seventh property would go at index 7 in both.
        /// </summary>
        protected override object SaveControlState()
        {
            return new object[] {
                base.SaveControlState(),
                VerAdicionar,
                PopUp,
                VerClear,
                VerAlterarMorada,
                UserLogin,
                VerAvaliacaoFornecedor
            };
        }
        protected override void LoadControlState(object savedState)
        {
            // Index 0 holds the base control state and indexes 1 to 6 hold the properties in the
            // order SaveControlState wrote them. The casts assume that exact layout.
            object[] myState = (object[])savedState;
            base.LoadControlState(myState[0]);
            this.VerAdicionar = (bool)myState[1];
            this.PopUp = (bool)myState[2];
            this.VerClear = (bool)myState[3];
            this.VerAlterarMorada = (bool)myState[4];
            this.UserLogin = (string)myState[5];
            this.VerAvaliacaoFornecedor = (bool)myState[6];
        }
        #endregion

        #region Delegates e Eventos
        /// <summary>
        /// EventOpenPanel is raised by both modal-opening buttons. EventChange is raised on every
        /// combo selection, including a change to no supplier. EventSave is raised only after a
        /// successful insert or update, and EventCancel when the modal is closed without saving.
        /// </summary>
        public event EventHandler EventOpenPanel; // Evento para indicar que o painel de "Adicionar Fornecedor" foi aberto
        public event EventHandler EventChange; // Evento para indicar que o Fornecedor foi alterado
        public event EventHandler EventSave; // Evento para indicar que o Botão guardar foi clicked
        public event EventHandler EventCancel; // Evento para indicar que o Botão cancelar foi clicked
        #endregion

        #region Propriedades Adicionais
        /// <summary>
        /// Reads the supplier afresh from the data layer on every get, using the code stored in the
        /// FornecedorCodigo attribute. It returns whatever getOneFornecedor returns for that code,
        /// so callers should read it once and keep the result.
        /// </summary>
        public BE.BEFornecedor Fornecedor
        {
            get
            {
                string FornecedorCodigo = this.Attributes["FornecedorCodigo"];
                DSFornecedor ds = new DSFornecedor();
                return ds.getOneFornecedor(FornecedorCodigo);
            }
        }
        #endregion

        #region Construtor(es) e Inicialização dos Componentes
        public DALVOTRO_selFornecedores()
        {
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Without this registration ASP.NET does not call SaveControlState and
            // LoadControlState, and the Ver* flags and UserLogin would be lost on postback.
            Page.RegisterRequiresControlState(this);
            #region CSS do Control
            // Sizes the tooltip wrapper. The selector names the fixed ID given to rtt further
            // down, so the rule only matches while that ID and its static client ID mode stay as
            // they are.
            this.Controls.Add(new System.Web.UI.LiteralControl(
                "<style>" +
                " #RadToolTipWrapper_RadToolTipFornecedor { width: 400px !important; height: 120px !important; background-color: #ffffff; }" + // Tmp - Tooltip do Fornecedor
                "  </style>"));
            #endregion
            // Opens the form-horizontal wrapper around the three picker rows. It is closed by the
            // literal added after the postal-code row.
            this.Controls.Add(new System.Web.UI.LiteralControl("<div class='form-horizontal'>"));

            // A single list is reused for each row: it is replaced with a new list before every
            // AddControlToPanel call, so controls from one row never leak into the next.
            List<System.Web.UI.Control> toAdd;

            // Panel para seleção de Fornecedor
            this.Attributes.Add("FornecedorNIF", ""); // Variavel que irá guardar os dados do Fornecedor selecionado
            // These two attributes are the control's record of the chosen supplier. The selection
            // handlers, setData overloads, clear and cancel all rewrite them, and Fornecedor and
            // the change-address save read the code back.
            this.Attributes.Add("FornecedorCodigo", ""); // Variavel que irá guardar os dados do Fornecedor selecionado

            // Gerar comboBox para Fornecedor
            this.rcFornecedores = new DALVOTRO_rcFornecedores();
            // Any selection change runs rcFornecedores_SelectedIndexChanged, which fills or clears
            // the address fields and raises EventChange.
            this.rcFornecedores.SelectedIndexChanged += this.rcFornecedores_SelectedIndexChanged;
            rcFornecedores.Style.Add("cursor", "default !important");

            // The combo comes first in the row, followed by whichever of the add, change-address
            // and clear buttons their flags create, in that order.
            toAdd = new List<System.Web.UI.Control>();
            toAdd.Add(rcFornecedores);

            #region Adiciona Botão para adicionar novo
            // Botão Adicionar
            if (VerAdicionar)
            {
                // Created only when VerAdicionar is set at Init. It opens the modal in ADD mode.
                this.rbAdd = new Telerik.Web.UI.RadButton();
                this.rbAdd.ToolTip = "Adicionar novo";
                this.rbAdd.Width = new System.Web.UI.WebControls.Unit("18px");
                this.rbAdd.Style.Add("vertical-align", "middle");
                this.rbAdd.Icon.PrimaryIconCssClass = "icon-plus";
                this.rbAdd.Icon.PrimaryIconTop = new System.Web.UI.WebControls.Unit("4px");
                this.rbAdd.Click += this.rbAdd_Click;
                toAdd.Add(this.rbAdd);
            }
            #endregion
            #region Butão para alterar a morada

            // The change-address button starts hidden. It is shown only once a supplier is
            // selected or saved, through setVisivelBtns(..., true).
            if (VerAlterarMorada)
            {
                this.rbAlterarMorada = new Telerik.Web.UI.RadButton();
                this.rbAlterarMorada.ToolTip = "Alterar Morada";
                this.rbAlterarMorada.Icon.PrimaryIconCssClass = "icon-edit";
                this.rbAlterarMorada.Icon.PrimaryIconTop = new System.Web.UI.WebControls.Unit("4px");
                this.rbAlterarMorada.Width = new System.Web.UI.WebControls.Unit("18px");
                this.rbAlterarMorada.Style.Add("vertical-align", "middle");
                this.rbAlterarMorada.Visible = false;
                this.rbAlterarMorada.Click += this.rbAlterarMorada_Click;
                toAdd.Add(this.rbAlterarMorada);
            }
            #endregion

            #region Botão para limpar a seleção
            // Botão "Limpar"
            if (VerClear)
            {
                // Created only when VerClear is set. Clicking it unlocks and empties the picker
                // without raising EventChange.
                this.rbClear = new Telerik.Web.UI.RadButton();
                this.rbClear.ToolTip = "Limpar valores";
                this.rbClear.Icon.PrimaryIconCssClass = "icon-eraser";
                this.rbClear.Icon.PrimaryIconTop = new System.Web.UI.WebControls.Unit("4px");
                this.rbClear.Width = new System.Web.UI.WebControls.Unit("18px");
                this.rbClear.Style.Add("vertical-align", "middle");
                this.rbClear.Click += this.rbClear_Click;
                toAdd.Add(this.rbClear);
            }
            #endregion

            // Adds the combo and buttons as one labelled row inside this panel.
            Base.CommonUI.AddControlToPanel(
                        this,
                        "Fornecedor",
                        "120px",
                        toAdd,
                        "5px");

            #region Fornecedor - Morada
            toAdd = new List<System.Web.UI.Control>();

            // The address boxes are display-only: they show the selected supplier and are written
            // by the selection handler and the setData overloads, never by the user.
            this.tbMorada = new System.Web.UI.WebControls.TextBox();
            this.tbMorada.ReadOnly = true;
            this.tbMorada.Style.Add("background-color", "transparent");
            this.tbMorada.Width = new System.Web.UI.WebControls.Unit("535px");
            toAdd.Add(this.tbMorada);

            // Adiciona controlo ao painel
            Base.CommonUI.AddControlToPanel(
                        this,
                        "Morada",
                        "120px",
                        toAdd,
                        "5px");
            #endregion

            #region Fornecedor - Codigo Postal
            toAdd = new List<System.Web.UI.Control>();

            // Postal code, locality and country share one row. The literals between them act as
            // inline labels.
            this.tbCodigoPostal = new System.Web.UI.WebControls.TextBox();
            this.tbCodigoPostal.ReadOnly = true;
            this.tbCodigoPostal.Style.Add("background-color", "transparent");
            this.tbCodigoPostal.Width = new System.Web.UI.WebControls.Unit("100px");

            this.tbLocalidade = new System.Web.UI.WebControls.TextBox();
            this.tbLocalidade.ReadOnly = true;
            this.tbLocalidade.Style.Add("background-color", "transparent");
            this.tbLocalidade.Width = new System.Web.UI.WebControls.Unit("130px");

            this.tbPais = new System.Web.UI.WebControls.TextBox();
            this.tbPais.ReadOnly = true;
            this.tbPais.Style.Add("background-color", "transparent");
            this.tbPais.Width = new System.Web.UI.WebControls.Unit("120px");

            toAdd.Add(this.tbCodigoPostal);
            toAdd.Add(new System.Web.UI.LiteralControl("<span class='add-on' style='width:80px;'>Localidade</span>"));
            toAdd.Add(this.tbLocalidade);
            toAdd.Add(new System.Web.UI.LiteralControl("<span class='add-on' style='width:57px;'>País</span>"));
            toAdd.Add(this.tbPais);

            // Adiciona controlo ao painel
            Base.CommonUI.AddControlToPanel(
                        this,
                        "Código Postal",
                        "120px",
                        toAdd,
                        "5px");
            #endregion

            // Closes the form-horizontal wrapper opened earlier in OnInit. The tooltip and modal
            // are added after it, outside the wrapper.
            this.Controls.Add(new System.Web.UI.LiteralControl("</div>"));

            // Registers the rating skin stylesheets for the whole page, because the RadRating that
            // UpdateToolTip builds is created dynamically during a postback.
            RadStyleSheetManager styleSheetManager = RadStyleSheetManager.GetCurrent(Page);
            styleSheetManager.StyleSheets.Add(new Telerik.Web.UI.StyleSheetReference("Telerik.Web.UI.Skins.Rating.css", "Telerik.Web.UI"));
            styleSheetManager.StyleSheets.Add(new Telerik.Web.UI.StyleSheetReference("Telerik.Web.UI.Skins.Default.Rating.Default.css", "Telerik.Web.UI"));

            #region DIV - TooltipFornecedor
            // The tooltip's content panel is kept as a field so that UpdateToolTip can clear it
            // and refill it on each selection.
            this.pnlTooltipFornecedor = new System.Web.UI.WebControls.Panel();
            this.rtt = new Telerik.Web.UI.RadToolTip
            {
                ID = "RadToolTipFornecedor",
                RenderMode = Telerik.Web.UI.RenderMode.Lightweight,
                Animation = Telerik.Web.UI.ToolTipAnimation.Slide,
                AnimationDuration = 100,
                ShowDelay = 0,
                AutoCloseDelay = 0,
                Position = Telerik.Web.UI.ToolTipPosition.BottomCenter,
                RelativeTo = Telerik.Web.UI.ToolTipRelativeDisplay.Element,
                RenderInPageRoot = true,
                EnableShadow = true,
                BackColor = System.Drawing.Color.WhiteSmoke,
                ShowCallout = false, // Seta esquerda
                Title = "Avaliação do Fornecedor",
            };
            this.rtt.Controls.Add(this.pnlTooltipFornecedor);
            this.rtt.OffsetY = -8;
            this.rtt.OffsetX = -30;
            // A static client ID keeps the rendered ID equal to RadToolTipFornecedor, which the
            // CSS rule at the start of OnInit targets.
            this.rtt.ClientIDMode = System.Web.UI.ClientIDMode.Static;
            this.rtt.IsClientID = true;
            // IsClientID means the tooltip treats this value as the combo's client-side ID, so it
            // opens when the pointer is over the combo.
            this.rtt.TargetControlID = rcFornecedores.ClientID;
            this.rtt.Visible = false;
            this.rtt.EnableAjaxSkinRendering = true;
            this.Controls.Add(this.rtt);

            #endregion
            #region Paneis (Modal)

            // ConfigModalPanel adds its script and style literals to this panel before building
            // pnAdd, so they render before the modal that uses them.
            this.ConfigModalPanel();
            this.Controls.Add(this.pnAdd);
        }

        /// <summary>
        /// Atualiza o conteúdo da tooltip com a avaliação do fornecedor
        /// </summary>
        /// <param name="_codigoFornecedor">Código do Fornecedor a avaliar</param>
        private void UpdateToolTip(string _codigoFornecedor)
        {
            // When the rating flag is off, nothing happens at all, and the tooltip keeps whatever
            // visibility it had.
            if (VerAvaliacaoFornecedor)
            {
                rtt.Visible = true;
                // The panel is emptied first so repeated selections do not stack one rating block
                // on top of another.
                pnlTooltipFornecedor.Controls.Clear();

                DSAvaliacaoFornecedor ds = new DSAvaliacaoFornecedor();
                BEAvaliacaoFornecedor avalFornecedor = ds.getOneAvaliacaoFornecedor(_codigoFornecedor);

                // A null result from the data layer means the supplier has no ratings, and only a
                // message is shown.
                if (avalFornecedor == null)
                {
                    System.Web.UI.WebControls.Label txtMsg = new System.Web.UI.WebControls.Label();
                    txtMsg.Text = "Não existem avaliações registadas para o fornecedor.";
                    pnlTooltipFornecedor.Controls.Add(txtMsg);
                }
                else
                { 
                    // A read-only five-item rating with exact precision. It shows fractional
                    // values, e.g. AvaliacaoAtual 3.5 fills three and a half stars.
                    Telerik.Web.UI.RadRating radrating1 = new Telerik.Web.UI.RadRating();
                    radrating1.Orientation = System.Web.UI.WebControls.Orientation.Horizontal;
                    radrating1.ItemCount = 5;
                    radrating1.Precision = Telerik.Web.UI.RatingPrecision.Exact;
                    radrating1.IsDirectionReversed = false;
                    radrating1.SelectionMode = Telerik.Web.UI.RatingSelectionMode.Continuous;
                    radrating1.RenderMode = Telerik.Web.UI.RenderMode.Lightweight;
                    radrating1.ReadOnly = true;
                    radrating1.Skin = "Default";
                    radrating1.EnableEmbeddedSkins = true;
                    radrating1.EnableEmbeddedScripts = true;
                    radrating1.EnableEmbeddedBaseStylesheet = true;
                    radrating1.Value = avalFornecedor.AvaliacaoAtual;

                    System.Web.UI.WebControls.Table tbl = new System.Web.UI.WebControls.Table();
                    tbl.Width = System.Web.UI.WebControls.Unit.Percentage(100);

                    System.Web.UI.WebControls.TableRow tblRowBottom = new System.Web.UI.WebControls.TableRow();
                    
                    System.Web.UI.WebControls.TableCell cel1 = new System.Web.UI.WebControls.TableCell();
                    System.Web.UI.WebControls.TableCell cel2 = new System.Web.UI.WebControls.TableCell();

                    cel1.Width = System.Web.UI.WebControls.Unit.Pixel(50);
                    // "N2" formats with two decimals in the current culture, e.g. 3.456 is shown
                    // as 3.46 with a culture-specific decimal separator.
                    cel1.Controls.Add(new System.Web.UI.LiteralControl("<h4>" + avalFornecedor.AvaliacaoAtual.ToString("N2") + "</h4>"));
                    cel2.Controls.Add(radrating1);

                    tblRowBottom.Controls.Add(cel1);
                    tblRowBottom.Controls.Add(cel2);
                    tbl.Controls.Add(tblRowBottom);

                    pnlTooltipFornecedor.Controls.Add(tbl);

                    System.Web.UI.WebControls.Label txtMsg = new System.Web.UI.WebControls.Label();
                    // Summary line built from the rating count, the last rating value and the
                    // short date of that last rating.
                    txtMsg.Text = "Avaliação calculada com base em " + avalFornecedor.NumeroAvaliacoes.ToString() + " avaliações. " +
                        "Última avaliação: " + avalFornecedor.UltimaAvaliacao.ToString() + " a " + avalFornecedor.UltimaAvaliacaoEm.ToShortDateString() + ".";
                    pnlTooltipFornecedor.Controls.Add(txtMsg);

                }
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            string startupScript = "function DoThis() { alert('this'); }";

            // Add a startup script
            System.Web.UI.ScriptManager.RegisterStartupScript(Page, typeof(System.Web.UI.Page), "script", startupScript, true);
        }



        /// <summary>
        /// Builds the hidden modal used for both adding and changing an address. The modal's mode
        /// label and field enablement are set later by SetAddPanelMode each time the modal is
        /// opened.
        /// </summary>
        private void ConfigModalPanel()
        {
            #region Guardar ultimo Painel Aberto
            // The body of addModal(): it clears the background image of .divSimulaAjax, greys its
            // inner element and displays it. Postbacks that keep the modal open queue addModal()
            // as a response script so this backdrop is shown again.
            string scriptsBlockUi = "$('.divSimulaAjax').css({ 'background-image': 'none' }); " +
                          "$('.divSimulaAjaxInside').css({ 'background-color': '#c5c5c5' }); " +
                          "$('.divSimulaAjax').css({ 'display': 'block' });";

            this.Controls.Add(new System.Web.UI.LiteralControl("<script type='text/javascript'>function addModal(){" + scriptsBlockUi + "}</script>"));

            #endregion
            #region CSS do Modal
            // Class for the modal box: absolute positioning offset from the page centre, a z-index
            // of 1005, a border and a shadow.
            this.Controls.Add(new System.Web.UI.LiteralControl(
                "<style>" +
                ".CssPnlModalUC{" +
                "margin-top:-230px; " +
                "top: 50%; " +
                "position:absolute;" +
                "margin-left:-350px;" +
                "left:50%;" +
                "z-index:1005;" +
                "border:1px solid #7C7C7C;" +
                "background-color:#FFFFFF;" +
                "box-shadow:4px 3px 30px #000000" +
                "  }" +
                "</style>"));

            #endregion

            // Fixed 750px wide. Visible is set to false at the end of this method, and only the
            // two opening buttons set it back to true.
            this.pnAdd = new System.Web.UI.WebControls.Panel();
            this.pnAdd.CssClass = "CssPnlModalUC";
            this.pnAdd.Width = new System.Web.UI.WebControls.Unit("750px");

            // ********************************************    
            //Label - Titulo
            this.lblPnlAdd_Title = new System.Web.UI.WebControls.Label();
            // Default title. SetAddPanelMode rewrites it to match the mode.
            this.lblPnlAdd_Title.Text = "<b>Novo Fornecedor</b>";

            // ********************************************
            // Panel (Header)
            System.Web.UI.WebControls.Panel pnlHeader = new System.Web.UI.WebControls.Panel();
            pnlHeader.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
            pnlHeader.Style.Add("border", "none");
            pnlHeader.Style.Add("border-bottom", "1px solid #e5e5e5");
            pnlHeader.Style.Add("height", "20px;");
            pnlHeader.Style.Add("padding", "8px;");
            pnlHeader.Controls.Add(lblPnlAdd_Title);

            this.pnAdd.Controls.Add(pnlHeader);

            // ********************************************

            this.lc = new System.Web.UI.LiteralControl("<div style='padding: 30px 25px 0px 30px' class='form-horizontal'>");
            // Opens the padded form body. It is closed by the final literal, after the button row.
            this.pnAdd.Controls.Add(this.lc);
            #region Nome
            // NOME
            this.tbNewNome = new System.Web.UI.WebControls.TextBox();
            this.tbNewNome.Width = new System.Web.UI.WebControls.Unit("570px");
            // The name is limited to 50 characters in the browser; rbSave_Click only checks that
            // it is not empty.
            this.tbNewNome.MaxLength = 50;
            CommonUI.AddControlToPanel(
                pnAdd,
                "Nome",
                "100px",
                this.tbNewNome,
                "6px");
            #endregion

            #region País de Nacionalidade
            // País Nacionalidade
            rcNewPaisNacionalidade = new DALVOTRO_rcPaises();
            rcNewPaisNacionalidade.Width = new System.Web.UI.WebControls.Unit("315px");
            rcNewPaisNacionalidade.Style.Add("height", "30px");
            // No postback on change: the nationality only matters when saving, where ADD mode
            // requires a value.
            rcNewPaisNacionalidade.AutoPostBack = false;
            rcNewPaisNacionalidade.ExpandDirection = Telerik.Web.UI.RadComboBoxExpandDirection.Up;
            CommonUI.AddControlToPanel(
                pnAdd,
                "Nacionalidade",
                "100px",
                this.rcNewPaisNacionalidade,
                "12px");
            #endregion

            #region País de NIF
            // NIF
            List<System.Web.UI.Control> toAddTmp = new List<System.Web.UI.Control>();
            tbNewNIF = new System.Web.UI.WebControls.TextBox();
            tbNewNIF.Width = new System.Web.UI.WebControls.Unit("100px");

            // The NIF country also drives the NIF rules in rbSave_Click: with PT the NIF is
            // required and must pass Utils.ValidaNIF.
            rcNewPaisNIF = new DALVOTRO_rcPaises();
            rcNewPaisNIF.Width = new System.Web.UI.WebControls.Unit("315px");
            rcNewPaisNIF.Style.Add("height", "30px");
            rcNewPaisNIF.AutoPostBack = false;
            rcNewPaisNIF.ExpandDirection = Telerik.Web.UI.RadComboBoxExpandDirection.Up;

            toAddTmp.Add(rcNewPaisNIF);
            toAddTmp.Add(new System.Web.UI.LiteralControl("<span class='add-on' style='width:70px;'>NIF</span>"));
            toAddTmp.Add(tbNewNIF);

            CommonUI.AddControlToPanel(
                pnAdd,
                "País NIF",
                "100px",
                toAddTmp,
                "12px");
            #endregion

            // País Morada
            rcNewPais = new DALVOTRO_rcPaises();
            rcNewPais.Width = new System.Web.UI.WebControls.Unit("315px");
            rcNewPais.Style.Add("height", "30px");
            // This country combo posts back, so rcNewPais_SelectedIndexChanged can point the
            // postal-code combo at the new country.
            rcNewPais.AutoPostBack = true;
            rcNewPais.SelectedIndexChanged += rcNewPais_SelectedIndexChanged;
            rcNewPais.ExpandDirection = Telerik.Web.UI.RadComboBoxExpandDirection.Up;
            CommonUI.AddControlToPanel(
                pnAdd,
                "País Morada",
                "100px",
                this.rcNewPais,
                "6px");

            #region Código Postal e Localidade
            // Código Postal + Localidade
            toAddTmp = new List<System.Web.UI.Control>();

            rcNewCodigoPostal = new DALVOTRO_rcCodigosPostais();
            rcNewCodigoPostal.Width = new System.Web.UI.WebControls.Unit("315px");
            rcNewCodigoPostal.Style.Add("height", "30px");
            // Stays disabled until a country of address is chosen, either in
            // rcNewPais_SelectedIndexChanged or by setDataAddPnl, since postal codes are looked up
            // per country.
            rcNewCodigoPostal.Enabled = false;
            rcNewCodigoPostal.AutoPostBack = false;
            rcNewCodigoPostal.EmptyMessage = "Selecione um País";
            rcNewCodigoPostal.ExpandDirection = Telerik.Web.UI.RadComboBoxExpandDirection.Up;
            this.tbNewLocalidade = new System.Web.UI.WebControls.TextBox();
            this.tbNewLocalidade.Width = new System.Web.UI.WebControls.Unit("175px");

            toAddTmp.Add(rcNewCodigoPostal);
            toAddTmp.Add(new System.Web.UI.LiteralControl("<span class='add-on' style='width:70px;'>Localidade</span>"));
            toAddTmp.Add(this.tbNewLocalidade);

            // Adiciona controlo ao painel
            CommonUI.AddControlToPanel(
                        pnAdd,
                        "Código Postal",
                        "100px",
                        toAddTmp,
                        "6px");
            #endregion

            #region Morada
            // Morada
            this.tbNewMorada = new System.Web.UI.WebControls.TextBox();
            this.tbNewMorada.Width = new System.Web.UI.WebControls.Unit("570px");
            // Uses the shared 60-character limit, which rbSave_Click checks again on the server.
            this.tbNewMorada.MaxLength = maxLengthMorada;
            CommonUI.AddControlToPanel(
                pnAdd,
                "Morada",
                "100px",
                this.tbNewMorada,
                "20px");
            #endregion

            #region Email
            // Email
            this.tbNewEmail = new System.Web.UI.WebControls.TextBox();
            this.tbNewEmail.Width = new System.Web.UI.WebControls.Unit("570px");
            // Sets the rendered input type through Attributes. The server check is
            // Utils.IsValidEmail, and only in ADD mode.
            this.tbNewEmail.Attributes.Add("type", "Email");
            CommonUI.AddControlToPanel(
                pnAdd,
                "Email",
                "100px",
                this.tbNewEmail,
                "6px");
            #endregion

            #region Telefone
            // Telefone
            toAddTmp = new List<System.Web.UI.Control>();

            tbNewTel1 = new System.Web.UI.WebControls.TextBox();
            tbNewTel1.Width = new System.Web.UI.WebControls.Unit("230px");
            tbNewTel2 = new System.Web.UI.WebControls.TextBox();
            tbNewTel2.Width = new System.Web.UI.WebControls.Unit("230px");

            toAddTmp.Add(tbNewTel1);
            toAddTmp.Add(new System.Web.UI.LiteralControl("<span class='add-on' style='width:85px;'>Telefone 2</span>"));
            toAddTmp.Add(tbNewTel2);

            CommonUI.AddControlToPanel(
                pnAdd,
                "Telefone 1",
                "100px",
                toAddTmp,
                "6px");
            #endregion

            #region FAX
            // FAX
            this.tbNewFAX = new System.Web.UI.WebControls.TextBox();
            this.tbNewFAX.Width = new System.Web.UI.WebControls.Unit("230px");

            CommonUI.AddControlToPanel(
                    pnAdd,
                    "FAX",
                    "100px",
                    this.tbNewFAX,
                    "6px");
            #endregion

            #region WEB
            // WEB
            this.tbNewWEB = new System.Web.UI.WebControls.TextBox();
            this.tbNewWEB.Width = new System.Web.UI.WebControls.Unit("570px");

            CommonUI.AddControlToPanel(
                    pnAdd,
                    "WEB",
                    "100px",
                    this.tbNewWEB,
                    "6px");
            #endregion

            #region Natureza Jurídica
            // Natureza Jurídica
            this.rcNewNatJur = new Telerik.Web.UI.RadComboBox();
            this.rcNewNatJur.Width = new System.Web.UI.WebControls.Unit("300px");
            // Caso não tenha items adiciona
            if (rcNewNatJur.Items.Count == 0)
            {
                // Fills the legal-nature list from the data layer, with DESCRICAO as the visible
                // text and CODIGO as the value; rbSave_Click sends that value as NATJUR when
                // inserting.
                this.rcNewNatJur.DataSource = new JalvoVan.DALVOTRO.GV.Base.DS.DSNatJuridica().getListNatJur();
                this.rcNewNatJur.DataTextField = "DESCRICAO";
                this.rcNewNatJur.DataValueField = "CODIGO";
                this.rcNewNatJur.DataBind();
            }
            CommonUI.AddControlToPanel(
                        pnAdd,
                        "Natureza Jurídica.",
                        "100px",
                        this.rcNewNatJur,
                        "6px");
            #endregion

            // ********************************************

            this.pnAdd.Controls.Add(new System.Web.UI.LiteralControl("<div style='float:right; padding-top:0px; padding-bottom:15px'>"));

            // Butao para adicionar o Novo
            Telerik.Web.UI.RadButton rbSave = new Telerik.Web.UI.RadButton();
            rbSave.ButtonType = Telerik.Web.UI.RadButtonType.SkinnedButton;
            rbSave.Text = "Guardar";
            rbSave.Style.Add("font-family", "Oswald,Helvetica,Arial,Verdana,sans-serif !important");
            rbSave.Style.Add("font-weight", "400");
            rbSave.Style.Add("padding", "5px 15px 5px 5px !important");
            rbSave.Icon.PrimaryIconCssClass = "icon-save";
            rbSave.Icon.PrimaryIconTop = new System.Web.UI.WebControls.Unit("9px");
            rbSave.Icon.PrimaryIconLeft = new System.Web.UI.WebControls.Unit("13px");
            // Save runs page validation, while Cancel below does not, so cancelling works even
            // when fields are invalid.
            rbSave.CausesValidation = true;
            rbSave.Click += this.rbSave_Click;

            // Butao para cancelar a adição
            Telerik.Web.UI.RadButton rbCancel = new Telerik.Web.UI.RadButton();
            rbCancel.ButtonType = Telerik.Web.UI.RadButtonType.SkinnedButton;
            rbCancel.Text = "Cancelar";
            rbCancel.Style.Add("font-family", "Oswald,Helvetica,Arial,Verdana,sans-serif !important");
            rbCancel.Style.Add("font-weight", "400");
            rbCancel.Style.Add("padding", "5px 15px 5px 5px !important");
            rbCancel.Icon.PrimaryIconCssClass = "icon-remove";
            rbCancel.Icon.PrimaryIconTop = new System.Web.UI.WebControls.Unit("9px");
            rbCancel.Icon.PrimaryIconLeft = new System.Web.UI.WebControls.Unit("13px");
            rbCancel.CausesValidation = false;
            rbCancel.Click += this.rbCancel_Click;


            this.pnAdd.Controls.Add(rbSave);
            this.pnAdd.Controls.Add(new System.Web.UI.LiteralControl("&nbsp;&nbsp;"));
            this.pnAdd.Controls.Add(rbCancel);

            // Closes the right-aligned button div. The next literal closes the padded form body
            // opened through lc.
            this.pnAdd.Controls.Add(new System.Web.UI.LiteralControl("</div>")); // End Div - Div com os butões a direita

            this.pnAdd.Controls.Add(new System.Web.UI.LiteralControl("</div>"));

            // ********************************************
            // Label - Modo 
            lblPnlAdd_Mode = new System.Web.UI.WebControls.Label();
            // Hidden holder for the current mode. The control is not rendered, but its Text
            // travels in view state, which is how GetAddPanelMode still sees the mode on the save
            // postback.
            lblPnlAdd_Mode.Visible = false;
            this.pnAdd.Controls.Add(lblPnlAdd_Mode);
            #endregion
            // The modal is hidden at first and stays hidden across postbacks until rbAdd_Click or
            // rbAlterarMorada_Click shows it.
            this.pnAdd.Visible = false;
        }

        #endregion

        #region Metodos de Eventos dos Controlos
        /// <summary>
        /// Para o PnlAdd - País Morada - Alterar País -> Habilita a ComboBox com os codigos postais
        /// </summary>
        private void rcNewPais_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // Any earlier postal code is cleared first, because it belonged to the previous
            // country. A non-empty country then enables the combo and filters it, while an empty
            // one disables it again.
            this.rcNewCodigoPostal.setData("", "");
            if (!string.IsNullOrEmpty(e.Value))
            {
                this.rcNewCodigoPostal.Enabled = true;
                this.rcNewCodigoPostal.CodigoPais = e.Value; // Passa o Código do Pais que irá definir o filtro para a pesquisa do código postal
                this.rcNewCodigoPostal.EmptyMessage = "Insira o valor a selecionar";
            }
            else
            {
                this.rcNewCodigoPostal.ClearSelection();
                this.rcNewCodigoPostal.Enabled = false;
                this.rcNewCodigoPostal.EmptyMessage = "Selecione um País";
            }

            // This runs on the modal's own postback, so addModal() is queued to show the backdrop
            // again while the panel stays open. It assumes a RadAjaxManager exists on the page.
            Telerik.Web.UI.RadAjaxManager ajaxManager = Telerik.Web.UI.RadAjaxManager.GetCurrent(Page);
            ajaxManager.ResponseScripts.Add("addModal();");
        }

        private void rcFornecedores_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // Item returns the selected supplier object, or null when nothing is selected (for
            // example after the text is cleared).
            BEFornecedor tmpFornecedor = this.rcFornecedores.Item;

            if (tmpFornecedor != null)
            {
                /// Altero o Estado do controlo para o estado 2 (não visivel: Adicionar e Limpar visivel e Morada em modo de leitura)
                this.Attributes.Add("FornecedorNIF", tmpFornecedor.NIF); // Variavel que irá guardar os dados do Fornecedor selecionado
                this.Attributes.Add("FornecedorCodigo", tmpFornecedor.CODIGO); // Variavel que irá guardar os dados do Fornecedor selecionado
                // Locks the picker and fills the address boxes without clearing them first. Add is
                // then hidden, while clear and change-address are shown.
                SetEstado(false, false); // Bloqueia a edição da informação
                setVisivelBtns(false, true, true); // Mostra os butões

                this.tbMorada.Text = tmpFornecedor.MORADA;
                this.tbLocalidade.Text = tmpFornecedor.LOCALIDADE;
                this.tbCodigoPostal.Text = tmpFornecedor.CODIGOPOSTAL;
                this.tbPais.Text = tmpFornecedor.PAISMORADADESCRICAO;
                this.tbMorada.ToolTip = this.tbMorada.Text;
                this.tbLocalidade.ToolTip = this.tbLocalidade.Text;
                // The postal-code tooltip joins the code and its description with a space, while
                // the other tooltips repeat the box text.
                this.tbCodigoPostal.ToolTip = tmpFornecedor.CODIGOPOSTAL + " " + tmpFornecedor.CODIGOPOSTALDESCRICAO;
                this.tbPais.ToolTip = this.tbPais.Text;
                UpdateToolTip(tmpFornecedor.CODIGO);

            }
            else
            {
                // No supplier: unlock and empty the picker, show add and clear, hide
                // change-address, forget the stored code and NIF, and hide the rating tooltip.
                SetEstado(true, true);
                setVisivelBtns(true, true, false);
                this.Attributes.Add("FornecedorNIF", "");
                this.Attributes.Add("FornecedorCodigo", "");
                rtt.Visible = false;
            }

            // Raised after both branches, so listeners see the new state, whether a supplier was
            // chosen or cleared.
            if (EventChange != null) EventChange(this, EventArgs.Empty);
        }

        private void rbAlterarMorada_Click(object sender, EventArgs e)
        {
            // Loads the modal from the stored supplier, re-read by code through Fornecedor, with
            // an empty second phone. setDataAddPnl runs before SetAddPanelMode so the mode has the
            // last word on which fields are enabled.
            setDataAddPnl(Fornecedor, "");
            SetAddPanelMode("CHANGE_ADRESS");
            ClearRequiredFields();
            this.pnAdd.Visible = true;
            // Clears the visible picker behind the modal but leaves the FornecedorCodigo attribute
            // untouched, which the CHANGE_ADRESS save still needs to find the record.
            SetEstado(true, true);

            if (EventOpenPanel != null) EventOpenPanel(this, EventArgs.Empty);
        }

        /// <summary>
        /// Mostra o painel para a adição de um novo Fornecedor
        /// </summary>
        private void rbAdd_Click(object sender, EventArgs e)
        {
            // Starts the modal from an empty supplier. setDataAddPnl then defaults its country of
            // address to PT, which also enables the postal-code combo for that country.
            setDataAddPnl(new BE.BEFornecedor(), "");
            SetAddPanelMode("ADD");
            ClearRequiredFields();
            this.pnAdd.Visible = true;
            SetEstado(true, true);

            if (EventOpenPanel != null) EventOpenPanel(this, EventArgs.Empty);
        }

        private void rbSave_Click(object sender, EventArgs e)
        {
            bool valido;

            try
            {
                valido = true; // A variavel valido irá guardar um true se não existirem erros e false caso contrário!
                // Resets every red border left from a previous failed attempt before the checks
                // below run again.
                ClearRequiredFields();

                // The NIF country, nationality and legal nature are required only when adding: the
                // change-address mode disables them.
                if (this.GetAddPanelMode() == "ADD" && this.rcNewPaisNIF.SelectedValue == "")
                {
                    valido = false;
                    this.rcNewPaisNIF.Style.Add("border", "1px solid #ff0000");
                }
                if (this.GetAddPanelMode() == "ADD" && this.rcNewPaisNacionalidade.SelectedValue == "")
                {
                    valido = false;
                    this.rcNewPaisNacionalidade.Style.Add("border", "1px solid #ff0000");
                }

                // With a PT NIF country the NIF is required. The format check comes further down.
                if ((this.rcNewPaisNIF.SelectedValue == "PT") && this.tbNewNIF.Text == "")
                {
                    valido = false;
                    this.tbNewNIF.Style.Add("border", "1px solid #ff0000");
                }

                // Every check below only sets valido to false and marks its field, so a single
                // submit highlights all failing fields at once. For example, an empty name plus an
                // empty locality gives two red fields.
                if (this.tbNewNome.Text == "")
                {
                    valido = false;
                    this.tbNewNome.Style.Add("border", "1px solid #ff0000");
                }

                // The tooltip is reset first so an over-length message from an earlier try
                // disappears once the text fits. The length and emptiness checks use the same
                // border and can both fire.
                this.tbNewMorada.ToolTip = "";
                if (this.tbNewMorada.Text.Length > maxLengthMorada)
                {
                    valido = false;
                    this.tbNewMorada.Style.Add("border", "1px solid #ff0000");
                    this.tbNewMorada.ToolTip = "Foi ultrapassado o limite de " + maxLengthMorada.ToString() + " carateres para o campo";
                }

                if (this.tbNewMorada.Text == "")
                {
                    valido = false;
                    this.tbNewMorada.Style.Add("border", "1px solid #ff0000");
                }

                if (this.tbNewLocalidade.Text == "")
                {
                    valido = false;
                    this.tbNewLocalidade.Style.Add("border", "1px solid #ff0000");
                }

                // CodigoPostal
                if (this.rcNewCodigoPostal.SelectedValue == "")
                {
                    valido = false;
                    this.rcNewCodigoPostal.Style.Add("border", "1px solid #ff0000");
                }


                // País da morada
                if (this.rcNewPais.SelectedValue == "")
                {
                    valido = false;
                    this.rcNewPais.Style.Add("border", "1px solid #ff0000");
                }

                // NatJur
                if (this.GetAddPanelMode() == "ADD" && this.rcNewNatJur.SelectedValue == "")
                {
                    valido = false;
                    this.rcNewNatJur.Style.Add("border", "1px solid #ff0000");
                }

                // Validar o email! Only when adding: the change-address mode disables it.
                if (this.GetAddPanelMode() == "ADD" && !Utils.IsValidEmail(this.tbNewEmail.Text))
                {
                    valido = false;
                    this.tbNewEmail.Style.Add("border", "1px solid #ff0000");
                    this.tbNewEmail.Focus();
                }

                // Checks the PT tax number's format after the required checks, and returns early
                // without restoring the backdrop.
                if ((this.rcNewPaisNIF.SelectedValue == "PT") && !(Base.Utils.ValidaNIF(this.tbNewNIF.Text)))
                {
                    valido = false;
                    this.tbNewNIF.Style.Add("border", "1px solid #ff0000");
                    this.tbNewNIF.Focus();
                    return;
                }

                // Only a fully valid form reaches the data layer. The two mode blocks are separate
                // ifs that both compare GetAddPanelMode, so each save runs at most one of them.
                if (valido)
                {
                    if (this.GetAddPanelMode() == "ADD")
                    {
                        #region Adicionar Fornecedor
                        // Cria um objeto com os dados introduzidos
                        BE.BEFornecedor fornecedor = new BE.BEFornecedor();

                        // The code is empty for a new record; the real code comes back through
                        // insertFornecedor's out parameter.
                        fornecedor.CODIGO = "";
                        fornecedor.NOME = this.tbNewNome.Text;
                        // An empty NIF is stored as null rather than as an empty string.
                        fornecedor.NIF = string.IsNullOrEmpty(this.tbNewNIF.Text) ? null : tbNewNIF.Text;
                        fornecedor.MORADA = this.tbNewMorada.Text;
                        fornecedor.LOCALIDADE = this.tbNewLocalidade.Text;

                        fornecedor.CODIGOPOSTAL = this.rcNewCodigoPostal.Codigo;
                        fornecedor.CODIGOPOSTALDESCRICAO = this.rcNewCodigoPostal.Descricao;
                        fornecedor.PAISMORADA = this.rcNewPais.Codigo;
                        fornecedor.PAISNACIONALIDADE = this.rcNewPaisNacionalidade.Codigo;
                        fornecedor.PAISNIF = this.rcNewPaisNIF.Codigo;

                        fornecedor.PAISMORADADESCRICAO = this.rcNewPais.Descricao;
                        fornecedor.PAISNIFDESCRICAO = this.rcNewPaisNIF.Descricao;
                        fornecedor.PAISNACIONALIDADEDESCRICAO = this.rcNewPaisNacionalidade.Descricao;


                        fornecedor.TELEFONE = this.tbNewTel1.Text;
                        fornecedor.FAX = this.tbNewFAX.Text;
                        fornecedor.EMAIL = this.tbNewEmail.Text;
                        fornecedor.URL = this.tbNewWEB.Text;

                        string codigoFornecedor = "";
                        // insertFornecedor returns an error text. Null or empty means success, in
                        // which case codigoFornecedor holds the new supplier's code.
                        string respDB = new DSFornecedor().insertFornecedor(
                             fornecedor,
                             this.tbNewTel2.Text,
                             this.rcNewNatJur.SelectedValue, // NATJUR
                             Globals.ModalidadePagamento,    // MOD. PAG.
                             " ", // SECÇÃO DE BASE
                             " ", // ENTIDADE
                             out codigoFornecedor        // Código do Fornecedor retornado pela FC($)
                             );

                        if (string.IsNullOrEmpty(respDB))
                        {
                            #region Gravar log
                            // A failure while writing the log is swallowed, so a supplier that was
                            // saved still counts as saved. The row records the table, the
                            // operation, the new code, the NIF and the supplier as XML from
                            // Utils.GetObjetXML.
                            try
                            {
                                BELogging logInfo = new BELogging();
                                logInfo.ID = 0;
                                logInfo.Tabela = "FORNECEDORES";
                                logInfo.Operacao = "ADDED";
                                logInfo.Chave = "CodigoGIAF=" + codigoFornecedor;
                                logInfo.Campo = "ADDED FORN - NIF:" + fornecedor.NIF;
                                logInfo.ValorOriginal = "";
                                logInfo.Valor = Utils.GetObjetXML(fornecedor);
                                logInfo.Data = DateTime.Now;
                                logInfo.Utilizador = this.UserLogin;

                                new DSLogging().insertLog(logInfo);
                            }
                            catch
                            {
                                // Erro na insersão do registo de log!
                            }
                            #endregion

                            // The returned code is written into the object before setData uses it,
                            // so the picker and the FornecedorCodigo attribute point at the new
                            // record.
                            fornecedor.CODIGO = codigoFornecedor;

                            this.pnAdd.Visible = false;
                            // Closes the modal and shows the new supplier locked in the picker,
                            // with the same buttons as after a selection, before EventSave is
                            // raised.
                            this.setData(fornecedor, false);

                            SetEstado(false, false);
                            setVisivelBtns(false, true, true);

                            if (EventSave != null) EventSave(this, EventArgs.Empty);
                        }
                        else
                        {
                            // The data layer's message is shown in a radalert. The modal stays
                            // visible so the user can correct the input and try again.
                            Telerik.Web.UI.RadAjaxManager ajaxManager = Telerik.Web.UI.RadAjaxManager.GetCurrent(Page); // Activa o gestor de ajax da pagina WebForm
                            ajaxManager.ResponseScripts.Add("radalert('Aconteceu um erro ao realizar a operação pretendida!<br/>Motivo: " + respDB + "',400,100, 'Erro');");
                        }
                        #endregion
                    }

                    if (this.GetAddPanelMode() == "CHANGE_ADRESS")
                    {
                        #region Alterar o Endereço do Fornecedor
                        // Starts from the record re-read by its stored code, then overwrites the
                        // editable fields. The fields that this mode disables keep the values that
                        // setDataAddPnl loaded when the modal was opened.
                        BE.BEFornecedor fornecedor = this.Fornecedor;
                        fornecedor.CODIGO = this.Attributes["FornecedorCodigo"];
                        fornecedor.NOME = this.tbNewNome.Text;
                        fornecedor.NIF = string.IsNullOrEmpty(this.tbNewNIF.Text) ? null : tbNewNIF.Text; ;
                        fornecedor.MORADA = this.tbNewMorada.Text;
                        fornecedor.LOCALIDADE = this.tbNewLocalidade.Text;

                        fornecedor.CODIGOPOSTAL = this.rcNewCodigoPostal.Codigo;
                        fornecedor.CODIGOPOSTALDESCRICAO = this.rcNewCodigoPostal.Descricao;
                        fornecedor.PAISMORADA = this.rcNewPais.Codigo;
                        // The nationality and NIF country values and their descriptions are
                        // cleared on the object, so the log XML carries null for them.
                        fornecedor.PAISNACIONALIDADE = null;
                        fornecedor.PAISNIF = null;

                        fornecedor.PAISMORADADESCRICAO = this.rcNewPais.Descricao;
                        fornecedor.PAISNIFDESCRICAO = null;
                        fornecedor.PAISNACIONALIDADEDESCRICAO = null;

                        fornecedor.TELEFONE = this.tbNewTel1.Text;
                        fornecedor.FAX = this.tbNewFAX.Text;
                        fornecedor.EMAIL = this.tbNewEmail.Text;
                        fornecedor.URL = this.tbNewWEB.Text;

                        // Positional update: besides the code, only the nationality (null here),
                        // address, locality, postal code, email, phone and country of address are
                        // passed; every other argument is null.
                        string respDB = new DSFornecedor().updateFornecedor(
                                 fornecedor.CODIGO,
                                 null,
                                 fornecedor.PAISNACIONALIDADE,
                                 fornecedor.MORADA,
                                 fornecedor.LOCALIDADE,
                                 fornecedor.CODIGOPOSTAL,
                                 fornecedor.EMAIL,
                                 fornecedor.TELEFONE,
                                 null,
                                 null,
                                 null,
                                 null,
                                 null,
                                 null,
                                 null,
                                 fornecedor.PAISMORADA);

                        if (string.IsNullOrEmpty(respDB))
                        {
                            #region Gravar log
                            try
                            {
                                BELogging logInfo = new BELogging();
                                logInfo.ID = 0;
                                logInfo.Tabela = "FORNECEDORES";
                                logInfo.Operacao = "UPDATE";
                                // The log key is the supplier code taken from the stored
                                // attribute; the operation is UPDATE.
                                logInfo.Chave = "CodigoGIAF=" + fornecedor.CODIGO;
                                logInfo.Campo = "UPDATED FORN - NIF:" + fornecedor.NIF;
                                logInfo.ValorOriginal = "";
                                logInfo.Valor = Utils.GetObjetXML(fornecedor);
                                logInfo.Data = DateTime.Now;
                                logInfo.Utilizador = this.UserLogin;

                                new DSLogging().insertLog(logInfo);
                            }
                            catch
                            {
                                // Erro na insersão do registo de log!
                            }
                            #endregion

                            // Same closing steps as after an insert: hide the modal, show the
                            // saved supplier locked in the picker, restore the buttons, raise
                            // EventSave.
                            this.pnAdd.Visible = false;
                            this.setData(fornecedor, false);

                            SetEstado(false, false);
                            setVisivelBtns(false, true, true);

                            if (EventSave != null) EventSave(this, EventArgs.Empty);
                        }
                        else
                        {
                            Telerik.Web.UI.RadAjaxManager ajaxManager = Telerik.Web.UI.RadAjaxManager.GetCurrent(Page); // Activa o gestor de ajax da pagina WebForm
                            ajaxManager.ResponseScripts.Add("radalert('Aconteceu um erro ao realizar a operação pretendida!<br/>Motivo: " + respDB + "',400,100, 'Erro');");
                        }
                        #endregion
                    }
                }
                else
                {
                    // Invalid input: the marked fields stay on screen, and addModal() shows the
                    // backdrop again for the reopened modal.
                    Telerik.Web.UI.RadAjaxManager ajaxManager = Telerik.Web.UI.RadAjaxManager.GetCurrent(Page); // Activa o gestor de ajax da pagina WebForm
                    ajaxManager.ResponseScripts.Add("addModal();");
                }
            }
            catch (Exception)
            {
                // Any exception in the checks or the save ends here with a generic alert, and no
                // event is raised.
                Telerik.Web.UI.RadAjaxManager ajaxManager = Telerik.Web.UI.RadAjaxManager.GetCurrent(Page); // Activa o gestor de ajax da pagina WebForm
                ajaxManager.ResponseScripts.Add("radalert('Aconteceu um erro ao realizar a operação pretendida!<br/>Se o erro persistir contacte o administrador do sistema!',400,100, 'Erro');");
            }
        }

        /// <summary>
        /// Limpa a cor de todos os campos obrigatórios do painel 
        /// </summary>
        private void ClearRequiredFields()
        {
            // Style.Add replaces the border entry set by rbSave_Click. Combos go back to a
            // zero-width border and text boxes to the 1px grey default.
            this.rcNewPaisNIF.Style.Add("border", "0px solid #ff0000");
            this.rcNewPaisNacionalidade.Style.Add("border", "0px solid #ff0000");
            this.tbNewNIF.Style.Add("border", "1px solid #ccc");
            this.tbNewNome.Style.Add("border", "1px solid #ccc");
            this.tbNewMorada.Style.Add("border", "1px solid #ccc");
            this.tbNewLocalidade.Style.Add("border", "1px solid #ccc");
            this.tbNewEmail.Style.Add("border", "1px solid #ccc");
            this.rcNewCodigoPostal.Style.Add("border", "0px solid #ff0000");
            this.rcNewPais.Style.Add("border", "0px solid #ff0000");
        }

        /// <summary>
        /// Hides the modal and resets the buttons. The selector stays unlocked and empty from when
        /// the panel was opened, with no supplier selected.
        /// </summary>
        private void rbCancel_Click(object sender, EventArgs e)
        {
            // Hides the modal and shows add and clear again. The picker was already emptied and
            // unlocked when the modal opened, so nothing else needs clearing.
            this.pnAdd.Visible = false;
            setVisivelBtns(true, true, false);//Adiciona, limpa visiveis, botao alterar morada não visivel
            this.Attributes["FornecedorNIF"] = "";
            this.Attributes["FornecedorCodigo"] = "";

            if (EventCancel != null) EventCancel(this, EventArgs.Empty);
        }

        private void rbClear_Click(object sender, EventArgs e)
        {
            // Limpa e desbloqueia os dados
            SetEstado(true, true);
            // Mirrors the no-supplier branch of the selection handler but raises no EventChange
            // and leaves the rating tooltip to SetEstado, which hides it.
            setVisivelBtns(true, true, false);
            this.Attributes.Add("FornecedorNIF", "");
            this.Attributes.Add("FornecedorCodigo", "");
        }
        #endregion

        #region Metodos Adicionais para Uso Global

        /// <summary>
        /// est enables or locks the address boxes and the combo together. limpa also empties them,
        /// clears the combo's text and selection, and hides the rating tooltip. It never touches
        /// the code and NIF attributes, so callers reset those themselves.
        /// </summary>
        public void SetEstado(bool est, bool limpa)
        {
            this.tbMorada.Enabled = est;
            this.tbLocalidade.Enabled = est;
            this.tbCodigoPostal.Enabled = est;
            this.tbPais.Enabled = est;
            this.rcFornecedores.Enabled = est;

            if (limpa)
            {
                this.rtt.Visible = false;
                this.rcFornecedores.Text = "";
                this.rcFornecedores.ClearSelection();
                this.tbMorada.Text = "";
                this.tbLocalidade.Text = "";
                this.tbCodigoPostal.Text = "";
                this.tbPais.Text = "";
                this.tbMorada.ToolTip = this.tbMorada.Text;
                this.tbLocalidade.ToolTip = this.tbLocalidade.Text;
                this.tbCodigoPostal.ToolTip = this.tbCodigoPostal.Text;
                this.tbPais.ToolTip = this.tbPais.Text;
            }
        }

        /// <summary>
        /// Fills the control from raw values without any database access. The combo's value is the
        /// code, as in its items.
        /// </summary>
        public void setData(String FornecedorCodigo, String FornecedorNome, String FornecedorNIF, String FornecedorMorada, String FornecedorLocalidade, String FornecedorCodigoPostal, String FornecedorPais, bool estado)
        {
            // The tooltips repeat the box texts. estado is passed on to SetEstado without
            // clearing, so false shows the supplier locked.
            this.rcFornecedores.Text = FornecedorNome;
            this.rcFornecedores.SelectedValue = FornecedorCodigo;
            this.tbMorada.Text = FornecedorMorada;
            this.tbLocalidade.Text = FornecedorLocalidade;
            this.tbCodigoPostal.Text = FornecedorCodigoPostal;
            this.tbPais.Text = FornecedorPais;
            this.Attributes["FornecedorCodigo"] = FornecedorCodigo;
            this.Attributes["FornecedorNIF"] = FornecedorNIF;
            this.tbMorada.ToolTip = this.tbMorada.Text;
            this.tbLocalidade.ToolTip = this.tbLocalidade.Text;
            this.tbCodigoPostal.ToolTip = this.tbCodigoPostal.Text;
            this.tbPais.ToolTip = this.tbPais.Text;

            SetEstado(estado, false);
        }

        /// <summary>
        /// Same as the overload above, except that the postal-code tooltip joins the code and its
        /// description with a space.
        /// </summary>
        public void setData(String FornecedorCodigo, String FornecedorNome, String FornecedorNIF, String FornecedorMorada, String FornecedorLocalidade, String FornecedorCodigoPostal, String FornecedorCodigoPostalDesc, String FornecedorPais, bool estado)
        {
            this.rcFornecedores.Text = FornecedorNome;
            this.rcFornecedores.SelectedValue = FornecedorCodigo;
            this.tbMorada.Text = FornecedorMorada;
            this.tbLocalidade.Text = FornecedorLocalidade;
            this.tbCodigoPostal.Text = FornecedorCodigoPostal;
            this.tbPais.Text = FornecedorPais;
            this.Attributes["FornecedorCodigo"] = FornecedorCodigo;
            this.Attributes["FornecedorNIF"] = FornecedorNIF;
            this.tbMorada.ToolTip = this.tbMorada.Text;
            this.tbLocalidade.ToolTip = this.tbLocalidade.Text;
            this.tbCodigoPostal.ToolTip = FornecedorCodigoPostal + " " + FornecedorCodigoPostalDesc;
            this.tbPais.ToolTip = this.tbPais.Text;

            SetEstado(estado, false);
        }

        public bool setData(String FornecedorCodigo, String FornecedorNIF, bool estado)
        {
            // Looks the supplier up by code or, when the code is empty, by NIF. The NIF search
            // asks for up to 10 candidates and keeps the first whose NIF is exactly equal, so a
            // partial match is not taken. It returns false and leaves the control unchanged when
            // nothing is found.
            BEFornecedor fornecedorBE;

            // Sem código do fornecedor, pesquisa pelo NIF
            if (string.IsNullOrEmpty(FornecedorCodigo))
                fornecedorBE = new DSFornecedor().getListFornecedoresBE(FornecedorNIF, 10).FirstOrDefault(p => p.NIF == FornecedorNIF);
            else
                // Caso contrário pelo código do fornecedor
                fornecedorBE = new DSFornecedor().getOneFornecedor(FornecedorCodigo);

            if (fornecedorBE != null)
            {
                this.rcFornecedores.Text = fornecedorBE.NOME;
                this.rcFornecedores.SelectedValue = fornecedorBE.CODIGO;
                this.tbMorada.Text = fornecedorBE.MORADA;
                this.tbLocalidade.Text = fornecedorBE.LOCALIDADE;
                this.tbCodigoPostal.Text = fornecedorBE.CODIGOPOSTAL;
                this.tbPais.Text = fornecedorBE.PAISMORADADESCRICAO;
                // Stores the found supplier's code, as the code given is empty when searching by
                // NIF, and the NIF as given.
                this.Attributes["FornecedorCodigo"] = fornecedorBE.CODIGO;
                this.Attributes["FornecedorNIF"] = FornecedorNIF;
                this.tbMorada.ToolTip = this.tbMorada.Text;
                this.tbLocalidade.ToolTip = this.tbLocalidade.Text;
                this.tbCodigoPostal.ToolTip = fornecedorBE.CODIGOPOSTALDESCRICAO;
                this.tbPais.ToolTip = this.tbPais.Text;

                SetEstado(estado, false);

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Fills the picker straight from a supplier object, so FORN must not be null. rbSave_Click
        /// uses it to show the supplier it just saved.
        /// </summary>
        public void setData(BEFornecedor FORN, bool estado)
        {
            this.rcFornecedores.Text = FORN.NOME;
            this.rcFornecedores.SelectedValue = FORN.CODIGO;
            this.tbMorada.Text = FORN.MORADA;
            this.tbLocalidade.Text = FORN.LOCALIDADE;
            this.tbCodigoPostal.Text = FORN.CODIGOPOSTAL;
            this.tbPais.Text = FORN.PAISMORADADESCRICAO;
            this.Attributes["FornecedorCodigo"] = FORN.CODIGO;
            this.Attributes["FornecedorNIF"] = FORN.NIF;
            this.tbMorada.ToolTip = this.tbMorada.Text;
            this.tbLocalidade.ToolTip = this.tbLocalidade.Text;
            this.tbCodigoPostal.ToolTip = FORN.CODIGOPOSTALDESCRICAO;
            this.tbPais.ToolTip = this.tbPais.Text;

            SetEstado(estado, false);
        }

        /// <summary>
        /// Each button is touched only if its flag created it in OnInit, so calls are harmless when
        /// a button is absent.
        /// </summary>
        public void setVisivelBtns(bool visAdd, bool visClear, bool visAlterarMorada)
        {
            if (VerAdicionar) this.rbAdd.Visible = visAdd;
            if (VerClear) this.rbClear.Visible = visClear;
            if (VerAlterarMorada) this.rbAlterarMorada.Visible = visAlterarMorada;
        }

        /// <summary>
        /// Copies a supplier into the modal's fields. The object passed in is changed: an empty
        /// country of address becomes PT. The UserLogin check makes both modal-opening buttons fail
        /// early when no login is set, before any field is filled.
        /// </summary>
        public void setDataAddPnl(BE.BEFornecedor FORN, string TELEFONE2)
        {
            if (string.IsNullOrEmpty(this.UserLogin))
                throw new Exception("Não foi inicializada a propriedade UserLogin no controlo de seleção de fornecedores.");

            if (string.IsNullOrEmpty(FORN.PAISMORADA)) FORN.PAISMORADA = "PT";

            this.tbNewNome.Text = FORN.NOME;
            this.tbNewNIF.Text = FORN.NIF;

            this.tbNewMorada.Text = FORN.MORADA;
            this.tbNewLocalidade.Text = FORN.LOCALIDADE;

            this.tbNewTel1.Text = FORN.TELEFONE;
            this.tbNewFAX.Text = FORN.FAX;
            this.tbNewEmail.Text = FORN.EMAIL;
            this.tbNewWEB.Text = FORN.URL;

            // Each combo's setData receives a code and its description, so the combos show saved
            // values without a lookup.
            this.rcNewCodigoPostal.setData(FORN.CODIGOPOSTAL, FORN.CODIGOPOSTALDESCRICAO);
            this.rcNewPaisNacionalidade.setData(FORN.PAISNACIONALIDADE, FORN.PAISNACIONALIDADEDESCRICAO);
            this.rcNewPaisNIF.setData(FORN.PAISNIF, FORN.PAISNIFDESCRICAO);
            this.rcNewPais.setData(FORN.PAISMORADA, FORN.PAISMORADADESCRICAO);

            // The country of address is never empty here after the default above, so the postal
            // code combo is always enabled, and narrowed to that country.
            if (!string.IsNullOrEmpty(FORN.PAISMORADA))
            {
                this.rcNewCodigoPostal.Enabled = true;
                this.rcNewCodigoPostal.CodigoPais = FORN.PAISMORADA;
            }

            // The second phone is not part of the supplier object, so it comes in as its own
            // argument; both callers pass an empty string.
            this.tbNewTel2.Text = TELEFONE2;
        }

        /// <summary>
        /// Descrive o modo de actuação do painel para poder diferenciar quando se encontra a realizar alterações ao endereço do fornecedor ou a insirir um novo fornecedor
        /// O painel guarda o estado para que no postback ele seja sempre acessivel nao sendo necessário guarda-lo em variáveis de sessão!
        /// </summary>
        /// <param name="_mode">Modo de actuação do painel (ADD ou CHANGE_ADRESS)</param>
        public void SetAddPanelMode(string _mode)
        {
            // The mode text goes into the hidden label so that it survives until the save
            // postback. Any other text leaves the title as it was and enables fields as
            // CHANGE_ADRESS does.
            lblPnlAdd_Mode.Text = _mode;
            switch (_mode)
            {
                case "ADD":
                    lblPnlAdd_Title.Text = "<b>Novo Fornecedor</b>";
                    break;
                case "CHANGE_ADRESS":
                    lblPnlAdd_Title.Text = "<b>Editar dados do Fornecedor</b>";
                    break;
                default:
                    break;
            }

            // In ADD mode every field is editable. In any other mode only the country of address,
            // postal code, locality and address can be changed.
            this.tbNewNome.Enabled = _mode == "ADD";
            this.rcNewPaisNacionalidade.Enabled = _mode == "ADD";
            this.tbNewNIF.Enabled = _mode == "ADD";
            this.rcNewPaisNIF.Enabled = _mode == "ADD";

            this.rcNewPais.Enabled = true;
            this.rcNewCodigoPostal.Enabled = true;

            this.tbNewLocalidade.Enabled = true;
            this.tbNewMorada.Enabled = true;

            this.tbNewEmail.Enabled = _mode == "ADD";
            this.tbNewTel1.Enabled = _mode == "ADD";
            this.tbNewTel2.Enabled = _mode == "ADD";
            this.tbNewFAX.Enabled = _mode == "ADD";
            this.tbNewWEB.Enabled = _mode == "ADD";
            this.rcNewNatJur.Enabled = _mode == "ADD";
        }

        /// <summary>
        /// Retorna um texto que descreve o modo de actuação do painel
        /// Usar este metodo no postback para perceber a operação que foi realizada no painel através do modo de actuação fornecido pelo modo SetAddPanelMode
        /// </summary>
        public string GetAddPanelMode()
        {
            // Returns an empty string until SetAddPanelMode has been called, which matches neither
            // mode checked in rbSave_Click.
            return lblPnlAdd_Mode.Text;
        }

        #endregion



    }
}
