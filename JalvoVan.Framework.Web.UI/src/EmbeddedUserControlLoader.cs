/*
 * Hosts a user control stored as an assembly resource. The static constructor registers a virtual
 * path provider for the resource prefix once per application domain. OnInit loads the .ascx at the
 * path built from AssemblyName, ControlNamespace and ControlClassName, and adds it as the only
 * child. SetControlProperty and GetControlProperty reach that child's public properties by name
 * through reflection, so they work only after OnInit.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace JalvoVan.Framework.Web.UI
{
    [ToolboxData("<{0}:EmbeddedUserControlLoader runat=server></{0}:EmbeddedUserControlLoader>")]
    public class EmbeddedUserControlLoader : WebControl
    {
        static string mResourcePrefix = "EmbeddedWebResource";
        static EmbeddedUserControlLoader()
        {
            if (!IsDesignMode)
            {
                // The provider receives the prefix value current at this moment; a later change to
                // ResourcePrefix alters Path only.
                HostingEnvironment.RegisterVirtualPathProvider(new AssemblyResourceProvider(ResourcePrefix));
            }
        }

        private static bool IsDesignMode
        {
            get
            {
                // The absence of an HttpContext is taken to mean design time.
                return HttpContext.Current == null;
            }
        }

        public static string ResourcePrefix
        {
            get { return mResourcePrefix; }
            set { mResourcePrefix = value; }
        }

        #region private vars

        /// <summary>
        /// The underlying control
        /// </summary>
        Control mControl;

        #endregion


        #region Public Properties

        [System.ComponentModel.Localizable(true), System.ComponentModel.Bindable(true), System.ComponentModel.Category("Behavior")]
        public string AssemblyName
        {
            get { return mAssemblyName; }
            set { mAssemblyName = value; }
        }
        private string mAssemblyName = "";


        [System.ComponentModel.Localizable(true), System.ComponentModel.Bindable(true), System.ComponentModel.Category("Behavior")]
        public string ControlNamespace
        {
            get { return mControlNamespace; }
            set { mControlNamespace = value; }
        }
        private string mControlNamespace = "";

        [System.ComponentModel.Bindable(true), System.ComponentModel.Localizable(true), System.ComponentModel.Category("Behavior")]
        public string ControlClassName
        {
            get { return mControlClassName; }
            set { mControlClassName = value; }
        }
        private string mControlClassName = "";

        private string Path
        {
            // Example:
            // "~/EmbeddedWebResource/JalvoVan.Framework.Web.UI.dll/JalvoVan.Framework.Web.UI.Controls.DadosGerais.ascx".
            get { return String.Format("~/{0}/{1}.dll/{2}.{3}.ascx", ResourcePrefix, AssemblyName, ControlNamespace, ControlClassName); }
        }

        #endregion

        protected override void OnInit(EventArgs e)
        {
            //We control which control we load not the markup
            mControl = this.Page.LoadControl(Path);
            // Loading happens here, ahead of any bind call, which is what gives SetControlProperty
            // a non-null mControl.
            this.Controls.Add(mControl);
            base.OnInit(e);
        }

        protected override void RenderContents(HtmlTextWriter output)
        {
            if (IsDesignMode)
            {
                // At design time nothing is loaded, so the designer shows the resource path as
                // text.
                output.Write(Path);
            }
            else
                base.RenderContents(output);
        }

        public void SetControlProperty(string propName, Object value)
        {
            // GetProperty returns null for a name the control lacks, which leads to a
            // NullReferenceException. SetValue throws if the value's type does not fit the
            // property.
            mControl.GetType().GetProperty(propName).SetValue(mControl, value, null);
        }
        public Object GetControlProperty(string propName)
        {
            // This uses the same lookup by name; the value comes back as object, and the caller
            // must cast it.
            return mControl.GetType().GetProperty(propName).GetValue(mControl, null);
        }
    }
}
