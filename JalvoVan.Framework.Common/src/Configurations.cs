using System.Configuration;
using System.Web;

namespace JalvoVan.Framework.Common
{
    /// <summary>
    /// The portal's settings, read from the appSettings of web.config under the names of the
    /// members.
    /// </summary>
    public static class Configurations
    {
        /// <summary>"S" while the portal is in maintenance.</summary>
        public static string EmManutencao
        {
            get { return ConfigurationManager.AppSettings["EmManutencao"]; }
        }

        public static string PermitionDeniedPageURL
        {
            get { return ConfigurationManager.AppSettings["PermitionDeniedPageURL"]; }
        }

        /// <summary>Ends with '/': page names are appended to it.</summary>
        public static string AppBaseURL
        {
            get { return ConfigurationManager.AppSettings["AppBaseURL"]; }
        }

        public static string PaginaManutencao
        {
            get { return ConfigurationManager.AppSettings["PaginaManutencao"]; }
        }

        public static string PaginaErro
        {
            get { return ConfigurationManager.AppSettings["PaginaErro"]; }
        }

        /// <summary>The portal's application in the permissions data (AplicacaoID).</summary>
        public static int AppID
        {
            get { return int.Parse(ConfigurationManager.AppSettings["AppID"]); }
        }

        public static bool SelectorControlAvailable
        {
            get { return bool.Parse(ConfigurationManager.AppSettings["SelectorControlAvailable"]); }
        }

        /// <summary>Virtual path of the period selector (.ascx).</summary>
        public static string SelectorControl
        {
            get { return ConfigurationManager.AppSettings["SelectorControl"]; }
        }

        /// <summary>File name, under /Images/, of the picture shown when a person has none.</summary>
        public static string DefaultPicture
        {
            get { return ConfigurationManager.AppSettings["DefaultPicture"]; }
        }

        /// <summary>
        /// Sends the user to the permission denied page and ends the response, so nothing after
        /// the call runs.
        /// </summary>
        public static void RedirectToPermitionsDenied()
        {
            HttpContext.Current.Response.Redirect(PermitionDeniedPageURL, true);
        }
    }
}
