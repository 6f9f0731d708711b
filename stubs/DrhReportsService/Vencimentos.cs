// Stand-in for the DRH reports WCF service (contract IVencimentos): renders the payslip report
// ("ficha de vencimento") asked for as a small PDF, from the request itself: the period and, one line
// each, the contracts (number, employee number, name).
using System.Configuration;
using System.IO;
using System.ServiceModel;
using Reporting.PDF.Templates;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Writer;

namespace Reporting.PDF
{
    [ServiceContract(Namespace = "http://tempuri.org/")]
    public interface IVencimentos
    {
        [OperationContract]
        byte[] GetReportFichaVencimento(int anoInicio, int mesInicio, int anoFim, int mesFim, R_ListaContratos[] listaContratos);
    }

    public class Vencimentos : IVencimentos
    {
        public byte[] GetReportFichaVencimento(int anoInicio, int mesInicio, int anoFim, int mesFim, R_ListaContratos[] listaContratos)
        {
            var builder = new PdfDocumentBuilder();
            // A TrueType font (Debian's DejaVu Sans by default) keeps accented names readable.
            var font = builder.AddTrueTypeFont(File.ReadAllBytes(ConfigurationManager.AppSettings["FontFile"]));
            var page = builder.AddPage(PageSize.A4);
            page.AddText("Ficha de vencimento", 14, new PdfPoint(50, 790), font);
            page.AddText(string.Format("Período: {0:00}/{1} a {2:00}/{3}", mesInicio, anoInicio, mesFim, anoFim), 11, new PdfPoint(50, 765), font);

            double y = 735;
            foreach (R_ListaContratos contrato in listaContratos)
            {
                if (y < 50)
                {
                    page = builder.AddPage(PageSize.A4);
                    y = 790;
                }
                page.AddText(string.Format("Contrato {0}   N.º mecanográfico {1}   {2}", contrato.NContrato, contrato.NMec, contrato.Nome), 11, new PdfPoint(50, y), font);
                y -= 18;
            }
            return builder.Build();
        }
    }
}
