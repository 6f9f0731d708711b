/*
 * Drives the running portal over HTTP as the seed user through Browser, a WebClient that keeps
 * cookies, records each response's final address and status, and signs in whenever a page lands on
 * Login.aspx. The tests cover rights per view, the menu, help and period selector, blocking, the
 * single-view, popup and maintenance masters, and the contact card with its photo handler. Two
 * tests change the database first and undo the change in a finally block, so a failed assertion
 * leaves no block or inactive profiles behind.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using JalvoVan.Framework.DataAccess;
using Xunit;

namespace JalvoVan.Tests
{
    /// <summary>
    /// The portal as the seed user uses it on the running program (http://127.0.0.1:8080/, started
    /// by tests/run.sh): the masters, the views of web/Views and the contact card.
    /// </summary>
    [Collection(Database.Name)]
    public class PortalShellTests
    {
        [Fact]
        public void ViewsOpenOnlyWithTheUsersRightsAndTellWhatIsBlocked()
        {
            var browser = new Browser();
            string perfis = browser.Open("Default.aspx?view=PERFIS");
            Assert.Contains("<h2>Perfis dos utilizadores</h2>", perfis);
            // PERFIS opens and shows the user's access level, UO, and that editing is blocked.
            Assert.Contains("Nível de acesso: UO", perfis);
            Assert.Contains("A edição de perfis está bloqueada.", perfis);

            string relatorios = browser.Open("Default.aspx?view=RELATORIOS");
            // RELATORIOS, for which the user holds no right, redirects to Denied.aspx. Address
            // holds the URL reached after the redirect.
            Assert.Equal("/Denied.aspx", browser.Address.AbsolutePath);
            Assert.Contains("Acesso negado", relatorios);
        }

        [Fact]
        public void PortalShowsMenuHelpPeriodAndTheEntryOrTheRequestedView()
        {
            var browser = new Browser();
            string inicio = browser.Open("Default.aspx");
            // The view title is HTML-encoded, so accented letters appear as numeric entities.
            Assert.Contains("<h2>In&#237;cio</h2>", inicio);
            Assert.Contains("href=\"/Default.aspx?view=INICIO&amp;SPHostUrl=", inicio);
            Assert.Contains("href=\"/Default.aspx?view=PERFIS&amp;SPHostUrl=", inicio);
            // The menu leaves out RELATORIOS, which the user cannot reach.
            Assert.DoesNotContain("view=RELATORIOS", inicio);
            Assert.Contains("Página inicial do portal: escolha uma opção do menu.", inicio);
            // The period shows today's year and month, unpadded. The trailing < pins the end of
            // the text, so month 1 cannot also match 10.
            Assert.Contains("Período: " + DateTime.Today.Year + "/" + DateTime.Today.Month + "<", inicio);

            // Posting ddlAno with last year changes the year and keeps the month.
            string anoAnterior = browser.PostBack(inicio, "ddlAno", (DateTime.Today.Year - 1).ToString());
            Assert.Contains("Período: " + (DateTime.Today.Year - 1) + "/" + DateTime.Today.Month + "<", anoAnterior);

            string perfis = browser.Open("Default.aspx?view=PERFIS");
            Assert.Contains("<h2>Perfis dos utilizadores</h2>", perfis);
            // PERFIS has no help text, so the help link is not rendered.
            Assert.DoesNotContain("ctl00_lbAjuda", perfis);
        }

        [Fact]
        public void BlockedViewIsHiddenAndThePanelSaysWhatIsBlockedUntilWhen()
        {
            DateTime inicio = DateTime.Today.AddDays(-1), fim = DateTime.Today.AddDays(1);
            using (var db = new IxnoLorEntities())
            {
                // The block on INICIO's CONSULTAR right runs from yesterday to tomorrow, so it
                // covers today.
                db.BloqueiaAcessosFuncionalidade.AddObject(BloqueiaAcessosFuncionalidade.CreateBloqueiaAcessosFuncionalidade(Database.AppID, "INICIO", "CONSULTAR", inicio, fim));
                db.SaveChanges();
            }
            try
            {
                string html = new Browser().Open("Default.aspx");
                Assert.Contains("A funcionalidade &#171;In&#237;cio&#187; est&#225; bloqueada.", html);
                Assert.Contains("CONSULTAR: bloqueada de " + inicio.ToString("dd/MM/yyyy") + " a " + fim.ToString("dd/MM/yyyy"), html);
                // The panel gives the dates as dd/MM/yyyy, and the blocked view itself is not
                // rendered.
                Assert.DoesNotContain("class=\"vista\"", html);
            }
            finally
            {
                using (var db = new IxnoLorEntities())
                {
                    // Single finds the block by feature alone and throws if more than one INICIO
                    // block exists.
                    db.DeleteObject(db.BloqueiaAcessosFuncionalidade.Single(b => b.FuncionalidadeID == "INICIO"));
                    db.SaveChanges();
                }
            }
        }

        [Fact]
        public void SingleViewMasterShowsTheRequestedViewAloneForTheGivenPeriod()
        {
            var browser = new Browser();
            string html = browser.Open("ShowView.aspx?view=INICIO&ano=2023&periodo=4");
            Assert.Contains("<div class=\"vista\" id=\"ctl00__v1_1\">", html);
            // The period comes from the ano and periodo parameters, not from today, and the left
            // menu is absent.
            Assert.Contains("Período: 2023/4<", html);
            Assert.DoesNotContain("ctl00_Left", html);

            // Without a view parameter the page denies access.
            browser.Open("ShowView.aspx");
            Assert.Equal("/Denied.aspx", browser.Address.AbsolutePath);
        }

        [Fact]
        public void PopupMasterShowsAViewOnlyForItsOwnFunctionality()
        {
            var browser = new Browser();
            // ExtraParams carries nmec=1001 URL-encoded, and the popup shows that user's name.
            string html = browser.Open("Popup.aspx?view=PERFIL_EDITAR&pv=PERFIS&ExtraParams=nmec%3d1001");
            Assert.Contains("class=\"portal-popup\"", html);
            Assert.Contains("Utilizador Teste", html);

            // The same view opened under INICIO is refused, as GetView gives null for that pair.
            browser.Open("Popup.aspx?view=PERFIL_EDITAR&pv=INICIO");
            Assert.Equal("/Denied.aspx", browser.Address.AbsolutePath);
        }

        [Fact]
        public void MaintenancePageIsServedInsideTheMaintenanceMaster()
        {
            // DownloadString is called directly, so no host-web query is added and no sign-in
            // happens.
            string html = new Browser().DownloadString("Manutencao.aspx");
            Assert.Contains("<body class=\"portal-maintenance\">", html);
            Assert.Contains("Portal em manutenção", html);
        }

        [Fact]
        public void ContactCardShowsTheUserFromTheClaimsTheProfileManagerAndTheUnit()
        {
            var browser = new Browser();
            // Card cuts one card's markup out of the page by its span ID.
            string claims = Card(browser.Open("Default.aspx?view=INICIO"), "cartao");
            Assert.Contains("src=\"data:image/jpeg;base64,", claims);
            Assert.Contains(">Utilizador Teste<", claims);
            Assert.Contains(">Coordenador de Equipa<", claims);
            Assert.Contains(">DSI - Direção de Serviços de Informática<", claims);

            string perfis = browser.Open("Default.aspx?view=PERFIS");
            string perfil = Card(perfis, "pessoa");
            Assert.Contains(">Técnico Superior<", perfil);
            // Picks the photo URL for employee number P1001 and HTML-decodes it, because the &
            // separators arrive as &amp; in the attribute.
            string foto = WebUtility.HtmlDecode(Regex.Match(perfil, "src=\"(/Handlers/ImageHandler.ashx\\?[^\"]*tEmployeeNumber=P1001[^\"]*)\"").Groups[1].Value);
            using (Image image = Image.FromStream(new MemoryStream(browser.DownloadData(foto))))
                Assert.Equal(new Size(80, 80), image.Size);
            // An unknown employee number redirects to the default picture, still served as
            // image/jpeg.
            browser.DownloadData("Handlers/ImageHandler.ashx?tEmployeeNumber=NINGUEM");
            Assert.Equal("/Images/nopic.jpg", browser.Address.AbsolutePath);
            Assert.Equal("image/jpeg", browser.ResponseHeaders["Content-Type"]);

            string unidade = Card(perfis, "unidade");
            Assert.Contains(">Direção de Serviços de Informática<", unidade);
            Assert.Contains(">Universidade<", unidade);
            Assert.Contains(">DSI<", unidade);
        }

        [Fact]
        public void DeniedViewEndsTheResponseWithTheRedirect()
        {
            var browser = new Browser();
            // The first open signs in while redirects are still followed.
            browser.Open("Default.aspx");
            browser.FollowRedirects = false;
            string body = browser.Open("Default.aspx?view=RELATORIOS");
            // With redirects off, the denied view answers 302 Found, and the body holds no form
            // because rendering stops at the redirect.
            Assert.Equal(HttpStatusCode.Found, browser.Status);
            Assert.DoesNotContain("<form", body);
        }

        [Fact]
        public void PopupViewHasItsIdAndName()
        {
            string html = new Browser().Open("Popup.aspx?view=PERFIL_EDITAR&pv=PERFIS&ExtraParams=nmec%3d1001");
            Assert.Contains("<div class=\"vista\" id=\"ctl00__v1_1\">", html);
            Assert.Contains("<h2>Editar perfil</h2>", html);
        }

        [Fact]
        public void WithNoActiveProfileTheRequestedViewIsTheOneLoaded()
        {
            var browser = new Browser();
            browser.Open("ShowView.aspx?view=INICIO");
            // The browser is signed in before every assignment of the seed user is switched off.
            SetProfilesActive(false);
            try
            {
                Assert.Contains("<h2>Perfis dos utilizadores</h2>", browser.Open("Default.aspx?view=PERFIS"));
            }
            finally
            {
                SetProfilesActive(true);
            }
        }

        /// <summary>The markup of the contact card of that ID.</summary>
        private static string Card(string html, string id)
        {
            // A lazy Singleline match that runs from the card's span across lines to the first
            // closing div followed by the span's end.
            return Regex.Match(html, "<span id=\"ctl00__v1_" + id + "\">.*?</div>\\s*</span>", RegexOptions.Singleline).Value;
        }

        private static void SetProfilesActive(bool ativo)
        {
            using (var db = new IxnoLorEntities())
            {
                // Every assignment of the seed user is switched together.
                foreach (UtilizadorPerfis up in db.UtilizadorPerfis.Where(p => p.Login == Database.Login).ToList())
                    up.Ativo = ativo;
                db.SaveChanges();
            }
        }
    }

    /// <summary>
    /// A browser on the running program: keeps its cookies and, when a page leads to the sign-in
    /// page, signs in as the seed user and comes back.
    /// </summary>
    internal class Browser : WebClient
    {
        /// <summary>
        /// Appended to every Open call, so each page is opened as if from the host web.
        /// </summary>
        private const string HostWeb = "SPHostUrl=http%3a%2f%2f127.0.0.1%2fsites%2fportal&SenderId=1";
        /// <summary>
        /// One container serves every request, so the sign-in cookie carries over to later pages.
        /// </summary>
        private readonly CookieContainer cookies = new CookieContainer();

        public Browser()
        {
            BaseAddress = "http://127.0.0.1:8080/";
            Encoding = Encoding.UTF8;
            FollowRedirects = true;
        }

        public bool FollowRedirects { get; set; }
        public Uri Address { get; private set; }
        public HttpStatusCode Status { get; private set; }

        /// <summary>A portal page, opened from the host web (SPHostUrl, SenderId).</summary>
        public string Open(string page)
        {
            // Joins the host-web query with & or ?, depending on whether the page already has a
            // query.
            string html = DownloadString(page + (page.Contains("?") ? "&" : "?") + HostWeb);
            // GetWebResponse sets Address to the URL reached after redirects. Landing on the login
            // page means the session is not signed in, so the login form is posted with the seed
            // credentials.
            if (Address.AbsolutePath != "/Login.aspx")
                return html;
            return Post(html, new NameValueCollection { { "user", Database.Login }, { "password", "teste" }, { "enter", "Entrar" } });
        }

        /// <summary>The page's form posted back by the control of that ID, with that value.</summary>
        public string PostBack(string html, string id, string value)
        {
            // Finds the control's full name ending in $ and the ID, as naming containers prefix
            // it. An ID with no match gives an empty target.
            string target = Regex.Match(html, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value;
            return Post(html, new NameValueCollection { { "__EVENTTARGET", target }, { target, value } });
        }

        private string Post(string html, NameValueCollection fields)
        {
            NameValueCollection form = new NameValueCollection();
            // Copies the page's hidden inputs, such as view state, HTML-decoded. The pattern
            // expects name, id and value in that order.
            foreach (Match m in Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            // The given fields then replace or add to the copied ones.
            foreach (string field in fields)
                form[field] = fields[field];
            // Posts to the address of the last response, the page the html came from.
            return Encoding.UTF8.GetString(UploadValues(Address, form));
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            HttpWebRequest request = (HttpWebRequest)base.GetWebRequest(address);
            request.CookieContainer = cookies;
            // Redirects follow the FollowRedirects value at the moment each request is made.
            request.AllowAutoRedirect = FollowRedirects;
            return request;
        }

        protected override WebResponse GetWebResponse(WebRequest request)
        {
            HttpWebResponse response = (HttpWebResponse)base.GetWebResponse(request);
            // Records the final URI and status of each response for the tests to read.
            Address = response.ResponseUri;
            Status = response.StatusCode;
            return response;
        }
    }
}
