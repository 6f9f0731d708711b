// Stand-in for the document-management client's factory: a client for the application and user
// given (the user is kept on what it stores), over the store in Core/ArquivoDocumental.cs.
using JalvoVan.ZalreVanIntegration.Integration;

namespace JalvoVan.ZalreVanIntegration.Core
{
    public class ZalreVanIntegrationFactory
    {
        public IZalreVanIntegration Create(int appId, string login)
        {
            return new ArquivoDocumental(appId, login);
        }
    }
}
