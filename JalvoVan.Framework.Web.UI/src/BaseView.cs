using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Telerik.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Specialized;
using JalvoVan.Framework.Common;
using JalvoVan.Framework.DataAccess;


namespace JalvoVan.Framework.Web.UI
{
    //  Implements paging interface INamingContainer
    [System.Web.UI.ParseChildren(true)]
    public class BaseView : System.Web.UI.UserControl, System.Web.UI.INamingContainer
    {
        private string _nome;
        private string _ViewID;

        public BaseView()
        {
            // The cast assumes the current HTTP handler is a BasePortalPage; hosting this view on
            // any other page type throws at construction.
            _page = (BasePortalPage)HttpContext.Current.Handler;
        }


        /// <summary>
        /// Obtem o valor do parametro: ShowTitle
        /// </summary>
        public bool ShowTitle
        {
            // Only an explicit "false" hides the title; any other value, including "False", shows
            // it. The default of true is not cached, so a missing parameter is re-read from the
            // request each time.
            get
            {
                if (this.ViewState["ShowTitle"] == null)
                {
                    if (Request.Params["ShowTitle"] == null)
                        return true;
                    if (Request.Params["ShowTitle"] == "false")
                    {
                        this.ViewState["ShowTitle"] = false;
                        return false;
                    }
                    else
                    {
                        this.ViewState["ShowTitle"] = true;
                        return true;
                    }
                }
                else
                    return (bool)this.ViewState["ShowTitle"];
            }
        }

        /// <summary>
        /// Obtem o valor do parametro: PerfilSecundario
        /// </summary>
        public string PerfilSecundario
        {
            get
            {
                // An absent parameter is cached as an empty string, which OnInit treats as "no
                // secondary profile required".
                if (this.ViewState["PerfilSecundario"] == null)
                {
                    if (Request.Params["PerfilSecundario"] == null)
                    {
                        this.ViewState["PerfilSecundario"] = "";
                    }
                    else
                    {
                        this.ViewState["PerfilSecundario"] = Request.Params["PerfilSecundario"];
                    }
                }
                return (string)this.ViewState["PerfilSecundario"];
            }
        }

        /// <summary>
        /// Obtem o valor do parametro: ExtraParams
        /// </summary>
        public NameValueCollection ExtraParams
        {
            get
            {
                // The value, already URL-decoded by Request.Params, is split as "k1=v1&k2=v2" into a
                // collection cached in ViewState, so later reads on postback skip parsing.
                if (this.ViewState["ExtraParams"] == null)
                {
                    if (Request.Params["ExtraParams"] == null)
                    {
                        this.ViewState["ExtraParams"] = new NameValueCollection();
                    }
                    else
                    {
                        NameValueCollection nvc = new NameValueCollection();
                        string extraParams = Request.Params["ExtraParams"];
                        var pares = extraParams.Split('&');
                        foreach (var par in pares)
                        {
                            // Each pair must contain '='; a segment without one leaves keyValue
                            // with a single element and indexing [1] throws. A value that itself
                            // contains '=' is cut at the second '='.
                            var keyValue = par.Split('=');
                            nvc.Add(keyValue[0], keyValue[1]);
                        }
                        this.ViewState["ExtraParams"] = nvc;
                    }
                }
                return (NameValueCollection)this.ViewState["ExtraParams"];
            }
        }

        #region ACLs

        private BasePortalPage _page = null;
        public BasePortalPage CurrentPage
        {
            get
            {
                return _page;
            }
        }

        public string Nome
        {
            get { return _nome; }
            set { _nome = value; }
        }

        public string ViewID
        {
            get
            {
                return _ViewID;
            }
        }

        /// <summary>
        /// Stays null until CheckPermissions succeeds; every ACL query below treats null as "no
        /// access" rather than throwing.
        /// </summary>
        private List<AcessosUtilizador> _acessosutilizador = null;

        public bool TemPermissaoDe(string permissao)
        {
            return _acessosutilizador != null ? _acessosutilizador.Exists(p => p.PermissaoID == permissao) : false;
        }

