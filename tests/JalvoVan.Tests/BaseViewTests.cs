/*
 * Drives pages of site/ through the in-process host and checks status, redirect target and
 * rendered body. Three of the four tests first sign in the seed user through SignIn, and the
 * cookie it returns carries the session that Vista.aspx reads the rights from.
 */
using System.Collections.Generic;
using Xunit;

namespace JalvoVan.Tests
{
    /// <summary>
    /// BaseView and the embedded controls on the pages of site/, run in ASP.NET in the test process
    /// (AspNetHost): Vista.aspx hosts the view Vista.ascx with the user's rights given in the session.
    /// </summary>
    public class BaseViewTests
    {
        /// <summary>
        /// Portal query string that every view request appends after its own parameters.
        /// </summary>
        private const string HostWeb = "SPHostUrl=http%3a%2f%2f127.0.0.1%2fsites%2fportal&SenderId=1";

        [Fact]
        public void MaintenanceSendsTheUserToTheMaintenancePageBeforeTheViewRuns()
        {
            AspNetHost host = AspNetHost.Instance;
            HostResponse r = host.Send("EmManutencao.aspx", "view=VISTA&" + HostWeb, null, SignIn(host));

            Assert.Equal(302, r.Status);
            Assert.EndsWith("/Manutencao.aspx", r.Location);
            // With no nivel= in the body, the view never rendered its output before the redirect.
            Assert.DoesNotContain("nivel=", r.Body);
        }

        [Fact]
        public void EmbeddedUserControlIsLoadedFromItsAssemblyAndTakesItsProperties()
        {
            // Sent with no cookie, so the embedded control renders without any signed-in user.
            HostResponse r = AspNetHost.Instance.Send("Embutido.aspx", "", null);

            Assert.Contains("Nome=Nome embutido", r.Body);
            Assert.Contains("<div class=\"dados-gerais\">", r.Body);
            Assert.Contains("<span id=\"ctl00_lblNome\">Nome embutido</span>", r.Body);
        }

        [Fact]
        public void RightWithNoLevelCountsLastForTheHighestAccessLevel()
        {
            AspNetHost host = AspNetHost.Instance;
            HostResponse r = host.Send("Vista.aspx", "view=VISTA&" + HostWeb, null, SignIn(host));

            Assert.Contains("nivel=UO|", r.Body);
        }

        [Fact]
        public void ExtraParamsAreDecodedOnce()
        {
            AspNetHost host = AspNetHost.Instance;
            // One decoding of q%3dx%2by gives q=x+y. A second decoding would turn the plus into a
            // space, so seeing x+y shows a single pass.
            HostResponse r = host.Send("Vista.aspx", "view=VISTA&ExtraParams=q%3dx%2by&" + HostWeb, null, SignIn(host));

            Assert.Contains("|extra=x+y", r.Body);
        }

        /// <summary>The cookie of the seed user signed in through Login.aspx.</summary>
        private static string SignIn(AspNetHost host)
        {
            Dictionary<string, string> form = host.Send("Login.aspx", "", null).PostBack("enter");
            // The sign-in is posted as a click of the enter button, carrying its value rather than
            // an event target.
            form.Remove("__EVENTTARGET");
            form["user"] = Database.Login;
            form["password"] = "teste";
            form["enter"] = "Entrar";
            return host.Send("Login.aspx", "", form).Cookie;
        }
    }
}
