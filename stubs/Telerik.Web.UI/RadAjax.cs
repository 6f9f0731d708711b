// Stand-in for Telerik's RadScriptManager, RadAjaxManager, RadAjaxLoadingPanel and RadCodeBlock
// (Telerik.Web.UI): pages post back in full here, so the Ajax manager only hands the scripts that
// the code queues for the client to the page.
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    /// <summary>The page's script manager.</summary>
    public class RadScriptManager : ScriptManager
    {
    }

    /// <summary>A block of markup with code blocks, rendered as it is.</summary>
    public class RadCodeBlock : Control
    {
    }

    /// <summary>The overlay shown while a request is on its way; hidden until a script shows it.</summary>
    public class RadAjaxLoadingPanel : Panel
    {
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            base.AddAttributesToRender(writer);
        }
    }

    /// <summary>
    /// The page's one Ajax manager. Scripts added to ResponseScripts run on the client once the
    /// response is loaded.
    /// </summary>
    public class RadAjaxManager : Control
    {
        private readonly List<string> responseScripts = new List<string>();

        public List<string> ResponseScripts
        {
            get { return responseScripts; }
        }

        /// <summary>The page's manager: the one in its markup, or one made for it.</summary>
        public static RadAjaxManager GetCurrent(Page page)
        {
            return PageSingleton.Get(page, () => new RadAjaxManager(), m => m.Register(page));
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
                if (responseScripts.Count > 0)
                    page.ClientScript.RegisterStartupScript(typeof(RadAjaxManager), "ResponseScripts", string.Join("\n", responseScripts.ToArray()), true);
            };
        }
    }

    /// <summary>Finds a page's one instance of a manager: registered, in the control tree, or new.</summary>
    internal static class PageSingleton
    {
        public static T Get<T>(Page page, Func<T> create, Action<T> register) where T : Control
        {
            T found = (T)page.Items[typeof(T)];
            if (found == null)
            {
                found = Find<T>(page) ?? create();
                page.Items[typeof(T)] = found;
                register(found);
            }
            return found;
        }

        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = c as T ?? Find<T>(c);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
