/*
 * Integration tests that drive the budget data-access classes against a seeded database and check
 * their answers against hand-computed figures. The tests cover dimension balances and posting
 * checks, dimension managers, project-term limits, the group, CR and subcentre ceiling hierarchy,
 * administrators, ceiling locks, ceiling history with attachments, and in-memory aggregation of
 * request lines. The tests share the seed rows of 2095 and the statically imported db and Exec, so
 * any test that changes a seed row puts it back in a finally block or deletes what it added. Rows
 * created from scratch go in 2096, so they cannot mix with the seed figures. Overloads that take a
 * DbTransaction are called on a freshly opened connection, and that transaction is always rolled
 * back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using JalvoVan.DALVOTRO.GV.Base;
using JalvoVan.DALVOTRO.GV.Base.BE;
using JalvoVan.DALVOTRO.GV.Base.DS;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;
using static JalvoVan.Tests.BudgetDatabase;

namespace JalvoVan.Tests
{
    /// <summary>
    /// Dimensions, projects, budget groups and their ceilings (005 DS classes) on the sifumgv
    /// database: the 2095 seed of 050_dimensoes_grupos.sql (CR95 with FUN95 and the project PRJ95,
    /// requests at each stage, a pending transfer, a group holding CR95); groups made here are of 2096.
    /// </summary>
    public class BudgetDimensionsAndGroupsTests
    {
        /// <summary>
        /// Returns the ID of the one group the seed defines for 2095. Single throws if the seed
        /// holds no group for that year or more than one, so a changed seed fails loudly here and
        /// not in a later assertion.
        /// </summary>
        private static int GrupoSeed()
        {
            return new DSGruposEntidade().getListGruposEntidades(2095).Single().ID;
        }

        /// <summary>
        /// Dimension listing depends on profile, login, text filter and context. The administrator
        /// profile sees every CR95 dimension matching "CR95.", but a plain user with no
        /// responsibility sees nothing, even with the "%" filter.
        /// </summary>
        [Fact]
        public void DimensionsAreListedByProfileLoginAndFilter()
        {
            var ds = new DSDimensao();
            DataTable todas = ds.getListDimensoes("ninguem", "AdministradorGestaoVerbas", "CR95.", Globals.DimensoesTipoContexto.Despesa, true);
            // PRS96 is left out of the comparison because another test in this class inserts it
            // into TB_Dimensoes and deletes it afterwards, so its presence depends on test order.
            Assert.Equal(new[] { "CR95.FUN95", "CR95.PRJ95" }, todas.Rows.Cast<DataRow>().Select(r => (string)r["Dimensoes"]).Where(d => d != "CR95.PRS96"));
            // The code/description search is matched against the text "sociais/funcionamento",
            // which is only part of the description and uses a different case. The test expects
            // exactly one row back.
            DataRow f = ds.getListDimensoes_CodDesc("ninguem", "AdministradorGestaoVerbas", "sociais/funcionamento", Globals.DimensoesTipoContexto.Consulta, true).Rows.Cast<DataRow>().Single();
            Assert.Equal("Instituto de Ciências Sociais/Funcionamento", f["DescricaoDimensoes"]);
            // Under UtilizadorGestaoVerbas the result depends on the login's own responsibilities,
            // and "ninguem" has none, so even "%" yields an empty list.
            Assert.Empty(ds.getListDimensoesBE("ninguem", "UtilizadorGestaoVerbas", "%", Globals.DimensoesTipoContexto.Consulta, false));
        }

        /// <summary>
        /// The raw ERP balance is checked first. The effective balance is then checked as that
        /// figure less the pending requests and transfers.
        /// </summary>
        [Fact]
        public void ErpBalanceLessPendingRequestsAndTransfersIsTheEffectiveBalance()
        {
            var ds = new DSDimensao();
            BEDimensaoGIAF_DadosSaldo erp = ds.getGIAFInfoDimensoes(2095, "CR95", "FUN95", "P2095");
            // The ERP data comes back as strings: the balance as "1000.00" and the closed flag as
            // "N".
            Assert.Equal(new[] { "1000.00", "N", "Instituto de Ciências Sociais" }, new[] { erp.SALDO, erp.FLAG_ENC, erp.DESC_CRESP });
            Assert.Equal("PRJ", ds.getTipoSubCentroDimensoes(2095, "CR95", "PRJ95", "P2095"));
            bool aut; decimal plafond; bool encerrada;
            // The overdraft check returns its answers through out parameters. PRJ95 is allowed to
            // go negative, down to a ceiling of 500.
            ds.getGIAFDimensoesSaldoNegativo(2095, "CR95", "PRJ95", "P2095", out aut, out plafond);
            Assert.True(aut && plafond == 500m);
            // 1000 less the requests at 2095/1 (being made) and 2095/2 (at the DFP), less the pending transfer
            Assert.Equal(1000m - 250m - 300m - 100m, ds.GetSaldoDimensoes(2095, "CR95", "FUN95", "P2095", out aut, out plafond, out encerrada));
            Assert.False(aut || encerrada);
            // SC95X has no ERP row, so the balance falls back to 0 and does not throw.
            Assert.Equal(0m, ds.GetSaldoDimensoes(2095, "CR95", "SC95X", "P2095", out aut, out plafond, out encerrada));
            using (DbConnection conn = db.CreateConnection())
            {
                conn.Open();
                // These two totals only come in overloads that take a transaction. Rolling back
                // afterwards leaves the data untouched.
                DbTransaction trans = conn.BeginTransaction();
                // 550 is the 250 of request 2095/1 plus the 300 of 2095/2, the same figures
                // subtracted in the effective balance above.
                Assert.Equal(550m, ds.DaTotalPedidosDespesaPorProcessar(2095, "CR95", "FUN95", "P2095", trans));
                Assert.Equal(100m, ds.DaTotalTransferenciasInternasPorProcessar(2095, "CR95", "FUN95", "P2095", trans));
                trans.Rollback();
            }
            // The extract is asked for the year of the date ten days back. The test expects the
            // ERP document CMP 95/2 of 500 on PRJ95 among that year's rows.
            DateTime dia = DateTime.Today.AddDays(-10);
            Assert.Contains(ds.getExtratoDimensao((short)dia.Year, "CR95", "PRJ95", "P2095").Rows.Cast<DataRow>(), r => (string)r["Documento"] == "CMP 95/2" && (decimal)r["Valor"] == 500m);
        }

        /// <summary>
        /// The posting check reuses the effective balance: 350 is the FUN95 figure computed above,
        /// so 350 passes and one cent more fails.
        /// </summary>
        [Fact]
        public void PostingIsValidWithinTheBalanceAndRefusedBeyondIt()
        {
            var ds = new DSDimensao();
            string msg;
            Assert.True(ds.LancamentoValidoParaDimensao(2095, "CR95", "FUN95", "P2095", 350m, out msg));
            Assert.False(ds.LancamentoValidoParaDimensao(2095, "CR95", "FUN95", "P2095", 350.01m, out msg));
            // The refusal message names the dimension as CR.subcentre.account, joined by dots.
            Assert.Contains("CR95.FUN95.P2095", msg);
            // PRJ95 may go down to -500: 100 less 260 pending leaves 340
            Assert.True(ds.LancamentoValidoParaDimensao(2095, "CR95", "PRJ95", "P2095", 340m, out msg));
            Assert.False(ds.LancamentoValidoParaDimensao(2095, "CR95", "PRJ95", "P2095", 340.01m, out msg));
            // A closed dimension is refused even for a zero amount, and the message says so with
            // the word "encerrada".
            Assert.False(ds.LancamentoValidoParaDimensao(2095, "CR95", "PRS96", "P2095", 0m, out msg));
            Assert.Contains("encerrada", msg);
            using (DbConnection conn = db.CreateConnection())
            {
                conn.Open();
                DbTransaction trans = conn.BeginTransaction();
                // The transactional overload also takes the project description and uses the same
                // 350 limit. Its refusal message reads "Saldo insuficiente".
                Assert.True(ds.LancamentoValidoParaDimensao(2095, "CR95", "FUN95", "P2095", 350m, "Funcionamento", out msg, trans));
                Assert.False(ds.LancamentoValidoParaDimensao(2095, "CR95", "FUN95", "P2095", 351m, "Funcionamento", out msg, trans));
                Assert.Contains("Saldo insuficiente", msg);
                // a flag the ERP leaves empty authorises no overdraft
                Exec("UPDATE giaf.saldos_dimensoes SET autoriza_negativo = '' WHERE ano = 2095 AND subcentro = @v", "FUN95");
                try { Assert.False(ds.LancamentoValidoParaDimensao(2095, "CR95", "FUN95", "P2095", 351m, "Funcionamento", out msg, trans)); }
                finally { Exec("UPDATE giaf.saldos_dimensoes SET autoriza_negativo = 'N' WHERE ano = 2095 AND subcentro = @v", "FUN95"); }
                // within the balance, but past what the project may spend after its term (760 + 241 > 1000)
                Assert.True(ds.LancamentoValidoParaDimensao(2095, "CR95", "PRJ95", "P2095", 240m, "Arquivos Orais", out msg, trans));
                Assert.False(ds.LancamentoValidoParaDimensao(2095, "CR95", "PRJ95", "P2095", 241m, "Arquivos Orais", out msg, trans));
                Assert.Contains("pós termo do projeto Arquivos Orais", msg);
                trans.Rollback();
            }
        }

        /// <summary>
        /// SC95X is missing from the ERP. Without a transaction it is refused for 10, and with a
        /// transaction it is accepted for 0 and refused for 10.
        /// </summary>
        [Fact]
        public void PostingOnADimensionTheErpLacksIsJudgedAlikeWithATransaction()
        {
            var ds = new DSDimensao();
            string semTransacao, comTransacao;
            Assert.False(ds.LancamentoValidoParaDimensao(2095, "CR95", "SC95X", "P2095", 10m, out semTransacao));
            using (DbConnection conn = db.CreateConnection())
            {
                conn.Open();
                DbTransaction trans = conn.BeginTransaction();
                Assert.True(ds.LancamentoValidoParaDimensao(2095, "CR95", "SC95X", "P2095", 0m, "", out comTransacao, trans));
                Assert.False(ds.LancamentoValidoParaDimensao(2095, "CR95", "SC95X", "P2095", 10m, "", out comTransacao, trans));
                trans.Rollback();
            }
            // Both overloads must give the same refusal text for the same missing dimension, so
            // the message cannot depend on which path was taken.
            Assert.Equal(semTransacao, comTransacao);
        }

        [Fact]
        public void DimensionManagersAreReplacedInOneTransaction()
        {
            var ds = new DSDimensao();
            // Builds a manager entry that carries only the login, which is all the save needs.
            Func<string, BEDimensaoResponsavel> r = login => new BEDimensaoResponsavel { LoginResponsavel = login };
            // The save replaces the whole manager list of CR95.FUN95 and sets the dimension flags
            // from the booleans. After this call RecuperaIVA reads true.
            ds.save_GestaoDimensaoComResponsaveis(new List<BEDimensaoResponsavel> { r("resp.a95"), r("resp.b95") }, "CR95", "FUN95", true, true, false);
            Assert.Equal(new[] { "resp.a95", "resp.b95" }, ds.getListDimensaoResponsavel_PorCR_SC("CR95", "FUN95").Select(x => x.LoginResponsavel));
            Assert.True(ds.getOne_GestaoDimensao("CR95", "FUN95").RecuperaIVA);
            // The second save leaves only resp.b95 and sets Ativa true and RecuperaIVA false.
            // These are the values expected to survive the failing call that follows.
            ds.save_GestaoDimensaoComResponsaveis(new List<BEDimensaoResponsavel> { r("resp.b95") }, "CR95", "FUN95", true, false, false);
            // a failing step leaves managers and flags as they were
            Assert.ThrowsAny<Exception>(() => ds.save_GestaoDimensaoComResponsaveis(new List<BEDimensaoResponsavel> { r("resp.c95"), r("resp.c95") }, "CR95", "FUN95", false, true, true));
            Assert.Equal(new[] { "resp.b95" }, ds.getListDimensaoResponsavel_PorCR_SC("CR95", "FUN95").Select(x => x.LoginResponsavel));
            Assert.True(ds.getOne_GestaoDimensao("CR95", "FUN95").Ativa && !ds.getOne_GestaoDimensao("CR95", "FUN95").RecuperaIVA);
            // The stored login is lower case but the lookup uses "RESP.B95". The test expects the
            // record to be found anyway, so the login match ignores case.
            Assert.Equal("CR95", ds.getOneDimensaoResponsavel("CR95", "FUN95", "RESP.B95").CentroResponsabilidade);
            Assert.Equal(new[] { "FUN95" }, ds.getListDimensaoResponsavel_PorResponsavel("resp.b95").Select(x => x.Subcentro));
            // For a user profile, a dimension reached through the managers list is marked with the
            // access origin "Responsável".
            Assert.Equal("Responsável", ds.getListDimensoesBE("resp.b95", "UtilizadorGestaoVerbas", "%", Globals.DimensoesTipoContexto.Despesa, true).Single().OrigemAcesso);
            // The longer overload filters the manager's request lines by year, CR and the text
            // "papelaria". The three descriptions are expected in this exact order.
            Assert.Equal(new[] { "Papel", "Toner", "Consumíveis" }, ds.getListDimensaoResponsavel_PorResponsavel("resp.b95", 2095, "", "", "CR95", "", "papelaria", "", 0).Select(x => x.Descricao));
            // Deleting the last manager leaves the dimension with an empty list, not with some
            // default manager.
            ds.deleteDimensaoResponsavel("CR95", "FUN95", "resp.b95");
            Assert.Empty(ds.getListDimensaoResponsavel_PorCR_SC("CR95", "FUN95"));
        }

        [Fact]
        public void ManagersAreNamedAndTheUoOfficersOfTheCrSeeItsRequestLines()
        {
            var ds = new DSDimensao();
            var cargos = new DSCargoAutorizacaoUO();
            // The manager is saved with only a login. The display name checked below is therefore
            // filled in when the data is read back.
            ds.save_GestaoDimensaoComResponsaveis(new List<BEDimensaoResponsavel> { new BEDimensaoResponsavel { LoginResponsavel = "gestor.teste" } }, "CR95", "PRJ95", true, false, false);
            // This registers a UO authorising officer for CR95 as a whole. The finally block
            // removes every officer of CR95, so the seed is left as it was.
            cargos.insertCentrosResponsabilidadeCargoAutorizacaoUO(new BECargoAutorizacaoUO { CodigoCR = "CR95", CodigoCargo = "DIR", DescricaoCargo = "Diretor", Login = "presidente.teste", Nome = "Presidente Teste" });
            try
            {
                Assert.Equal("Gestor Teste", ds.getListDimensaoResponsavel_PorCR_SC("CR95", "PRJ95").Single().Nome);
                // UO officers belong to the CR, not to a subcentre. Asking for FUN95 returns the
                // CR95 officer with Subcentro set to the subcentre that was requested.
                BEDimensaoResponsavel uo = ds.getListUOResponsavel_PorCR_SC("CR95", "FUN95").Single();
                Assert.True(uo.LoginResponsavel == "presidente.teste" && uo.Subcentro == "FUN95" && uo.Nome == "Presidente Teste");
                // A subcentre that does not exist under CR95 returns no officer, even though the
                // CR itself has one.
                Assert.Empty(ds.getListUOResponsavel_PorCR_SC("CR95", "XX95"));
                // A UO officer sees the CR's request lines filtered by status, here "PENDENTE".
                // The two descriptions come in this order.
                Assert.Equal(new[] { "Papel", "Cabos" }, ds.getListDimensaoResponsavel_PorResponsavel_UO("presidente.teste", 2095, "PENDENTE", "CR95", "", "", "", 0).Select(x => x.Descricao));
                // The dimension manager gestor.teste is not a UO officer, so the UO view gives
                // that login nothing.
                Assert.Empty(ds.getListDimensaoResponsavel_PorResponsavel_UO("gestor.teste", 2095, "", "CR95", "", "", "", 0));
            }
            finally
            {
                ds.deleteDimensaoResponsavel("CR95", "PRJ95", "gestor.teste");
                // The list is read in full before anything is deleted, so deleting inside the loop
                // does not change what is being iterated.
                foreach (var o in cargos.getListCargosAutorizacaoUO("CR95")) cargos.deleteCargoAutorizacaoUO(o.ID);
            }
        }

        [Fact]
        public void DimensionsAreSyncedFromTheErpAndMissingOnesCreated()
        {
            var ds = new DSDimensao();
            try
            {
                // PRS96 exists in the ERP for 2095 but not in TB_Dimensoes, so it is the only
                // dimension reported as not yet created.
                Assert.Equal("CR95.PRS96", ds.getListDimensoesNaoCriadasGV(2095).Single().Codigo);
                // Inserting it also creates its subcentre with type PRS. After that the list of
                // dimensions still to create is empty.
                ds.insertDimensaoNaoCriadaGV("CR95.PRS96", "CR95", "Instituto de Ciências Sociais", "PRS96", "Prestação de serviços", "PRS", false, false);
                Assert.Empty(ds.getListDimensoesNaoCriadasGV(2095));
                Assert.Equal("PRS", ds.getOneSubcentros("PRS96").TipoSubcentro);
                Exec("UPDATE giaf.subcentros SET descricao = @v WHERE subcentro = 'PRS96'", "Serviços ao exterior");
                // The sync for 2095 copies the ERP description into the existing dimension, so the
                // change made just above shows up in the list.
                ds.updateTB_DimensoesDadosGIAF(2095);
                Assert.Equal("Serviços ao exterior", ds.getList_GestaoDimensao("CR95", "").Single(d => d.Subcentro == "PRS96").SubcentroDescricao);
            }
            finally
            {
                // The ERP description is restored and both inserted rows are deleted, so the next
                // run again finds PRS96 missing.
                Exec("UPDATE giaf.subcentros SET descricao = 'Prestação de serviços' WHERE subcentro = @v", "PRS96");
                Exec("DELETE FROM verbas.TB_Dimensoes WHERE Subcentro = @v", "PRS96");
                Exec("DELETE FROM verbas.TB_Subcentros WHERE Subcentro = @v", "PRS96");
            }
        }

        [Fact]
        public void ProjectIsFoundByItsDimensionAndSpendingAfterItsTermIsChecked()
        {
            var ds = new DSProjeto();
            BEProjeto p = ds.getProjeto("CR95.PRJ95");
            // The term extension is 60 days after the project's term. The ERP spending allowed
            // after the term is capped at 1000.
            Assert.Equal(new object[] { "FCT", 1000m, 60.0 }, new object[] { p.EntidadeFinanciadoraSigla, p.ValorDespesaExtensaoTermo, (p.DataExtensaoTermo.Value - p.DataTermoProjecto).TotalDays });
            // FUN95 is not a project dimension, so no project is found and null is returned.
            Assert.Null(ds.getProjeto("CR95.FUN95"));
            string msg = "";
            // 500 booked in the ERP after the term, and the requests 2095/3 and 2095/5 (200 + 60)
            Assert.True(ds.ValidaTermoProjeto(p, "CR95", "PRJ95", true, 0, 0, 240m, "Arquivos Orais", ref msg));
            Assert.False(ds.ValidaTermoProjeto(p, "CR95", "PRJ95", true, 0, 0, 241m, "Arquivos Orais", ref msg));
            // 440 is 240 plus the 200 of request 2095/3. Passing that request's year and number
            // makes the check succeed, so a request being edited is left out of its own pending
            // total.
            Assert.True(ds.ValidaTermoProjeto(p, "CR95", "PRJ95", true, 2095, 3, 440m, "Arquivos Orais", ref msg));
            // When the fourth argument is false no term check is made: even 5000 passes and the
            // message stays empty.
            Assert.True(ds.ValidaTermoProjeto(p, "CR95", "PRJ95", false, 0, 0, 5000m, "Arquivos Orais", ref msg) && msg == "");
            // A project whose term ended two days ago and that has no extension date refuses any
            // amount. The message mentions the term date.
            var semExtensao = new BEProjeto { DataTermoProjecto = DateTime.Today.AddDays(-2) };
            Assert.False(ds.ValidaTermoProjeto(semExtensao, "CR95", "PRJ95", true, 0, 0, 1m, "", ref msg));
            Assert.Contains("data de termo", msg);
        }

        [Fact]
        public void GroupWithItsCrsSubcentresAndClassifierCeilingsIsAddedChangedAndRemoved()
        {
            var dsG = new DSGruposEntidade();
            var dsCR = new DSGruposEntidades_CentrosResponsabilidade();
            var dsSC = new DSGruposEntidades_CRs_Dimensoes();
            var dsCE = new DSGruposEntidades_CRs_RCE();
            var dsGCE = new DSGruposEntidades_RCE();
            // Every CR of 2095 is already in a group. For the current year CR10 is still waiting
            // to be assigned.
            Assert.Empty(dsCR.getListGruposEntidades_CentrosResponsabilidadePorAtribuir(2095).Rows);
            Assert.Contains(dsCR.getListGruposEntidades_CentrosResponsabilidadePorAtribuir(DateTime.Today.Year).Rows.Cast<DataRow>(), r => (string)r["CentroResponsabilidade"] == "CR10");
            dsG.insertGruposEntidades(new BEGruposEntidade { Ano = 2096, SiglaGrupo = "ESC", NomeGrupo = "Escolas 2096", PlafondCabimentosAtivo = true, PlafondCabimentos = 9000 });
            BEGruposEntidade g = dsG.getOneGruposEntidades("Escolas 2096", 2096);
            g.PlafondCabimentos = 8000;
            dsG.updateGruposEntidades(g);
            // The group is read back by its name and year. Its ceiling is then changed and read
            // again by ID, so the check confirms the update really reached the database.
            Assert.Equal(8000m, dsG.getOneGruposEntidades(g.ID).PlafondCabimentos);
            dsCR.insertGruposEntidades_CentrosResponsabilidade(new BEGruposEntidades_CentrosResponsabilidade { IDGrupo = g.ID, CentroResponsabilidade = "CR95", DescricaoCentroResponsabilidade = "Instituto", PlafondCabimentos = 4000 });
            BEGruposEntidades_CentrosResponsabilidade cr = dsCR.getOneGruposEntidades_CentrosResponsabilidade_ByCR("CR95", 2096);
            cr.DescricaoCentroResponsabilidade = "Instituto de Ciências Sociais";
            dsCR.updateGruposEntidades_CentrosResponsabilidade(cr);
            Assert.Equal("Instituto de Ciências Sociais", dsCR.getOneGruposEntidades_CentrosResponsabilidade(cr.ID).DescricaoCentroResponsabilidade);
            Assert.Equal(g.ID, dsG.getIDGruposEntidadesByCentroResponsabilidade(2096, "CR95").ID);

            dsSC.insertGruposEntidades_CRs_Dimensoes(new BEGruposEntidades_CRs_Dimensoes { IDGruposEntidadesCRs = cr.ID, Subcentro = "FUN95", DescricaoSubcentro = "Funcionamento", PlafondCabimentos = 1000 });
            BEGruposEntidades_CRs_Dimensoes sc = dsSC.getOneGruposEntidades_CRs_Dimensoes(cr.ID, "FUN95");
            sc.PlafondCabimentos = 1200;
            dsSC.updateGruposEntidades_CRs_Dimensoes(sc);
            Assert.Equal(1200m, dsSC.getListGruposEntidades_CRs_Dimensoes(cr.ID).Single().PlafondCabimentos);
            decimal nosSubcentros, noCR;
            // The out values are the sum of the subcentre ceilings defined under CR95 in the group
            // (1200) and the CR's own ceiling (4000).
            Assert.Equal(sc.ID, dsSC.getOneGruposEntidades_CRs_Dimensoes(2096, "CR95", "FUN95", out nosSubcentros, out noCR).ID);
            // PRJ95 has no ceiling of its own, so null is returned, but the out values are still
            // filled from the CR.
            Assert.Null(dsSC.getOneGruposEntidades_CRs_Dimensoes(2096, "CR95", "PRJ95", out nosSubcentros, out noCR));
            Assert.Equal(new[] { 1200m, 4000m }, new[] { nosSubcentros, noCR });
            // CR20 is in no 2096 group, so the result is null and both totals drop to 0.
            Assert.Null(dsSC.getOneGruposEntidades_CRs_Dimensoes(2096, "CR20", "ACD01", out nosSubcentros, out noCR));
            Assert.Equal(new[] { 0m, 0m }, new[] { nosSubcentros, noCR });
            // PRJ95 is the only CR95 subcentre left without a definition in the group, since FUN95
            // now has one.
            Assert.Equal(new[] { "PRJ95" }, dsSC.getListGruposEntidades_CRs_SubCentros_SemDefinicao(2096, "CR95").Select(s => s.Subcentro));

            dsCE.insertGruposEntidades_CRs_RCE(new BEGruposEntidades_CRs_RCE { IDGruposEntidadesCRs = cr.ID, ClassificadorEconomico = "02.01.21", PlafondCabimentos = 300 });
            BEGruposEntidades_CRs_RCE ce = dsCE.getOneGruposEntidades_CRs_RCE(cr.ID, "02.01.21");
            ce.PlafondCabimentos = 350;
            dsCE.updateGruposEntidades_CRs_RCE(ce);
            // The third argument is an ID to leave out of the result. With 0 the row itself is
            // found, and with its own ID the list comes back empty.
            Assert.Equal(350m, dsCE.getListGruposEntidades_CRs_RCE_ByGrupo_CE(g.ID, "02.01.21", 0).Single().PlafondCabimentos);
            Assert.Empty(dsCE.getListGruposEntidades_CRs_RCE_ByGrupo_CE(g.ID, "02.01.21", ce.ID));
            dsGCE.insertGruposEntidades_RCE(new BEGruposEntidades_RCE { IDGrupo = g.ID, ClassificadorEconomico = "02.01.21", PlafondCabimentos = 500 });
            BEGruposEntidades_RCE gce = dsGCE.getOneGruposEntidades_RCE(g.ID, "02.01.21");
            gce.PlafondCabimentos = 600;
            dsGCE.updateGruposEntidades_RCE(gce);
            Assert.Equal(600m, dsGCE.getListGruposEntidades_RCE(g.ID).Single().PlafondCabimentos);

            // Deletion goes from the innermost rows to the group, in the reverse order of
            // creation. After that every getOne for these IDs returns null.
            dsGCE.deleteGruposEntidades_RCE(gce.ID);
            dsCE.deleteGruposEntidades_CRs_RCE(ce.ID);
            dsSC.deleteGruposEntidades_CRs_Dimensoes(sc.ID);
            dsCR.deleteGruposEntidades_CentrosResponsabilidade(cr.ID);
            dsG.deleteGruposEntidades(g.ID);
            Assert.True(dsGCE.getOneGruposEntidades_RCE(gce.ID) == null && dsCE.getOneGruposEntidades_CRs_RCE(ce.ID) == null && dsSC.getOneGruposEntidades_CRs_Dimensoes(sc.ID) == null);
            Assert.True(dsCR.getOneGruposEntidades_CentrosResponsabilidade(cr.ID) == null && dsG.getOneGruposEntidades(g.ID) == null);
        }

        [Fact]
        public void AdministratorsAndCrManagersOfAGroupAreKeptAndRecognised()
        {
            int grupo = GrupoSeed();
            var dsA = new DSGruposEntidades_Administrador();
            var dsS = new DSGruposEntidades_AdministradoresSistema();
            var dsM = new DSGruposEntidades_CentrosResponsabilidade_Gestor();
            var dsG = new DSGruposEntidade();
            int cr = new DSGruposEntidades_CentrosResponsabilidade().getOneGruposEntidades_CentrosResponsabilidade_ByCR("CR95", 2095).ID;
            // A CR manager is added to the seed group's CR95 entry. The record is found again by
            // its login and then renamed.
            dsM.insertGruposEntidades_CentrosResponsabilidade_Gestores(new BEGruposEntidades_CentrosResponsabilidade_Gestor { IDGruposEntidadesCRs = cr, Login = "gestor.cr95", Nome = "Gestor" });
            BEGruposEntidades_CentrosResponsabilidade_Gestor m = dsM.getListGruposEntidades_CentrosResponsabilidade_Gestores().Single(x => x.Login == "gestor.cr95");
            m.Nome = "Gestora do CR95";
            dsM.updateGruposEntidades_CentrosResponsabilidade_Gestores(m);
            Assert.Equal("Gestora do CR95", dsM.getOneGruposEntidades_CentrosResponsabilidade_Gestores(m.ID).Nome);
            // The check is called with "Gestor.CR95" while the stored login is lower case, so
            // existence tests ignore case.
            Assert.True(dsM.existeGestorNoCR(cr, "Gestor.CR95"));
            // Managing one CR is enough for the whole group to appear among the groups the login
            // administers or has managed CRs in.
            Assert.Equal(grupo, dsG.getListGruposEntidadesAdministradosOuComCRsGeridos(2095, "gestor.cr95").Single().ID);
            BEGruposEntidades_CentrosResponsabilidadeInfoAdmin info = dsG.getListGruposEntidades_CentrosResponsabilidade_Geridos(grupo, "gestor.cr95").Single();
            // A plain CR manager is neither group nor system administrator, and both flags say so.
            Assert.True(info.CentroResponsabilidade == "CR95" && !info.AdminGrupo && !info.AdminSistema);
            var geridos = new DSGruposEntidades_CRs_Dimensoes().getListGruposEntidades_SubcentrosGeridos(2095, grupo, "CR95", "gestor.cr95");
            // Each entry reads subcentre:ceiling:whether the subcentre has a ceiling of its own.
            // FUN95 carries 1500.00 and PRJ95 carries 0 with no ceiling set.
            Assert.Equal(new[] { "FUN95:1500.00:True", "PRJ95:0:False" }, geridos.Select(x => x.Subcentro + ":" + x.SC_PlafondCabimentos + ":" + x.PlafondDefinidoParaSubcentro));
            // A login that manages nothing in the group gets null for a single subcentre.
            Assert.Null(new DSGruposEntidades_CRs_Dimensoes().getOneGruposEntidades_SubcentrosGeridos(2095, grupo, "CR95", "FUN95", "outro.login"));

            dsA.insertGruposEntidades_Administradores(new BEGruposEntidades_Administrador { IDGrupo = grupo, Login = "admin.grupo95", Nome = "Admin" });
            BEGruposEntidades_Administrador a = dsA.getListGruposEntidades_Administradores(grupo).Single(x => x.Login == "admin.grupo95");
            a.Nome = "Administrador do grupo";
            dsA.updateGruposEntidades_Administradores(a);
            Assert.Equal("Administrador do grupo", dsA.getOneGruposEntidades_Administradores(a.ID).Nome);
            // A group administrator is recognised whatever the case of the login, and in the
            // managed-CR view the entry shows AdminGrupo.
            Assert.True(dsA.existeAdministradorNoGrupo(grupo, "ADMIN.GRUPO95") && dsG.getListGruposEntidades_CentrosResponsabilidade_Geridos(grupo, "admin.grupo95").Single().AdminGrupo);
            dsS.insertGruposEntidades_AdministradoresSistema(new BEGruposEntidades_AdministradoresSistema { Login = "admin.sistema95", Nome = "Admin" });
            BEGruposEntidades_AdministradoresSistema s = dsS.getListGruposEntidades_AdministradoresSistema().Single(x => x.Login == "admin.sistema95");
            s.Nome = "Administrador do sistema";
            dsS.updateGruposEntidades_AdministradoresSistema(s);
            Assert.Equal("Administrador do sistema", dsS.getOneGruposEntidades_AdministradoresSistema(s.ID).Nome);
            // A system administrator needs no group row, yet still sees the group's CRs with
            // AdminSistema set.
            Assert.True(dsS.isCurrentUserAdministradorSistema("Admin.Sistema95") && dsG.getListGruposEntidades_CentrosResponsabilidade_Geridos(grupo, "admin.sistema95").Single().AdminSistema);

            dsS.deleteGruposEntidades_AdministradoresSistema(s.ID);
            dsA.deleteGruposEntidades_Administradores(a.ID);
            dsM.deleteGruposEntidades_CentrosResponsabilidade_Gestores(m.ID);
            // After the three deletions no role is recognised any more, and the group drops out of
            // the manager's list.
            Assert.False(dsS.isCurrentUserAdministradorSistema("admin.sistema95") || dsA.existeAdministradorNoGrupo(grupo, "admin.grupo95") || dsM.existeGestorNoCR(cr, "gestor.cr95"));
            Assert.Empty(dsG.getListGruposEntidadesAdministradosOuComCRsGeridos(2095, "gestor.cr95"));
        }

        [Fact]
        public void CommittedAndAuthorisedTotalsOfAGroupItsCrAndSubcentres()
        {
            int grupo = GrupoSeed();
            var dsG = new DSGruposEntidade();
            var dsCR = new DSGruposEntidades_CentrosResponsabilidade();
            var dsSC = new DSGruposEntidades_CRs_Dimensoes();
            // counted: 2095/2 at the DFP (FUN95, 300), 2095/3 authorised by the DFP (PRJ95, 200), 2095/4 with an order note (FUN95, 400)
            Assert.Equal(new[] { 900m, 700m, 900m, 700m, 700m, 200m }, new[] {
                dsG.GetTotalCabimentadoPorGrupo(2095, grupo), dsG.GetTotalCabimentadoPorGrupoRCE(2095, grupo, "02.01.21"),
                dsCR.GetTotalCabimentadoPorCR(2095, "CR95"), dsCR.GetTotalCabimentadoPorCR_RCE(2095, "CR95", "02.01.21"),
                dsCR.GetTotalCabimentadoPorDimensoes(2095, "CR95", "FUN95"), dsCR.GetTotalCabimentadoPorDimensoesSemPlafondDefinido(2095, "CR95", "FUN95") });
            using (DbConnection conn = db.CreateConnection())
            {
                conn.Open();
                DbTransaction trans = conn.BeginTransaction();
                // The transactional overloads give the same group, classifier and CR totals. For
                // PRJ95 the dimension total is its single request of 200.
                Assert.Equal(new[] { 900m, 700m, 900m, 700m, 200m, 200m }, new[] {
                    dsG.GetTotalCabimentadoPorGrupo(2095, grupo, trans), dsG.GetTotalCabimentadoPorGrupoRCE(2095, grupo, "02.01.21", trans),
                    dsCR.GetTotalCabimentadoPorCR(2095, "CR95", trans), dsCR.GetTotalCabimentadoPorCR_RCE(2095, "CR95", "02.01.21", trans),
                    dsCR.GetTotalCabimentadoPorDimensoes(2095, "CR95", "PRJ95", trans), dsCR.GetTotalCabimentadoPorDimensoesSemPlafondDefinido(2095, "CR95", "PRJ95", trans) });
                trans.Rollback();
            }
            // Each level splits the count by stage: authorised by the UO (300), authorised by the
            // DFP (200) and with an order note (400). FUN95 has no DFP-authorised request, so its
            // middle figure is 0.
            Assert.Equal(new[] { 300m, 200m, 400m, 300m, 200m, 400m, 300m, 0m, 400m }, new[] {
                dsG.Plafonds_GetAutorizadosUO_Grupo(2095, grupo), dsG.Plafonds_GetAutorizadosDFP_Grupo(2095, grupo), dsG.Plafonds_GetCompromissos_Grupo(2095, grupo),
                dsCR.Plafonds_GetAutorizadosUO_CR(2095, "CR95"), dsCR.Plafonds_GetAutorizadosDFP_CR(2095, "CR95"), dsCR.Plafonds_GetCompromissos_CR(2095, "CR95"),
                dsSC.Plafonds_GetAutorizadosUO_SC(2095, "CR95", "FUN95"), dsSC.Plafonds_GetAutorizadosDFP_SC(2095, "CR95", "FUN95"), dsSC.Plafonds_GetCompromissos_SC(2095, "CR95", "FUN95") });
            Assert.Equal(2100m, (decimal)dsG.getMapaGrupos_Detalhe(2095, grupo).Rows[0]["Saldo"]);
            // Of the requests submitted to the UO, the one of PRJ type on CR95 is request 5. The
            // FUN type has none.
            Assert.Equal(5, dsG.getListGruposEntidades_AutorizarPDSPS(2095, "SUBMETIDO_UOEISERV", grupo, "CR95", "PRJ", "").Single().ID);
            Assert.Empty(dsG.getListGruposEntidades_AutorizarPDSPS(2095, "SUBMETIDO_UOEISERV", grupo, "", "FUN", ""));
            Assert.Contains(dsG.GetListTipoSubcentros(true).Rows.Cast<DataRow>(), r => (string)r["Codigo"] == "FUN");
        }

        [Fact]
        public void CeilingBlocksAreAddedListedChangedAndRemoved()
        {
            var ds = new DSGruposEntidades_BloqueioPlafonds();
            // Saving an entry whose ID is not set inserts a lock. Saving the same entry again,
            // with the ID loaded from the list, updates that row.
            ds.editGruposEntidades_BloqueioPlafonds(new BEGruposEntidades_BloqueioPlafonds { CentroResponsabilidade = "CR95", SubCentro = "BLQ95", Observacoes = "Revisão", BloqueioDimensaoAdministrador = true }, "admin");
            BEGruposEntidades_BloqueioPlafonds b = ds.getListGruposEntidades_BloqueioPlafonds().Single(x => x.SubCentro == "BLQ95");
            b.Observacoes = "Revisão do orçamento";
            ds.editGruposEntidades_BloqueioPlafonds(b, "admin");
            Assert.Equal("Revisão do orçamento", ds.getOneGruposEntidades_BloqueioPlafonds(b.ID).Observacoes);
            ds.deleteGruposEntidades_BloqueioPlafonds(b.ID);
            // Once deleted, the lock can no longer be read and getOne returns null.
            Assert.Null(ds.getOneGruposEntidades_BloqueioPlafonds(b.ID));
        }

        [Fact]
        public void AdministratorLockHoldsForTheCrOrTheSubcentreLocked()
        {
            var ds = new DSGruposEntidades_BloqueioPlafonds();
            var dsG = new DSGruposEntidade();
            ds.editGruposEntidades_BloqueioPlafonds(new BEGruposEntidades_BloqueioPlafonds { CentroResponsabilidade = "CRL95", SubCentro = "LCK95", BloqueioDimensaoAdministrador = true }, "admin");
            BEGruposEntidades_BloqueioPlafonds b = ds.getListGruposEntidades_BloqueioPlafonds().Single(x => x.CentroResponsabilidade == "CRL95");
            // Both DS classes answer the lock check, and they agree for a subcentre that is
            // locked.
            Assert.True(ds.IsBloqueioPlafondByAdministrador("CRL95", "LCK95") && dsG.IsBloqueioPlafondByAdministrador("CRL95", "LCK95"));
            // A lock on LCK95 covers neither another subcentre of the CR nor a call with a null
            // subcentre.
            Assert.False(ds.IsBloqueioPlafondByAdministrador("CRL95", "OUT95") || ds.IsBloqueioPlafondByAdministrador("CRL95", null));
            b.BloqueioDimensaoAdministrador = false;
            ds.editGruposEntidades_BloqueioPlafonds(b, "admin");
            // Clearing the administrator flag and saving is enough to lift the lock, without
            // deleting the row.
            Assert.False(dsG.IsBloqueioPlafondByAdministrador("CRL95", "LCK95"));
            // A lock saved with no subcentre covers the whole CR, so any subcentre, and null, then
            // count as locked.
            ds.editGruposEntidades_BloqueioPlafonds(new BEGruposEntidades_BloqueioPlafonds { CentroResponsabilidade = "CRL95", BloqueioDimensaoAdministrador = true }, "admin");
            Assert.True(ds.IsBloqueioPlafondByAdministrador("CRL95", "OUT95") && ds.IsBloqueioPlafondByAdministrador("CRL95", null));
            // Every CRL95 lock is removed, both the whole-CR one and the LCK95 one. The final
            // check shows no lock is left behind.
            foreach (var x in ds.getListGruposEntidades_BloqueioPlafonds().Where(x => x.CentroResponsabilidade == "CRL95"))
                ds.deleteGruposEntidades_BloqueioPlafonds(x.ID);
            Assert.False(dsG.IsBloqueioPlafondByAdministrador("CRL95", "LCK95"));
        }

        [Fact]
        public void CeilingHistoryIsKeptWithItsFiles()
        {
            var ds = new DSGruposEntidades_HistoricoPlafonds();
            int grupo = GrupoSeed();
            int cr = new DSGruposEntidades_CentrosResponsabilidade().getOneGruposEntidades_CentrosResponsabilidade_ByCR("CR95", 2095).ID;
            int dim = new DSGruposEntidades_CRs_Dimensoes().getOneGruposEntidades_CRs_Dimensoes(cr, "FUN95").ID;
            // The profiles are passed as one semicolon-separated string. Plain users and ceiling
            // administrators get only ANULACAO and REFORCO, while INICIAL appears for the budget
            // administrator.
            Assert.Equal(new[] { "ANULACAO", "REFORCO" }, ds.getListGruposEntidades_HistoricoPlafonds_Tipos("UtilizadorGestaoVerbas;AdministradorPlafond").Select(t => t.Codigo));
            Assert.Contains(ds.getListGruposEntidades_HistoricoPlafonds_Tipos("AdministradorGestaoVerbas"), t => t.Codigo == "INICIAL");

            // Builds a history entry dated today with the given type and absolute value. The sign
            // comes from the last argument of each save call.
            Func<string, double, BEGruposEntidades_HistoricoPlafonds> h = (tipo, valor) => new BEGruposEntidades_HistoricoPlafonds { Tipo = tipo, DataAlteracao = DateTime.Today, ValorAbsoluto = valor, Descricao = "Alteração", AlteradoPor = "admin" };
            int idGR = ds.editGruposEntidades_HistoricoPlafonds_GR(h("REFORCO", 250), grupo, "admin", "+");
            // With "-" the stored value becomes -100 while ValorAbsoluto stays 100. With "+" the
            // value keeps its sign.
            int idCR = ds.editGruposEntidades_HistoricoPlafonds_CR(h("ANULACAO", 100), cr, "admin", "-");
            int idDIM = ds.editGruposEntidades_HistoricoPlafonds_DIM(h("REFORCO", 40), dim, "admin", "+");
            Assert.Contains(ds.getListGruposEntidades_HistoricoPlafonds_GR(grupo), x => x.ID == idGR && x.Valor == 250 && x.TipoDescricao == "Reforço");
            Assert.Contains(ds.getListGruposEntidades_HistoricoPlafonds_CR(cr), x => x.ID == idCR && x.Valor == -100 && x.ValorAbsoluto == 100);
            Assert.Contains(ds.getListGruposEntidades_HistoricoPlafonds_DIM(dim), x => x.ID == idDIM && x.Valor == 40);

            // An eight-byte payload saved as the attachment of all three history entries.
            byte[] pdf = { 0x25, 0x50, 0x44, 0x46, 0x2D, 0x31, 0x2E, 0x34 };
            ds.GravarAnexoNaStorage_GR(idGR, pdf, 2095);
            ds.GravarAnexoNaStorage_CR(idCR, pdf, 2095);
            ds.GravarAnexoNaStorage_DIM(idDIM, pdf, 2095);
            // The group attachment is written as a file named with the prefix
            // AnexoAlteracaoPlafondGrupo_ and the entry's ID, in a subfolder for the year under
            // the upload folder.
            Assert.True(File.Exists(Path.Combine(Globals.UploadFolderPlafondsGrupos, "2095", "AnexoAlteracaoPlafondGrupo_" + idGR + ".pdf")));
            BEGruposEntidades_HistoricoPlafonds gr = ds.getOneGruposEntidades_HistoricoPlafonds_GR(idGR);
            gr.FicheiroAnexo = "AnexoAlteracaoPlafondGrupo_" + idGR + ".pdf";
            // Saving an existing entry returns the same ID, which is how the file name gets
            // recorded on the row.
            Assert.Equal(idGR, ds.editGruposEntidades_HistoricoPlafonds_GR(gr, grupo, "admin", "+"));
            Assert.Equal(gr.FicheiroAnexo, ds.getOneGruposEntidades_HistoricoPlafonds_GR(idGR).FicheiroAnexo);
            Assert.Equal(pdf, ds.LerAnexoDaStorage_GR(idGR, 2095));
            Assert.Equal(pdf, ds.LerAnexoDaStorage_CR(idCR, 2095));
            Assert.Equal(pdf, ds.LerAnexoDaStorage_DIM(idDIM, 2095));
            ds.RemoverAnexoDaStorage_GR(idGR, 2095);
            ds.RemoverAnexoDaStorage_CR(idCR, 2095);
            ds.RemoverAnexoDaStorage_DIM(idDIM, 2095);
            // Once removed, the attachment reads back as null and no exception is thrown.
            Assert.Null(ds.LerAnexoDaStorage_GR(idGR, 2095));
            // Removing attachments leaves the history values as they were, signs included.
            Assert.Equal(-100.0, ds.getOneGruposEntidades_HistoricoPlafonds_CR(idCR).Valor);
            Assert.Equal(40.0, ds.getOneGruposEntidades_HistoricoPlafonds_DIM(idDIM).Valor);
        }

        /// <summary>
        /// Builds a request line carrying only the fields the aggregation methods group on, plus
        /// its total.
        /// </summary>
        private static BEPedidosDespesaLinha Linha(string cr, string sc, string cp, string ce, decimal total)
        {
            return new BEPedidosDespesaLinha { CentroResponsabilidade = cr, Subcentro = sc, ContaProjeto = cp, CodigoClassificadorEconomico = ce, Total = total };
        }

        [Fact]
        public void RequestLinesAreAggregatedPerCrSubcentreClassifierAndGroup()
        {
            var ds = new DSGruposEntidade();
            var linhas = new List<BEPedidosDespesaLinha> {
                Linha("CR95", "FUN95", "P1", "02.01.21", 100), Linha("CR95", "FUN95", "P2", "02.01.21", 50),
                Linha("CR95", "PRJ95", "P1", "07.01.10", 30), Linha("CR96", "FUN96", "P1", "02.01.21", 70) };
            // Lines are summed per CR in order of first appearance: CR95 is 100 + 50 + 30 = 180
            // and CR96 is 70.
            List<DetalheCR> crs = ds.getCRsAgregadosPDSP(linhas);
            Assert.Equal(new[] { "CR95:180", "CR96:70" }, crs.Select(c => c.CR + ":" + c.Total));
            // The groups are assigned here by hand. getGruposAgregados then sums the CR totals for
            // each idGrupo.
            crs[0].idGrupo = 1;
            crs[1].idGrupo = 2;
            Assert.Equal(new[] { "1:180", "2:70" }, ds.getGruposAgregados(crs).Select(g => g.idGrupo + ":" + g.Total));
            Assert.Equal(new[] { "02.01.21:150", "07.01.10:30" }, ds.getCRs_RCEs_AgregadosPDSP(linhas, "CR95").Select(c => c.RCE + ":" + c.Total));
            Assert.Equal(new[] { "FUN95:150", "PRJ95:30" }, ds.getCRs_Dimensoes_AgregadosPDSP(linhas, "CR95").Select(c => c.Subcentro + ":" + c.Total));
            // With the project account included, FUN95 splits into P1 (100) and P2 (50).
            Assert.Equal(new[] { "FUN95.P1:100", "FUN95.P2:50", "PRJ95.P1:30" }, ds.getCRs_Dimensoes_ComCP_AgregadosPDSP(linhas, "CR95").Select(c => c.Subcentro + "." + c.CP + ":" + c.Total));
            // a group's classifier totals count only the lines of its own CRs
            Assert.Equal(new[] { "1:02.01.21:150", "1:07.01.10:30" }, ds.getGruposAgregadosRCE(linhas, crs, 1).Select(g => g.idGrupo + ":" + g.RCE + ":" + g.Total));
            // Group 2 holds only CR96, so of the 02.01.21 lines only the 70 on CR96 counts. The
            // 150 on CR95 belongs to group 1.
            Assert.Equal(new[] { "2:02.01.21:70" }, ds.getGruposAgregadosRCE(linhas, crs, 2).Select(g => g.idGrupo + ":" + g.RCE + ":" + g.Total));
        }

        [Fact]
        public void CrCeilingsAreCheckedAgainstEachOfTheGroupsCeilings()
        {
            var dsG = new DSGruposEntidade();
            // A 2096 group whose commitments and expenses ceilings are 500 each and whose DRH
            // ceiling is 100. The finally block deletes it.
            dsG.insertGruposEntidades(new BEGruposEntidade { Ano = 2096, SiglaGrupo = "LIM", NomeGrupo = "Limites 2096", PlafondCabimentos = 1000, PlafondDRH = 100, PlafondCompromissos_Valor = 500, PlafondDespesas_Valor = 500 });
            int g = dsG.getOneGruposEntidades("Limites 2096", 2096).ID;
            try
            {
                string msg = "";
                // Values exactly equal to each ceiling pass. Raising any one of the last three by
                // the smallest step fails, and the message names the ceiling that was exceeded.
                Assert.True(dsG.ValidaTotaisPlafondsLancamentoCRs(g, 0, 1000, 500, 500, 100, ref msg));
                Assert.False(dsG.ValidaTotaisPlafondsLancamentoCRs(g, 0, 1000, 500.01m, 500, 100, ref msg));
                Assert.Contains("Plafond Compromissos", msg);
                Assert.False(dsG.ValidaTotaisPlafondsLancamentoCRs(g, 0, 1000, 500, 600, 100, ref msg));
                Assert.Contains("Plafond Despesa", msg);
                Assert.False(dsG.ValidaTotaisPlafondsLancamentoCRs(g, 0, 1000, 500, 500, 101, ref msg));
                Assert.Contains("Plafond DRH", msg);
            }
            finally
            {
                // The group is deleted even if an assertion fails, so a rerun can insert "Limites
                // 2096" again and still find exactly one.
                dsG.deleteGruposEntidades(g);
            }
        }
    }
}
