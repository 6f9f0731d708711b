using System.Security.Cryptography;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Web.Configuration;
using System.Security;
using JalvoVan.Framework.Common;

namespace JalvoVan.Framework.Web.UI
{
    //  Implements paging interface INamingContainer so that each instance receives its own State bag (This is needed!)
    [System.Web.UI.ParseChildren(true)]
    public class BaseSelectorControl : System.Web.UI.UserControl, System.Web.UI.INamingContainer
    {

        /// <summary>
        /// The cast assumes the current HTTP handler is a BasePortalPage, as in BaseView.
        /// </summary>
        public BaseSelectorControl()
        {
            _page = (BasePortalPage)HttpContext.Current.Handler;
        }


        /// <summary>
        /// Public field alongside a read-only property, so callers can replace the page reference
        /// directly.
        /// </summary>
        public BasePortalPage _page = null;
        public BasePortalPage CurrentPage
        {
            get
            {
                return _page;
            }
        }

    }
}
