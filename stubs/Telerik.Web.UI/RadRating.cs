// Stand-in for Telerik's RadRating (Telerik.Web.UI): shows a value as a row of stars, filled up to
// the value; its stylesheets are embedded here.
using System;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

[assembly: WebResource("Telerik.Web.UI.Skins.Rating.css", "text/css")]
[assembly: WebResource("Telerik.Web.UI.Skins.Default.Rating.Default.css", "text/css")]

namespace Telerik.Web.UI
{
    public enum RenderMode
    {
        Lightweight
    }

    public enum RatingPrecision
    {
        Item,
        Exact
    }

    public enum RatingSelectionMode
    {
        Single,
        Continuous
    }

    public class RadRating : WebControl
    {
        public RadRating() : base(HtmlTextWriterTag.Div)
        {
            // The embedded skin, base stylesheet and script flags are left false here, so nothing
            // is linked unless the host sets them; Telerik's controls default them to true.
            ItemCount = 5;
            Skin = "Default";
            SelectionMode = RatingSelectionMode.Continuous;
        }

        public Orientation Orientation { get; set; }
        public int ItemCount { get; set; }
        public RatingPrecision Precision { get; set; }
        public bool IsDirectionReversed { get; set; }
        public RatingSelectionMode SelectionMode { get; set; }
        public RenderMode RenderMode { get; set; }
        public bool ReadOnly { get; set; }
        public bool EnableEmbeddedSkins { get; set; }
        public bool EnableEmbeddedScripts { get; set; }
        public bool EnableEmbeddedBaseStylesheet { get; set; }
        public string Skin { get; set; }
        public decimal Value { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            RadStyleSheetManager m = RadStyleSheetManager.GetCurrent(Page);
            if (EnableEmbeddedBaseStylesheet)
                m.StyleSheets.Add(new StyleSheetReference("Telerik.Web.UI.Skins.Rating.css", "Telerik.Web.UI"));
            if (EnableEmbeddedSkins)
                m.StyleSheets.Add(new StyleSheetReference("Telerik.Web.UI.Skins." + Skin + ".Rating." + Skin + ".css", "Telerik.Web.UI"));
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, ("RadRating RadRating_" + Skin + (ReadOnly ? " rrtReadOnly " : " ") + CssClass).Trim());
            writer.AddAttribute(HtmlTextWriterAttribute.Title, Value.ToString(CultureInfo.InvariantCulture));
            string css = CssClass;
            CssClass = "";
            base.AddAttributesToRender(writer);
            CssClass = css;
        }

        /// <summary>
        /// Only the stars are drawn and no script is sent, so the user can't pick a value as in
        /// Telerik's RadRating, and ReadOnly only adds a class.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            decimal value = Precision == RatingPrecision.Exact ? Value : Math.Round(Value, MidpointRounding.AwayFromZero);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Orientation == Orientation.Vertical ? "rrtVertical" : "rrtHorizontal");
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            for (int n = 0; n < ItemCount; n++)
            {
                int i = IsDirectionReversed ? ItemCount - 1 - n : n;
                // Share of item i that is filled: all of it below the value, part of it at the
                // value (Exact), none above; in Single mode only the item at the value.
                decimal fill = Math.Max(0, Math.Min(1, value - i));
                if (SelectionMode == RatingSelectionMode.Single && value - i > 1)
                    fill = 0;
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "rrtItem");
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "rrtSelected");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, (fill * 100).ToString("0.#", CultureInfo.InvariantCulture) + "%");
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }
}
