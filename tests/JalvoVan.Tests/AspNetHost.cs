/*
 * Hosts the test site's pages in ASP.NET inside the test process and acts as a browser against
 * them. Create builds a private application folder from the built site and assemblies, points its
 * web.config at the database App.config names, and starts an ASP.NET application domain holding
 * one AspNetHost. Instance returns the proxy to that object. Send then runs inside that domain: a
 * Request gives ASP.NET the verb, the form body and the cookie, and records the status, redirect
 * target and cookie that come back, while the page body collects in a writer. HostResponse carries
 * these back, and PostBack turns a returned page into the next form to post.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;

namespace JalvoVan.Tests
{
    /// <summary>
    /// (This domain keeps clear of System.Web's HttpUtility: once used, Mono's System.Web makes the
    /// domain read its configuration as a web application's, and App.config is lost.)
    /// Runs the pages under site/ in ASP.NET inside the test process (an application domain of
    /// its own, as a web server would), so a test can post back as a browser does.
    /// </summary>
    public class AspNetHost : MarshalByRefObject
    {
        /// <summary>
        /// Create runs on the first read of Instance, and Lazy's default thread-safe mode builds it
        /// once, so every later read in the process shares one folder and one ASP.NET domain.
        /// </summary>
        private static readonly Lazy<AspNetHost> instance = new Lazy<AspNetHost>(Create);

        public static AspNetHost Instance
        {
            get { return instance.Value; }
        }

        /// <summary>
        /// The folder must be rebuilt before the domain starts, because ASP.NET loads the pages and
        /// the bin assemblies from it.
        /// </summary>
        private static AspNetHost Create()
        {
            string output = Path.GetDirectoryName(typeof(AspNetHost).Assembly.Location);
            string root = Path.Combine(output, "host");
            // File.Copy without overwrite throws if a target already exists, so any folder left by
            // an earlier run is removed first.
            if (Directory.Exists(root))
                Directory.Delete(root, true);
            Directory.CreateDirectory(Path.Combine(root, "bin"));
            // Directory.GetFiles is not recursive, so only files directly under site/ are copied
            // and subfolders are left out.
            foreach (string f in Directory.GetFiles(Path.Combine(output, "site")))
                File.Copy(f, Path.Combine(root, Path.GetFileName(f)));
            // The test assembly and its dependencies go to bin so that the new domain can load
            // AspNetHost and the data classes the pages call.
            foreach (string f in Directory.GetFiles(output, "*.dll"))
                File.Copy(f, Path.Combine(root, "bin", Path.GetFileName(f)));
            // The pages read the budget database that App.config names.
            string config = Path.Combine(root, "web.config"), budget = ConfigurationManager.ConnectionStrings["SIFUMGVConnectionString"].ConnectionString;
            // Group 1 keeps everything from the entry's name up to the opening quote of its
            // connectionString, and the old value up to the closing quote is replaced. For
            // example, name="SIFUMGVConnectionString" connectionString="x" becomes
            // name="SIFUMGVConnectionString" connectionString="<budget>". It matches only when
            // name comes before connectionString in the same element. A MatchEvaluator is used, so
            // a '$' in the connection string is not read as a substitution.
            File.WriteAllText(config, Regex.Replace(File.ReadAllText(config), "(name=\"SIFUMGVConnectionString\"[^>]*connectionString=\")[^\"]*", m => m.Groups[1].Value + budget));
            // CreateApplicationHost creates the ASP.NET domain on root and builds an AspNetHost
            // inside it. What comes back is a remoting proxy, because the class derives from
            // MarshalByRefObject.
            return (AspNetHost)ApplicationHost.CreateApplicationHost(typeof(AspNetHost), "/", root);
        }

        /// <summary>
        /// A null lease means the proxy never expires, so the static instance stays usable however
        /// long the tests take between calls.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>A GET, or a POST of the form fields when form is given; cookie is sent as the Cookie header.</summary>
        public HostResponse Send(string page, string query, IDictionary<string, string> form, string cookie = null)
        {
            // This runs in the ASP.NET domain. Only the HostResponse, which is serializable, is
            // copied back to the caller.
            StringWriter output = new StringWriter();
            Request request = new Request(page, query, output, form, cookie);
            HttpRuntime.ProcessRequest(request);
            return new HostResponse { Status = request.Status, Location = request.Location, Cookie = request.Cookie, Body = output.ToString() };
        }

        private class Request : SimpleWorkerRequest
        {
            private readonly byte[] body;
            private readonly string cookie;

            /// <summary>
            /// A null form keeps body null, and that makes the request a GET in GetHttpVerbName.
            /// Status starts at 200 and stays there unless the runtime reports another code through
            /// SendStatus.
            /// </summary>
            public Request(string page, string query, TextWriter output, IDictionary<string, string> form, string cookie)
                : base(page, query, output)
            {
                Status = 200;
                this.cookie = cookie;
                if (form != null)
                {
                    StringBuilder b = new StringBuilder();
                    // Pairs are URL-encoded and joined with '&', so { a: "1 2", b: "x" } becomes
                    // "a=1+2&b=x".
                    foreach (KeyValuePair<string, string> f in form)
                        b.Append(b.Length > 0 ? "&" : "").Append(HttpUtility.UrlEncode(f.Key)).Append('=').Append(HttpUtility.UrlEncode(f.Value));
                    body = Encoding.UTF8.GetBytes(b.ToString());
                }
            }

            public int Status { get; private set; }
            public string Location { get; private set; }
            public string Cookie { get; private set; }

            public override string GetHttpVerbName() { return body == null ? "GET" : "POST"; }
            public override byte[] GetPreloadedEntityBody() { return body; }
            /// <summary>
            /// The whole body is handed over at once through GetPreloadedEntityBody, so the runtime
            /// never asks for more. For a GET it gets null.
            /// </summary>
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }

            /// <summary>
            /// Without the form content type ASP.NET would not parse the body into Request.Form.
            /// The length counts UTF-8 bytes, not characters. A null cookie sends no Cookie header.
            /// </summary>
            public override string GetKnownRequestHeader(int index)
            {
                if (body != null && index == HeaderContentType) return "application/x-www-form-urlencoded";
                if (body != null && index == HeaderContentLength) return body.Length.ToString();
                if (index == HeaderCookie) return cookie;
                return base.GetKnownRequestHeader(index);
            }

            public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; }

            public override void SendKnownResponseHeader(int index, string value)
            {
                if (index == HeaderLocation) Location = value;
                // Only the part before the first ';' is kept, so attributes such as path are
                // dropped and the value can be sent back as a Cookie header. When several cookies
                // are set, the last one wins.
                if (index == HeaderSetCookie) Cookie = value.Split(';')[0];
            }

            public override void SendUnknownResponseHeader(string name, string value)
            {
                // The runtime may report these headers by name instead of by index, so both paths
                // record them.
                if (string.Equals(name, "Location", StringComparison.OrdinalIgnoreCase)) Location = value;
                if (string.Equals(name, "Set-Cookie", StringComparison.OrdinalIgnoreCase)) Cookie = value.Split(';')[0];
            }
        }
    }

    /// <summary>
    /// Serializable so that the ASP.NET domain can return it by value to the test's domain.
    /// </summary>
    [Serializable]
    public class HostResponse
    {
        public int Status;
        public string Location;
        public string Cookie;
        public string Body;

        /// <summary>The page's form fields (hidden ones) and the target of a postback link, as a browser posts them.</summary>
        public Dictionary<string, string> PostBack(string targetId)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            // This matches only hidden inputs whose attributes come in the order type, name, id,
            // value. Values are HTML-decoded back to what a browser would post.
            foreach (Match m in Regex.Matches(Body, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            // The control's full name ends in "$" plus targetId, so "btnSave" finds
            // "ctl00$Main$btnSave". The quotes may appear HTML-encoded as &#39; or plain, and each
            // form has its own group. With no match both groups fail, and Groups[2].Value gives an
            // empty __EVENTTARGET.
            Match target = Regex.Match(Body, "__doPostBack\\(&#39;([^&]*\\$" + Regex.Escape(targetId) + ")&#39;|__doPostBack\\('([^']*\\$" + Regex.Escape(targetId) + ")'");
            form["__EVENTTARGET"] = target.Groups[1].Success ? target.Groups[1].Value : target.Groups[2].Value;
            form["__EVENTARGUMENT"] = "";
            return form;
        }
    }
}
