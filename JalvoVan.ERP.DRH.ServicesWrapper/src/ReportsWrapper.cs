using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using JalvoVan.ERP.DRH.ServicesWrapper.ServiceVencimentos;

namespace JalvoVan.ERP.DRH.ServicesWrapper
{
    public class ReportsWrapper
    {
        public string ServiceEndPoint { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public ReportsWrapper(string ServiceEndPoint)
        {
            this.ServiceEndPoint = ServiceEndPoint;
        }

        /// <summary>
        /// Only this constructor sets the credentials; with the other, set UserName and Password before the call.
        /// </summary>
        public ReportsWrapper(string username, string password)
        {
            this.UserName = username;
            this.Password = password;

        }

        public byte[] GetReportFichaVencimento(int anoInicio,
            int mesInicio,
            int anoFim,
            int mesFim,
            List<R_ListaContratos> listaContratos)
        {
            // A new client per call, closed after it (aborted on failure); the binding comes from
            // configuration, the address from ServiceEndPoint when set.
            VencimentosClient client = this.ServiceEndPoint == null ? new VencimentosClient() : new VencimentosClient("*", this.ServiceEndPoint);
            client.ClientCredentials.UserName.UserName = this.UserName;
            client.ClientCredentials.UserName.Password = this.Password;

            try
            {
                // A null listaContratos throws here before any request is sent.
                byte[] report = client.GetReportFichaVencimento(anoInicio, mesInicio, anoFim, mesFim, listaContratos.ToArray());
                client.Close();
                return report;
            }
            catch
            {
                client.Abort();
                throw;
            }
        }
    }
}
