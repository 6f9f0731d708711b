/*
 * Master page for the maintenance screen with only a form and the PHMessage placeholder, whose
 * Page_Load does nothing.
 */
namespace JalvoVan.Framework.Web.UI.MasterPages
{
    using System;
    using JalvoVan.Framework.Common;

    public class Manutencao : System.Web.UI.MasterPage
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
