// Stand-in for Microsoft.SharePoint.Client.ClientContext of the SharePoint client object model:
// the program only opens one for the host web and disposes it; no SharePoint server is reached.
using System;

namespace Microsoft.SharePoint.Client
{
    public class ClientContext : IDisposable
    {
        public ClientContext(Uri webFullUrl)
        {
            Url = webFullUrl.AbsoluteUri;
        }

        /// <summary>The host web the context was opened for.</summary>
        public string Url { get; private set; }

        public void Dispose()
        {
        }
    }
}
