/*
 * Exercises the data-access layer against the seeded database: view lookup, default feature,
 * access lists, menus, user profiles, profile assignments and help text. Tests that read per-user
 * data first call Database.Request, so a request with a fresh session is current. The last test
 * seeds the session key ACLS_ directly, which shows that the view check reads the access list from
 * the session. The assignment tests add their own rows and remove them again before they end.
 */
using System;
using System.Linq;
using JalvoVan.Framework.DataAccess;
using JalvoVan.Framework.DataAccess.BLL;
using JalvoVan.Framework.DataAccess.DataAccessUtils;
using Xunit;

namespace JalvoVan.Tests
{
    /// <summary>
    /// Joins the collection that Database defines, so its fixture runs once before these tests and
    /// xUnit runs them one after another with the other tests of that collection.
    /// </summary>
    [Collection(Database.Name)]
    public class DataAccessTests
    {
        private const string Login = Database.Login;
        private const int App = Database.AppID;

        [Fact]
        public void ViewIsFoundByItsCodeAndByCodeAndFeature()
        {
            // Looking up by code alone gives the view's control path. With a feature code as well,
            // the view is found only under that feature, so PERFIL_EDITAR asked under INICIO gives
            // null.
            Assert.Equal("~/Views/Inicio.ascx", BLLFuncionalidades.GetView(App, "INICIO").ViewControl);
            Assert.Equal("~/Views/PerfilEditar.ascx", BLLFuncionalidades.GetView(App, "PERFIL_EDITAR", "PERFIS").ViewControl);
            Assert.Null(BLLFuncionalidades.GetView(App, "PERFIL_EDITAR", "INICIO"));
        }

        [Fact]
        public void DefaultFeatureComesFromTheProfileOrElseFromTheFirstRankedRight()
        {
            // Makes a request with an empty session current before the cached lookup runs.
            Database.Request();
            Assert.Equal("PERFIS", BLLFuncionalidades.GetFuncionalidadeDefaultCache(App, "GESTOR", Login).Codigo);
            // With no profile the default falls to INICIO. The upper-cased login still finds the
            // user's rights.
            Assert.Equal("INICIO", BLLFuncionalidades.GetFuncionalidadeDefaultCache(App, "", Login.ToUpper()).Codigo);
        }

        [Fact]
        public void AccessListHoldsTheUsersRightsAndTheViewCheckNarrowsIt()
        {
            Database.Request();
            // A feature can appear once per right, as PERFIS does with CONSULTAR and EDITAR, so
            // Distinct and the sort make the check independent of row count and order.
            var acl = new BLLPermissoes().GetAcessosUtilizador(Login, App);
            Assert.Equal(new[] { "CONTROLOS_ORCAMENTO", "INICIO", "PERFIS" }, acl.Select(a => a.FuncionalidadeID).Distinct().OrderBy(f => f));

            // The view code is given in lower case and still matches PERFIS. The last argument,
            // the feature the view is opened under, is left null.
            var perfis = new BLLPermissoes().CheckUserViewAccess(Login, App, "perfis", null);
            Assert.Equal(new[] { "CONSULTAR", "EDITAR" }, perfis.Select(a => a.PermissaoID).OrderBy(p => p));
            // EDITAR comes back marked blocked rather than being left out, so a caller sees the
            // right and its block together.
            Assert.True(perfis.Single(a => a.PermissaoID == "EDITAR").FuncionalidadeBloqueada);
            Assert.Equal("Direção de Serviços de Informática", perfis[0].NomeEntidade);
            Assert.Equal(2, new BLLPermissoes().CheckUserViewAccess(Login, App, "PERFIL_EDITAR", "PERFIS").Count);
            // A view the user holds no right for gives an empty list, not null.
            Assert.Empty(new BLLPermissoes().CheckUserViewAccess(Login, App, "RELATORIOS", null));
        }

        [Fact]
        public void MenuShowsTheTabsAndPagesTheUserMayReach()
        {
            Database.Request();
            var menu = new BLLPermissoes();
            // Without a parent the top-level tabs are pages 1, 2 and 5. Passing 2 gives the tabs
            // under page 2, here only page 3.
            Assert.Equal(new[] { 1, 2, 5 }, menu.TabsUserPermission(App, "pt", Login).Select(t => t.PageID));
            Assert.Equal(new[] { 3 }, menu.TabsUserPermission(App, "pt", Login, 2).Select(t => t.PageID));
            Assert.Equal(new[] { 1, 2, 5, 3 }, menu.PagesUserPermission(App, "pt", Login).Select(p => p.PageID));
            // No login is passed, so the hierarchy under page 2 lists pages 3 and 4. Its first
            // entry is at level 2.
            var hier = menu.GetMenuGetTabPagesHier(App, "pt", 2);
            Assert.Equal(new[] { 3, 4 }, hier.Select(p => p.PageID));
            Assert.Equal(2, hier[0].Nivel);
        }

