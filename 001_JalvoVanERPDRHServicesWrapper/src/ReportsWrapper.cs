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
        /// Only this constructor sets the credentials; the other leaves both null.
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
            // A new client per call; it is never closed here, and the parameterless constructor
            // reads its endpoint from configuration, not from ServiceEndPoint.
            VencimentosClient client = new VencimentosClient();
            client.ClientCredentials.UserName.UserName = this.UserName;
            client.ClientCredentials.UserName.Password = this.Password;

            // A null listaContratos throws here before any request is sent.
            return client.GetReportFichaVencimento(anoInicio, mesInicio, anoFim, mesFim, listaContratos.ToArray());
        }
    }
}
