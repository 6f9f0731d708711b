// Stand-in for Enterprise Library Data's DatabaseProviderFactory: Create(name) gives a Database
// over the connection string of that name in the configuration file, handed on to Npgsql.
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public class DatabaseProviderFactory
    {
        public Database Create(string name)
        {
            return new Database(ConnectionStrings.Get(name));
        }
    }
}
