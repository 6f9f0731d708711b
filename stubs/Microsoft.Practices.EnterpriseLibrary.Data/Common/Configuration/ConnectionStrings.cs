// Stand-in for Enterprise Library's configuration lookup: the connection string named in the
// <connectionStrings> section of the configuration file (providerName "Npgsql").
using System;
using System.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    internal static class ConnectionStrings
    {
        internal static string Get(string name)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null || string.IsNullOrEmpty(settings.ConnectionString))
                throw new InvalidOperationException(
                    "The connection string for the database '" + name + "' does not exist in the configuration.");
            return settings.ConnectionString;
        }
    }
}
