// Stand-in for Telerik's RadToolTip (Telerik.Web.UI): a box with a title and the controls put in
// it, shown below the target element while the pointer is over the target or the box.
using System;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public enum ToolTipAnimation
    {
        None,
        Slide
    }

    public enum ToolTipPosition
    {
        BottomCenter
    }

    public enum ToolTipRelativeDisplay
    {
        Element
    }

    public class RadToolTip : WebControl
    {
        private const string Script = @"
var RadToolTipStandIn = {
  attach: function (tipId, targetId, o) {
    var tip = document.getElementById(tipId), target = document.getElementById(targetId), timer = null;
    if (!tip || !target) return;
    if (o.pageRoot) document.body.appendChild(tip);
    function hide() { clearTimeout(timer); timer = setTimeout(function () { tip.style.display = 'none'; }, 100); }
    function show() {
      clearTimeout(timer);
      timer = setTimeout(function () {
        var r = target.getBoundingClientRect();
        tip.style.display = 'block';
        tip.style.left = (window.pageXOffset + r.left + r.width / 2 - tip.offsetWidth / 2 + o.offsetX) + 'px';
        tip.style.top = (window.pageYOffset + r.bottom + o.offsetY) + 'px';
        if (o.animation) { tip.style.transition = 'opacity ' + o.duration + 'ms'; tip.style.opacity = 0; setTimeout(function () { tip.style.opacity = 1; }, 0); }
        if (o.autoClose > 0) timer = setTimeout(function () { tip.style.display = 'none'; }, o.autoClose);
      }, o.showDelay);
    }
    target.addEventListener('mouseenter', show); target.addEventListener('mouseleave', hide);
    tip.addEventListener('mouseenter', function () { clearTimeout(timer); }); tip.addEventListener('mouseleave', hide);
  }
};";

        public RadToolTip() : base(HtmlTextWriterTag.Div)
        {
            AnimationDuration = 500;
            ShowDelay = 400;
            AutoCloseDelay = 3000;
        }

        /// <summary>
        /// RenderMode and EnableAjaxSkinRendering are stored but ignored by this stub.
        /// </summary>
        public RenderMode RenderMode { get; set; }
        public ToolTipAnimation Animation { get; set; }
        public int AnimationDuration { get; set; }
        public int ShowDelay { get; set; }
        public int AutoCloseDelay { get; set; }
        public ToolTipPosition Position { get; set; }
        public ToolTipRelativeDisplay RelativeTo { get; set; }
        public int OffsetX { get; set; }
        public int OffsetY { get; set; }
        public bool RenderInPageRoot { get; set; }
        public bool EnableShadow { get; set; }
        public bool ShowCallout { get; set; }
        public bool IsClientID { get; set; }
        public bool EnableAjaxSkinRendering { get; set; }
        public string Title { get; set; }
        /// <summary>The target's server ID, or its client ID when IsClientID is set.</summary>
        public string TargetControlID { get; set; }

        private string WrapperID
        {
            get { return "RadToolTipWrapper_" + ClientID; }
        }

        private string TargetClientID
        {
            get
            {
                if (IsClientID)
                    return TargetControlID;
                Control target = NamingContainer.FindControl(TargetControlID);
                return target != null ? target.ClientID : TargetControlID;
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Page.ClientScript.RegisterClientScriptBlock(typeof(RadToolTip), "RadToolTip", Script, true);
            // Position, RelativeTo and ShowCallout are not passed to the script, so the box always
            // opens centred below the target with no callout, while Telerik's tooltip honours
            // them.
            Page.ClientScript.RegisterStartupScript(typeof(RadToolTip), ClientID, string.Format(CultureInfo.InvariantCulture,
                "RadToolTipStandIn.attach('{0}','{1}',{{offsetX:{2},offsetY:{3},showDelay:{4},autoClose:{5},duration:{6},animation:{7},pageRoot:{8}}});",
                WrapperID, TargetClientID, OffsetX, OffsetY, ShowDelay, AutoCloseDelay, AnimationDuration,
                Animation != ToolTipAnimation.None ? "true" : "false", RenderInPageRoot ? "true" : "false"), true);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, WrapperID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "RadToolTip");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
            writer.AddStyleAttribute(HtmlTextWriterStyle.ZIndex, "8000");
            writer.AddStyleAttribute("border", "1px solid #a0a0a0");
            if (EnableShadow)
                writer.AddStyleAttribute("box-shadow", "2px 2px 6px rgba(0,0,0,0.3)");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            if (!string.IsNullOrEmpty(Title))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "rtTitlebar");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.WriteEncodedText(Title);
                writer.RenderEndTag();
            }
            base.Render(writer);
            writer.RenderEndTag();
        }
    }
}