        /// <summary>
        /// With no entity or permission filter this returns the EntidadeUM of the row with the
        /// lowest OrdemNivel across all of the user's accesses.
        /// </summary>
        public string MaiorNivelAcesso()
        {
            return _acessosutilizador != null ? GetNivelAcesso(null, null) : "";
        }

        public string NivelAcessoByEntidadePermissao(string codigoentidade,string permissao)
        {
            return _acessosutilizador != null ? GetNivelAcesso(codigoentidade, permissao) : "";
        }

        public string NivelAcessoByEntidade(string codigoentidade)
        {
            return _acessosutilizador != null ? GetNivelAcesso(codigoentidade, null) : "";
        }

        public List<AcessosUtilizador> ACLsUtilizador
        {
            get
            {
                return _acessosutilizador;
            }
        }

        /// <summary>
        /// Indica se as funcionalidade está bloqueada ao utilizador.
        /// Devolve true se SIM e false se NAO.
        /// </summary>
        /// <returns></returns>
        public bool EstaBloqueada()
        {
            //Caso as permissões não possam ser verificadas, devolve sempre true (está bloqueada)
            if (_acessosutilizador != null)
                return !_acessosutilizador.Exists(p => p.FuncionalidadeBloqueada == false);
            else
                return true;
        }

        /// <summary>
        /// Indica se as funcionalidade está bloqueada ao utilizador para uma determinada entidade e/ou permissão
        /// Devolve true se SIM e false se NAO.
        /// </summary>
        /// <param name="codigoentidade">Codigo de Entidade</param>
        /// <param name="permissao">Codigo da Permissão</param>
        /// <returns></returns>
        /// 
        public bool EstaBloqueada(string codigoentidade, string permissao)
        {
            // Fails closed: no loaded ACLs, or no row matching the filters, both count as blocked.
            if (_acessosutilizador != null)
            {
                IQueryable<AcessosUtilizador> q = _acessosutilizador.AsQueryable();

                if (!string.IsNullOrEmpty(codigoentidade))
                    q = q.Where(p => p.CodigoEntidade == codigoentidade);

                if (!string.IsNullOrEmpty(permissao))
                    q = q.Where(p => p.PermissaoID == permissao);

                // Lower OrdemNivel means higher access level, so only the single strongest
                // matching row decides; a row with no level comes last.
                List<AcessosUtilizador> result = q.OrderBy(p => p.OrdemNivel ?? int.MaxValue).Take(1).ToList(); //Devolve sempre o que tem de maior nivel de acesso

                //Caso as permissões não possam ser verificadas, devolve sempre true (está bloqueada)
                if (result != null && result.Count > 0)
                    return result[0].FuncionalidadeBloqueada;
                else
                    return true;
            }
            else
                return true;
        }

        /// <summary>
        /// Callers must check _acessosutilizador for null first; this method does not.
        /// </summary>
        private string GetNivelAcesso(string codigoentidade, string permissao)
        {
            string nivelacesso = "";


            // Empty or null filters are skipped, so (null, null) considers every row. Example:
            // rows with OrdemNivel 3 and 1 yield the EntidadeUM of the row with 1.
            IQueryable<AcessosUtilizador> q = _acessosutilizador.AsQueryable();

            if (!string.IsNullOrEmpty(codigoentidade))
                q = q.Where(p => p.CodigoEntidade == codigoentidade);

            if (!string.IsNullOrEmpty(permissao))
                q = q.Where(p => p.PermissaoID == permissao);

            List<AcessosUtilizador> result = q.OrderBy(p => p.OrdemNivel ?? int.MaxValue).Take(1).ToList(); //Devolve sempre o que tem de maior nivel de acesso

            if (result.Count > 0)
                nivelacesso = result[0].EntidadeUM;

            return nivelacesso;
        }

