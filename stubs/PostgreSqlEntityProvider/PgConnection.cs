// Part of the EF4 provider stand-in for PostgreSQL: EF4 asks a store connection for its
// DbProviderFactory to find the provider services, and Npgsql's own factory has none for EF4.
// These thin wrappers answer with PgProviderFactory and hand all work on to Npgsql.
using System.Data;
using System.Data.Common;
using Npgsql;

namespace PostgreSqlEntityProvider
{
    public sealed class PgConnection : DbConnection
    {
        internal readonly NpgsqlConnection Inner;

        public PgConnection(NpgsqlConnection inner)
        {
            Inner = inner;
            Inner.StateChange += (s, e) => OnStateChange(e);
        }

        public override string ConnectionString { get { return Inner.ConnectionString; } set { Inner.ConnectionString = value; } }
        public override int ConnectionTimeout { get { return Inner.ConnectionTimeout; } }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        protected override DbProviderFactory DbProviderFactory { get { return PgProviderFactory.Instance; } }

        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new PgTransaction(this, Inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand()
        {
            return new PgCommand(new NpgsqlCommand()) { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class PgTransaction : DbTransaction
    {
        private readonly PgConnection connection;
        internal readonly NpgsqlTransaction Inner;

        internal PgTransaction(PgConnection connection, NpgsqlTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class PgCommand : DbCommand
    {
        internal readonly NpgsqlCommand Inner;
        private PgConnection connection;
        private PgTransaction transaction;

        public PgCommand(NpgsqlCommand inner) { Inner = inner; }

        public override string CommandText { get { return Inner.CommandText; } set { Inner.CommandText = value; } }
        public override int CommandTimeout { get { return Inner.CommandTimeout; } set { Inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return Inner.CommandType; } set { Inner.CommandType = value; } }
        public override UpdateRowSource UpdatedRowSource { get { return Inner.UpdatedRowSource; } set { Inner.UpdatedRowSource = value; } }
        public override bool DesignTimeVisible { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return Inner.Parameters; } }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (PgConnection)value; Inner.Connection = connection == null ? null : connection.Inner; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (PgTransaction)value; Inner.Transaction = transaction == null ? null : transaction.Inner; }
        }

        protected override DbParameter CreateDbParameter() { return Inner.CreateParameter(); }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return Inner.ExecuteReader(behavior); }

        public override int ExecuteNonQuery() { return Inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return Inner.ExecuteScalar(); }
        public override void Prepare() { Inner.Prepare(); }
        public override void Cancel() { Inner.Cancel(); }

        /// <summary>
        /// Only the command text, the command type and clones of the parameters are copied, so the
        /// new command has no connection, no transaction and the default timeout. A SqlCommand
        /// cloned through ICloneable also carries over its connection, transaction and timeout.
        /// </summary>
        internal PgCommand Clone()
        {
            var copy = new PgCommand(new NpgsqlCommand(Inner.CommandText)) { CommandType = CommandType };
            foreach (NpgsqlParameter p in Inner.Parameters) copy.Inner.Parameters.Add(p.Clone());
            return copy;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
