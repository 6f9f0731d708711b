/*
 * Covers shared portal code: ProfileManager rows turned into claims and read back as a Profile,
 * and three pages served in process by AspNetHost. AspNetHost returns the status, the redirect
 * location, the body and the cookie. The sign-in test follows the redirect to the login page,
 * posts its form as the seed user and reopens the page with the returned cookie.
 */
using System.Collections.Generic;
using JalvoVan.Framework.Common;
using JalvoVan.Framework.ProfileManager;
using Xunit;

namespace JalvoVan.Tests
{
    public class PortalCommonTests
    {
        [Fact]
        public void ProfileManagerRowsOfAUserComeBackFromItsClaimsAsItsProfile()
        {
            // Only the asserted fields are set. Telefone2 is left unset so an absent value can be
            // shown to come back null.
            VW_SP_UserPrimaryProfile primario = VW_SP_UserPrimaryProfile.CreateVW_SP_UserPrimaryProfile(
                "utilizador.teste", "123456789", "PE1", "Utilizador Teste", "BI1", "teste@example.org", "DOC", false, "U1", 1);
            primario.Telefone1 = "253000000";
            primario.Categoria = "Professor";
            primario.DisplayUnidade = "Escola de Teste";
            VW_SP_UserSecundaryProfiles diretor = VW_SP_UserSecundaryProfiles.CreateVW_SP_UserSecundaryProfiles("utilizador.teste", "123456789", "BI1", "Diretor");
            diretor.PerfilSecundario = "DIR";
            diretor.MostraDesignacao = true;
            VW_SP_UserSecundaryProfiles gestor = VW_SP_UserSecundaryProfiles.CreateVW_SP_UserSecundaryProfiles("utilizador.teste", "123456789", "BI1", "Gestor");
            gestor.PerfilSecundario = "GV";

            // Claims are built from the primary row and the secondary rows, then read back into a
            // Profile.
            Profile p = ProfileHelper.GetClaims("utilizador.teste", primario, new List<VW_SP_UserSecundaryProfiles> { diretor, gestor }).GetClaimsProfile();

            Assert.Equal("utilizador.teste", p.Login);
            Assert.Equal("DOC", p.PerfilPrimario);
            Assert.Equal("Utilizador Teste", p.Nome);
            Assert.Equal("teste@example.org", p.Email);
            Assert.Equal("253000000", p.Telefone1);
            Assert.Null(p.Telefone2);
            Assert.Equal("Professor", p.Categoria);
            Assert.Equal("Escola de Teste", p.DisplayUnidade);
            Assert.Equal(new[] { "DIR", "GV" }, p.PerfisSecundarios);
            // Each designation is joined to its MostraDesignacao flag with a semicolon. The flag
            // left unset on the second row reads False.
            Assert.Equal(new[] { "Diretor;True", "Gestor;False" }, p.PerfilSecundarioDesignacao);
        }

        [Fact]
        public void DeniedRedirectEndsTheResponse()
        {
            HostResponse r = AspNetHost.Instance.Send("RedirectToDenied.aspx", "", null);

            Assert.Equal(302, r.Status);
            Assert.EndsWith("/Denied.aspx", r.Location);
            // The response must end at the redirect, so text written after the refusal never
            // reaches the body.
            Assert.DoesNotContain("depois da recusa", r.Body);
        }

        [Fact]
        public void PortalPageSendsAUserWhoHasNotSignedInToTheSignInBeforeItRuns()
        {
            HostResponse r = AspNetHost.Instance.Send("Portal.aspx", "SPHostUrl=http%3a%2f%2f127.0.0.1%2fsites%2fportal", null);

            Assert.Equal(302, r.Status);
            // The page and its query travel, encoded, in ReturnUrl.
            Assert.Contains("/Login.aspx?ReturnUrl=%2fPortal.aspx%3fSPHostUrl%3d", r.Location);
            Assert.DoesNotContain("página carregada", r.Body);
        }

        [Fact]
        public void SignedInUserOpensAPortalPageWithTheLoginAndProfilesOfTheProfileManager()
        {
            AspNetHost host = AspNetHost.Instance;
            const string query = "SPHostUrl=http%3a%2f%2f127.0.0.1%2fsites%2fportal&SenderId=1";
            HostResponse r = host.Send("Contexto.aspx", query, null);
            // The ReturnUrl part of the redirect is reused as the login page's query, so signing
            // in leads back to Contexto.aspx.
            string returnUrl = r.Location.Substring(r.Location.IndexOf("ReturnUrl="));

            HostResponse login = host.Send("Login.aspx", returnUrl, null);
            Dictionary<string, string> form = login.PostBack("enter");
            // __EVENTTARGET is dropped and enter is set, so the post reads as a click of the enter
            // button with the seed credentials.
            form.Remove("__EVENTTARGET");
            form["user"] = Database.Login;
            form["password"] = "teste";
            form["enter"] = "Entrar";
            r = host.Send("Login.aspx", returnUrl, form);
            Assert.EndsWith("/Contexto.aspx?" + query, r.Location);

            r = host.Send("Contexto.aspx", query, null, r.Cookie);
            // Opened with the sign-in cookie, the page prints the login, the primary and secondary
            // profiles, the name, and each post with its display flag.
            Assert.Equal("login=utilizador.teste|primario=Técnico Superior|secundarios=COORD|nome=Utilizador Teste|cargos=Coordenador de Equipa;True", r.Body.Trim());
        }
    }
}
