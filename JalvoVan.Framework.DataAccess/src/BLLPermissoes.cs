/*
 * Loads a user's access rows and menu tab and page lists through IxnoLorEntities queries and
 * caches each result in the ASP.NET session, so repeat calls in the same session run no query.
 * Each method builds a session key from its arguments, queries only when that key holds null,
 * stores the list, then returns the cast session value. CheckUserViewAccess builds on
 * GetAcessosUtilizador, filtering its cached rows by view and optional function. Every method
 * needs HttpContext.Current with a session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace JalvoVan.Framework.DataAccess
{
    public class BLLPermissoes
    {
        /// <summary>
        /// Matching lowercases both sides, so a view "Home" matches "home"; a null or empty func
        /// checks only VistaID and so matches every function of the view.
        /// </summary>
        public List<AcessosUtilizador> CheckUserViewAccess(string login, int appid, string vista, string func)
        {
            // The rows come from the session cache, so they are read from the database once per
            // login and app, not once per check.
            List<AcessosUtilizador> accessList = GetAcessosUtilizador(login, appid);
            IQueryable<AcessosUtilizador> filteredList = accessList.AsQueryable();

            if (!string.IsNullOrEmpty(func))
                filteredList = filteredList.Where(p => p.VistaID.ToLower() == vista.ToLower() && p.FuncionalidadeID.ToLower() == func.ToLower());
            else
                filteredList = filteredList.Where(p => p.VistaID.ToLower() == vista.ToLower());

            // Rows equal in every value are kept once (the rows are objects, equal only to themselves).
            return filteredList.GroupBy(p => new { p.AplicacaoID, p.FuncionalidadeID, p.VistaID, p.Login, p.PerfilID, p.NegarAcessoPerfil, p.PerfilAtivo, p.UtilizadorPermissaoAtivo, p.NegarAcessoPermissao, p.PermissaoID,
                p.CodigoEntidade, p.CodigoTipoEntidade, p.EntidadeUM, p.OrdemNivel, p.FuncionalidadeEntradaID, p.FuncionalidadeBloqueada, p.DelegadoEm, p.DelegadoPor, p.PorDelegacao, p.NomeEntidade })
                .Select(g => g.First()).ToList();
        }

        public List<AcessosUtilizador> GetAcessosUtilizador(string login, int appid)
        {
            // Key example: appid 3 and login "ABC" give "ACLS_3_abc", so logins differing only in
            // case share one entry.
            if (HttpContext.Current.Session["ACLS_" + appid.ToString() + "_" + login.ToLower()] == null)
            {
                // ToList runs inside the using block because the context is disposed when the
                // block ends.
                using (IxnoLorEntities context = new IxnoLorEntities())
                {
                    HttpContext.Current.Session["ACLS_" + appid.ToString() + "_" + login.ToLower()] = context.GetAcessosUtilizador(appid, login, true, true).ToList<AcessosUtilizador>();
                }
            }

            return (List<AcessosUtilizador>)HttpContext.Current.Session["ACLS_" + appid.ToString() + "_" + login.ToLower()];
        }

        /// <summary>
        /// The language is part of the key, so each language gets its own entry; this overload
        /// passes null as the page to the query.
        /// </summary>
        public List<MenuTabs> TabsUserPermission(int appid, string langid, string login)
        {

            if (HttpContext.Current.Session["TABS_" + appid.ToString() + "_" + langid + "_" + login.ToLower()] == null)
            {
                using (IxnoLorEntities context = new IxnoLorEntities())
                {
                    HttpContext.Current.Session["TABS_" + appid.ToString() + "_" + langid + "_" + login.ToLower()] = context.GetTABUserPermissions(appid, login, langid, null).ToList<MenuTabs>();
                }
            }

            return (List<MenuTabs>)HttpContext.Current.Session["TABS_" + appid.ToString() + "_" + langid + "_" + login.ToLower()];
        }

        /// <summary>
        /// The key ends with "_" plus pageid, keeping each page's list apart from the no-page entry
        /// of the other overload.
        /// </summary>
        public List<MenuTabs> TabsUserPermission(int appid, string langid, string login, int pageid)
        {

            if (HttpContext.Current.Session["TABS_" + appid.ToString() + "_" + langid + "_" + login.ToLower() + "_" + pageid.ToString()] == null)
            {
                using (IxnoLorEntities context = new IxnoLorEntities())
                {
                    HttpContext.Current.Session["TABS_" + appid.ToString() + "_" + langid + "_" + login.ToLower() + "_" + pageid.ToString()] = context.GetTABUserPermissions(appid, login, langid, pageid).ToList<MenuTabs>();
                }
            }

            return (List<MenuTabs>)HttpContext.Current.Session["TABS_" + appid.ToString() + "_" + langid + "_" + login.ToLower() + "_" + pageid.ToString()];
        }

        public List<MenuPages> PagesUserPermission(int appid, string langid, string login)
        {

            // The "PAGES_" prefix keeps this entry apart from the tabs entry built from the same
            // arguments.
            if (HttpContext.Current.Session["PAGES_" + appid.ToString() + "_" + langid + "_" + login.ToLower()] == null)
            {
                using (IxnoLorEntities context = new IxnoLorEntities())
                {
                    HttpContext.Current.Session["PAGES_" + appid.ToString() + "_" + langid + "_" + login.ToLower()] = context.GetPageUserPermissions(appid, login, langid).ToList<MenuPages>();

                }
            }
            return (List<MenuPages>)HttpContext.Current.Session["PAGES_" + appid.ToString() + "_" + langid + "_" + login.ToLower()];
        }

        public List<MenuPages> GetMenuGetTabPagesHier(int appid, string langid, int? pageID)
        {
            // A pageID of 0 is sent to the query as null, the same as no page, and cached as such.
            if (pageID == 0) pageID = null;

            // A null pageID prints as an empty string, so appid 3 and langid "pt" give
            // "TabPagesHier_3_pt_"; the key holds no login, so the entry serves any login in the
            // session.
            if (HttpContext.Current.Session["TabPagesHier_" + appid.ToString() + "_" + langid + "_" + pageID.ToString()] == null)
            {
                using (IxnoLorEntities context = new IxnoLorEntities())
                {
                    HttpContext.Current.Session["TabPagesHier_" + appid.ToString() + "_" + langid + "_" + pageID.ToString()] = context.MenuGetTabPagesHier(appid, langid, pageID).ToList<MenuPages>();
                }
            }
            return (List<MenuPages>)HttpContext.Current.Session["TabPagesHier_" + appid.ToString() + "_" + langid + "_" + pageID.ToString()];
        }
    }
}
