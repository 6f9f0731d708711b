/*
 * An ASP.NET panel control for choosing a customer from a combo box, showing that customer's
 * address in read-only boxes, and opening an in-page pop-up that adds a new customer or edits the
 * chosen one. OnInit builds the display rows and the hidden pop-up on every request, and the click
 * and change handlers then move the control between two states. With no customer, the selector is
 * enabled and add and clear are shown; with a customer chosen, the selector is disabled and
 * change-address is shown. The chosen customer's code and NIF live in the panel's Attributes,
 * while the full object is cached in _cliente and carried in view state. A hidden label holds the
 * pop-up mode, ADD or CHANGE_ADRESS, which decides whether save inserts or updates.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.DS;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base
{
    public class DALVOTRO_selClientes : Panel
    {
        /// <summary>
        /// Address length limit, used twice: as the pop-up textbox MaxLength and as a server-side
        /// check in save. The server check matters because MaxLength does not trim text set from
        /// code. For example, a stored 75-character address loaded by setDataAddPnl fails with the
        /// 60-character tooltip.
        /// </summary>
        private const short maxLengthMorada = 60;

        #region Events

        /// <summary>
        /// EventOpenPanel fires after the add or change-address pop-up is shown. EventChange fires
        /// after a selection change and after a successful save.
        /// </summary>
        public event EventHandler EventOpenPanel;
        public event EventHandler EventChange;

        /// <summary>
        /// EventSave fires only after a successful insert or update, and before EventChange.
        /// EventCancel and EventClear fire from their buttons.
        /// </summary>
        public event EventHandler EventSave;
        public event EventHandler EventCancel;
        public event EventHandler EventClear;

        #endregion

        #region Controls

        /// <summary>
        /// Cached customer, read through Cliente. It is saved into view state under "BECliente" and
        /// emptied by limpaObjetoCliente.
        /// </summary>
        private BECliente _cliente;
        /// <summary>
        /// The four boxes below show the selected customer's address, postal code and country. They
        /// are read-only and filled by the selection handler and the setData overloads.
        /// </summary>
        TextBox tbMorada = null;
        TextBox tbLocalidade = null;
        TextBox tbCodigoPostal = null;
        TextBox tbPais = null;

        /// <summary>
        /// pnAdd is the pop-up panel for adding or editing. It is built by ConfigModalPanel and
        /// shown by setting Visible to true.
        /// </summary>
        Panel pnAdd = null;
        RadButton rbAdd = null;
        RadButton rbClear = null;
        RadButton rbAlterarMorada = null;

        /// <summary>
        /// rcClientes is the customer selector. Its Item gives the chosen BECliente, or null when
        /// nothing is chosen.
        /// </summary>
        private DALVOTRO_rcClientes rcClientes = null;
        System.Web.UI.WebControls.Label lblPnlAdd_Title = null;
        /// <summary>
        /// This label is never shown. Its Text is the pop-up mode that SetAddPanelMode writes and
        /// GetAddPanelMode reads back.
        /// </summary>
        System.Web.UI.WebControls.Label lblPnlAdd_Mode = null;
        /// <summary>
        /// lc holds the opening div of the pop-up body, which is closed by the last "&lt;/div&gt;"
        /// added in ConfigModalPanel.
        /// </summary>
        LiteralControl lc = null;

        /// <summary>
        /// The fields from here down are the pop-up inputs. They are filled by setDataAddPnl and
        /// read by rbSave_Click.
        /// </summary>
        DALVOTRO_rcPaises rcNewPaisNIF = null;
        DALVOTRO_rcPaises rcNewPaisNacionalidade = null;
        TextBox tbNewNIF = null;
        TextBox tbNewNome = null;
        TextBox tbNewMorada = null;
        TextBox tbNewLocalidade = null;
        DALVOTRO_rcCodigosPostais rcNewCodigoPostal = null;
        DALVOTRO_rcPaises rcNewPais = null;
        TextBox tbNewEmail = null;
        TextBox tbNewTel1 = null;
        TextBox tbNewTel2 = null;
        TextBox tbNewFAX = null;
        TextBox tbNewWEB = null;
        /// <summary>
        /// Legal-nature combo, bound in ConfigModalPanel. Its SelectedValue is passed straight to
        /// insertCliente.
        /// </summary>
        RadComboBox rcNewNatJur = null;

        #endregion

        #region Properties

        /// <summary>
        /// The three Ver flags decide in OnInit whether each button is created at all. A button
        /// whose flag is false stays null.
        /// </summary>
        public bool VerAdicionar { get; set; }
        public bool VerClear { get; set; }
        public bool VerAlterarMorada { get; set; }
        /// <summary>
        /// PopUp is stored and restored with control state.
        /// </summary>
        public bool PopUp { get; set; }
        /// <summary>
        /// Must be set before any pop-up opens, because setDataAddPnl throws if it is empty. Save
        /// writes it into each log entry.
        /// </summary>
        public String UserLogin { get; set; }

        #endregion

        #region Serialization

        /// <summary>
        /// The array order here must match the indexes read in LoadControlState. Element 0 holds
        /// the base state, followed by the five properties.
        /// </summary>
        protected override object SaveControlState()
        {
            return new object[] { base.SaveControlState(), VerAdicionar, PopUp, VerClear, VerAlterarMorada, UserLogin };
        }

        /// <summary>
        /// Unpacks the array from SaveControlState by position. Adding a property means appending
        /// it in both methods at the same index.
        /// </summary>
        protected override void LoadControlState(object savedState)
        {
            object[] data = (object[])savedState;
            base.LoadControlState(data[0]);
            VerAdicionar = (bool)data[1];
            PopUp = (bool)data[2];
            VerClear = (bool)data[3];
            VerAlterarMorada = (bool)data[4];
            UserLogin = (string)data[5];
        }

        #endregion

        #region Return Values

        /// <summary>
        /// Returns the cached customer or loads it lazily by the code in
        /// Attributes["CodigoCliente"]. It returns null if getOneClientesBE finds nothing, and that
        /// null is not cached, so the lookup runs again on the next read.
        /// </summary>
        public BECliente Cliente
        {
            get
            {
                if (this._cliente == null)
                {
                    String ClienteID = this.Attributes["CodigoCliente"];
                    DSCliente dsCliente = new DSCliente();
                    this._cliente = dsCliente.getOneClientesBE(ClienteID);
                }
                return _cliente;
            }
        }

        #endregion

        #region Behaviours

        public DALVOTRO_selClientes()
            : base()
        {
        }

        /// <summary>
        /// Rebuilds all child controls on every request, so their posted values and click events
        /// bind on postback. The order is: the customer row with its buttons, the address row, the
        /// postal code, locality and country row, and finally the pop-up.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Needed for SaveControlState and LoadControlState to be called at all.
            Page.RegisterRequiresControlState(this);
            Controls.Add(new LiteralControl("<div class='form-horizontal'>"));

            List<Control> _listControls = new List<Control>();

            // These two attributes are where the handlers and setData overloads record the
            // selected customer's code and NIF. Cliente reads the code back from here.
            this.Attributes.Add("CodigoCliente", "");
            this.Attributes.Add("NIFCliente", "");

            #region NIF/Numero/Nome - ref 10

            rcClientes = new DALVOTRO_rcClientes();
            // Selecting or clearing a customer in the combo runs rcClientes_SelectedIndexChanged.
            rcClientes.SelectedIndexChanged += new RadComboBoxSelectedIndexChangedEventHandler(rcClientes_SelectedIndexChanged);

            _listControls.Add(rcClientes);

            // rbAdd is created only when VerAdicionar is true. This is why setVisivelBtns checks
            // the same flag before touching the button.
            if (VerAdicionar)
            {
                rbAdd = new RadButton();
                rbAdd.ToolTip = "Adicionar novo";
                rbAdd.Width = new Unit("18px");
                rbAdd.Icon.PrimaryIconCssClass = "icon-plus";
                rbAdd.Icon.PrimaryIconTop = new Unit("4px");
                rbAdd.Style.Add("vertical-align", "middle");
                rbAdd.Click += new EventHandler(rbAdd_Click);
                _listControls.Add(rbAdd);
            }

            if (VerAlterarMorada)
            {
                rbAlterarMorada = new RadButton();
                rbAlterarMorada.ToolTip = "Alterar Morada";
                rbAlterarMorada.Icon.PrimaryIconCssClass = "icon-edit";
                rbAlterarMorada.Icon.PrimaryIconTop = new Unit("4px");
                rbAlterarMorada.Width = new Unit("18px");
                rbAlterarMorada.Style.Add("vertical-align", "middle");
                // Starts hidden: change-address is only made visible once a customer is selected
                // or saved.
                rbAlterarMorada.Visible = false;
                rbAlterarMorada.Click += new EventHandler(rbAlterarMorada_Click);
                _listControls.Add(rbAlterarMorada);
            }

            if (VerClear)
            {
                rbClear = new RadButton();
                rbClear.Width = new Unit("18px");
                rbClear.ToolTip = "Limpar valores";
                rbClear.Icon.PrimaryIconCssClass = "icon-eraser";
                rbClear.Icon.PrimaryIconTop = new Unit("4px");
                rbClear.Style.Add("vertical-align", "middle");
                rbClear.Click += new EventHandler(rbClear_Click);
                _listControls.Add(rbClear);
            }
            // The combo and whichever buttons were created share one row under the "Cliente"
            // caption.
            CommonUI.AddControlToPanel(this, "Cliente", "120px", _listControls, "5px");
            #endregion

            #region Morada

            // Each row starts a fresh list, because AddControlToPanel receives the list for that
            // row only.
            _listControls = new List<Control>();
            tbMorada = new TextBox();
            tbMorada.ReadOnly = true;
            tbMorada.Style.Add("background-color", "transparent");
            tbMorada.Width = new Unit("535px");
            _listControls.Add(tbMorada);

            CommonUI.AddControlToPanel(this, "Morada", "120px", _listControls, "5px");
            #endregion

            #region Localidade / País

            _listControls = new List<Control>();
            tbCodigoPostal = new TextBox();
            tbCodigoPostal.ReadOnly = true;
            tbCodigoPostal.Style.Add("background-color", "transparent");
            tbCodigoPostal.Width = new Unit("100px");
            tbLocalidade = new TextBox();
            tbLocalidade.ReadOnly = true;
            tbLocalidade.Style.Add("background-color", "transparent");
            tbLocalidade.Width = new Unit("130px");
            tbPais = new TextBox();
            tbPais.ReadOnly = true;
            tbPais.Style.Add("background-color", "transparent");
            tbPais.Width = new Unit("120px");
            _listControls.Add(tbCodigoPostal);
            _listControls.Add(new LiteralControl("<span class='add-on' style='width:80px;'>Localidade</span>"));
            _listControls.Add(tbLocalidade);
            _listControls.Add(new LiteralControl("<span class='add-on' style='width:57px;'>País</span>"));
            _listControls.Add(tbPais);

            CommonUI.AddControlToPanel(this, "Código Postal", "120px", _listControls, "5px");
            // Closes the form-horizontal div opened at the top of OnInit. The pop-up is added
            // after it, outside that block.
            Controls.Add(new LiteralControl("</div>"));

            #endregion

            #region New Client ModalPopupExtender
            // The pop-up is added last and starts with Visible false, so it renders only after an
            // add or change-address click.
            ConfigModalPanel();
            Controls.Add(pnAdd);
            #endregion
        }

        /// <summary>
        /// Builds the pop-up: a title bar, the input rows, the Save and Cancel buttons, and the
        /// hidden mode label. The script and style blocks it adds go into this control and render
        /// on every request.
        /// </summary>
        private void ConfigModalPanel()
        {
            // addModal() sets styles on the divSimulaAjax and divSimulaAjaxInside elements and
            // displays divSimulaAjax. Handlers that leave the pop-up open queue a call to it in
            // the AJAX response.
            string _scriptsBlockUi = "$('.divSimulaAjax').css({ 'background-image': 'none' }); $('.divSimulaAjaxInside').css({ 'background-color': '#c5c5c5' }); $('.divSimulaAjax').css({ 'display': 'block' });";
            Controls.Add(new LiteralControl("<script type='text/javascript'>function addModal(){" + _scriptsBlockUi + "}</script>"));
            // The pop-up is placed at 50% of the container with negative margins. With a 750px
            // width, margin-left -350 puts its left edge 350px left of the midpoint.
            Controls.Add(new LiteralControl("<style>.CssPnlModalUC{margin-top:-230px; top: 50%; position:absolute;margin-left:-350px;left:50%;z-index:1005;border:1px solid #7C7C7C;background-color:#FFFFFF;box-shadow:4px 3px 30px #000000  }</style>"));
            pnAdd = new Panel();
            pnAdd.CssClass = "CssPnlModalUC";
            pnAdd.Width = new Unit("750px");

            lblPnlAdd_Title = new System.Web.UI.WebControls.Label();
            lblPnlAdd_Title.Text = "<b>Novo Cliente</b>";
            Panel pnlPnlAdd_Title = new Panel();
            pnlPnlAdd_Title.BorderStyle = BorderStyle.Solid;
            pnlPnlAdd_Title.Style.Add("border", "none");
            pnlPnlAdd_Title.Style.Add("border-bottom", "1px solid #e5e5e5");
            pnlPnlAdd_Title.Style.Add("height", "20px;");
            pnlPnlAdd_Title.Style.Add("padding", "8px;");
            pnlPnlAdd_Title.Controls.Add(lblPnlAdd_Title);
            pnAdd.Controls.Add(pnlPnlAdd_Title);

            lc = new LiteralControl("<div style='padding: 30px 25px 0px 30px' class='form-horizontal'>");
            pnAdd.Controls.Add(lc);

            #region Nome - ref 2
            tbNewNome = new TextBox();
            tbNewNome.Width = new Unit("570");
            tbNewNome.MaxLength = 50;
            CommonUI.AddControlToPanel(this.pnAdd, "Nome", "100px", tbNewNome, "6px");
            #endregion

            #region Nacionalidade - ref 1
            rcNewPaisNacionalidade = new DALVOTRO_rcPaises();
            rcNewPaisNacionalidade.Width = new Unit("315px");
            rcNewPaisNacionalidade.Style.Add("height", "30px");
            // Nationality and NIF country do not post back; their values are read only at save.
            rcNewPaisNacionalidade.AutoPostBack = false;
            rcNewPaisNacionalidade.ExpandDirection = RadComboBoxExpandDirection.Up;
            CommonUI.AddControlToPanel(this.pnAdd, "Nacionalidade", "100px", rcNewPaisNacionalidade, "12px");
            #endregion

            #region NIF / País NIF - ref 3
            List<Control> _listControls = new List<Control>();
            tbNewNIF = new TextBox();
            tbNewNIF.Width = new Unit("100px");
            rcNewPaisNIF = new DALVOTRO_rcPaises();
            rcNewPaisNIF.Width = new Unit("315px");
            rcNewPaisNIF.Style.Add("height", "30px");
            rcNewPaisNIF.AutoPostBack = false;
            rcNewPaisNIF.ExpandDirection = RadComboBoxExpandDirection.Up;
            _listControls.Add(rcNewPaisNIF);
            _listControls.Add(new LiteralControl("<span class='add-on' style='width:70px;'>NIF</span>"));
            _listControls.Add(tbNewNIF);
            CommonUI.AddControlToPanel(this.pnAdd, "País NIF", "100px", _listControls, "12px");
            #endregion

            #region País/Morada - ref 6
            rcNewPais = new DALVOTRO_rcPaises();
            rcNewPais.Width = new Unit("315px");
            rcNewPais.Style.Add("height", "30px");
            // Only the address country posts back, so rcNewPais_SelectedIndexChanged can reset and
            // enable the postal code combo.
            rcNewPais.AutoPostBack = true;
            rcNewPais.SelectedIndexChanged += new RadComboBoxSelectedIndexChangedEventHandler(rcNewPais_SelectedIndexChanged);
            rcNewPais.ExpandDirection = RadComboBoxExpandDirection.Up;
            CommonUI.AddControlToPanel(this.pnAdd, "País Morada", "100px", rcNewPais, "6px");
            #endregion

            #region Localidade / Cod Postal - ref 7
            _listControls = new List<Control>();
            rcNewCodigoPostal = new DALVOTRO_rcCodigosPostais();
            rcNewCodigoPostal.Width = new Unit("315px");
            rcNewCodigoPostal.Style.Add("height", "30px");
            // Disabled until a country is known, either through rcNewPais_SelectedIndexChanged or
            // through setDataAddPnl.
            rcNewCodigoPostal.Enabled = false;
            rcNewCodigoPostal.AutoPostBack = false;
            rcNewCodigoPostal.EmptyMessage = "Selecione um País";
            rcNewCodigoPostal.ExpandDirection = RadComboBoxExpandDirection.Up;
            tbNewLocalidade = new TextBox();
            tbNewLocalidade.Width = new Unit("175px");
            _listControls.Add(rcNewCodigoPostal);
            _listControls.Add(new LiteralControl("<span class='add-on' style='width:70px;'>Localidade</span>"));
            _listControls.Add(tbNewLocalidade);
            CommonUI.AddControlToPanel(this.pnAdd, "Código Postal", "100px", _listControls, "6px");
            #endregion

            #region Morada - ref 5
            tbNewMorada = new TextBox();
            tbNewMorada.Width = new Unit("570px");
            tbNewMorada.MaxLength = DALVOTRO_selClientes.maxLengthMorada;
            CommonUI.AddControlToPanel(this.pnAdd, "Morada", "100px", tbNewMorada, "20px");
            #endregion

            #region Email - ref 8
            tbNewEmail = new TextBox();
            tbNewEmail.Width = new Unit("570px");
            tbNewEmail.Attributes.Add("type", "Email");
            CommonUI.AddControlToPanel(this.pnAdd, "Email", "100px", tbNewEmail, "6px");
            #endregion

            #region Telefones - ref 9
            _listControls = new List<Control>();
            tbNewTel1 = new TextBox();
            tbNewTel1.Width = new Unit("230px");
            tbNewTel2 = new TextBox();
            tbNewTel2.Width = new Unit("230px");
            _listControls.Add(tbNewTel1);
            _listControls.Add(new LiteralControl("<span class='add-on' style='width:85px;'>Telefone 2</span>"));
            _listControls.Add(tbNewTel2);
            CommonUI.AddControlToPanel(this.pnAdd, "Telefone 1", "100px", _listControls, "6px");
            #endregion

            #region FAX
            tbNewFAX = new TextBox();
            tbNewFAX.Width = new Unit("230px");
            CommonUI.AddControlToPanel(this.pnAdd, "FAX", "100px", tbNewFAX, "6px");
            #endregion

            #region WEB
            tbNewWEB = new TextBox();
            tbNewWEB.Width = new Unit("570px");
            CommonUI.AddControlToPanel(this.pnAdd, "WEB", "100px", tbNewWEB, "6px");
            #endregion

            #region Natureza Juridica - ref 4
            rcNewNatJur = new RadComboBox();
            rcNewNatJur.Width = new Unit(300);
            // The combo was created on the line above, so it has no items and the list is bound
            // from DSNatJuridica on every Init. DESCRICAO is shown and CODIGO is the value.
            if (rcNewNatJur.Items.Count == 0)
            {
                rcNewNatJur.DataSource = new DSNatJuridica().getListNatJur();
                rcNewNatJur.DataTextField = "DESCRICAO";
                rcNewNatJur.DataValueField = "CODIGO";
                rcNewNatJur.DataBind();
            }
            CommonUI.AddControlToPanel(this.pnAdd, "Natureza Jurídica.", "100px", rcNewNatJur, "6px");
            #endregion


            pnAdd.Controls.Add(new LiteralControl("<div style='float:right; padding-top:0px; padding-bottom:15px'>"));
            RadButton rbSave = new RadButton();
            rbSave.ButtonType = RadButtonType.StandardButton;
            rbSave.Text = "Guardar";
            rbSave.Style.Add("font-family", "Oswald,Helvetica,Arial,Verdana,sans-serif !important");
            rbSave.Style.Add("font-weight", "400");
            rbSave.Style.Add("padding", "5px 15px 5px 5px !important");
            rbSave.Icon.PrimaryIconCssClass = "icon-save";
            rbSave.Icon.PrimaryIconTop = new Unit("9px");
            rbSave.Icon.PrimaryIconLeft = new Unit("13px");
            // Save takes part in validation; Cancel opts out below so it can close the pop-up even
            // when fields are invalid.
            rbSave.CausesValidation = true;
            rbSave.Click += new EventHandler(rbSave_Click);
            RadButton rbCancel = new RadButton();
            rbCancel.ButtonType = RadButtonType.StandardButton;
            rbCancel.Text = "Cancelar";
            rbCancel.Style.Add("font-family", "Oswald,Helvetica,Arial,Verdana,sans-serif !important");
            rbCancel.Style.Add("font-weight", "400");
            rbCancel.Style.Add("padding", "5px 15px 5px 5px !important");
            rbCancel.Icon.PrimaryIconCssClass = "icon-remove";
            rbCancel.Icon.PrimaryIconTop = new Unit("9px");
            rbCancel.Icon.PrimaryIconLeft = new Unit("13px");
            rbCancel.CausesValidation = false;
            rbCancel.Click += new EventHandler(rbCancel_Click);

            pnAdd.Controls.Add(rbSave);
            pnAdd.Controls.Add(new LiteralControl("&nbsp;&nbsp;"));
            pnAdd.Controls.Add(rbCancel);

            // Closes the right-floated button div, and the next closing tag ends the body div
            // opened by lc.
            pnAdd.Controls.Add(new LiteralControl("</div>"));


            pnAdd.Controls.Add(new LiteralControl("</div>"));
            lblPnlAdd_Mode = new System.Web.UI.WebControls.Label();
            lblPnlAdd_Mode.Visible = false;
            pnAdd.Controls.Add(lblPnlAdd_Mode);
            // Hidden by default; only rbAdd_Click and rbAlterarMorada_Click make it visible.
            pnAdd.Visible = false;
        }

        /// <summary>
        /// Clears the postal code first, so a code picked under the previous country does not stay
        /// selected. A non-empty country enables the combo and gives it that country in CodigoPais.
        /// An empty one clears and disables it again.
        /// </summary>
        private void rcNewPais_SelectedIndexChanged(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
        {
            rcNewCodigoPostal.setData("", "");
            if (!String.IsNullOrEmpty(e.Value))
            {
                rcNewCodigoPostal.Enabled = true;
                rcNewCodigoPostal.CodigoPais = e.Value;
                rcNewCodigoPostal.EmptyMessage = "Insira o valor a selecionar";
            }
            else
            {
                rcNewCodigoPostal.ClearSelection();
                rcNewCodigoPostal.Enabled = false;
                rcNewCodigoPostal.EmptyMessage = "Selecione um País";
            }
            // The postback hid nothing, but the addModal styling is queued again in the AJAX
            // response while the pop-up stays open. RadAjaxManager.GetCurrent is used here, so the
            // page is expected to host one.
            RadAjaxManager ajaxManager = RadAjaxManager.GetCurrent(this.Page);
            ajaxManager.ResponseScripts.Add("addModal();");
        }

        /// <summary>
        /// With a customer, stores its code and NIF, locks the selector without clearing it, shows
        /// clear and change-address, fills the address boxes and caches the object. With none, it
        /// unlocks and empties everything, shows add and clear, and blanks the attributes.
        /// EventChange is raised in both cases.
        /// </summary>
        private void rcClientes_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            BECliente objCliente = rcClientes.Item;
            if (objCliente != null)
            {
                this.Attributes["CodigoCliente"] = objCliente.CODIGO;
                this.Attributes["NIFCliente"] = objCliente.NIF;
                this.SetEstado(false, false);
                this.setVisivelBtns(false, true, true);

                tbMorada.Text = objCliente.MORADA;
                tbLocalidade.Text = objCliente.LOCALIDADE;
                tbCodigoPostal.Text = objCliente.CODIGOPOSTAL;
                tbPais.Text = objCliente.PAISMORADADESCRICAO;
                tbMorada.ToolTip = tbMorada.Text;
                tbLocalidade.ToolTip = tbLocalidade.Text;
                // The postal code tooltip joins code and description, for example a code followed
                // by a space and its place name.
                tbCodigoPostal.ToolTip = objCliente.CODIGOPOSTAL + " " + objCliente.CODIGOPOSTALDESCRICAO;
                tbPais.ToolTip = tbPais.Text;
                // Cached after SetEstado(false, false), which does not clear the cache, so Cliente
                // returns this object without a database read.
                _cliente = objCliente;
            }
            else
            {
                this.SetEstado(true, true);
                this.setVisivelBtns(true, true, false);
                this.Attributes["CodigoCliente"] = "";
                this.Attributes["NIFCliente"] = "";
            }
            if (this.EventChange != null)
                this.EventChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// setDataAddPnl must run before SetEstado(true, true), because SetEstado empties the cache
        /// that Cliente has just filled. Attributes["CodigoCliente"] is left in place, so save can
        /// reload the customer by code.
        /// </summary>
        private void rbAlterarMorada_Click(object sender, EventArgs e)
        {
            setDataAddPnl(this.Cliente, "");
            this.SetAddPanelMode("CHANGE_ADRESS");
            ClearRequiredFields();
            pnAdd.Visible = true;
            // Unlocks and clears the selector and the cached customer while the pop-up is open.
            SetEstado(true, true);

            if (this.EventOpenPanel != null)
                this.EventOpenPanel(this, EventArgs.Empty);
        }

        private void rbAdd_Click(object sender, EventArgs e)
        {
            // A blank BECliente empties every pop-up field. setDataAddPnl then defaults its
            // address country to "PT".
            setDataAddPnl(new BECliente(), "");
            this.SetAddPanelMode("ADD");
            ClearRequiredFields();
            pnAdd.Visible = true;
            SetEstado(true, true);

            if (this.EventOpenPanel != null)
                this.EventOpenPanel(this, EventArgs.Empty);
        }

        /// <summary>
        /// Every failed check marks its field in red and keeps going, so one pass shows all missing
        /// fields. The Portuguese NIF check returns at once and skips the addModal() call made for
        /// other failures.
        /// </summary>
        private void rbSave_Click(object sender, EventArgs e)
        {
            try
            {
                Boolean valido;

                valido = true;
                // Resets borders from a previous failed attempt first, so only fields that still
                // fail are marked red.
                ClearRequiredFields();
                #region validação de dados
                // These three conditions apply only when the country is "PT": the NIF is required
                // and it must pass Utils.ValidaNIF. For other countries the NIF may be empty.
                // The NIF country, nationality and legal nature are required only when adding: the
                // change-address mode disables them.
                if (GetAddPanelMode() == "ADD" && rcNewPaisNIF.SelectedValue == "")
                {
                    valido = false;
                    rcNewPaisNIF.Style.Add("border", "1px solid #ff0000");
                }

                if (GetAddPanelMode() == "ADD" && rcNewPaisNacionalidade.SelectedValue == "")
                {
                    valido = false;
                    rcNewPaisNacionalidade.Style.Add("border", "1px solid #ff0000");
                }

                if (this.rcNewPaisNIF.SelectedValue == "PT" && this.tbNewNIF.Text == "")
                {
                    valido = false;
                    this.tbNewNIF.Style.Add("border", "1px solid #ff0000");
                }

                if (this.tbNewNome.Text == "")
                {
                    valido = false;
                    this.tbNewNome.Style.Add("border", "1px solid #ff0000");
                }

                if (this.tbNewMorada.Text == "")
                {
                    valido = false;
                    this.tbNewMorada.Style.Add("border", "1px solid #ff0000");
                }

                // The tooltip is cleared on every attempt and set again only when the length check
                // fails.
                tbNewMorada.ToolTip = "";
                if (this.tbNewMorada.Text.Length > DALVOTRO_selClientes.maxLengthMorada)
                {
                    valido = false;
                    this.tbNewMorada.Style.Add("border", "1px solid #ff0000");
                    tbNewMorada.ToolTip = "Foi ultrapassado o limite de " + DALVOTRO_selClientes.maxLengthMorada + " carateres para o campo";
                }

                if (this.tbNewLocalidade.Text == "")
                {
                    valido = false;
                    this.tbNewLocalidade.Style.Add("border", "1px solid #ff0000");
                }

                if (rcNewCodigoPostal.SelectedValue == "")
                {
                    valido = false;
                    this.rcNewCodigoPostal.Style.Add("border", "1px solid #ff0000");
                }

                if (this.rcNewPais.SelectedValue == "")
                {
                    valido = false;
                    this.rcNewPais.Style.Add("border", "1px solid #ff0000");
                }

                if (GetAddPanelMode() == "ADD" && rcNewNatJur.SelectedValue == "")
                {
                    valido = false;
                    this.rcNewNatJur.Style.Add("border", "1px solid #ff0000");
                }

                // Runs in both modes, whatever the country. A failing email also takes input
                // focus.
                if (!Utils.IsValidEmail(this.tbNewEmail.Text))
                {
                    valido = false;
                    this.tbNewEmail.Style.Add("border", "1px solid #ff0000");
                    this.tbNewEmail.Focus();
                }

                if (this.rcNewPaisNIF.SelectedValue == "PT" && !Utils.ValidaNIF(this.tbNewNIF.Text))
                {
                    valido = false;
                    this.tbNewNIF.Style.Add("border", "1px solid #ff0000");
                    this.tbNewNIF.Focus();
                    return;
                }

                #endregion

                // Any failed check skips the database and only queues addModal(), leaving the
                // pop-up open with its red borders.
                if (valido)
                {
                    // The two mode blocks are separate if statements, but the mode does not change
                    // in between, so at most one runs. Any other mode text does nothing when the
                    // input is valid.
                    if (GetAddPanelMode() == "ADD")
                    {
                        BECliente cliente = new BECliente();
                        cliente.CODIGO = "";
                        cliente.NOME = tbNewNome.Text;
                        // An empty NIF is stored as null rather than "".
                        cliente.NIF = String.IsNullOrEmpty(tbNewNIF.Text) ? null : tbNewNIF.Text;
                        cliente.MORADA = tbNewMorada.Text;
                        cliente.LOCALIDADE = tbNewLocalidade.Text;
                        cliente.CODIGOPOSTAL = rcNewCodigoPostal.Codigo;
                        cliente.CODIGOPOSTALDESCRICAO = rcNewCodigoPostal.Descricao;
                        cliente.PAISNACIONALIDADE = rcNewPaisNacionalidade.Codigo;
                        cliente.PAISMORADA = rcNewPais.Codigo;
                        cliente.PAISNIF = rcNewPaisNIF.Codigo;
                        cliente.PAISMORADADESCRICAO = rcNewPais.Descricao;
                        cliente.PAISNIFDESCRICAO = rcNewPaisNIF.Descricao;
                        cliente.PAISNACIONALIDADEDESCRICAO = rcNewPaisNacionalidade.Descricao;
                        cliente.TELEFONE = tbNewTel1.Text;
                        cliente.FAX = this.tbNewFAX.Text;
                        cliente.EMAIL = this.tbNewEmail.Text;
                        cliente.URL = this.tbNewWEB.Text;

                        string _codgiaf = "";
                        // insertCliente reports failure as a non-empty message and success as an
                        // empty or null result. On success, _codgiaf receives the new customer's
                        // code.
                        string result = new DSCliente().insertCliente(cliente, this.tbNewTel2.Text, this.rcNewNatJur.SelectedValue, Globals.ModalidadePagamento, " ", " ", out _codgiaf);
                        if (string.IsNullOrEmpty(result))
                        {
                            // Log operation
                            try
                            {
                                // Logging has its own empty catch, so a failed log write does not
                                // stop the panel from closing or the events from firing.
                                BELogging BELog = new BELogging();
                                BELog.ID = 0;
                                BELog.Tabela = "CLIENTES";
                                BELog.Operacao = "ADDED";
                                BELog.Chave = "CodigoGIAF=" + _codgiaf;
                                BELog.Campo = "ADDED CLI - NIF:" + cliente.NIF;
                                BELog.ValorOriginal = "";
                                BELog.Valor = Utils.GetObjetXML(cliente);
                                BELog.Data = DateTime.Now;
                                BELog.Utilizador = UserLogin;
                                new DSLogging().insertLog(BELog);
                            }
                            catch { }

                            // The code is set after logging, so the logged XML holds the empty
                            // CODIGO while the key carries _codgiaf.
                            cliente.CODIGO = _codgiaf;
                            pnAdd.Visible = false;
                            // setData empties the cache, so a later read of Cliente reloads this
                            // customer from the database by the new code. SetEstado then locks the
                            // selector on the saved customer.
                            setData(cliente, false);
                            this.SetEstado(false, false);
                            this.setVisivelBtns(false, true, true);
                            // EventSave is raised before EventChange, matching the order used in
                            // the change-address branch.
                            if (EventSave != null)
                                EventSave(this, EventArgs.Empty);
                            if (this.EventChange != null)
                                this.EventChange(this, EventArgs.Empty);
                        }
                        else
                        {
                            // The insert error text is shown in a radalert, and the pop-up stays
                            // open.
                            RadAjaxManager ajaxManager = RadAjaxManager.GetCurrent(this.Page);
                            ajaxManager.ResponseScripts.Add("radalert('Aconteceu um erro ao realizar a operação pretendida!<br/>Motivo: " + result + "',400,100, 'Erro');");
                        }
                    }
                    if (GetAddPanelMode() == "CHANGE_ADRESS")
                    {
                        // Takes the cached or reloaded customer and overwrites its fields with the
                        // pop-up values. The disabled name, NIF and phone fields still carry what
                        // setDataAddPnl loaded.
                        BECliente cliente = Cliente;
                        cliente.CODIGO = Attributes["CodigoCliente"];
                        cliente.NOME = tbNewNome.Text;
                        cliente.NIF = String.IsNullOrEmpty(tbNewNIF.Text) ? null : tbNewNIF.Text;
                        cliente.MORADA = tbNewMorada.Text;
                        cliente.LOCALIDADE = tbNewLocalidade.Text;
                        cliente.CODIGOPOSTAL = rcNewCodigoPostal.Codigo;
                        cliente.CODIGOPOSTALDESCRICAO = rcNewCodigoPostal.Descricao;
                        // The nationality and NIF country fields are set to null on this path, and
                        // PAISNACIONALIDADE is passed to updateCliente as that null.
                        cliente.PAISNACIONALIDADE = null;
                        cliente.PAISMORADA = rcNewPais.Codigo;
                        cliente.PAISNIF = null;
                        cliente.PAISMORADADESCRICAO = rcNewPais.Descricao;
                        cliente.PAISNIFDESCRICAO = null;
                        cliente.PAISNACIONALIDADEDESCRICAO = null;
                        cliente.TELEFONE = tbNewTel1.Text;
                        cliente.FAX = this.tbNewFAX.Text;
                        cliente.EMAIL = this.tbNewEmail.Text;
                        cliente.URL = this.tbNewWEB.Text;

                        // Only the code, nationality, address, locality, postal code, email, first
                        // phone and address country are passed. Every other argument is null.
                        string result = new DSCliente().updateCliente(cliente.CODIGO, null, cliente.PAISNACIONALIDADE,
                            cliente.MORADA, cliente.LOCALIDADE, cliente.CODIGOPOSTAL, cliente.EMAIL, cliente.TELEFONE, null, null, null, null, null, null, null, cliente.PAISMORADA);
                        if (string.IsNullOrEmpty(result))
                        {
                            // Log operation
                            try
                            {
                                BELogging BELog = new BELogging();
                                BELog.ID = 0;
                                BELog.Tabela = "CLIENTES";
                                BELog.Operacao = "UPDATE";
                                BELog.Chave = "CodigoGIAF=" + cliente.CODIGO;
                                BELog.Campo = "UPDATE CLI - NIF:" + cliente.NIF;
                                BELog.ValorOriginal = "";
                                BELog.Valor = Utils.GetObjetXML(cliente);
                                BELog.Data = DateTime.Now;
                                BELog.Utilizador = UserLogin;
                                new DSLogging().insertLog(BELog);
                            }
                            catch { }

                            pnAdd.Visible = false;
                            setData(cliente, false);
                            this.SetEstado(false, false);
                            this.setVisivelBtns(false, true, true);
                            if (EventSave != null)
                                EventSave(this, EventArgs.Empty);
                            if (this.EventChange != null)
                                this.EventChange(this, EventArgs.Empty);
                        }
                        else
                        {
                            RadAjaxManager ajaxManager = RadAjaxManager.GetCurrent(this.Page);
                            ajaxManager.ResponseScripts.Add("radalert('Aconteceu um erro ao realizar a operação pretendida!<br/>Motivo: " + result + "',400,100, 'Erro');");
                        }
                    }
                }
                else
                {
                    // Redisplays the addModal styling because the pop-up stays open after the
                    // failed validation.
                    RadAjaxManager ajaxManager = RadAjaxManager.GetCurrent(this.Page);
                    ajaxManager.ResponseScripts.Add("addModal();");
                }
            }
            catch (Exception)
            {
                // Any exception in validation, save or refresh ends here with a generic alert. The
                // pop-up's visibility is left as it was.
                RadAjaxManager ajaxManager = RadAjaxManager.GetCurrent(this.Page);
                ajaxManager.ResponseScripts.Add("radalert('Aconteceu um erro ao realizar a operação pretendida!<br/>Se o erro persistir contacte o administrador do sistema!',400,100, 'Erro');");
            }
        }

        /// <summary>
        /// Resets the red borders set in rbSave_Click: combo boxes to a zero-width border, and
        /// textboxes to a 1px grey one.
        /// </summary>
        private void ClearRequiredFields()
        {
            rcNewPaisNIF.Style.Add("border", "0px solid #ff0000");
            rcNewPaisNacionalidade.Style.Add("border", "0px solid #ff0000");
            tbNewNIF.Style.Add("border", "1px solid #ccc");
            tbNewNome.Style.Add("border", "1px solid #ccc");
            tbNewMorada.Style.Add("border", "1px solid #ccc");
            tbNewLocalidade.Style.Add("border", "1px solid #ccc");
            tbNewEmail.Style.Add("border", "1px solid #ccc");
            rcNewCodigoPostal.Style.Add("border", "0px solid #ff0000");
            rcNewPais.Style.Add("border", "0px solid #ff0000");
        }

        /// <summary>
        /// Pop-up fields are left as they are. The selector, emptied when the pop-up opened, is
        /// left with no customer, and the button visibility shown is the no-customer set: add and
        /// clear shown, change address hidden.
        /// </summary>
        private void rbCancel_Click(object sender, EventArgs e)
        {
            pnAdd.Visible = false;
            setVisivelBtns(true, true, false);
            this.Attributes["CodigoCliente"] = "";
            this.Attributes["NIFCliente"] = "";
            if (this.EventCancel != null)
                this.EventCancel(this, EventArgs.Empty);
        }

        /// <summary>
        /// Same reset as cancel, but it also unlocks and empties the selector. Only EventClear is
        /// raised, not EventChange.
        /// </summary>
        private void rbClear_Click(object sender, EventArgs e)
        {
            this.SetEstado(true, true);
            this.setVisivelBtns(true, true, false);
            this.Attributes["CodigoCliente"] = "";
            this.Attributes["NIFCliente"] = "";
            if (this.EventClear != null)
                this.EventClear(this, EventArgs.Empty);
        }

        /// <summary>
        /// est enables or disables the selector and the four address boxes. With limpa set, it also
        /// blanks their text and tooltips and drops the cached customer. The code and NIF
        /// attributes are not touched; callers reset them.
        /// </summary>
        public void SetEstado(bool est, bool limpa)
        {
            tbMorada.Enabled = est;
            tbLocalidade.Enabled = est;
            tbCodigoPostal.Enabled = est;
            tbPais.Enabled = est;
            rcClientes.Enabled = est;
            if (limpa)
            {
                rcClientes.Text = "";
                rcClientes.ClearSelection();
                tbMorada.Text = "";
                tbLocalidade.Text = "";
                tbCodigoPostal.Text = "";
                tbPais.Text = "";
                tbMorada.ToolTip = tbMorada.Text;
                tbLocalidade.ToolTip = tbLocalidade.Text;
                tbCodigoPostal.ToolTip = tbCodigoPostal.Text;
                tbPais.ToolTip = tbPais.Text;
                limpaObjetoCliente();
            }
        }

        /// <summary>
        /// Shows a customer from loose values and locks or unlocks the selector by estado. The
        /// postal code tooltip is just the code, and the cache is cleared, so Cliente reloads by
        /// ClienteCodigo.
        /// </summary>
        public void setData(String ClienteCodigo,
            String ClienteNome, String ClienteNIF, String ClienteMorada,
            String ClienteLocalidade, String ClienteCodigoPostal, String ClientePaisMorada,
            Boolean estado)
        {
            rcClientes.Text = ClienteNome;
            rcClientes.SelectedValue = ClienteCodigo;

            tbMorada.Text = ClienteMorada;
            tbLocalidade.Text = ClienteLocalidade;
            tbCodigoPostal.Text = ClienteCodigoPostal;
            tbPais.Text = ClientePaisMorada;

            this.Attributes["CodigoCliente"] = ClienteCodigo;
            this.Attributes["NIFCliente"] = ClienteNIF;

            tbMorada.ToolTip = tbMorada.Text;
            tbLocalidade.ToolTip = tbLocalidade.Text;
            tbCodigoPostal.ToolTip = tbCodigoPostal.Text;
            tbPais.ToolTip = tbPais.Text;

            limpaObjetoCliente();
            SetEstado(estado, false);
        }

        /// <summary>
        /// Same as the overload above, but it takes a postal code description so the tooltip reads
        /// "code description".
        /// </summary>
        public void setData(String ClienteCodigo,
            String ClienteNome, String ClienteNIF, String ClienteMorada,
            String ClienteLocalidade, String ClienteCodigoPostal, String ClienteCodigoPostalDesc, String ClientePaisMorada,
            Boolean estado)
        {
            rcClientes.Text = ClienteNome;
            rcClientes.SelectedValue = ClienteCodigo;

            tbMorada.Text = ClienteMorada;
            tbLocalidade.Text = ClienteLocalidade;
            tbCodigoPostal.Text = ClienteCodigoPostal;
            tbPais.Text = ClientePaisMorada;

            this.Attributes["CodigoCliente"] = ClienteCodigo;
            this.Attributes["NIFCliente"] = ClienteNIF;

            tbMorada.ToolTip = tbMorada.Text;
            tbLocalidade.ToolTip = tbLocalidade.Text;
            // For example, a code and its description are joined with one space between them.
            tbCodigoPostal.ToolTip = ClienteCodigoPostal + " " + ClienteCodigoPostalDesc;
            tbPais.ToolTip = tbPais.Text;

            limpaObjetoCliente();
            SetEstado(estado, false);
        }

        /// <summary>
        /// Loads the customer by code. If it is not found, it returns null and changes nothing.
        /// Otherwise it fills the display, caches the object and returns it. Unlike the other
        /// overloads, this one keeps the object in _cliente.
        /// </summary>
        public BECliente setData(String ClienteCodigo, Boolean estado)
        {
            BECliente cliente = new DSCliente().getOneClientesBE(ClienteCodigo);
            if (cliente == null)
                return null;
            else
            {
                rcClientes.Text = cliente.NOME;
                rcClientes.SelectedValue = cliente.CODIGO;

                tbMorada.Text = cliente.MORADA;
                tbLocalidade.Text = cliente.LOCALIDADE;
                tbCodigoPostal.Text = cliente.CODIGOPOSTAL;
                tbPais.Text = cliente.PAISMORADADESCRICAO;

                this.Attributes["CodigoCliente"] = ClienteCodigo;
                this.Attributes["NIFCliente"] = cliente.NIF;

                tbMorada.ToolTip = tbMorada.Text;
                tbLocalidade.ToolTip = tbLocalidade.Text;
                tbCodigoPostal.ToolTip = cliente.CODIGOPOSTALDESCRICAO;
                tbPais.ToolTip = tbPais.Text;
                _cliente = cliente;
                SetEstado(estado, false);

                return cliente;
            }
        }

        /// <summary>
        /// Shows an existing BECliente and locks or unlocks by estado. The cache is cleared rather
        /// than set to CLIENTE, so Cliente reads it again from the database.
        /// </summary>
        public void setData(BECliente CLIENTE, Boolean estado)
        {
            rcClientes.Text = CLIENTE.NOME;
            rcClientes.SelectedValue = CLIENTE.CODIGO;

            tbMorada.Text = CLIENTE.MORADA;
            tbLocalidade.Text = CLIENTE.LOCALIDADE;
            tbCodigoPostal.Text = CLIENTE.CODIGOPOSTAL;
            tbPais.Text = CLIENTE.PAISMORADADESCRICAO;

            this.Attributes["CodigoCliente"] = CLIENTE.CODIGO;
            this.Attributes["NIFCliente"] = CLIENTE.NIF;

            tbMorada.ToolTip = tbMorada.Text;
            tbLocalidade.ToolTip = tbLocalidade.Text;
            tbCodigoPostal.ToolTip = CLIENTE.CODIGOPOSTALDESCRICAO;
            tbPais.ToolTip = tbPais.Text;

            limpaObjetoCliente();
            SetEstado(estado, false);
        }

        /// <summary>
        /// Each flag applies only if the matching button was created in OnInit. Without these
        /// checks, a missing button would be a null reference.
        /// </summary>
        public void setVisivelBtns(Boolean visAdd, Boolean visClear, Boolean visAlterarMorada)
        {
            if (VerAdicionar)
                rbAdd.Visible = visAdd;
            if (VerClear)
                rbClear.Visible = visClear;
            if (VerAlterarMorada)
                rbAlterarMorada.Visible = visAlterarMorada;
        }

        /// <summary>
        /// Copies a customer into the pop-up fields and the second phone. CLIENTE is changed in
        /// place when its address country is empty. In change-address mode that object is the
        /// cached Cliente.
        /// </summary>
        public void setDataAddPnl(BECliente CLIENTE, String TELEFONE2)
        {
            if (String.IsNullOrEmpty(UserLogin))
                throw new Exception("Não foi inicializada a propriedade UserLogin no controlo de seleção de clientes.");
            // Pais na Morada tem de estar sempre preenchido
            if (String.IsNullOrEmpty(CLIENTE.PAISMORADA))
                CLIENTE.PAISMORADA = "PT";
            tbNewNome.Text = CLIENTE.NOME;
            tbNewNIF.Text = CLIENTE.NIF;
            tbNewMorada.Text = CLIENTE.MORADA;
            tbNewLocalidade.Text = CLIENTE.LOCALIDADE;
            tbNewTel1.Text = CLIENTE.TELEFONE;
            tbNewFAX.Text = CLIENTE.FAX;
            tbNewEmail.Text = CLIENTE.EMAIL;
            tbNewWEB.Text = CLIENTE.URL;
            // The postal code and country combos take a code and a description pair through
            // setData.
            rcNewCodigoPostal.setData(CLIENTE.CODIGOPOSTAL, CLIENTE.CODIGOPOSTALDESCRICAO);
            rcNewPais.setData(CLIENTE.PAISMORADA, CLIENTE.PAISMORADADESCRICAO);
            // Always true after the default above, so the postal code combo is enabled, and
            // narrowed to the address country, whenever the pop-up is filled.
            if (!String.IsNullOrEmpty(CLIENTE.PAISMORADA))
            {
                rcNewCodigoPostal.Enabled = true;
                rcNewCodigoPostal.CodigoPais = CLIENTE.PAISMORADA;
            }
            // Nationality and NIF country are filled the same way, and may receive null from a
            // blank BECliente.
            rcNewPaisNacionalidade.setData(CLIENTE.PAISNACIONALIDADE, CLIENTE.PAISNACIONALIDADEDESCRICAO);
            rcNewPaisNIF.setData(CLIENTE.PAISNIF, CLIENTE.PAISNIFDESCRICAO);
            tbNewTel2.Text = TELEFONE2;
        }

        /// <summary>
        /// Restores the cached customer saved by SaveViewState. A null entry, as written by
        /// limpaObjetoCliente, leaves _cliente unchanged.
        /// </summary>
        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);

            BECliente bec = (BECliente)this.ViewState["BECliente"];

            if (bec != null)
            {
                this._cliente = bec;
            }
        }

        /// <summary>
        /// The customer goes into view state only when cached, so BECliente must be a type the view
        /// state serializer can store.
        /// </summary>
        protected override object SaveViewState()
        {
            if (_cliente != null)
            {
                this.ViewState["BECliente"] = this._cliente;
            }
            return base.SaveViewState();
        }

        protected override void TrackViewState()
        {
            base.TrackViewState();
        }

        /// <summary>
        /// Records the mode in the hidden label and sets which fields can be edited. Only "ADD"
        /// enables name, nationality, NIF, NIF country, phones, fax, web and legal nature. The
        /// address, postal code, country, locality and email fields are enabled in every mode.
        /// </summary>
        public void SetAddPanelMode(string _mode)
        {
            lblPnlAdd_Mode.Text = _mode;
            switch (_mode)
            {
                case "CHANGE_ADRESS":
                    // The title changes only for change-address mode, and nothing here sets it
                    // back.
                    lblPnlAdd_Title.Text = "<b>Editar dados do Cliente</b>";
                    break;
                default:
                    break;
            }
            tbNewNome.Enabled = _mode == "ADD";
            rcNewPaisNacionalidade.Enabled = _mode == "ADD";
            tbNewNIF.Enabled = _mode == "ADD";
            rcNewPaisNIF.Enabled = _mode == "ADD";
            rcNewPais.Enabled = true;
            rcNewCodigoPostal.Enabled = true;
            tbNewLocalidade.Enabled = true;
            tbNewMorada.Enabled = true;
            tbNewEmail.Enabled = true;
            tbNewTel1.Enabled = _mode == "ADD";
            tbNewTel2.Enabled = _mode == "ADD";
            tbNewFAX.Enabled = _mode == "ADD";
            tbNewWEB.Enabled = _mode == "ADD";
            rcNewNatJur.Enabled = _mode == "ADD";
        }

        /// <summary>
        /// Returns "" until SetAddPanelMode has run, which rbSave_Click treats as neither mode.
        /// </summary>
        public string GetAddPanelMode()
        {
            return lblPnlAdd_Mode.Text;
        }

        /// <summary>
        /// Empties both the field and its view state entry, so the next read of Cliente reloads
        /// from Attributes["CodigoCliente"].
        /// </summary>
        public void limpaObjetoCliente()
        {
            _cliente = null;
            ViewState["BECliente"] = null;
        }

        #endregion

    }
}
