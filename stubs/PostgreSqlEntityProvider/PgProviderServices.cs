// Part of the EF4 provider stand-in for PostgreSQL: the provider services (command definitions
// from command trees, the manifest) and the provider manifest read from ProviderManifest.xml.
using System;
using System.Data;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.Xml;

namespace PostgreSqlEntityProvider
{
    public sealed class PgProviderServices : DbProviderServices
    {
        public static readonly PgProviderServices Instance = new PgProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return new PgCommandDefinition(PgSqlGenerator.CreateCommand(commandTree));
        }

        /// <summary>
        /// The token is always "15" and the connection is never consulted. SqlClient's provider
        /// services instead derive the token from the server version of the connection.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) { return PgProviderManifest.Token; }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) { return PgProviderManifest.Instance; }
    }

    internal sealed class PgCommandDefinition : DbCommandDefinition
    {
        private readonly PgCommand prototype;

        internal PgCommandDefinition(PgCommand prototype) { this.prototype = prototype; }

        public override DbCommand CreateCommand() { return prototype.Clone(); }
    }

    internal sealed class PgProviderManifest : DbXmlEnabledProviderManifest
    {
        internal const string Token = "15";
        internal static readonly PgProviderManifest Instance = new PgProviderManifest();

        private PgProviderManifest() : base(Manifest()) { }

        private static XmlReader Manifest()
        {
            return XmlReader.Create(typeof(PgProviderManifest).Assembly.GetManifestResourceStream("PostgreSqlEntityProvider.ProviderManifest.xml"));
        }

        /// <summary>
        /// Every information type throws here, including the store schema definition and store
        /// mapping that SqlClient's provider manifest returns to tools such as EdmGen.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType)
        {
            throw new ProviderIncompatibleException("PostgreSqlEntityProvider has no " + informationType);
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            return TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind));
        }

        /// <summary>
        /// Facets are dropped, so the store type is chosen by primitive kind alone (every string
        /// becomes text). SqlClient's manifest uses facets such as MaxLength to pick the store
        /// type.
        /// </summary>
        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType[StoreTypeName(edmType)]);
        }

        internal static string StoreTypeName(TypeUsage type)
        {
            switch (((PrimitiveType)type.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Int32: return "int4";
                case PrimitiveTypeKind.Int64: return "int8";
                case PrimitiveTypeKind.Boolean: return "bool";
                case PrimitiveTypeKind.String: return "text";
                case PrimitiveTypeKind.Binary: return "bytea";
                case PrimitiveTypeKind.DateTime: return "timestamp";
                default: throw new NotSupportedException("PostgreSqlEntityProvider: no store type for " + type.EdmType.Name);
            }
        }

        internal static DbType DbTypeOf(TypeUsage type)
        {
            switch (((PrimitiveType)type.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Int32: return DbType.Int32;
                case PrimitiveTypeKind.Int64: return DbType.Int64;
                case PrimitiveTypeKind.Boolean: return DbType.Boolean;
                case PrimitiveTypeKind.String: return DbType.String;
                case PrimitiveTypeKind.Binary: return DbType.Binary;
                case PrimitiveTypeKind.DateTime: return DbType.DateTime;
                default: throw new NotSupportedException("PostgreSqlEntityProvider: no DbType for " + type.EdmType.Name);
            }
        }
    }
}
