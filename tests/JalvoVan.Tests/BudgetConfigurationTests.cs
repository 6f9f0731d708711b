/*
 * Checks the budget setup data classes directly against the database: years, economic classifiers,
 * stamp templates, subcentre types per profile, purchase procedures, profile mappings, funder
 * budget lines, responsibility centres and the log tables. Most tests first delete the key they
 * use, then insert, read through the list and single-row lookups, change a field, and finally
 * delete and confirm the row is gone, so a repeat run starts from the same state. Other tests only
 * read rows that must already exist and compare them with fixed values. The shared db and Scalar
 * helpers give raw SQL access beside the data classes, to open transactions and count log rows.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using JalvoVan.DALVOTRO.GV.Base.BE;
using JalvoVan.DALVOTRO.GV.Base.DS;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;
using static JalvoVan.Tests.BudgetDatabase;

namespace JalvoVan.Tests
{
    /// <summary>Budget configuration and administration (005 DS classes) on the sifumgv database.</summary>
    public class BudgetConfigurationTests
    {
        [Fact]
        public void BudgetYearIsAddedReadChangedAndRemoved()
        {
            var ds = new DSAno();
            // The earlier delete leaves no 2097 row from a failed run, so the insert cannot clash.
            ds.deleteAno(2097);
            ds.insertAno(new BEAno { Ano = 2097, Ativo = true, DespesaAtiva = true, IVA_Cod = "NOR" });
            BEAno a = ds.getOneAno(2097);
            Assert.True(a.DespesaAtiva && !a.Atual && a.IVA_Cod == "NOR");
            a.DespesaAtiva = false;
            a.MensagemDespesaInativa = "Encerrada";
            ds.updateAno(a);
            Assert.Contains(ds.getListAno(), y => y.Ano == 2097 && !y.DespesaAtiva && y.MensagemDespesaInativa == "Encerrada");
            Assert.True(ds.getOneAno(DateTime.Today.Year).Atual);
            ds.deleteAno(2097);
            Assert.Null(ds.getOneAno(2097));
        }

        [Fact]
        public void AYearThatExistsIsNotAddedAgain()
        {
            var ds = new DSAno();
            // The current year already exists, so the insert must raise a database error. The next
            // check confirms the existing row's DespesaAtiva is still true after that failure.
            Assert.ThrowsAny<DbException>(() => ds.insertAno(new BEAno { Ano = DateTime.Today.Year }));
            Assert.True(ds.getOneAno(DateTime.Today.Year).DespesaAtiva);
        }

        [Fact]
        public void EconomicClassifierIsAddedListedChangedAndRemoved()
        {
            var ds = new DSClassificadorEconomico();
            ds.deleteClassificadorEconomico("02.02.20");
            ds.insertClassificadorEconomico(new BEClassificadorEconomico { ClassificacaoEconomica = "02.02.20", DescricaoClassificacaoEconomica = "Trabalhos especializados", ContaProjeto = "P2024-01", Activa = true });
            BEClassificadorEconomico c = ds.getOneClassificadorEconomico("02.02.20");
            // The list filtered by project and by active state must return only this classifier.
            // Once it is marked inactive, that filter returns nothing, while null filters still
            // list it.
            Assert.Equal(new[] { "02.02.20" }, ds.getListClassificadorEconomico("P2024-01", true).Select(x => x.ClassificacaoEconomica));
            c.Activa = false;
            ds.updateClassificadorEconomico(c);
            Assert.Empty(ds.getListClassificadorEconomico("P2024-01", true));
            Assert.Contains(ds.getListClassificadorEconomico(null, null), x => x.ClassificacaoEconomica == "02.02.20" && !x.Activa);
            ds.deleteClassificadorEconomico("02.02.20");
            Assert.Null(ds.getOneClassificadorEconomico("02.02.20"));
        }

        [Fact]
        public void BibliographicValidationCategoriesAreListed()
        {
            var list = new DSClassificacaoValidacaoBibliografica().getListClassificacaoValidacaoBibliografica();
            // The categories must come back in code order, which is why list[0] is code 1.
            Assert.Equal(new[] { 1, 2, 3 }, list.Select(x => x.Codigo));
            Assert.Equal("Monografia", list[0].Descricao);
        }

        [Fact]
        public void StampTemplateIsChangedListedByStateAndRemoved()
        {
            var ds = new DSTemplateCarimbo();
            // Template 2 is changed and template 3 deleted without being restored. Both assertions
            // still hold on a repeat run, since 2 keeps existing and 3 stays absent.
            BETemplateCarimbo t = ds.getOneTemplateCarimbo(2);
            t.Ativo = false;
            t.Descricao = "Carimbo de compromisso (antigo)";
            ds.updateTemplateCarimbo(t);
            Assert.DoesNotContain(ds.getListTemplateCarimbo(true), x => x.IDTemplate == 2);
            Assert.Equal(t.Descricao, ds.getListTemplateCarimbo(false).Single(x => x.IDTemplate == 2).Descricao);
            ds.deleteTemplateCarimbo(3);
            Assert.Null(ds.getOneTemplateCarimbo(3));
        }

        [Fact]
        public void SubcentreTypeIsLinkedToAProfileAndUnlinked()
        {
            var ds = new DSTipoSubCentroPorPerfil();
            ds.deleteTipoSubCentroPorPerfil("PRJ", "GestorProjeto");
            ds.insertTipoSubCentroPorPerfil(new BETipoSubCentroPorPerfil { TipoSubCentro = "PRJ", PerfilGV = "GestorProjeto" });
            Assert.NotNull(ds.getOneTipoSubCentroPorPerfil("PRJ", "GestorProjeto"));
            Assert.Contains(ds.getListTipoSubCentroPorPerfil(), x => x.TipoSubCentro == "PRJ");
            // The listing with descriptions must give exactly one row for the profile, with the
            // subcentre type's description "Projetos" joined in.
            Assert.Equal("Projetos", ds.getListTipoSubCentroPorPerfil_ComDescricao().Single(x => x.PerfilGV == "GestorProjeto").TipoSubCentroDescricao);
            // The subcentre types come back as a DataTable, and the new code must appear in its
            // CODIGO column.
            Assert.Contains(ds.getListTipoSubcentros().Rows.Cast<DataRow>(), r => (string)r["CODIGO"] == "PRJ");
            ds.deleteTipoSubCentroPorPerfil("PRJ", "GestorProjeto");
            Assert.Null(ds.getOneTipoSubCentroPorPerfil("PRJ", "GestorProjeto"));
        }

        [Fact]
        public void VirtualSupplierProcedureIsAddedChangedAndRemoved()
        {
            var ds = new DSProcedimentoCompraFornecedorVirtual();
            ds.deleteProcedimentoCompraFornecedorVirtual("AD");
            ds.insertProcedimentoCompraFornecedorVirtual(new BEProcedimentoCompraFornecedorVirtual { ProcedimentoCodigo = "AD", ProcedimentoDescricao = "Ajuste" });
            Assert.True(ds.existeProcedimentoCompraFornecedorVirtual("AD"));
            // The update is built from a new object, not from a row read back, so the procedure
            // code alone selects the row to change.
            ds.updateProcedimentoCompraFornecedorVirtual(new BEProcedimentoCompraFornecedorVirtual { ProcedimentoCodigo = "AD", ProcedimentoDescricao = "Ajuste direto" });
            Assert.Equal("Ajuste direto", ds.getOneProcedimentoCompraFornecedorVirtual("AD").ProcedimentoDescricao);
            ds.deleteProcedimentoCompraFornecedorVirtual("AD");
            Assert.False(ds.existeProcedimentoCompraFornecedorVirtual("AD"));
        }

        [Fact]
        public void ProfilesAreMappedToOtherApplicationsBothWays()
        {
            var ds = new DSMapeamentoPerfisOutrasAplicacoes();
            // Read only: the AdministradorUnidade profile maps to applications 2 and 3 in that
            // order, and the reverse lookup from application 2 and profile Gestor gives back
            // AdministradorUnidade.
            Assert.Equal(new[] { 2, 3 }, ds.getListMapeamentoPerfisOutrasAplicacoes("AdministradorUnidade").Select(m => m.AplicacaoID));
            Assert.Equal("Administrador", ds.getOneMapeamentoPerfisOutrasAplicacoes("AdministradorGestaoVerbas", 2).PerfilAplicacao);
            Assert.Equal(new[] { "AdministradorUnidade" }, ds.getListMapeamentoPerfisGestaoVerbas(2, "Gestor").Select(m => m.PerfilGestaoVerbas));
        }

        [Fact]
        public void FunderBudgetLineIsAddedFoundChangedAndRemoved()
        {
            var ds = new DSRubricaEntidadeFinanciadora();
            // No delete runs first, and Single below expects exactly one matching line for funder
            // 501 under CR10/PRJ01.
            ds.insertRubricaEntidadeFinanciadora(new BERubricaEntidadeFinanciadora { IDEntidadeFinanciadora = 501, DescricaoEntidadeFinanciadora = "FCT", IDRubricaEntidadeFinanciadora = 3, DescricaoRubricaEntidadeFinanciadora = "Aquisição de bens e serviços", CodigoClassificadorEconomico = "02.01.18", DescricaoClassificadorEconomico = "Livros e documentação técnica" });
            // The generated ID is found through the funder, line and classifier keys. Later steps
            // address the row by that ID alone.
            BERubricaEntidadeFinanciadora r = ds.getOneRubricaEntidadeFinanciadora(501, 3, "02.01.18");
            Assert.Equal(r.ID, ds.getListRubricaEntidadeFinanciadora(501, "02.01.18", "CR10", "PRJ01").Single().ID);
            r.DescricaoEntidadeFinanciadora = "Fundação para a Ciência";
            ds.updateRubricaEntidadeFinanciadora(r);
            Assert.Equal("Fundação para a Ciência", ds.getOneRubricaEntidadeFinanciadora(r.ID).DescricaoEntidadeFinanciadora);
            ds.deleteRubricaEntidadeFinanciadora(r.ID);
            Assert.Null(ds.getOneRubricaEntidadeFinanciadora(r.ID));
        }

        [Fact]
        public void FunderBudgetLineBalanceIsReadWithAndWithoutATransaction()
        {
            var ds = new DSRubricaEntidadeFinanciadora();
            var v = ds.getValoresSaldoOrcamentalRubricaEntidadeFinanciadora("CR10", "PRJ01", "P2024-01", 3);
            Assert.Equal(new[] { 10000m, 1500m, 6000m }, new[] { v.ValorOrcamentado, v.ValorGastoVerbas2011, v.ValorGasto });
            using (DbConnection conn = db.CreateConnection())
            {
                conn.Open();
                DbTransaction trans = conn.BeginTransaction();
                // The overload that takes a transaction must see the same spent amount as the one
                // without.
                Assert.Equal(6000m, ds.getValoresSaldoOrcamentalRubricaEntidadeFinanciadora("CR10", "PRJ01", "P2024-01", 3, trans).ValorGasto);
                var none = ds.getValoresSaldoOrcamentalRubricaEntidadeFinanciadora("CR10", "PRJ01", "P2024-09", 3, trans);
                // A project with no budget gives zeros instead of failing; the sum checks all
                // three amounts at once.
                Assert.Equal(0m, none.ValorOrcamentado + none.ValorGastoVerbas2011 + none.ValorGasto);
                // Only reads ran in the transaction, so rolling back changes nothing.
                trans.Rollback();
            }
        }

        [Fact]
        public void ResponsibilityCentreComesFromTheErpAndIsChanged()
        {
            var ds = new DSCentroResponsabilidade();
            // The ERP sync for 2098 must bring in CR30 with its ERP description before the local
            // flag is changed.
            ds.sincronizaCentrosResponsabilidadeGIAF(2098);
            BECentroResponsabilidade cr = ds.getOneCentroResponsabilidade("CR30");
            Assert.Equal("Escola de Engenharia - Projetos", cr.Descricao);
            cr.DespesaCentralizada = true;
            ds.updateCentroResponsabilidade(cr);
            Assert.True(ds.getListCentroResponsabilidade().Single(c => c.CentroResponsabilidade == "CR30").DespesaCentralizada);
        }

        [Fact]
        public void ResponsibilityCentreUnitsTellWhetherItBelongsToASchool()
        {
            var ds = new DSCentroResponsabilidade();
            // The units above CR10 come back in order from its own unit upward. The school among
            // them, EENG, is what the next two calls report.
            Assert.Equal(new[] { "DSI", "EENG", "UM" }, ds.getCentroResponsabilidadeUnidade("CR10").UnidadesUp.Select(u => u.CodigoUnidade));
            Assert.True(ds.CentroResponsabilidadePertenceEscola("CR10"));
            Assert.Equal("EENG", ds.GetCodigoUnidadeEscolaCentroResponsabilidade("CR10"));
            Assert.False(ds.CentroResponsabilidadePertenceEscola("CR20"));
            var daEscola = ds.getListCentroResponsabilidadeUnidades("admin", "EENG").Select(c => c.CentroResponsabilidade).ToList();
            Assert.True(daEscola.Contains("CR10") && !daEscola.Contains("CR20"));
        }

        [Fact]
        public void AuditAndErrorLogRowsAreWritten()
        {
            var ds = new DSLogging();
            // The "N" format is 32 hex digits with no dashes. The unique key makes the counts
            // below see only this run's rows.
            string chave = Guid.NewGuid().ToString("N");
            var log = new BELogging { Tabela = "TB_Anos", Operacao = "UPDATE", Chave = chave, Campo = "DespesaAtiva", ValorOriginal = "True", Valor = "False", Data = DateTime.Now, Utilizador = "admin" };
            ds.insertLog(log);
            using (DbConnection conn = db.CreateConnection())
            {
                conn.Open();
                DbTransaction trans = conn.BeginTransaction();
                // The same entry is written again inside a transaction and rolled back, so the
                // count below must be 1, not 2.
                ds.insertLog(log, trans);
                trans.Rollback();
            }
            ds.tryLogError(new InvalidOperationException("Falhou " + chave), "admin");
            Assert.Equal(1L, (long)Scalar("SELECT count(*) FROM [logging].[Logs] WHERE Chave = @v", chave));
            Assert.Equal(1L, (long)Scalar("SELECT count(*) FROM [logging].[AppErrosLog] WHERE Mensagem = @v", "Falhou " + chave));
        }
    }
}
