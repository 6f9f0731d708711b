/*
 * Reads and writes the links between a login and its profiles in one application, through an
 * entity context that each method creates for itself. Login matching ignores case on both sides.
 * One read keeps its list in the web session so that repeated calls avoid the database. Inserts,
 * updates and deletes each save their own change at once, and there is no shared transaction
 * between them.
 */
namespace JalvoVan.Framework.DataAccess
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;

    public class BLLUtilizadorPerfis
    {

        #region UTILIZADOR PERFIS 


        /// <summary>
        /// Vai buscar todos os perfis activos relacionados com um utilizador
        /// </summary>
        public List<VW_UtilizadorPerfis> GetPerfisUtilizadorAtivo(string login, int appid)
        {
            IxnoLorEntities context = new IxnoLorEntities();
            return context.GetUtilizadorPerfis(login, appid).ToList();
        }

        /// <summary>
        /// Vai buscar todos os perfis activos relacionados com um utilizador
        /// </summary>
        public List<VW_UtilizadorPerfis> GetPerfisUtilizadorAtivoCache(string login, int appid)
        {
            // The session key joins the app id and the lower-cased login, so appid 3 with "Ana" or
            // "ANA" both give "PerfisUtilizadorAtivo_3_ana". After the first call, the cached list
            // is returned for the rest of the session, even if the database changes. This needs
            // HttpContext.Current, and a null login throws at ToLower.
            if (HttpContext.Current.Session[string.Format("PerfisUtilizadorAtivo_{0}_{1}", appid, login.ToLower())] == null)
            {
                IxnoLorEntities context = new IxnoLorEntities();
                HttpContext.Current.Session[string.Format("PerfisUtilizadorAtivo_{0}_{1}", appid, login.ToLower())] = context.GetUtilizadorPerfis(login, appid).ToList();
            }
            return (List<VW_UtilizadorPerfis>)HttpContext.Current.Session[string.Format("PerfisUtilizadorAtivo_{0}_{1}", appid, login.ToLower())];
        }


        /// <summary>
        /// Vai buscar todos os perfis relacionados com um utilizador
        /// </summary>
        public List<VW_UtilizadorPerfis> GetPerfisUtilizador(string login, int appid)
        {

            using (IxnoLorEntities context = new IxnoLorEntities())
            {
                // Distinct drops duplicate view rows before they are sorted by OrdemNivel. ToList
                // runs the query while the context is still open, since the using block disposes
                // it on return.
                var r = context
                    .VW_UtilizadorPerfis
                    .Where(p => p.Login.ToLower() == login.ToLower() && p.AplicacaoID == appid)
                    .Distinct();

                return r.OrderBy(p => p.OrdemNivel).ToList();
            }
        }
        public List<UtilizadorPerfis> GetPerfisUtilizadorByPerfilID(string login, int appid, string perfilID)
        {

            using (IxnoLorEntities context = new IxnoLorEntities())
            {
                // Login is compared without regard to case, but perfilID must match exactly.
                return context.UtilizadorPerfis.Where(p => p.Login.ToLower() == login.ToLower() && p.AplicacaoID == appid && p.PerfilID == perfilID).ToList();
            }
        }

        public UserInfo GetUtilizador(string login, int appid)
        {
            using (IxnoLorEntities context = new IxnoLorEntities())
            {

                // The user fields come from the first matching profile row, because each such row
                // repeats them. When the login has no row for this app, the result is null.
                var r = context.VW_UtilizadorPerfis
                       .Where(up => up.Login.ToLower() == login.ToLower() && up.AplicacaoID == appid)
                       .Select(up => new UserInfo
                       {
                           Login = up.Login,
                           NMecanografico = up.NMecanografico,
                           Tipo = up.Tipo,
                           Nome = up.Nome,
                           Email = up.Email,
                       }).FirstOrDefault();
                return r;


            }
        }



        /// <summary>
        /// Insert Object in to database
        /// </summary>
        /// <param name="e">Entity Object</param>
        public void SaveEntity(UtilizadorPerfis e)
        {
            using (IxnoLorEntities context = new IxnoLorEntities())
            {
                // AddObject marks the entity as new, so SaveChanges inserts it as a row.
                context.UtilizadorPerfis.AddObject(e);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// Update Object in database
        /// </summary>
        /// <param name="e">Entity Object</param>
        public void UpdateEntity(UtilizadorPerfis e)
        {
            using (IxnoLorEntities context = new IxnoLorEntities())
            {
                object originalItem = null;
                // The update happens only if a row with the same key exists. If none does, the
                // call silently does nothing. ApplyCurrentValues copies the scalar values of e
                // onto that loaded original.
                if (context.TryGetObjectByKey((e.EntityKey), out originalItem))
                {
                    context.ApplyCurrentValues(e.EntityKey.EntitySetName, e);
                    context.SaveChanges();
                }
            }
        }

        public bool RemoveSingle(UtilizadorPerfis e)
        {
            using (IxnoLorEntities context = new IxnoLorEntities())
            {
                // e is swapped for the tracked entity that matches all five fields, so that
                // DeleteObject works on an object in this context. SingleOrDefault throws if more
                // than one row matches.
                e = context.UtilizadorPerfis.SingleOrDefault(x =>
                    x.AplicacaoID == e.AplicacaoID && x.PerfilID.ToLower() == e.PerfilID.ToLower() && x.Login.ToLower() == e.Login.ToLower() && x.CodigoEntidade == e.CodigoEntidade && x.EntidadeUM == e.EntidadeUM);

                // Deletion happens only when a row matched and CanDelete allows it. Otherwise the
                // method returns false and nothing is changed.
                if (e != null && DataAccessUtils.CanDeleteImplementation<JalvoVan.Framework.DataAccess.UtilizadorPerfis>.CanDelete(context, e))
                {
                    context.UtilizadorPerfis.DeleteObject(e);
                    context.SaveChanges();
                    return true;
                }

                return false;
            }
        }
        #endregion

    }
}
