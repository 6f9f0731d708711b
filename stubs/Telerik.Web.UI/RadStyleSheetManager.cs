// Stand-in for Telerik's RadStyleSheetManager and StyleSheetReference (Telerik.Web.UI): links the
// stylesheets that controls ask for (embedded resources of an assembly) in the page head.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Telerik.Web.UI
{
    public class StyleSheetReference
    {
        public StyleSheetReference(string name, string assembly)
        {
            Name = name;
            Assembly = assembly;
        }

        public string Name { get; private set; }
        public string Assembly { get; private set; }
    }

    public class RadStyleSheetManager : Control
    {
        private readonly List<StyleSheetReference> styleSheets = new List<StyleSheetReference>();

        public List<StyleSheetReference> StyleSheets
        {
            get { return styleSheets; }
        }

        /// <summary>The page's manager: the one in its markup, or one made for it; never null.</summary>
        public static RadStyleSheetManager GetCurrent(Page page)
        {
            return PageSingleton.Get(page, () => new RadStyleSheetManager(), m => m.Register(page));
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            GetCurrent(Page);
        }

        private void Register(Page page)
        {
            page.PreRenderComplete += delegate
            {
                if (page.Header == null)
                    return;
                List<string> linked = new List<string>();
                foreach (StyleSheetReference s in styleSheets)
                {
                    if (linked.Contains(s.Name))
                        continue;
                    linked.Add(s.Name);
                    // Each stylesheet gets its own link to the web resource handler, whereas
                    // Telerik's manager combines them into one request.
                    Type t = System.Reflection.Assembly.Load(s.Assembly).GetExportedTypes()[0];
                    HtmlLink link = new HtmlLink();
                    link.Href = page.ClientScript.GetWebResourceUrl(t, s.Name);
                    link.Attributes["rel"] = "stylesheet";
                    link.Attributes["type"] = "text/css";
                    page.Header.Controls.Add(link);
                }
            };
        }
    }
}
