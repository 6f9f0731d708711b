/*
 * Converts a user's profile manager rows into claims (GetClaims, which the SharePoint context
 * calls) and reads such claims back into a Profile (GetClaimsProfile). Both directions share the
 * claim type constants below, so a field survives the round trip only when both use the same
 * constant. GetClaims leaves out empty values, so the matching Profile field stays null and a
 * secondary profile list simply gets no entry.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.Claims;
using JalvoVan.Framework.ProfileManager;

[assembly: InternalsVisibleTo("JalvoVan.Tests")]

namespace JalvoVan.Framework.Common
{
    /// <summary>
    /// Turns the claims of the SharePoint context into the user's Profile, and the profile manager
    /// rows of a user into those claims.
    /// </summary>
    public static class ProfileHelper
    {
        /// <summary>
        /// Login, email and secondary profile codes use the standard ClaimTypes URIs, and the other
        /// fields use portal-specific "urn:portal:claims:" types. They are internal, and the
        /// InternalsVisibleTo above lets JalvoVan.Tests reach them.
        /// </summary>
        internal const string ClaimLogin = ClaimTypes.Name;
        internal const string ClaimEmail = ClaimTypes.Email;
        internal const string ClaimPerfilSecundario = ClaimTypes.Role;
        internal const string ClaimNome = "urn:portal:claims:nome";
        internal const string ClaimPerfilPrimario = "urn:portal:claims:perfilprimario";
        internal const string ClaimTelefone1 = "urn:portal:claims:telefone1";
        internal const string ClaimTelefone2 = "urn:portal:claims:telefone2";
        internal const string ClaimCategoria = "urn:portal:claims:categoria";
        internal const string ClaimDisplayUnidade = "urn:portal:claims:displayunidade";
        internal const string ClaimPerfilSecundarioDesignacao = "urn:portal:claims:perfilsecundariodesignacao";

        /// <summary>
        /// A single-valued field takes the last claim of its type, and the two list fields append
        /// in claim order. Claims of any other type are ignored, and a null list throws when the
        /// foreach starts.
        /// </summary>
        public static Profile GetClaimsProfile(this List<Claim> claims)
        {
            Profile p = new Profile();
            foreach (Claim c in claims)
            {
                // A switch on string constants compares ordinally, so a claim type differing only
                // in case matches nothing.
                switch (c.Type)
                {
                    case ClaimLogin: p.Login = c.Value; break;
                    case ClaimEmail: p.Email = c.Value; break;
                    case ClaimPerfilSecundario: p.PerfisSecundarios.Add(c.Value); break;
                    case ClaimNome: p.Nome = c.Value; break;
                    case ClaimPerfilPrimario: p.PerfilPrimario = c.Value; break;
                    case ClaimTelefone1: p.Telefone1 = c.Value; break;
                    case ClaimTelefone2: p.Telefone2 = c.Value; break;
                    case ClaimCategoria: p.Categoria = c.Value; break;
                    case ClaimDisplayUnidade: p.DisplayUnidade = c.Value; break;
                    case ClaimPerfilSecundarioDesignacao: p.PerfilSecundarioDesignacao.Add(c.Value); break;
                }
            }
            return p;
        }

        /// <summary>
        /// The claims of one user: the login, the fields of the primary profile (when the user has
        /// one) and, per secondary profile, its code and "designação;mostra". Empty fields give no
        /// claim.
        /// </summary>
        internal static List<Claim> GetClaims(string login, VW_SP_UserPrimaryProfile primario, List<VW_SP_UserSecundaryProfiles> secundarios)
        {
            List<Claim> claims = new List<Claim>();
            Add(claims, ClaimLogin, login);
            // With no primary profile the result holds only the login claim, if the login is
            // non-empty, plus the secondary profile claims.
            if (primario != null)
            {
                Add(claims, ClaimNome, primario.Nome);
                Add(claims, ClaimEmail, primario.Email);
                Add(claims, ClaimPerfilPrimario, primario.PerfilPrimario);
                Add(claims, ClaimTelefone1, primario.Telefone1);
                Add(claims, ClaimTelefone2, primario.Telefone2);
                Add(claims, ClaimCategoria, primario.Categoria);
                Add(claims, ClaimDisplayUnidade, primario.DisplayUnidade);
            }
            // A null secundarios throws here, and an empty list adds nothing.
            foreach (VW_SP_UserSecundaryProfiles s in secundarios)
            {
                Add(claims, ClaimPerfilSecundario, s.PerfilSecundario);
                // This claim is never empty, because it always holds ';' and a bool's text, so it
                // is added even when the code claim above is skipped. Anything but true gives
                // "False": "Chefe" with true gives "Chefe;True", and a null designation with false
                // gives ";False".
                Add(claims, ClaimPerfilSecundarioDesignacao, s.DesignacaoPerfilSecundario + ";" + (s.MostraDesignacao == true));
            }
            return claims;
        }

        /// <summary>
        /// Only null and "" are skipped, so whitespace-only values still become claims.
        /// </summary>
        private static void Add(List<Claim> claims, string type, string value)
        {
            if (!string.IsNullOrEmpty(value))
                claims.Add(new Claim(type, value));
        }
    }
}
