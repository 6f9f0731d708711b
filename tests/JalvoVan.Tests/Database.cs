using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using EntityFrameworkResources;
using Xunit;

namespace JalvoVan.Tests
{
    /// <summary>
    /// Tests that read the ixnolor and profilemanager databases (reset them with
    /// database/setup.sh --reset ixnolor profilemanager); EF's missing resources are served first.
    /// </summary>
    [CollectionDefinition(Name)]
    public class Database : ICollectionFixture<Database>
    {
        public const string Name = "Database";

        /// <summary>The seeded user (database/*/..-seed.sql).</summary>
        public const string Login = "utilizador.teste";
        public const int AppID = 1;

        // Once a request exists, Mono's System.Web reads configuration as a hosted application's,
        // which finds nothing outside a host; App.config's reader is put back after each request.
        private static readonly FieldInfo ConfigSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
        private static object appConfig;

        public Database()
        {
            ResourceShim.Register();
        }

        /// <summary>A request of the portal with a fresh session, as HttpContext.Current.</summary>
        public static HttpContext Request()
        {
            appConfig = appConfig ?? ConfigSystem.GetValue(null);
            var context = new HttpContext(new HttpRequest("Default.aspx", "http://127.0.0.1/Default.aspx", ""), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
            ConfigSystem.SetValue(null, appConfig);
            return context;
        }
    }
}
