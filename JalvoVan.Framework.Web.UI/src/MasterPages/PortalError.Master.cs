/*
 * Master page for error pages with only a form and the PHMessage placeholder, running no code.
 */
namespace JalvoVan.Framework.Web.UI.MasterPages
{
    using System;

    public class PortalError : System.Web.UI.MasterPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder PHMessage;

        ///<summary>
        ///Page load Initiator
        ///</summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

    }
}
