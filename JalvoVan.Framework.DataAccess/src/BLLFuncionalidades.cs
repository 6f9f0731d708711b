/*
 * Looks up view and functionality records for an application and chooses the default entry
 * functionality for a profile or a user. Each query opens its own IxnoLorEntities context, which
 * is disposed before the result is returned. GetFuncionalidadeDefaultCache wraps
 * GetFuncionalidadeDefault and keeps its result in the web session, so later calls in the same
 * session reuse it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace JalvoVan.Framework.DataAccess
{
    public class BLLFuncionalidades
    {
        /// <summary>
        /// FirstOrDefault returns null when nothing matches. When several rows share this view and
        /// application, it takes the first one.
        /// </summary>
        public static VW_FuncionalidadesEVistas GetView(int AppID, string vista)
        {
            using (IxnoLorEntities db = new IxnoLorEntities())
            {
                return db.VW_FuncionalidadesEVistas.Where(x => x.VistaID == vista && x.AplicacaoID == AppID).FirstOrDefault();
            }
        }

        /// <summary>
        /// SingleOrDefault throws if more than one row matches the view, application and
        /// functionality together.
        /// </summary>
        public static VW_FuncionalidadesEVistas GetView(int AppID, string vista, string func)
        {
            using (IxnoLorEntities db = new IxnoLorEntities())
            {
                return db.VW_FuncionalidadesEVistas.Where(x => x.VistaID == vista && x.AplicacaoID == AppID && x.FuncionalidadeID == func).SingleOrDefault();
            }
        }

        /// <summary>
        /// A non-empty perfil takes precedence, and then utilizador is not used. The profile's
        /// FuncionalidadeEntradaID is matched to a functionality's Codigo within the same
        /// application.
        /// </summary>
        public static Funcionalidades GetFuncionalidadeDefault(int AppID, string perfil, string utilizador)
        {
            Funcionalidades func;
            if (perfil != String.Empty)
            {
                using (IxnoLorEntities db = new IxnoLorEntities())
                {
                    var q2 = from p in db.AplicacaoPerfis
                             join f in db.Funcionalidades on new { c1 = p.AplicacaoID, c2 = p.FuncionalidadeEntradaID } equals new { c1 = f.AplicacaoID, c2 = f.Codigo }
                             where p.Codigo == perfil && p.AplicacaoID == AppID
                             select f;

                    func = q2.FirstOrDefault();
                }
            }
            else
            {
                // With an empty perfil, the user's access list from BLLPermissoes decides the
                // result instead.
                List<AcessosUtilizador> a = new BLLPermissoes().GetAcessosUtilizador(utilizador, AppID);
                
                using (IxnoLorEntities db = new IxnoLorEntities())
                {
                    IQueryable<Funcionalidades> f1 = db.Funcionalidades.Where(c => c.AplicacaoID == AppID);

                    // The join runs in memory over every functionality of the application.
                    // Matching ignores the case of Login. The lowest OrdemNivel wins, so accesses
                    // at levels 2 and 1 yield the level-1 functionality.
                    var ordered = a.Join(f1.ToList(), 
                                    p => new { c1 = p.AplicacaoID, c2 = p.FuncionalidadeEntradaID }, 
                                    f => new { c1 = f.AplicacaoID, c2 = f.Codigo }, (p, f) => new { p, f })
                                   .Where(e => e.p.Login.ToLower() == utilizador.ToLower() && e.p.AplicacaoID == AppID)
                                   .OrderBy(e => e.p.OrdemNivel)
                                   .Select(e => e.f);

                    func = ordered.FirstOrDefault();
                }

            }
            return func;
        }

        /// <summary>
        /// The key lowercases perfil and utilizador, so "Admin" and "admin" share one entry. A null
        /// result is not kept, so that lookup repeats on every call.
        /// </summary>
        public static Funcionalidades GetFuncionalidadeDefaultCache(int AppID, string perfil, string utilizador)
        {
            var s = HttpContext.Current.Session;
            if (s["FuncionalidadeDefault_" + AppID.ToString() + "_" + perfil.ToLower() + "_" + utilizador.ToLower()] == null)
                HttpContext.Current.Session["FuncionalidadeDefault_" + AppID.ToString() + "_" + perfil.ToLower() + "_" + utilizador.ToLower()] = GetFuncionalidadeDefault(AppID, perfil, utilizador);
            return (Funcionalidades)HttpContext.Current.Session["FuncionalidadeDefault_" + AppID.ToString() + "_" + perfil.ToLower() + "_" + utilizador.ToLower()];
        }



    }
}
