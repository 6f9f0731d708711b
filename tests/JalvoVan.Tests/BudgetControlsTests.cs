/*
 * Plays the budget view's combos and pickers end to end, the way a browser would. Each test builds
 * a Vista, which signs in once and loads Controlos.aspx, then sends either a callback that returns
 * the rows for typed text or a postback that picks a row or clicks a picker button. Results are
 * read back out of the returned HTML with regular expressions. Rows a test needs are inserted
 * through BudgetDatabase and removed in finally blocks, so a failed assertion still leaves the
 * seed data as it was. Saved entities are checked through DSFornecedor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using JalvoVan.DALVOTRO.GV.Base;
using JalvoVan.DALVOTRO.GV.Base.DS;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;
using static JalvoVan.Tests.BudgetDatabase;

namespace JalvoVan.Tests
{
    /// <summary>
    /// The budget application's searchable combos and client/supplier pickers (005) as the seed user
    /// uses them in the example view web/Views/ControlosOrcamento.ascx, hosted by site/Controlos.aspx
    /// in ASP.NET in the test process (AspNetHost), on the data of database/sifumgv.
    /// </summary>
    public class BudgetControlsTests
    {
        /// <summary>A valid Portuguese NIF no seed holds: 5, seven digits of the clock and the check digit.</summary>
        private static string NovoNif()
        {
            // Ticks / 10000 counts milliseconds, and % 10000000 keeps their last seven digits. D7
            // pads them, so the number always has eight digits before the check digit.
            string n = "5" + (DateTime.Now.Ticks / 10000 % 10000000).ToString("D7");
            // The eight digits are weighted 9 down to 2. For 51234567 the products
            // 45+8+14+18+20+20+18+14 sum to 157, and 157 % 11 is 3.
            int resto = Enumerable.Range(0, 8).Sum(i => (n[i] - '0') * (9 - i)) % 11;
            // A remainder of 0 or 1 gives check digit 0 and any other gives 11 minus it, so
            // 51234567 becomes 512345678.
            return n + (resto < 2 ? 0 : 11 - resto);
        }

        /// <summary>
        /// Each row gives the combo, the text typed, the codes expected for that text in order, and
        /// the code then picked.
        /// </summary>
        [Theory]
        [InlineData("rcBensMoveis", "07.01", "07.01.001 07.01.002", "07.01.002")]
        [InlineData("rcCPV", "monit", "30231300-0", "30231300-0")]
        [InlineData("rcUtilizadores", "teste", "a90001 delegado.teste gestor.teste presidente.teste utilizador.teste", "gestor.teste")]
        [InlineData("rcPaises", "an", "ES FR", "FR")]
        [InlineData("rcCodigosPostais", "4", "4710-057 4800-058", "4800-058")]
        [InlineData("rcClientes", "papel", "10001", "10001")]
        [InlineData("rcFornecedores", "madrid", "10002", "10002")]
        [InlineData("rcCentrosResponsabilidade", "soci", "CR20 CR95", "CR95")]
        [InlineData("rcDimensoes", "cr95", "CR95.FUN95 CR95.PRJ95", "CR95.FUN95")]
        [InlineData("rcCE", "0", "02.01.18 02.01.21 07.01.10", "07.01.10")]
        [InlineData("rcRubricasFacturacao", "encad", "9302 9303", "9303")]
        public void TypingInAComboShowsTheMatchingRowsAndPickingOneSetsItsCode(string combo, string texto, string linhas, string escolha)
        {
            var vista = new Vista();
            // Passing zero rows shown asks for the first batch.
            Assert.Equal(linhas.Split(' '), vista.Escreve(combo, texto, 0));
            // The message reports in bold the number of rows now visible.
            Assert.Contains("<b>" + linhas.Split(' ').Length + "</b>", vista.Mensagem);
            // Asking again once every matching row is shown must add nothing.
            Assert.Empty(vista.Escreve(combo, texto, linhas.Split(' ').Length));
            // Picking posts the page back, and Codigo then reads the code cell the view rendered
            // for that combo.
            vista.Escolhe(combo, escolha);
            Assert.Equal(escolha, vista.Codigo(combo));
        }

        [Fact]
        public void TypingInTheOrderNoteComboShowsTheNotesOfThePortalsYear()
        {
            string ano = DateTime.Today.Year.ToString();
            try
            {
                // Notes go in for this year and for the year before, and only this year's 9901 may
                // match the supplier text.
                Exec("INSERT INTO verbas.TB_NotasEncomenda (Ano, ID, Data, FornecedorNome, NumeroNotaEncomenda) VALUES (@v::int, 9901, now(), 'Papelaria Central, Lda.', 'NE 9901')", ano);
                Exec("INSERT INTO verbas.TB_NotasEncomenda (Ano, ID, Data, FornecedorNome, NumeroNotaEncomenda) VALUES (@v::int - 1, 9902, now(), 'Papelaria Central, Lda.', 'NE 9902')", ano);
                var vista = new Vista();
                Assert.Equal(new[] { "9901" }, vista.Escreve("rcNotasEncomendas", "papel", 0));
                vista.Escolhe("rcNotasEncomendas", "9901");
                Assert.Equal("9901", vista.Codigo("rcNotasEncomendas"));
            }
            finally
            {
                // Ano >= year - 1 keeps the delete to the two years the test inserted into.
                Exec("DELETE FROM verbas.TB_NotasEncomenda WHERE ID IN (9901, 9902) AND Ano >= @v::int - 1", ano);
            }
        }

        [Fact]
        public void RowsComeTenAtATime()
        {
            try
            {
                // Eleven suppliers, codes 990101 to 990111, each named Paginada followed by its
                // code: one more than a batch.
                for (int i = 1; i <= 11; i++)
                    Exec("INSERT INTO giaf.entidades (codigo, nome) VALUES (@v::varchar, 'Paginada ' || @v::varchar)", (990100 + i).ToString());
                var vista = new Vista();
                // The first request returns only the first ten, in code order.
                Assert.Equal(Enumerable.Range(990101, 10).Select(c => c.ToString()), vista.Escreve("rcFornecedores", "paginada", 0));
                Assert.Equal("Número de registos visíveis: <b>10</b>", vista.Mensagem);
                // With ten shown, the next request returns the eleventh alone, and the message
                // then counts all eleven as visible.
                Assert.Equal(new[] { "990111" }, vista.Escreve("rcFornecedores", "paginada", 10));
                Assert.Equal("Número de registos visíveis: <b>11</b>", vista.Mensagem);
                Assert.Empty(vista.Escreve("rcFornecedores", "paginada", 11));
            }
            finally
            {
                // The pattern matches the names the loop gave, however many rows were inserted
                // before a failure.
                Exec("DELETE FROM giaf.entidades WHERE nome LIKE @v", "Paginada %");
            }
        }

        /// <summary>The CR limits the subcentres; the dimension's project names the funder whose headings' classifiers and
        /// then headings the combos offer (the seed's FCT headings budgeted in CR95.PRJ95).</summary>
        [Fact]
        public void SubcentresFollowTheCentreAndClassifiersAndHeadingsTheProjectsFunder()
        {
            var vista = new Vista();
            // Until a centre is picked, the view shows this prompt.
            Assert.Contains("Deverá selecionar um centro de responsabilidade", vista.Html);
            vista.Escolhe("rcCentrosResponsabilidade", "CR95");
            // Empty text lists every subcentre of the picked centre.
            Assert.Equal(new[] { "FUN95", "PRJ95" }, vista.Escreve("rcSubCentro", "", 0));
            vista.Escolhe("rcSubCentro", "PRJ95");
            Assert.Equal("PRJ95", vista.Codigo("rcSubCentro"));
            // Changing the centre clears the subcentre picked under the old one.
            vista.Escolhe("rcCentrosResponsabilidade", "CR20");
            Assert.Equal("", vista.Codigo("rcSubCentro"));

            // Until a dimension is picked, the view shows this prompt.
            Assert.Contains("Apenas para dimensões relativas a projetos!", vista.Html);
            vista.Escolhe("rcDimensoes", "CR95.PRJ95");
            Assert.Equal(new[] { "02.01.21", "07.01.10" }, vista.Escreve("rcCE", "", 0));
            Assert.Contains("Deverá selecionar um classificador económico!", vista.Html);
            vista.Escolhe("rcCE", "02.01.21");
            // Headings are limited to the picked classifier, and typed text narrows them further,
            // so miss keeps only heading 2.
            Assert.Equal(new[] { "2", "3" }, vista.Escreve("rcREF", "", 0));
            Assert.Equal(new[] { "2" }, vista.Escreve("rcREF", "miss", 0));
            vista.Escolhe("rcREF", "2");
            Assert.Equal("2", vista.Codigo("rcREF"));
        }

        [Fact]
        public void DimensionGivenNoCodesHoldsNoCode()
        {
            var rc = new DALVOTRO_rcDimensoes();
            // setData joins the centre and subcentre codes with a dot, and with both empty the
            // code is empty, not a lone dot.
            rc.setData("CR95", "PRJ95", "Instituto", "Projeto");
            Assert.Equal("CR95.PRJ95", rc.Codigo);
            rc.setData("", "", null, null);
            Assert.Equal("", rc.Codigo);
        }

        [Theory]
        [InlineData("selClientes", "Cliente")]
        [InlineData("selFornecedores", "Fornecedor")]
        public void PickerSelectsAnEntityAndShowsItsAddress(string picker, string rotulo)
        {
            var vista = new Vista();
            // Campo finds the combo by the label shown before it, so the test does not depend on
            // the generated field name.
            string combo = vista.Campo(picker, rotulo);
            Assert.Equal(new[] { "10001" }, vista.Escreve(combo, "papel", 0));
            vista.Escolhe(combo, "10001");
            Assert.Equal("10001", vista.Selecionado(picker));
            Assert.Equal("Rua do Souto, 10", vista.Valor(picker, "Morada"));
            Assert.Equal("4710-057", vista.Valor(picker, "Código Postal"));
            Assert.Equal("Braga", vista.Valor(picker, "Localidade"));
            Assert.Equal("Portugal", vista.Valor(picker, "País"));
            // Once an entity is selected, the picker offers the change-address button.
            Assert.NotNull(vista.Botao(picker, "Alterar Morada"));
        }

        [Theory]
        [InlineData("selClientes")]
        [InlineData("selFornecedores")]
        public void PickerAddsAnEntityWithItsAddressAndSelectsIt(string picker)
        {
            // Ticks make the name unique to this run, and the cleanup finds the row by it.
            string nome = "Nova " + picker + " " + DateTime.Now.Ticks, nif = NovoNif();
            try
            {
                var vista = new Vista();
                vista.Clica(picker, "Adicionar novo");
                // Opening the panel shows its postal-code combo, whose empty search lists the
                // three seed codes.
                Assert.Equal(new[] { "1000-001", "4710-057", "4800-058" }, vista.Escreve(vista.Campo(picker, "Código Postal", true), "", 0));
                vista.Preenche(picker, nome, nif, "Rua Nova, 1", "Guimarães", "4800-058", "ok@exemplo.pt");
                vista.Clica(picker, "Guardar");

                // The new row is found by its unique name, and Single fails if the save made none
                // or more than one.
                var novo = new DSFornecedor().getListFornecedoresBE(nome, 10).Single();
                // PAISNIF PT comes from the NIF country that Preenche sets whenever it is given a
                // name.
                Assert.Equal(new object[] { nif, "PT", "Rua Nova, 1", "Guimarães", "4800-058", "ok@exemplo.pt" },
                    new object[] { novo.NIF, novo.PAISNIF, novo.MORADA, novo.LOCALIDADE, novo.CODIGOPOSTAL, novo.EMAIL });
                Assert.Equal(novo.CODIGO, vista.Selecionado(picker));
                // The saved entity is both what the view shows as selected and the value held in
                // the picker's combo.
                Assert.Equal(novo.CODIGO, vista.ValorDoCombo(picker));
                Assert.Equal("Rua Nova, 1", vista.Valor(picker, "Morada"));
            }
            finally
            {
                // Log rows keyed by the new entity's code go first, while the entity still exists
                // to give that code.
                Exec("DELETE FROM logging.Logs WHERE Chave IN (SELECT 'CodigoGIAF=' || codigo FROM giaf.entidades WHERE nome = @v)", nome);
                Exec("DELETE FROM giaf.entidades WHERE nome = @v", nome);
            }
        }

        /// <summary>The entity has neither NIF country nor nationality, which this mode does not let the user give; its wrong
        /// e-mail only the client picker lets the user change; its second phone stays.</summary>
        [Theory]
        [InlineData("selClientes", "Cliente")]
        [InlineData("selFornecedores", "Fornecedor")]
        public void PickerChangesTheAddressOfTheSelectedEntity(string picker, string rotulo)
        {
            try
            {
                Exec("INSERT INTO giaf.entidades (codigo, nome, morada, localidade, codigo_postal, pais_morada, email, telefone_2) VALUES (@v, 'Morada Antiga', 'Rua Velha, 2', 'Lisboa', '1000-001', 'PT', 'sem-arroba', '253000000')", "990201");
                var vista = new Vista();
                string combo = vista.Campo(picker, rotulo);
                vista.Escreve(combo, "990201", 0);
                vista.Escolhe(combo, "990201");
                vista.Clica(picker, "Alterar Morada");
                Assert.Equal("Morada Antiga", vista.Valor(picker, "Nome", true));
                // In change mode the name is shown but disabled, so Formulario leaves it out of
                // the post.
                Assert.Contains("disabled", vista.Entrada(picker, "Nome"));
                // A null name keeps Preenche from setting nationality and NIF country, and the
                // supplier picker gets no e-mail.
                vista.Preenche(picker, null, null, "Avenida Central, 3", "Braga", "4710-057", picker == "selClientes" ? "novo@exemplo.pt" : null);
                vista.Clica(picker, "Guardar");

                var alterado = new DSFornecedor().getOneFornecedor("990201");
                // The second phone is read straight from the table to show the save left it as
                // inserted.
                Assert.Equal(new[] { "Avenida Central, 3", "Braga", "4710-057", "253000000" }, new[] { alterado.MORADA, alterado.LOCALIDADE, alterado.CODIGOPOSTAL,
                    (string)Scalar("SELECT telefone_2 FROM giaf.entidades WHERE codigo = @v", "990201") });
                Assert.Equal("Avenida Central, 3", vista.Valor(picker, "Morada"));
                Assert.Equal("990201", vista.Selecionado(picker));
            }
            finally
            {
                // As above, the logs keyed by the entity's code go before the entity itself.
                Exec("DELETE FROM logging.Logs WHERE Chave = 'CodigoGIAF=' || @v", "990201");
                Exec("DELETE FROM giaf.entidades WHERE codigo = @v", "990201");
            }
        }

        /// <summary>Opening the panel empties the picker; Cancel leaves it so, selected by the user or given by the page.</summary>
        [Theory]
        [InlineData("selClientes", "Alterar Morada")]
        [InlineData("selClientes", "Adicionar novo")]
        [InlineData("selFornecedores", "Alterar Morada")]
        [InlineData("selFornecedores", "Adicionar novo")]
        public void CancellingThePanelLeavesNoEntitySelected(string picker, string botao)
        {
            // For Alterar Morada the test selects the entity by hand. For Adicionar novo the page
            // gives it through the query, by client code or by supplier NIF, and both name entity
            // 10001.
            var vista = new Vista(botao == "Alterar Morada" ? "" : picker == "selClientes" ? "cliente=10001" : "nif=503504564");
            if (botao == "Alterar Morada")
            {
                string combo = vista.Campo(picker, picker == "selClientes" ? "Cliente" : "Fornecedor");
                vista.Escreve(combo, "papel", 0);
                vista.Escolhe(combo, "10001");
            }
            Assert.Equal("10001", vista.Selecionado(picker));
            vista.Clica(picker, botao);
            vista.Clica(picker, "Cancelar");
            Assert.Equal("", vista.Selecionado(picker));
        }

        [Theory]
        [InlineData("selClientes")]
        [InlineData("selFornecedores")]
        public void PickerRefusesAWrongEmailOrPortugueseNif(string picker)
        {
            string nome = "Recusada " + picker + " " + DateTime.Now.Ticks;
            try
            {
                var vista = new Vista();
                vista.Clica(picker, "Adicionar novo");
                // The second address in the list lacks an @, so the whole field is refused.
                vista.Preenche(picker, nome, NovoNif(), "Rua Nova, 1", "Guimarães", "4800-058", "ok@exemplo;sem-arroba");
                vista.Clica(picker, "Guardar");
                // The panel stays open: its save button is still rendered and the page calls
                // addModal again.
                Assert.Contains("Guardar", vista.Html);
                Assert.Contains("border:1px solid #ff0000", vista.Entrada(picker, "Email"));
                Assert.Contains("addModal();", vista.Html);
                Assert.Empty(new DSFornecedor().getListFornecedoresBE(nome, 10));

                // 123456780 has a wrong check digit: its weighted sum of 156 leaves remainder 2,
                // which calls for 9, not 0.
                vista.Preenche(picker, nome, "123456780", "Rua Nova, 1", "Guimarães", "4800-058", "ok@exemplo.pt");
                vista.Clica(picker, "Guardar");
                // Each refusal marks the wrong input with a red border and writes no row.
                Assert.Contains("border:1px solid #ff0000", vista.Entrada(picker, "NIF"));
                Assert.Empty(new DSFornecedor().getListFornecedoresBE(nome, 10));
            }
            finally
            {
                Exec("DELETE FROM giaf.entidades WHERE nome = @v", nome);
            }
        }

        /// <summary>The page gives the client picker a client by code, the supplier picker a supplier by NIF alone.</summary>
        [Theory]
        [InlineData("selClientes", "cliente=10001")]
        [InlineData("selFornecedores", "nif=503504564")]
        public void PageGivesThePickerAnEntity(string picker, string entidade)
        {
            // Both the code and the NIF name seed entity 10001, so the same checks serve both
            // pickers.
            var vista = new Vista(entidade);
            Assert.Equal("10001", vista.Selecionado(picker));
            Assert.Equal("10001", vista.ValorDoCombo(picker));
            Assert.Equal("Rua do Souto, 10", vista.Valor(picker, "Morada"));
        }

        /// <summary>The example view as the signed-in seed user has it in the browser, and what the user does on it.</summary>
        private class Vista
        {
            private const string Pagina = "Controlos.aspx";
            /// <summary>
            /// Shared by every Vista in the run, so the seed user signs in through Login.aspx only
            /// once, on first use.
            /// </summary>
            private static readonly Lazy<string> cookie = new Lazy<string>(() =>
            {
                Dictionary<string, string> form = AspNetHost.Instance.Send("Login.aspx", "", null).PostBack("enter");
                form.Remove("__EVENTTARGET");
                form["user"] = Database.Login;
                form["password"] = "teste";
                form["enter"] = "Entrar";
                return AspNetHost.Instance.Send("Login.aspx", "", form).Cookie;
            });
            /// <summary>
            /// The view and portal parameters plus the optional extra one, sent with every request
            /// this Vista makes.
            /// </summary>
            private readonly string query;

            public Vista(string extra = "")
            {
                query = "view=CONTROLOS_ORCAMENTO&SPHostUrl=http%3a%2f%2f127.0.0.1%2fsites%2fportal&SenderId=1" + (extra == "" ? "" : "&" + extra);
                // The first request carries no form, and its HTML is what later posts are built
                // from.
                Html = Envia(null);
            }

            /// <summary>
            /// HTML of the last full page. Callbacks from Escreve leave it as it was, so later
            /// posts still build on that page.
            /// </summary>
            public string Html { get; private set; }
            /// <summary>The message under the rows of the last request.</summary>
            public string Mensagem { get; private set; }

            private string Envia(Dictionary<string, string> form)
            {
                HostResponse r = AspNetHost.Instance.Send(Pagina, query, form, cookie.Value);
                // On any status but 200, the failure message is the decoded text that follows
                // exceptionMessage"> in the body.
                Assert.True(r.Status == 200, WebUtility.HtmlDecode(Regex.Match(r.Body, "exceptionMessage\">([^<]*)").Groups[1].Value));
                return r.Body;
            }

            /// <summary>
            /// Values Preenche sets for the next post only, since Formulario empties them after
            /// use.
            /// </summary>
            private Dictionary<string, string> preenchidos = new Dictionary<string, string>();

            /// <summary>What the browser posts: the page's enabled inputs, with the fields filled and the changes given.</summary>
            private Dictionary<string, string> Formulario(Dictionary<string, string> alteracoes)
            {
                var form = new Dictionary<string, string>();
                // Only input tags are read, each giving its name and HTML-decoded value, and a tag
                // with no name is skipped.
                foreach (Match m in Regex.Matches(Html, "<input ([^>]*)>"))
                {
                    Match nome = Regex.Match(m.Groups[1].Value, "name=\"([^\"]*)\""), valor = Regex.Match(m.Groups[1].Value, "value=\"([^\"]*)\"");
                    // A tag with disabled anywhere in it is left out, as a browser leaves out a
                    // disabled input.
                    if (nome.Success && !m.Value.Contains("disabled"))
                        form[nome.Groups[1].Value] = WebUtility.HtmlDecode(valor.Groups[1].Value);
                }
                // Filled values go in first and the changes after, so a change wins on the same
                // key.
                foreach (var a in preenchidos.Concat(alteracoes))
                    form[a.Key] = a.Value;
                preenchidos = new Dictionary<string, string>();
                return form;
            }

            private static string Nome(string combo)
            {
                // Names taken from the markup already hold their full form with $, while bare
                // combo ids get the view's prefix.
                return combo.Contains("$") ? combo : "_v1_1$" + combo;
            }

            /// <summary>The codes of the rows the combo adds for the text typed when it shows that many.</summary>
            public string[] Escreve(string combo, string texto, int mostradas)
            {
                // The callback parameter is the count already shown, a bar, then the text, as in
                // 10|paginada.
                string r = Envia(Formulario(new Dictionary<string, string> { { "__CALLBACKID", Nome(combo) }, { "__CALLBACKPARAM", mostradas + "|" + texto } }));
                // The payload starts after the answer's first bar, and Unescape undoes the JSON
                // escaping so the patterns see plain quotes.
                string json = Regex.Unescape(r.Substring(r.IndexOf('|') + 1));
                Mensagem = Regex.Match(json, "\"Message\":\"(.*?)\",\"Html\"").Groups[1].Value;
                // Row codes come from each rcbItem's data-value, in the order they were rendered.
                return Regex.Matches(json, "class=\"rcbItem\" data-value=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            }

            /// <summary>The row of that code picked in the combo, which posts the page back.</summary>
            public void Escolhe(string combo, string codigo)
            {
                // The combo is the event target and its _value field carries the picked code, as a
                // pick in the browser would post.
                Html = Envia(Formulario(new Dictionary<string, string> { { "__EVENTTARGET", Nome(combo) }, { "__EVENTARGUMENT", "" }, { Nome(combo) + "_value", codigo } }));
            }

            public string Codigo(string combo)
            {
                // Singleline lets .*? cross lines to the first codigo cell after the combo's
                // element, and the result is empty with no match.
                return WebUtility.HtmlDecode(Regex.Match(Html, "id=\"_v1_1_" + combo + "\".*?<td class=\"codigo\">([^<]*)</td>", RegexOptions.Singleline).Groups[1].Value);
            }

            /// <summary>The markup of the picker, or of its add/change panel.</summary>
            private string Parte(string picker, bool painel)
            {
                // The picker runs from its div to its selecionado paragraph, and the panel is the
                // part from CssPnlModalUC on.
                string p = Regex.Match(Html, "<div id=\"_v1_1_" + picker + "\".*?<p class=\"selecionado\">", RegexOptions.Singleline).Value;
                return painel ? p.Substring(p.IndexOf("CssPnlModalUC")) : p;
            }

            /// <summary>What the view shows as the picker's entity (its Cliente or Fornecedor).</summary>
            public string Selecionado(string picker)
            {
                // The entity is the text after the first colon and space in that paragraph, and is
                // empty when nothing follows.
                return Regex.Match(Html, "<div id=\"_v1_1_" + picker + "\".*?<p class=\"selecionado\">[^:]*: ([^<]*)</p>", RegexOptions.Singleline).Groups[1].Value;
            }

            /// <summary>The name of the field after that label.</summary>
            public string Campo(string picker, string rotulo, bool painel = false)
            {
                // The label may follow one whitespace character, and the first name attribute
                // after its span is returned.
                return Regex.Match(Parte(picker, painel), ">\\s?" + Regex.Escape(rotulo) + "</span>.*?name=\"([^\"]*)\"", RegexOptions.Singleline).Groups[1].Value;
            }

            /// <summary>The markup of the add/change panel's input after that label.</summary>
            public string Entrada(string picker, string rotulo)
            {
                // The name is found in the panel, then the input with that name is matched
                // anywhere in the page.
                return Regex.Match(Html, "<input[^>]*name=\"" + Regex.Escape(Campo(picker, rotulo, true)) + "\"[^>]*>").Value;
            }

            public string Valor(string picker, string rotulo, bool painel = false)
            {
                // Takes the first input after the label and returns its decoded value, or empty if
                // there is none.
                Match m = Regex.Match(Parte(picker, painel), ">\\s?" + Regex.Escape(rotulo) + "</span>.*?(<input[^>]*>)", RegexOptions.Singleline);
                return WebUtility.HtmlDecode(Regex.Match(m.Groups[1].Value, "value=\"([^\"]*)\"").Groups[1].Value);
            }

            public string ValorDoCombo(string picker)
            {
                // The hidden rcbValue input holds the combo's selected value.
                return Regex.Match(Parte(picker, false), "class=\"rcbValue\" name=\"[^\"]*\" value=\"([^\"]*)\"").Groups[1].Value;
            }

            /// <summary>The name of the picker's button of that title or text, null when it is not shown.</summary>
            public string Botao(string picker, string rotulo)
            {
                // A button matches either by its title attribute or by its text, which may follow
                // an empty icon span and a space.
                Match m = Regex.Match(Parte(picker, false), "<button type=\"button\" name=\"([^\"]*)\"[^>]*(title=\"" + rotulo + "\"[^>]*>|>(<span[^>]*></span> )?" + rotulo + "</button>)");
                return m.Success ? m.Groups[1].Value : null;
            }

            public void Clica(string picker, string rotulo)
            {
                // The button's name becomes the event target, posting the page back as a click on
                // it.
                Html = Envia(Formulario(new Dictionary<string, string> { { "__EVENTTARGET", Botao(picker, rotulo) }, { "__EVENTARGUMENT", "" } }));
            }

            /// <summary>Fills the add/change panel for the next click: a name (and with it Portugal as nationality and
            /// country of the NIF, and a legal nature), NIF, address, place, postal code and e-mail; null leaves a field.</summary>
            public void Preenche(string picker, string nome, string nif, string morada, string localidade, string codigoPostal, string email)
            {
                preenchidos = new Dictionary<string, string>();
                Action<string, string> poe = (rotulo, valor) => { if (valor != null) preenchidos[Campo(picker, rotulo, true)] = valor; };
                poe("Nome", nome);
                poe("NIF", nif);
                poe("Morada", morada);
                poe("Localidade", localidade);
                poe("Email", email);
                poe("Código Postal", codigoPostal);
                // The postal code is a combo, so its _value field gets the code as well as the
                // text.
                if (codigoPostal != null)
                    preenchidos[Campo(picker, "Código Postal", true) + "_value"] = codigoPostal;
                // Without a name, the fields below are left as the page gives them.
                if (nome == null)
                    return;
                foreach (string pais in new[] { "Nacionalidade", "País NIF" })
                {
                    preenchidos[Campo(picker, pais, true)] = "Portugal";
                    preenchidos[Campo(picker, pais, true) + "_value"] = "PT";
                }
                // Only the value field of the legal-nature combo is set.
                preenchidos[Campo(picker, "Natureza Jurídica.", true) + "_value"] = "2";
            }
        }
    }
}
