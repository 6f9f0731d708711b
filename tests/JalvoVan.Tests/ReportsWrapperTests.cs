/*
 * Drives ReportsWrapper's payslip report over its service with fixed credentials. Each returned
 * PDF is turned into text with PdfPig and searched for the period line and one line per contract.
 * The last test uses the endpoint constructor and then changes the endpoint, to show that each
 * call uses the current address.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using JalvoVan.ERP.DRH.ServicesWrapper;
using JalvoVan.ERP.DRH.ServicesWrapper.ServiceVencimentos;
using UglyToad.PdfPig;
using Xunit;

namespace JalvoVan.Tests
{
    // Against the DRH reports stand-in (stubs/DrhReportsService), which start.sh starts on 127.0.0.1:8091.
    public class ReportsWrapperTests
    {
        const string User = "drh", Password = "drh";

        static R_ListaContratos Contrato(int n, int nmec, string nome)
        {
            // Builds one contract row from a contract number, an employee number and a name.
            return new R_ListaContratos { NContratok__BackingField = n, NMeck__BackingField = nmec, Nomek__BackingField = nome };
        }

        static string TextOf(byte[] pdf)
        {
            // The pages' text is joined with newlines, so an expected line is found whichever page
            // it lands on.
            using (var document = PdfDocument.Open(pdf))
                return string.Join("\n", document.GetPages().Select(p => p.Text));
        }

        [Fact]
        public void PayslipReportListsTheContractsAndThePeriodAskedFor()
        {
            byte[] pdf = new ReportsWrapper(User, Password).GetReportFichaVencimento(2024, 1, 2024, 3,
                new List<R_ListaContratos> { Contrato(101, 5001, "Ana Conceição"), Contrato(102, 5002, "João Sá") });

            string text = TextOf(pdf);
            // The months are zero-padded as MM/yyyy: start 2024/1 becomes "01/2024".
            Assert.Contains("Período: 01/2024 a 03/2024", text);
            Assert.Contains("Contrato 101   N.º mecanográfico 5001   Ana Conceição", text);
            Assert.Contains("Contrato 102   N.º mecanográfico 5002   João Sá", text);
        }

        [Fact]
        public void PayslipReportOfNoContractsListsNone()
        {
            // The period crosses a year, 11/2023 to 02/2024. With an empty list the report carries
            // no contract line at all.
            string text = TextOf(new ReportsWrapper(User, Password).GetReportFichaVencimento(2023, 11, 2024, 2, new List<R_ListaContratos>()));
            Assert.Contains("Período: 11/2023 a 02/2024", text);
            Assert.DoesNotContain("Contrato", text);
        }

        [Fact]
        public void EndpointConstructorCallsTheEndpointGiven()
        {
            var contratos = new List<R_ListaContratos> { Contrato(7, 70, "Rui") };
            // Here the credentials are set as properties after construction instead of being
            // passed in.
            var wrapper = new ReportsWrapper("http://127.0.0.1:8091/Vencimentos.svc") { UserName = User, Password = Password };
            // The trailing space makes the match exact, so contract 7 is not confused with a
            // longer number starting with 7.
            Assert.Contains("Contrato 7 ", TextOf(wrapper.GetReportFichaVencimento(2024, 5, 2024, 5, contratos)));

            // Changing ServiceEndPoint on the same wrapper affects the next call, and an unknown
            // service path surfaces as a WebException.
            wrapper.ServiceEndPoint = "http://127.0.0.1:8091/Nenhum.svc";
            Assert.Throws<WebException>(() => wrapper.GetReportFichaVencimento(2024, 5, 2024, 5, contratos));
        }
    }
}