        [Fact]
        public void UsersProfilesAndIdentityAreRead()
        {
            Database.Request();
            var perfis = new BLLUtilizadorPerfis();
            // The active-profile list and the full list agree, in the order UTILIZADOR then
            // GESTOR. The upper-cased login gives the same rows.
            Assert.Equal(new[] { "UTILIZADOR", "GESTOR" }, perfis.GetPerfisUtilizadorAtivoCache(Login, App).Select(p => p.PerfilID));
            Assert.Equal(new[] { "UTILIZADOR", "GESTOR" }, perfis.GetPerfisUtilizador(Login.ToUpper(), App).Select(p => p.PerfilID));
            Assert.Single(perfis.GetPerfisUtilizadorByPerfilID(Login, App, "GESTOR"));

            UserInfo user = perfis.GetUtilizador(Login, App);
            Assert.Equal("Utilizador Teste", user.Nome);
            Assert.Equal("1001", user.NMecanografico);
        }

        [Fact]
        public void ProfileAssignmentIsAddedUpdatedAndRemoved()
        {
            var perfis = new BLLUtilizadorPerfis();
            // The assignment is saved with the helper's values. The end date is then changed
            // through UpdateEntity and read back.
            perfis.SaveEntity(Assignment("atribuicao.teste", "UO"));

            UtilizadorPerfis saved = perfis.GetPerfisUtilizadorByPerfilID("atribuicao.teste", App, "GESTOR").Single();
            saved.DataFimAcesso = new DateTime(2030, 12, 31);
            perfis.UpdateEntity(saved);
            Assert.Equal(new DateTime(2030, 12, 31), perfis.GetPerfisUtilizadorByPerfilID("atribuicao.teste", App, "GESTOR").Single().DataFimAcesso);

            // Removal is given a new object with the login upper-cased and still returns true. So
            // RemoveSingle matches the row by its key values, without case on the login, and needs
            // no tracked entity.
            Assert.True(perfis.RemoveSingle(Assignment("ATRIBUICAO.TESTE", "UO")));
            Assert.Empty(perfis.GetPerfisUtilizadorByPerfilID("atribuicao.teste", App, "GESTOR"));

            // A profile that users hold cannot be deleted.
            using (var db = new IxnoLorEntities())
                Assert.False(CanDeleteImplementation<AplicacaoPerfis>.CanDelete(db, db.AplicacaoPerfis.Single(p => p.Codigo == "GESTOR")));
        }

        [Fact]
        public void HelpTextOfAViewIsReadAndEmptyWhenThereIsNone()
        {
            Assert.Equal("Página inicial do portal: escolha uma opção do menu.", BLLAjuda.GetTextoAjuda(App, "INICIO"));
            // A view without help text gives an empty string, not null.
            Assert.Equal("", BLLAjuda.GetTextoAjuda(App, "PERFIS"));
        }

        [Fact]
        public void RemoveSingleFindsTheRowByItsKeyAndRemovesNothingWhenNoneMatches()
        {
            var perfis = new BLLUtilizadorPerfis();
            perfis.SaveEntity(Assignment("remocao.teste", "UO"));
            // The two assignments differ only in the unit, so removal has to match that column
            // too.
            perfis.SaveEntity(Assignment("remocao.teste", "UNI"));

            // After the UO row goes, the UNI row remains. A second removal of UO finds no row and
            // returns false instead of throwing.
            Assert.True(perfis.RemoveSingle(Assignment("remocao.teste", "UO")));
            Assert.Equal("UNI", perfis.GetPerfisUtilizadorByPerfilID("remocao.teste", App, "GESTOR").Single().EntidadeUM);
            Assert.False(perfis.RemoveSingle(Assignment("remocao.teste", "UO")));
            // Removes the last row, so the test leaves no assignment behind.
            Assert.True(perfis.RemoveSingle(Assignment("remocao.teste", "UNI")));
        }

        [Fact]
        public void PageHierarchyForPageZeroIsCached()
        {
            Database.Request();
            var menu = new BLLPermissoes();
            var first = menu.GetMenuGetTabPagesHier(App, "pt", 0);
            // Page 0 yields the whole tree in the order 1, 2, 5, 3, 4.
            Assert.Equal(new[] { 1, 2, 5, 3, 4 }, first.Select(p => p.PageID));
            // Assert.Same proves the second call hands back the very list the first one built.
            Assert.Same(first, menu.GetMenuGetTabPagesHier(App, "pt", 0));
        }

        [Fact]
        public void ViewAccessCheckKeepsRowsEqualInEveryValueOnce()
        {
            Database.Request();
            var first = new BLLPermissoes().GetAcessosUtilizador(Login, App);
            // The second Request replaces the current context and its session. The list loaded
            // next comes from a fresh session.
            var context = Database.Request();
            var again = new BLLPermissoes().GetAcessosUtilizador(Login, App);
            // Both lists are concatenated into the new session, so every row appears twice. The
            // check below still counts two rows for PERFIS, so equal rows are kept only once.
            context.Session["ACLS_" + App + "_" + Login] = first.Concat(again).ToList();

            Assert.Equal(2, new BLLPermissoes().CheckUserViewAccess(Login, App, "PERFIS", null).Count);
        }

        // An assignment of the GESTOR profile in unit DSI, with no kind of entity.
        private static UtilizadorPerfis Assignment(string login, string entidadeUM)
        {
            // Each call builds a new object, so RemoveSingle is given a detached copy with the
            // same key values, not the saved row.
            return UtilizadorPerfis.CreateUtilizadorPerfis(App, "GESTOR", login, entidadeUM, "DSI", true, new DateTime(2024, 1, 1), false);
        }
    }
}
