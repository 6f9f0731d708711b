/*
 * Checks the ERP-facing data classes against data already in the database: lookup lists (banks,
 * assets, CPV, postal codes, countries, VAT, code lists, locations, document types), creating and
 * changing ERP clients and suppliers, the ERP's refusals, NIF validation, users, directory
 * searches, unit administration, dimension permissions and delegations, and authorising officers.
 * Expected values are fixed codes and names in a fixed order, so list order is part of what is
 * tested. Tests that write remove their rows first, by NIF, login or key, and clean up at the end.
 * The Exec and Col helpers give raw deletes and turn a DataTable column into strings for
 * comparison.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using JalvoVan.DALVOTRO.GV.Base;
using JalvoVan.DALVOTRO.GV.Base.BE;
using JalvoVan.DALVOTRO.GV.Base.DS;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;
using static JalvoVan.Tests.BudgetDatabase;

namespace JalvoVan.Tests
{
    /// <summary>ERP lookups, ERP clients and suppliers, users and permissions (005 DS classes) on the
    /// sifumgv database, as seeded in database/sifumgv/060_erp_utilizadores.sql.</summary>
    public class BudgetErpUsersTests
    {
        [Fact]
        public void BanksAreListedAndFoundByCashDeskAndPaymentMode()
        {
            var ds = new DSBanco();
            Assert.Equal(new[] { "BPI", "CGD", "NB" }, ds.getListBancos().Select(b => b.Codigo));
            // Only banks with a cash desk are listed, so NB drops out.
            Assert.Equal(new[] { "BPI", "CGD" }, ds.getListBancosCaixa().Select(b => b.Codigo));
            Assert.Equal("BPI", ds.getBancoByCaixaAndModoPagamento("10", "MB"));
            // A cash desk and payment mode with no bank gives null, not an empty string.
            Assert.Null(ds.getBancoByCaixaAndModoPagamento("10", "CH"));
        }

        [Fact]
        public void AssetsCpvCodesAndPostalCodesAreFoundByTheirText()
        {
            // Assets are found by code prefix: "07.01" returns both codes under it.
            Assert.Equal(new[] { "07.01.001", "07.01.002" }, new DSBensMoveis().getListBensMoveisBE("07.01").Select(b => b.ID));
            // The lower-case "secret" must find "Secretária", so the description search does not
            // depend on case here.
            Assert.Equal(new[] { "Secretária" }, Col(new DSBensMoveis().getListBensMoveis("secret"), "DESCRICAO"));
            var cpv = new DSCPV();
            Assert.Equal(3, cpv.getListCPV(null).Rows.Count);
            Assert.Equal("Monitores", cpv.getDescCPV_ByCodigo("30231300-0"));
            // A partial CPV code gives an empty description, not null.
            Assert.Equal("", cpv.getDescCPV_ByCodigo("3023"));
            var cp = new DSCodigoPostal();
            // The search text, a row limit and a country combine: "4" limited to PT gives both
            // Portuguese codes. With a null country, "MAD" matches 28001 through its MADRID
            // description, and a limit of 1 caps a null search at a single row.
            Assert.Equal(new[] { "4710-057", "4800-058" }, Col(cp.getListCodigoPostal("4", 10, "PT"), "CODIGO"));
            Assert.Equal(new[] { "28001" }, Col(cp.getListCodigoPostal("MAD", 10, null), "CODIGO"));
            Assert.Single(cp.getListCodigoPostal(null, 1, null).Rows);
            Assert.Equal("MADRID", cp.getOneCodigoPostal("28001").Rows[0]["Descricao"]);
            Assert.Empty(cp.getOneCodigoPostal("0000-000").Rows);
        }

        [Fact]
        public void CountriesAreListedAndOneIsRead()
        {
            var ds = new DSPais();
            // "an" occurs in "Espanha" and "França" but not in "Portugal", so ES and FR come back.
            // A code such as "PT" also matches.
            Assert.Equal(new[] { "ES", "FR" }, Col(ds.getListPais("an", 10), "Codigo"));
            Assert.Equal(new[] { "Portugal" }, Col(ds.getListPais("PT", 1), "Descricao"));
            Assert.Equal("E", ds.GetOnePais("ES").AreaPais);
            Assert.Null(ds.GetOnePais("XX"));
        }

        [Fact]
        public void VatRateComesFromTheExpenseTypeRegionAndDate()
        {
            var iva = new DSIVA();
            Assert.Contains("NOR", Col(iva.getListIVA(), "CODIGO"));
            Assert.DoesNotContain("NOR10", Col(iva.getListIVA(), "CODIGO"));
            string msg = null;
            // The VAT type comes from the LIVROS expense type. With region C and today's date the
            // rate is "6" and the message stays empty. The same msg variable is passed to every
            // later call, and only the last call's message is checked.
            Assert.Equal("6", iva.getIVAPorTipo(new DSTipoDespesa().DaTipoIVADeTipoDespesa("LIVROS"), "C", DateTime.Now, ref msg));
            Assert.Equal("", msg);
            Assert.Equal("21", iva.getIVAPorTipo("N", "C", new DateTime(2010, 9, 1), ref msg));
            Assert.Equal("23", iva.getIVAPorTipo("N", "E", DateTime.Now, ref msg));
            Assert.Equal("0", iva.getIVAPorTipo("R", "E", DateTime.Now, ref msg));
            Assert.StartsWith("Não existe ligação", msg);
        }

        [Fact]
        public void ErpCodeListsAreRead()
        {
            Assert.Equal(new[] { "1", "2", "3" }, Col(new DSNatJuridica().getListNatJur(), "CODIGO"));
            Assert.Equal(new[] { "AD", "CP", "CPUB" }, Col(new DSProcedimentoCompra().getListProcedimentoCompra(), "CODIGO"));
            Assert.Equal(new[] { "AB", "AS", "EOP" }, Col(new DSTipoContrato().getListTipoContrato(), "CODIGO"));
            Assert.Equal(new[] { "BENS", "FORM", "LIVROS" }, Col(new DSTipoDespesa().getTipoDespesa(), "CODIGO"));
            var rce = new DSRubricasClassificacaoEconomica();
            // The year selects the set: the current year has three budget lines, while 2098 has
            // only 02.01.21.
            Assert.Equal(3, rce.getListRubricasClassificacaoEconomica(DateTime.Today.Year).Rows.Count);
            Assert.Equal(new[] { "02.01.21" }, Col(rce.getListRubricasClassificacaoEconomica(2098), "CODIGO"));
            Assert.Contains("501", Col(new DSEntidadeFinanciadora().getListEntidadeFinanciadora(), "IDEntidadeFinanciadora"));
        }

        [Fact]
        public void AssetPlaceNarrowsFromLocationToRoom()
        {
            var ds = new DSRececaoBensServicos();
            Assert.Equal(new[] { "AZU", "GUA" }, Col(ds.getListLocalizacoes(), "CODIGO"));
            Assert.Equal(new[] { "E01", "E02" }, Col(ds.getListEdificios("GUA"), "CODIGO"));
            Assert.Equal(new[] { "P0", "P1" }, Col(ds.getListPisos("GUA", "E01"), "CODIGO"));
            Assert.Equal(new[] { "1.01", "1.02" }, Col(ds.getListSala("GUA", "E01", "P1"), "CODIGO"));
            // Each level is filtered by all the levels above it. Building E01, floor P1 exist only
            // under GUA, so under AZU no rooms come back.
            Assert.Empty(ds.getListSala("AZU", "E01", "P1").Rows);
        }

        [Fact]
        public void DocumentTypesAreListedAndFound()
        {
            var gr = new DSTipoDocumento();
            Assert.Equal(new[] { "FT", "RC" }, gr.getListTipoDocumentoGR_Ativos().Select(t => t.TipoDocDALVOTRO));
            Assert.True(gr.getTipoDocumento("ND").SuspenderLancamento);
            Assert.Null(gr.getTipoDocumento("TI"));
            var td = new DSTiposDocumentos();
            Assert.Equal(new[] { "Fatura", "Nota de crédito" }, td.getListTiposDocumentos().Select(t => t.Descricao));
            // The parameterless call lists two document types, while passing false lists three.
            Assert.Equal(3, td.getListTiposDocumentos(false).Count);
            BETiposDocumentos f = td.getOneTiposDocumentos_ByDescricao("Fatura");
            Assert.Equal("FATURA", f.TipoZalreVan);
            Assert.Equal("Fatura", td.getOneTiposDocumentos(f.ID).Descricao);
        }

        [Fact]
        public void ClientIsCreatedInTheErpAndItsAddressChanged()
        {
            Exec("DELETE FROM giaf.entidades WHERE nif = @v", "501964843");
            var ds = new DSCliente();
            var c = new BECliente { NOME = "Cliente ERP, S.A.", NIF = "501964843", PAISNIF = "PT", PAISNACIONALIDADE = "PT", MORADA = "Rua A, 1", LOCALIDADE = "Braga", CODIGOPOSTAL = "4710-057", PAISMORADA = "PT" };
            string codigo;
            // An empty return means success, and the new entity code comes back through the out
            // parameter.
            Assert.Equal("", ds.insertCliente(c, null, "2", Globals.ModalidadePagamento, " ", " ", out codigo));
            BECliente lido = ds.getOneClientesBE(codigo);
            // Derived fields come back filled in: the postal code's place in upper case and the
            // country's name. EMAIL reads back as a single space.
            Assert.Equal(("501964843", "BRAGA", "Portugal", " "), (lido.NIF, lido.CODIGOPOSTALDESCRICAO, lido.PAISMORADADESCRICAO, lido.EMAIL));
            Assert.Equal(codigo, ds.getListClientesBE("Cliente ERP").Single().CODIGO);
            Assert.Equal(new[] { codigo }, Col(ds.getListClientes("501964843"), "Codigo"));
            // A partial NIF with a row limit also finds the client.
            Assert.Equal(new[] { codigo }, Col(ds.getListClientes("50196", 5), "Codigo"));
            Assert.Equal("", ds.updateCliente(codigo, null, null, "Rua B, 2", "Guimarães", "4800-058", "", null, null, null, null, null, null, null, null, "PT"));
            lido = ds.getOneClientesBE(codigo);
            Assert.Equal(("Cliente ERP, S.A.", "Rua B, 2", "GUIMARÃES", " "), (lido.NOME, lido.MORADA, lido.CODIGOPOSTALDESCRICAO, lido.EMAIL));
            Exec("DELETE FROM giaf.entidades WHERE codigo = @v", codigo);
        }

        [Fact]
        public void SupplierIsCreatedInTheErpAndItsAddressChanged()
        {
            Exec("DELETE FROM giaf.entidades WHERE nif = @v", "B87654321");
            var ds = new DSFornecedor();
            var f = new BEFornecedor { NOME = "Proveedor ERP, S.L.", NIF = "B87654321", PAISNIF = "ES", PAISNACIONALIDADE = "ES", MORADA = "Calle 2", LOCALIDADE = "Madrid", CODIGOPOSTAL = "28001", PAISMORADA = "ES", EMAIL = "ventas@proveedor.test" };
            string codigo;
            Assert.Equal("", ds.insertFornecedor(f, "", "2", Globals.ModalidadePagamento, " ", " ", out codigo));
            BEFornecedor lido = ds.getListFornecedoresBE("B87654321", 1).Single();
            // A Spanish supplier gets VAT region "E" and the country name "Espanha".
            Assert.Equal((codigo, "E", "Espanha"), (lido.CODIGO, lido.REGIAOIVA, lido.PAISNIFDESCRICAO));
            Assert.Equal(new[] { "B87654321" }, Col(ds.getListFornecedores("Proveedor ERP", 10), "NIF"));
            Assert.Equal("", ds.updateFornecedor(codigo, null, null, "Rue 3", "Paris", null, null, null, "", null, null, null, null, null, null, "FR"));
            lido = ds.getOneFornecedor(codigo);
            // After the move to France the VAT region stays "E", and the e-mail from the insert is
            // kept.
            Assert.Equal(("Rue 3", "E", "França", "ventas@proveedor.test"), (lido.MORADA, lido.REGIAOIVA, lido.PAISMORADADESCRICAO, lido.EMAIL));
            Exec("DELETE FROM giaf.entidades WHERE codigo = @v", codigo);
        }

        [Fact]
        public void TheErpRefusesADuplicateOrInvalidNifAndAnUnknownEntityOrCountry()
        {
            string codigo;
            string erro = new DSCliente().insertCliente(new BECliente { NOME = "Outra Papelaria", NIF = "503504564", PAISNIF = "PT", PAISMORADA = "PT" }, null, "2", "MB", " ", " ", out codigo);
            // A duplicate NIF gives an error naming the entity that holds it and an empty code.
            Assert.Equal(("Já existe a entidade 10001 com o NIF 503504564.", ""), (erro, codigo));
            var ds = new DSFornecedor();
            Assert.Contains("dígito de controlo", ds.insertFornecedor(new BEFornecedor { NOME = "Fornecedor ERP", NIF = "123456780", PAISNIF = "PT" }, null, "2", "MB", " ", " ", out codigo));
            // An invalid NIF is refused with a check-digit message, and no entity is left behind
            // under that NIF.
            Assert.Empty(ds.getListFornecedoresBE("123456780", 10));
            Assert.Equal("País desconhecido: XX.", ds.insertFornecedor(new BEFornecedor { NOME = "Fornecedor ERP", PAISMORADA = "XX" }, null, "2", "MB", " ", " ", out codigo));
            // Updating a code that does not exist returns an error message, not an exception.
            Assert.Equal("A entidade 999 não existe.", ds.updateFornecedor("999", null, null, "Rua", null, null, null, null, null, null, null, null, null, null, null, null));
        }

        [Fact]
        public void NifIsCheckedByItsFirstDigitsAndCheckDigit()
        {
            Assert.True(Utils.ValidaNIF("123456789") && Utils.ValidaNIF("503504564"));
            // Changing only the last digit of a valid NIF makes it invalid. The lines below expect
            // rejection for a first-digit case, a short string and non-digits.
            Assert.False(Utils.ValidaNIF("123456780"));
            Assert.False(Utils.ValidaNIF("412345675"));
            Assert.False(Utils.ValidaNIF("12345678"));
            Assert.False(Utils.ValidaNIF("abc"));
        }

        [Fact]
        public void UserIsAddedReadChangedAndRemovedWithItsPermissions()
        {
            var ds = new DSUtilizador();
            ds.deleteUtilizador("novo.erp");
            var u = new BEUtilizador { Login = "novo.erp", Nome = "Novo", DelegadoPor = "gestor.teste", DelegadoEm = new DateTime(2024, 3, 1), UltimoAcesso = new DateTime(2024, 3, 1) };
            ds.insertUtilizador(u);
            Assert.Equal("gestor.teste", ds.getOneUtilizador("novo.erp").DelegadoPor);
            u.Nome = "Novo Utilizador";
            ds.updateUtilizador(u);
            Assert.Contains(ds.getListUtilizador(), x => x.Login == "novo.erp" && x.Nome == "Novo Utilizador");
            var perm = new DSPermissaoDimensao();
            perm.updateUltimoAcessoUtilizador("novo.erp");
            // Only the date is compared, because the stored last access carries the time of the
            // call.
            Assert.Equal(DateTime.Today, ds.getOneUtilizador("novo.erp").UltimoAcesso.Date);
            perm.insertPermissaoDimensao(new BEPermissaoDimensao { Login = "novo.erp", CentroResponsabilidade = "CR10", Subcentro = "PRJ01", Despesa = true, DelegadoEm = DateTime.Today });
            // Deleting the user must also remove its dimension permission, so the list below is
            // empty.
            ds.deleteUtilizador("novo.erp");
            Assert.Null(ds.getOneUtilizador("novo.erp"));
            Assert.Empty(perm.getListPermissaoDimensao("novo.erp"));
        }

        [Fact]
        public void DirectoryFindsActivePeopleByNameLoginOrNumber()
        {
            var ds = new DSUtilizador();
            string[] logins = Col(ds.getDRHActiveUsers("teste", 10), "Login");
            Assert.Contains("a90001", logins);
            // The directory lists only active people: antigo.teste shares the search text but must
            // not appear.
            Assert.DoesNotContain("antigo.teste", logins);
            // A limit of 2 keeps the first two names in name order.
            Assert.Equal(new[] { "Aluno Teste", "Delegado Teste" }, Col(ds.getDRHActiveUsers("teste", 2), "Nome"));
            // A search by number finds the person whose number contains "1002".
            Assert.Equal(new[] { "gestor.teste" }, Col(ds.getDRHActiveUsers("1002", 10), "Login"));
            DataTable um = ds.getDRHActiveUser("gestor.teste");
            Assert.Equal(("Gestor Teste", "Departamento de Sistemas de Informação"), (um.Rows[0]["Nome"], um.Rows[0]["NomeUnidade"]));
            Assert.Empty(ds.getDRHActiveUser("antigo.teste").Rows);
        }

        [Fact]
        public void AdministeredUnitsComeFromTodaysRolesAndUnitAdministratorProfiles()
        {
            var ds = new DSUtilizador();
            var unidades = ds.getUnidadesAdministradas("gestor.teste");
            // Each administered unit is reported with where the access comes from: a role (Cargo)
            // or a unit administrator profile (Perfil), and with the role or profile, the unit and
            // its CR.
            Assert.Equal(new[] { "Cargo Diretor DSI CR10", "Perfil AdministradorUnidade SAS CR20" },
                unidades.Select(u => u.OrigemAcesso + " " + u.PerfilCargo + " " + u.CodigoUnidade + " " + u.CentroResponsabilidade));
            Assert.Empty(ds.getUnidadesAdministradas("antigo.teste"));
            // A null login gives an empty result instead of an error.
            Assert.Empty(ds.getUnidadesAdministradas(null));
        }

        [Fact]
        public void DimensionPermissionIsGrantedChangedGrantedForTheWholeCrAndRevoked()
        {
            var ds = new DSPermissaoDimensao();
            ds.deletePermissaoDimensao("perm.erp");
            ds.insertPermissaoDimensao(new BEPermissaoDimensao { Login = "perm.erp", CentroResponsabilidade = "CR10", Subcentro = "PRJ01", Despesa = true, DelegadoEm = new DateTime(2024, 1, 1) });
            BEPermissaoDimensao p = ds.getOnePermissaoDimensao("perm.erp");
            // Reading a permission fills in the CR and subcentre descriptions.
            Assert.Equal(("Departamento de Sistemas de Informação", "Projeto de investigação 1"), (p.CentroResponsabilidadeDescricao, p.SubcentroDescricao));
            p.Receita = true;
            ds.updatePermissaoDimensao(p);
            Assert.True(ds.getListAcessoUtilizador("perm.erp", "CR10").Single().Receita);
            Assert.Contains("perm.erp", Col(ds.getListUtilizadoresPermissaoDimensao("CR10", "PRJ01"), "Login"));
            // A batch grant covers every subcentre of CR10. Afterwards every row has
            // TransferenciasInternas and no Receita, so the PRJ01 row granted above no longer
            // shows Receita.
            ds.insertPermissaoDimensaoEmLote(new BEPermissaoDimensao { Login = "perm.erp", CentroResponsabilidade = "CR10", TransferenciasInternas = true, DelegadoEm = DateTime.Today });
            var todas = ds.getListPermissaoDimensao("perm.erp");
            Assert.True(todas.Select(x => x.Subcentro).Intersect(new[] { "PRJ01", "PRJ02" }).Count() == 2 && todas.All(x => x.TransferenciasInternas && !x.Receita));
            // The batch delete removes the login's rows for that one CR. The CR20 row added next
            // shows that the one-argument delete removes rows across CRs.
            ds.deletePermissaoDimensaoEmLote("perm.erp", "CR10");
            Assert.Empty(ds.getListAcessoUtilizador("perm.erp", "CR10"));
            ds.insertPermissaoDimensao(new BEPermissaoDimensao { Login = "perm.erp", CentroResponsabilidade = "CR20", Subcentro = "ACD01", DelegadoEm = DateTime.Today });
            ds.deletePermissaoDimensao("perm.erp");
            Assert.Null(ds.getOnePermissaoDimensao("perm.erp"));
        }

        [Fact]
        public void DimensionAccessIsListedForTheBudgetUserProfileByName()
        {
            var ds = new DSPermissaoDimensao();
            // Dimensions are written as CR.Subcentro.
            Assert.Equal(new[] { "CR10.PRJ01", "CR20.ACD01" }, Col(ds.getListAcessoDimensao("gestor.teste"), "Dimensao"));
            Assert.Contains("Gestor Teste", Col(ds.getListPermissaoDimensaoTodosUtilizadores(), "Nome"));
        }

        [Fact]
        public void DimensionIsDelegatedToANewUserListedAndTakenBack()
        {
            var ds = new DSPermissaoDimensao();
            var users = new DSUtilizador();
            users.deleteUtilizador("deleg.erp");
            // The delegation creates the user with the delegating login recorded in DelegadoPor.
            ds.insertDelegacaoDimensoesUtilizador("deleg.erp", "Delegado ERP", "CR20", "ACD01", true, false, false, "gestor.teste");
            Assert.Equal("gestor.teste", users.getOneUtilizador("deleg.erp").DelegadoPor);
            // The second argument lists dimensions separated by "; ". Only deleg.erp holds one of
            // them by delegation from gestor.teste.
            Assert.Equal(new[] { "deleg.erp" }, Col(ds.getDelegacoesDimensoesUtilizador("gestor.teste", "CR20.ACD01; CR10.PRJ02"), "Login"));
            DataTable todas = ds.getDelegacoesPorUtilizador("gestor.teste");
            Assert.Contains("deleg.erp CR20.ACD01", todas.Rows.Cast<DataRow>().Select(r => r["Login"] + " " + r["Delegacao"]));
            // The same listing also holds profile delegations, written as the profile followed by
            // the unit in brackets.
            Assert.Contains("delegado.teste UtilizadorGestaoVerbas (DSI)", todas.Rows.Cast<DataRow>().Select(r => r["Login"] + " " + r["Delegacao"]));
            // The two-argument delete takes a dimension string and removes only that permission.
            ds.deletePermissaoDimensao("deleg.erp", "CR20.ACD01");
            Assert.Empty(ds.getDelegacoesDimensoesUtilizador("gestor.teste", "CR20.ACD01").Rows);
            users.deleteUtilizador("deleg.erp");
        }

        [Fact]
        public void RolesProfilesAndProfileDelegationsOfALoginAreListed()
        {
            var ds = new DSPermissaoDimensao();
            Assert.Equal(new[] { "Diretor" }, Col(ds.getListCargos("gestor.teste"), "DescricaoCargo"));
            Assert.Empty(ds.getListCargos("antigo.teste").Rows);
            Assert.Equal(new[] { "AdministradorUnidade", "UtilizadorGestaoVerbas" }, Col(ds.getListPerfisUtilizador("gestor.teste"), "PerfilID"));
            Assert.Equal(new[] { "delegado.teste" }, Col(ds.getDelegacoesPerfilUtilizador("gestor.teste", "UtilizadorGestaoVerbas"), "Login"));
            // Profile delegations are filtered by unit code and unit type: DSI as DEP has one row,
            // SAS as SERV has none.
            Assert.Equal(1, ds.getDelegacoesPerfilUtilizador_CodigoEntidade("gestor.teste", "UtilizadorGestaoVerbas", "DSI", "DEP").Rows.Count);
            Assert.Empty(ds.getDelegacoesPerfilUtilizador_CodigoEntidade("gestor.teste", "UtilizadorGestaoVerbas", "SAS", "SERV").Rows);
        }

        [Fact]
        public void UnitsALoginMayUseIncludeThoseBelowTheOnesItAdministers()
        {
            var ds = new DSUnidadesPremissao();
            // presidente.teste may use both DSI and EENG, each shown with its parent unit.
            Assert.Equal(new[] { "DSI EENG", "EENG UM" }, ds.getUnidadesPremissao("presidente.teste").Select(u => u.Codigo + " " + u.CodigoUnidadeMae));
            Assert.Equal(new[] { "DSI", "SAS" }, ds.getUnidadesPremissao("gestor.teste").Select(u => u.Codigo));
            Assert.Empty(ds.getUnidadesPremissao("ninguem.erp"));
        }

        [Fact]
        public void AuthorisingOfficersAreSetPerCrAmongThoseHoldingTheRole()
        {
            var ds = new DSCargoAutorizacaoUO();
            Assert.Contains(ds.getCargos(), c => c.Codigo == "PRES" && c.Descricao == "Presidente");
            Assert.Equal(new[] { "presidente.teste" }, Col(ds.getResponsaveis_CargosAutorizacaoUO("CR10", "PRES"), "Login"));
            Assert.Empty(ds.getResponsaveis_CargosAutorizacaoUO("CR20", "PRES").Rows);
            // Leftover assignments of this login to CR10 are removed first, so Single below finds
            // exactly one.
            foreach (var old in ds.getListCargosAutorizacaoUO("CR10").Where(x => x.Login == "presidente.teste")) ds.deleteCargoAutorizacaoUO(old.ID);
            ds.insertCentrosResponsabilidadeCargoAutorizacaoUO(new BECargoAutorizacaoUO { CodigoCR = "CR10", CodigoCargo = "PRES", DescricaoCargo = "Presidente", Login = "presidente.teste", Nome = "Presidente Teste" });
            BECargoAutorizacaoUO o = ds.getListCargosAutorizacaoUO("CR10").Single(x => x.Login == "presidente.teste");
            // The new assignment reads back with the CR's description filled in.
            Assert.Equal("Departamento de Sistemas de Informação", o.DescricaoCR);
            Assert.Contains(o.ID.ToString(), Col(ds.getResponsaveis_CargosAutorizacaoUO_Listagem(), "ID"));
            ds.deleteCargoAutorizacaoUO(o.ID);
            Assert.DoesNotContain(ds.getListCargosAutorizacaoUO("CR10"), x => x.ID == o.ID);

            // The PFA assignments are kept and removed separately from the ones above, and the
            // same cleanup is done first.
            foreach (var old in ds.getListCargosAutorizacaoUO_PFA("CR10").Where(x => x.Login == "gestor.teste")) ds.deleteCargoAutorizacaoUO_PFA(old.ID);
            ds.insertCentrosResponsabilidadeCargoAutorizacaoUO_PFA(new BECargoAutorizacaoUO_PFA { CodigoCR = "CR10", CodigoCargo = "DIR", DescricaoCargo = "Diretor", Login = "gestor.teste", Nome = "Gestor Teste" });
            BECargoAutorizacaoUO_PFA f = ds.getListCargosAutorizacaoUO_PFA("CR10").Single(x => x.Login == "gestor.teste");
            // The logins responsible for CR10 must include this assignment with the person's name.
            Assert.Contains(ds.getLoginsResponsaveisUO_PFA("CR10"), r => r.Login == "gestor.teste" && r.Nome == "Gestor Teste");
            Assert.Contains(f.ID.ToString(), Col(ds.getResponsaveis_CargosAutorizacaoUO_Listagem_PFA(), "ID"));
            ds.deleteCargoAutorizacaoUO_PFA(f.ID);
            Assert.Empty(ds.getLoginsResponsaveisUO_PFA("CR10").Where(r => r.Login == "gestor.teste"));
        }
    }
}