        protected override void OnInit(EventArgs e)
        {
            try
            {
                base.OnInit(e);

                // 0 = no redirect, 1 = permission denied page, 2 = maintenance page; maintenance
                // takes precedence over every access check.
                int RedirecionarPara = 0;

                if (Configurations.EmManutencao == "S")
                {
                    RedirecionarPara = 2;
                }
                else
                {
                    //Caso o utilizador não esteja autenticado efectua o Redirect para a página da denied
                    if (!HttpContext.Current.User.Identity.IsAuthenticated)
                    {
                        RedirecionarPara = 1;
                    }
                    else
                    {
                        bool Permissao = CheckPermissions();
                        if (!Permissao)
                            RedirecionarPara = 1;
                    }
                    // This check runs even after an unauthenticated or denied result; it can only
                    // set 1, never clear it.
                    if (this.PerfilSecundario != "")
                        //Caso o perfil secundário seja definido como parametro no Request, verificar se o utilizador possui esse perfil,
                        //caso contrário o utilizador deve ser reencaminhado para a página PermitionDenied.
                        if (!this.CurrentPage.SPClaims.GetClaimsProfile().PerfisSecundarios.Contains(this.PerfilSecundario))
                            RedirecionarPara = 1; //Vai para PermitionDenied
                }

                // Redirect with endResponse true ends the request here, so neither the rest of this
                // method nor the view runs (the abort passes the catch below untouched).
                if (RedirecionarPara != 0)
                {
                    if (RedirecionarPara == 1) //Vai para PermitionDenied
                        HttpContext.Current.Response.Redirect(Configurations.PermitionDeniedPageURL, true);

                    if (RedirecionarPara == 2) //Vai para paginaManutencao
                        HttpContext.Current.Response.Redirect(Configurations.AppBaseURL + Configurations.PaginaManutencao, true);

                    return;
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                AppLog.LogError(ex, ((BasePortalPage)this.Page).CurrentUserLogin);
                // endResponse true raises ThreadAbortException here, inside the catch, so it is
                // not caught again by this handler.
                HttpContext.Current.Response.Redirect(Configurations.PaginaErro, true);
            }
        }

        /// <summary>
        /// Método que é invocado por OnInit para verificar se o utilizador tem permissões para aceder a esta View.
        /// </summary>
        /// <returns></returns>
        protected bool CheckPermissions()
        {
            string CodigoAcl = null;

            string EntidadePrincipal = null;

            // Without a "view" parameter, the default functionality of the user's first active
            // profile is used as the ACL code. An empty profile list passes "" as the profile id.
            if (string.IsNullOrEmpty(HttpContext.Current.Request.Params["view"]))
            {
                List<VW_UtilizadorPerfis> perfilactivolist = new BLLUtilizadorPerfis().GetPerfisUtilizadorAtivoCache(this.CurrentPage.CurrentUserLogin, Configurations.AppID);

                string perfilactivoid = "";

                if (perfilactivolist != null)
                {
                    if (perfilactivolist.Count > 0)
                    {
                        perfilactivoid = perfilactivolist[0].PerfilID;
                    }
                }

                CodigoAcl = BLLFuncionalidades.GetFuncionalidadeDefaultCache(Configurations.AppID, perfilactivoid, this.CurrentPage.CurrentUserLogin).Codigo;
            }
            else
            {
                CodigoAcl = Request.Params["view"];
            }

            // The "pv" parameter narrows access to one principal entity; an empty value is treated
            // like no value.
            EntidadePrincipal = string.IsNullOrEmpty(HttpContext.Current.Request.Params["pv"]) ? null : Request.Params["pv"];

            List<AcessosUtilizador> AcessosUtilizador = null;

            if (EntidadePrincipal == null)
                AcessosUtilizador = new BLLPermissoes().CheckUserViewAccess(this.CurrentPage.CurrentUserLogin, Configurations.AppID, CodigoAcl, null);
            else
                AcessosUtilizador = new BLLPermissoes().CheckUserViewAccess(this.CurrentPage.CurrentUserLogin, Configurations.AppID, CodigoAcl, EntidadePrincipal);

            if (AcessosUtilizador == null)
            {
                return false;
            }
            else if (AcessosUtilizador.Count == 0)
            {
                return false;
            }
            else
            {
                // ViewID and the ACL list are set only on success, so a denied view keeps both
                // null.
                this._ViewID = CodigoAcl;
                if (AcessosUtilizador.Count > 0)
                {
                    _acessosutilizador = AcessosUtilizador;
                }
                return true;
            }
        }



        #endregion
    }
}
