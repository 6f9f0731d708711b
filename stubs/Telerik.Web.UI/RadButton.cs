// Stand-in for Telerik's RadButton (Telerik.Web.UI): a button that posts the page back and raises
// Click, with an optional icon before its text.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    /// <summary>
    /// Telerik's enum also has LinkButton and ToggleButton; this stub has only these two.
    /// </summary>
    public enum RadButtonType
    {
        SkinnedButton,
        StandardButton
    }

    /// <summary>
    /// Only the primary icon's class and offsets exist here; Telerik's icon also takes icon URLs
    /// and a secondary icon.
    /// </summary>
    public class RadButtonIcon
    {
        public string PrimaryIconCssClass { get; set; }
        public Unit PrimaryIconTop { get; set; }
        public Unit PrimaryIconLeft { get; set; }
    }

    public class RadButton : WebControl, IPostBackEventHandler
    {
        private readonly RadButtonIcon icon = new RadButtonIcon();

        public RadButton() : base(HtmlTextWriterTag.Button)
        {
            CausesValidation = true;
        }

        public RadButtonIcon Icon
        {
            get { return icon; }
        }

        public RadButtonType ButtonType { get; set; }

        public string Text
        {
            get { return (string)ViewState["Text"] ?? ""; }
            set { ViewState["Text"] = value; }
        }

        public bool CausesValidation { get; set; }

        public event EventHandler Click;

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (IsEnabled)
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Page.ClientScript.GetPostBackEventReference(
                    new PostBackOptions(this, "", null, false, true, false, true, CausesValidation, ""), true));
            writer.AddAttribute(HtmlTextWriterAttribute.Class, ("RadButton " + (ButtonType == RadButtonType.SkinnedButton ? "rbSkinnedButton " : "rbStandardButton ") + CssClass).Trim());
            string css = CssClass;
            CssClass = "";
            base.AddAttributesToRender(writer);
            CssClass = css;
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(icon.PrimaryIconCssClass))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "rbPrimaryIcon " + icon.PrimaryIconCssClass);
                if (!icon.PrimaryIconTop.IsEmpty || !icon.PrimaryIconLeft.IsEmpty)
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "relative");
                if (!icon.PrimaryIconTop.IsEmpty)
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Top, icon.PrimaryIconTop.ToString());
                if (!icon.PrimaryIconLeft.IsEmpty)
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Left, icon.PrimaryIconLeft.ToString());
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.RenderEndTag();
                writer.Write(" ");
            }
            writer.WriteEncodedText(Text);
        }

        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            Page.ClientScript.ValidateEvent(UniqueID, eventArgument);
            // This stub has no ValidationGroup, so every validator on the page runs, unlike
            // Telerik's button.
            if (CausesValidation)
                Page.Validate();
            if (Click != null)
                Click(this, EventArgs.Empty);
        }
    }
}
