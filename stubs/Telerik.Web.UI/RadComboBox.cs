// Stand-in for Telerik's RadComboBox and its items and events (Telerik.Web.UI): a text box with a
// drop-down list of items. With load on demand the list is filled by client callbacks that raise
// ItemsRequested with the typed text and the number of items already shown; picking an item posts
// its value, and a changed value raises SelectedIndexChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public enum RadComboBoxExpandDirection
    {
        Down,
        Up
    }

    /// <summary>
    /// Telerik's arguments also carry EndOfItems and a Context dictionary; this stub has only the
    /// typed text, the count of items shown and the message.
    /// </summary>
    public class RadComboBoxItemsRequestedEventArgs : EventArgs
    {
        public RadComboBoxItemsRequestedEventArgs(string text, int numberOfItems)
        {
            Text = text;
            NumberOfItems = numberOfItems;
        }

        /// <summary>The text typed in the combo.</summary>
        public string Text { get; private set; }
        /// <summary>How many items the client already shows.</summary>
        public int NumberOfItems { get; private set; }
        /// <summary>Shown below the items.</summary>
        public string Message { get; set; }
    }

    public delegate void RadComboBoxItemsRequestedEventHandler(object sender, RadComboBoxItemsRequestedEventArgs e);

    /// <summary>
    /// Telerik's arguments also give Text, OldText and OldValue; this stub gives only the new
    /// value.
    /// </summary>
    public class RadComboBoxSelectedIndexChangedEventArgs : EventArgs
    {
        public RadComboBoxSelectedIndexChangedEventArgs(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }

    public delegate void RadComboBoxSelectedIndexChangedEventHandler(object sender, RadComboBoxSelectedIndexChangedEventArgs e);

    /// <summary>One item; the item template is instantiated into it, so it is the naming container of the template's controls.</summary>
    public class RadComboBoxItem : Control, INamingContainer
    {
        private readonly AttributeCollection attributes = new AttributeCollection(new StateBag(true));

        public RadComboBoxItem() : this("", "")
        {
        }

        public RadComboBoxItem(string text, string value)
        {
            Text = text;
            Value = value;
        }

        /// <summary>
        /// Telerik's item also has Selected, Enabled and DataItem; here only text, value and
        /// attributes exist, so the selection is kept only in the combo's SelectedValue.
        /// </summary>
        public string Text { get; set; }
        public string Value { get; set; }

        public AttributeCollection Attributes
        {
            get { return attributes; }
        }

        internal bool TemplateInstantiated { get; set; }
    }

    /// <summary>
    /// This collection has only Count, the indexer, Add and Clear; Telerik's also offers Insert,
    /// Remove, FindItemByValue and FindItemByText.
    /// </summary>
    public class RadComboBoxItemCollection : IEnumerable<RadComboBoxItem>
    {
        private readonly RadComboBox owner;
        private readonly List<RadComboBoxItem> items = new List<RadComboBoxItem>();

        internal RadComboBoxItemCollection(RadComboBox owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public RadComboBoxItem this[int index]
        {
            get { return items[index]; }
        }

        public void Add(RadComboBoxItem item)
        {
            items.Add(item);
            owner.Controls.Add(item);
        }

        public void Clear()
        {
            foreach (RadComboBoxItem item in items)
                owner.Controls.Remove(item);
            items.Clear();
        }

        public IEnumerator<RadComboBoxItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class RadComboBox : WebControl, INamingContainer, IPostBackDataHandler, ICallbackEventHandler
    {
        private const string Script = @"
var RadComboBoxStandIn = {
  combo: function (n) { while (!n.getAttribute('data-rcb')) n = n.parentNode; return n; },
  part: function (c, s) { return c.querySelector(s); },
  open: function (i) {
    var c = this.combo(i); this.part(c, '.rcbSlide').style.display = 'block';
    if (c.getAttribute('data-lod') && !this.part(c, '.rcbItem')) this.request(c, false);
  },
  close: function (c) { this.part(c, '.rcbSlide').style.display = 'none'; },
  input: function (i) {
    var c = this.combo(i); this.part(c, '.rcbValue').value = '';
    if (!c.getAttribute('data-lod')) return;
    clearTimeout(c.rcbTimer); c.rcbTimer = setTimeout(function () { RadComboBoxStandIn.request(c, false); }, 300);
  },
  request: function (c, more) {
    var list = this.part(c, '.rcbList');
    if (!more) list.innerHTML = '';
    this.part(c, '.rcbMessage').innerHTML = c.getAttribute('data-loading');
    this.part(c, '.rcbSlide').style.display = 'block';
    new Function('arg', 'ctx', c.getAttribute('data-callback'))(list.querySelectorAll('.rcbItem').length + '|' + this.part(c, '.rcbInput').value, c);
  },
  received: function (r, c) {
    var o = JSON.parse(r);
    this.part(c, '.rcbList').insertAdjacentHTML('beforeend', o.Html);
    this.part(c, '.rcbMessage').innerHTML = o.Message || '';
  },
  failed: function (m, c) { this.part(c, '.rcbMessage').innerHTML = m; },
  scroll: function (s) {
    var c = this.combo(s);
    if (c.getAttribute('data-virtual') && s.scrollTop + s.clientHeight >= s.scrollHeight - 2) this.request(c, true);
  },
  pick: function (d) {
    var c = this.combo(d), v = this.part(c, '.rcbValue'), changed = v.value != d.getAttribute('data-value');
    this.part(c, '.rcbInput').value = d.getAttribute('data-text'); v.value = d.getAttribute('data-value');
    this.close(c);
    if (changed && c.getAttribute('data-postback')) new Function(c.getAttribute('data-postback'))();
  },
  handler: function (i, e, name) {
    var c = this.combo(i), f = window[c.getAttribute(name)];
    if (name == 'data-onblur') setTimeout(function () { RadComboBoxStandIn.close(c); }, 200);
    if (typeof f == 'function') f(c, e);
  }
};";

        private readonly RadComboBoxItemCollection items;
        private Control header;
        private string text = "";
        private string selectedValue = "";
        private string callbackResult;

        public RadComboBox() : base(HtmlTextWriterTag.Div)
        {
            items = new RadComboBoxItemCollection(this);
        }

        public bool AutoPostBack { get; set; }
        public bool EnableVirtualScrolling { get; set; }
        public bool HighlightTemplatedItems { get; set; }
        public bool EnableLoadOnDemand { get; set; }
        public bool CausesValidation { get; set; }
        public bool ShowMoreResultsBox { get; set; }
        public Unit MaxHeight { get; set; }
        /// <summary>Name of a client function called with (combo, event).</summary>
        public string OnClientBlur { get; set; }
        /// <summary>Name of a client function called with (combo, event).</summary>
        public string OnClientKeyPressing { get; set; }
        public string EmptyMessage { get; set; }
        public string LoadingMessage { get; set; }
        public RadComboBoxExpandDirection ExpandDirection { get; set; }
        public string DataTextField { get; set; }
        public string DataValueField { get; set; }
        public object DataSource { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(RadComboBoxItem))]
        public ITemplate HeaderTemplate { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(RadComboBoxItem))]
        public ITemplate ItemTemplate { get; set; }

        public RadComboBoxItemCollection Items
        {
            get { return items; }
        }

        /// <summary>The text in the box; it need not be the text of an item.</summary>
        public string Text
        {
            get { return text; }
            set { text = value ?? ""; }
        }

        /// <summary>The value of the chosen item; it can be set with no such item loaded.</summary>
        public string SelectedValue
        {
            get { return selectedValue; }
            set { selectedValue = value ?? ""; }
        }

        public event RadComboBoxItemsRequestedEventHandler ItemsRequested;
        public event RadComboBoxSelectedIndexChangedEventHandler SelectedIndexChanged;

        public void ClearSelection()
        {
            selectedValue = "";
            text = "";
        }

        /// <summary>
        /// Makes items from DataSource (DataTextField and DataValueField) when one is set, keeping
        /// the others otherwise, then instantiates ItemTemplate into each item and binds it.
        /// </summary>
        public override void DataBind()
        {
            // This stub has no AppendDataBoundItems or DataSourceID, so items are replaced
            // whenever DataSource is set. With no DataSource, the existing items stay and are only
            // bound.
            if (DataSource != null)
            {
                items.Clear();
                IEnumerable rows = DataSource is System.ComponentModel.IListSource ? ((System.ComponentModel.IListSource)DataSource).GetList() : (IEnumerable)DataSource;
                foreach (object row in rows)
                    items.Add(new RadComboBoxItem(Field(row, DataTextField), Field(row, DataValueField)));
            }
            OnDataBinding(EventArgs.Empty);
            foreach (RadComboBoxItem item in items)
            {
                if (ItemTemplate != null && !item.TemplateInstantiated)
                {
                    ItemTemplate.InstantiateIn(item);
                    item.TemplateInstantiated = true;
                }
                item.DataBind();
            }
        }

        private static string Field(object row, string field)
        {
            return Convert.ToString(string.IsNullOrEmpty(field) ? row : DataBinder.GetPropertyValue(row, field));
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Page.RegisterRequiresControlState(this);
        }

        protected override object SaveControlState()
        {
            return new object[] { base.SaveControlState(), text, selectedValue };
        }

        protected override void LoadControlState(object savedState)
        {
            object[] state = (object[])savedState;
            base.LoadControlState(state[0]);
            text = (string)state[1];
            selectedValue = (string)state[2];
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            string postedText = postCollection[UniqueID];
            string postedValue = postCollection[UniqueID + "_value"];
            // Only a changed value counts. A changed text alone raises nothing, and this stub has
            // no TextChanged event, unlike Telerik's combo.
            bool changed = postedValue != null && postedValue != selectedValue;
            if (postedText != null)
                text = postedText;
            if (postedValue != null)
                selectedValue = postedValue;
            return changed;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            // This stub has no ValidationGroup, so every validator on the page runs.
            if (CausesValidation)
                Page.Validate();
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, new RadComboBoxSelectedIndexChangedEventArgs(selectedValue));
        }

        /// <summary>The argument is "number of items shown|typed text".</summary>
        void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
        {
            int bar = eventArgument.IndexOf('|');
            RadComboBoxItemsRequestedEventArgs e = new RadComboBoxItemsRequestedEventArgs(eventArgument.Substring(bar + 1), int.Parse(eventArgument.Substring(0, bar)));
            int before = items.Count;
            if (ItemsRequested != null)
                ItemsRequested(this, e);

            StringWriter html = new StringWriter();
            HtmlTextWriter writer = new HtmlTextWriter(html);
            for (int i = before; i < items.Count; i++)
                RenderItem(writer, items[i]);
            callbackResult = new JavaScriptSerializer().Serialize(new { Message = e.Message, Html = html.ToString() });
        }

        string ICallbackEventHandler.GetCallbackResult()
        {
            return callbackResult;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (HeaderTemplate != null && header == null)
            {
                header = new RadComboBoxItem();
                HeaderTemplate.InstantiateIn(header);
                Controls.Add(header);
            }
            Page.ClientScript.RegisterClientScriptBlock(typeof(RadComboBox), "RadComboBox", Script, true);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute("data-rcb", "1");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, ("RadComboBox " + CssClass).Trim());
            writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "relative");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "inline-block");
            if (EnableLoadOnDemand)
            {
                writer.AddAttribute("data-lod", "1");
                writer.AddAttribute("data-loading", LoadingMessage ?? "");
                writer.AddAttribute("data-callback", Page.ClientScript.GetCallbackEventReference(this, "arg", "function (r, c) { RadComboBoxStandIn.received(r, c); }", "ctx", "function (m, c) { RadComboBoxStandIn.failed(m, c); }", true));
            }
            if (EnableVirtualScrolling)
                writer.AddAttribute("data-virtual", "1");
            if (AutoPostBack)
                writer.AddAttribute("data-postback", Page.ClientScript.GetPostBackEventReference(new PostBackOptions(this, "", null, false, true, false, true, CausesValidation, ""), true));
            // The client handlers named here receive the wrapper div and the raw DOM event, not
            // Telerik's client-side combo object and its event arguments. Handlers that call
            // methods such as get_text will not find them in this stub.
            if (!string.IsNullOrEmpty(OnClientBlur))
                writer.AddAttribute("data-onblur", OnClientBlur);
            if (!string.IsNullOrEmpty(OnClientKeyPressing))
                writer.AddAttribute("data-onkeypressing", OnClientKeyPressing);
            string css = CssClass;
            CssClass = "";
            base.AddAttributesToRender(writer);
            CssClass = css;
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "rcbInput");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_Input");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, text);
            writer.AddAttribute("autocomplete", "off");
            if (!string.IsNullOrEmpty(EmptyMessage))
                writer.AddAttribute("placeholder", EmptyMessage);
            if (!IsEnabled)
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            writer.AddAttribute("onfocus", "RadComboBoxStandIn.open(this)");
            writer.AddAttribute("oninput", "RadComboBoxStandIn.input(this)");
            writer.AddAttribute("onblur", "RadComboBoxStandIn.handler(this, event, 'data-onblur')");
            writer.AddAttribute("onkeypress", "RadComboBoxStandIn.handler(this, event, 'data-onkeypressing')");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "rcbValue");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID + "_value");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, selectedValue);
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "rcbSlide");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
            writer.AddStyleAttribute(HtmlTextWriterStyle.ZIndex, "7000");
            writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "#fff");
            writer.AddStyleAttribute("border", "1px solid #a0a0a0");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            writer.AddStyleAttribute(ExpandDirection == RadComboBoxExpandDirection.Up ? "bottom" : "top", "100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            if (header != null)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "rcbHeader");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                header.RenderControl(writer);
                writer.RenderEndTag();
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "rcbList");
            writer.AddAttribute("onscroll", "RadComboBoxStandIn.scroll(this)");
            writer.AddStyleAttribute(HtmlTextWriterStyle.OverflowY, "auto");
            if (!MaxHeight.IsEmpty)
                writer.AddStyleAttribute("max-height", MaxHeight.ToString());
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            foreach (RadComboBoxItem item in items)
                RenderItem(writer, item);
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "rcbMoreResults");
            if (!ShowMoreResultsBox)
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "rcbMessage");
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.RenderEndTag();
            if (EnableLoadOnDemand)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "RadComboBoxStandIn.request(RadComboBoxStandIn.combo(this), true); return false;");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.Write("&#9660;");
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        private void RenderItem(HtmlTextWriter writer, RadComboBoxItem item)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "rcbItem");
            writer.AddAttribute("data-value", item.Value);
            writer.AddAttribute("data-text", item.Text);
            writer.AddAttribute("onmousedown", "RadComboBoxStandIn.pick(this)");
            if (HighlightTemplatedItems)
            {
                writer.AddAttribute("onmouseover", "this.style.backgroundColor='#e6eefa'");
                writer.AddAttribute("onmouseout", "this.style.backgroundColor=''");
            }
            writer.AddStyleAttribute(HtmlTextWriterStyle.Cursor, "pointer");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            if (item.TemplateInstantiated)
                item.RenderControl(writer);
            else
                writer.WriteEncodedText(item.Text);
            writer.RenderEndTag();
        }
    }
}
