// Stand-in for an EF4 (System.Data.Entity) provider for PostgreSQL: the DbProviderFactory that EF
// finds by its invariant name in <system.data><DbProviderFactories>, handing out Npgsql's
// connections, commands and parameters, and the provider services as its IServiceProvider.
using System;
using System.Data.Common;
using Npgsql;

namespace PostgreSqlEntityProvider
{
    public sealed class PgProviderFactory : DbProviderFactory, IServiceProvider
    {
        public const string InvariantName = "PostgreSqlEntityProvider";
        public static readonly PgProviderFactory Instance = new PgProviderFactory();

        private PgProviderFactory() { }

        public override DbConnection CreateConnection() { return new PgConnection(new NpgsqlConnection()); }
        public override DbCommand CreateCommand() { return new PgCommand(new NpgsqlCommand()); }
        public override DbParameter CreateParameter() { return new NpgsqlParameter(); }
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() { return new NpgsqlConnectionStringBuilder(); }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(DbProviderServices) ? PgProviderServices.Instance : null;
        }
    }
}
