// Stand-in for Enterprise Library Data's Database (SqlDatabase in the original): the members that
// 005 calls, handing on to Npgsql. Stored procedures are PostgreSQL functions of the same name
// (see Sql/SqlText.cs for how names resolve): values given by position are bound in the function's
// declared order, each cast to its declared type; a command's named parameters are bound by name.
// A procedure's OUTPUT parameter is an INOUT (or OUT) parameter of the function, read back from
// the row the function returns. SQL text keeps SQL Server's bracket quoting, dropped at run time.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Common;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using Npgsql;
using NpgsqlTypes;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// Enterprise Library's Database is an abstract class with a protected constructor that also
    /// takes a DbProviderFactory, and a provider-specific subclass is what gets built; this stub is
    /// a concrete class whose internal constructor takes the connection string alone.
    /// </summary>
    public class Database
    {
        private readonly string connectionString;

        internal Database(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public DbConnection CreateConnection()
        {
            return new NpgsqlConnection(connectionString);
        }

        public DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            return new NpgsqlCommand(storedProcedureName) { CommandType = CommandType.StoredProcedure };
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            return new NpgsqlCommand(query) { CommandType = CommandType.Text };
        }

        /// <summary>
        /// In Enterprise Library the value goes onto the parameter unchanged, and SqlClient
        /// converts it only when the command runs; here ToDbValue converts it at once, so a value
        /// that cannot become the DbType's type, such as the text "abc" with DbType.Int32, throws
        /// FormatException from this call.
        /// </summary>
        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            command.Parameters.Add(new NpgsqlParameter { ParameterName = name, DbType = dbType, Value = ToDbValue(value, dbType) });
        }

        /// <summary>The last argument is the parameter's size, as in Enterprise Library.</summary>
        public void AddOutParameter(DbCommand command, string name, DbType dbType, int size)
        {
            command.Parameters.Add(new NpgsqlParameter { ParameterName = name, DbType = dbType, Size = size, Direction = ParameterDirection.Output, Value = DBNull.Value });
        }

        /// <summary>
        /// SqlDatabase looks the name up with "@" put in front when it is missing, and SqlClient
        /// throws IndexOutOfRangeException for a name the command lacks; here names are compared
        /// after SqlText.TrimName, ignoring case, and a missing one throws ArgumentException.
        /// </summary>
        public object GetParameterValue(DbCommand command, string name)
        {
            return FindParameter(command, name).Value;
        }

        public IEnumerable<T> ExecuteSprocAccessor<T>(string procedureName, params object[] parameterValues) where T : new()
        {
            return Run(Positional(procedureName, parameterValues), null, cmd => ReadAll<T>(cmd));
        }

        public DataAccessor<T> CreateSqlStringAccessor<T>(string sqlString, IParameterMapper parameterMapper) where T : new()
        {
            return new DataAccessor<T>(this, sqlString, parameterMapper);
        }

        public IEnumerable<T> ExecuteSqlStringAccessor<T>(string sqlString) where T : new()
        {
            return new DataAccessor<T>(this, sqlString, null).Execute();
        }

        internal List<T> ReadAll<T>(DbCommand command) where T : new()
        {
            return Run(Prepare(command), null, cmd => ReadAll<T>(cmd));
        }

        public int ExecuteNonQuery(string storedProcedureName, params object[] parameterValues)
        {
            return Run(Positional(storedProcedureName, parameterValues), null, cmd => NonQuery(cmd, null));
        }

        public int ExecuteNonQuery(DbTransaction transaction, string storedProcedureName, params object[] parameterValues)
        {
            return Run(Positional(storedProcedureName, parameterValues), transaction, cmd => NonQuery(cmd, null));
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            return Run(Prepare(command), null, cmd => NonQuery(cmd, command));
        }

        public int ExecuteNonQuery(DbCommand command, DbTransaction transaction)
        {
            return Run(Prepare(command), transaction, cmd => NonQuery(cmd, command));
        }

        public DataSet ExecuteDataSet(string storedProcedureName, params object[] parameterValues)
        {
            return Run(Positional(storedProcedureName, parameterValues), null, Fill);
        }

        public DataSet ExecuteDataSet(DbTransaction transaction, string storedProcedureName, params object[] parameterValues)
        {
            return Run(Positional(storedProcedureName, parameterValues), transaction, Fill);
        }

        public DataSet ExecuteDataSet(DbCommand command)
        {
            return Run(Prepare(command), null, Fill);
        }

        public object ExecuteScalar(string storedProcedureName, params object[] parameterValues)
        {
            return Run(Positional(storedProcedureName, parameterValues), null, cmd => cmd.ExecuteScalar());
        }

        public object ExecuteScalar(DbTransaction transaction, string storedProcedureName, params object[] parameterValues)
        {
            return Run(Positional(storedProcedureName, parameterValues), transaction, cmd => cmd.ExecuteScalar());
        }

        /// <summary>
        /// Output parameters added with AddOutParameter keep their DBNull after this call, and
        /// after the other ExecuteScalar, ExecuteDataSet and ExecuteReader overloads that take a
        /// command, because only the NonQuery path copies values back; in Enterprise Library,
        /// SqlClient fills them on the caller's own command.
        /// </summary>
        public object ExecuteScalar(DbCommand command)
        {
            return Run(Prepare(command), null, cmd => cmd.ExecuteScalar());
        }

        public object ExecuteScalar(DbCommand command, DbTransaction transaction)
        {
            return Run(Prepare(command), transaction, cmd => cmd.ExecuteScalar());
        }

        public IDataReader ExecuteReader(string storedProcedureName, params object[] parameterValues)
        {
            return Reader(Positional(storedProcedureName, parameterValues), null);
        }

        public IDataReader ExecuteReader(DbTransaction transaction, string storedProcedureName, params object[] parameterValues)
        {
            return Reader(Positional(storedProcedureName, parameterValues), transaction);
        }

        public IDataReader ExecuteReader(DbCommand command, DbTransaction transaction)
        {
            return Reader(Prepare(command), transaction);
        }

        // A call by position: one value for each IN/INOUT parameter of the function, in order.
        private NpgsqlCommand Positional(string routine, object[] values)
        {
            values = values ?? new object[] { null };
            Routine r = RoutineCatalog.ForValues(connectionString, routine, values.Length);
            var cmd = new NpgsqlCommand();
            var args = new List<string>();
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.Add(new NpgsqlParameter("p" + i, ToDbValue(values[i], null)));
                args.Add("@p" + i + "::" + r.Inputs[i].TypeName);
            }
            cmd.CommandText = "SELECT * FROM " + r.QualifiedName + "(" + string.Join(", ", args) + ")";
            return cmd;
        }

        // The caller's command made ready to run: a stored procedure becomes a call of the function
        // by parameter name, and SQL text loses its bracket quoting.
        private NpgsqlCommand Prepare(DbCommand command)
        {
            var cmd = new NpgsqlCommand();
            var parameters = command.Parameters.Cast<NpgsqlParameter>().ToList();
            if (command.CommandType != CommandType.StoredProcedure)
            {
                cmd.CommandText = SqlText.FromSqlServer(command.CommandText);
                foreach (NpgsqlParameter p in parameters)
                {
                    // A parameter whose Value is null is sent as NULL here, and likewise in the
                    // stored-procedure binding below, whereas SqlClient sends no value for it and
                    // SQL Server then reports the parameter as not supplied; AddInParameter has
                    // already turned null into DBNull.
                    var copy = new NpgsqlParameter(SqlText.TrimName(p.ParameterName), p.Value ?? DBNull.Value);
                    // SQL Server turns text into the type the statement needs; PostgreSQL does so
                    // for a value of unknown type.
                    if (p.Value is string) copy.NpgsqlDbType = NpgsqlDbType.Unknown;
                    cmd.Parameters.Add(copy);
                }
                return cmd;
            }
            var inputs = parameters.Where(p => p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput).ToList();
            Routine r = RoutineCatalog.ForNames(connectionString, command.CommandText, inputs.Select(p => SqlText.TrimName(p.ParameterName)).ToList());
            var args = new List<string>();
            foreach (RoutineArgument a in r.Inputs)
            {
                NpgsqlParameter given = parameters.FirstOrDefault(p => string.Equals(SqlText.TrimName(p.ParameterName), a.Name, StringComparison.OrdinalIgnoreCase));
                if (given == null) continue;
                string placeholder = "NULL";
                if (given.Direction != ParameterDirection.Output)
                {
                    placeholder = "@p" + cmd.Parameters.Count;
                    cmd.Parameters.Add(new NpgsqlParameter(placeholder.Substring(1), given.Value ?? DBNull.Value));
                }
                args.Add(SqlText.Quote(a.Name) + " => " + placeholder + "::" + a.TypeName);
            }
            cmd.CommandText = "SELECT * FROM " + r.QualifiedName + "(" + string.Join(", ", args) + ")";
            return cmd;
        }

        private T Run<T>(NpgsqlCommand cmd, DbTransaction transaction, Func<NpgsqlCommand, T> work)
        {
            using (cmd)
            {
                if (transaction != null)
                {
                    cmd.Connection = (NpgsqlConnection)transaction.Connection;
                    cmd.Transaction = (NpgsqlTransaction)transaction;
                    return work(cmd);
                }
                using (var conn = new NpgsqlConnection(connectionString))
                {
                    conn.Open();
                    cmd.Connection = conn;
                    return work(cmd);
                }
            }
        }

        private IDataReader Reader(NpgsqlCommand cmd, DbTransaction transaction)
        {
            if (transaction != null)
            {
                cmd.Connection = (NpgsqlConnection)transaction.Connection;
                cmd.Transaction = (NpgsqlTransaction)transaction;
                return cmd.ExecuteReader();
            }
            var conn = new NpgsqlConnection(connectionString);
            conn.Open();
            cmd.Connection = conn;
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }

        // Runs the command; the caller's output parameters take their values from the first row.
        private static int NonQuery(NpgsqlCommand cmd, DbCommand caller)
        {
            using (NpgsqlDataReader r = cmd.ExecuteReader())
            {
                if (caller != null)
                {
                    bool hasRow = r.Read();
                    foreach (DbParameter p in caller.Parameters)
                    {
                        if (p.Direction == ParameterDirection.Input) continue;
                        int i = hasRow ? Ordinal(r, SqlText.TrimName(p.ParameterName)) : -1;
                        p.Value = i < 0 ? DBNull.Value : r.GetValue(i);
                    }
                }
                while (r.NextResult()) { }
                r.Close();
                return r.RecordsAffected;
            }
        }

        // A function that returns refcursors stands for a procedure with several result sets: each
        // cursor it opened becomes a table, in order. Cursors last until their transaction ends, so a
        // call outside one gets its own.
        private static DataSet Fill(NpgsqlCommand cmd)
        {
            var ds = new DataSet();
            NpgsqlTransaction own = cmd.Transaction == null ? cmd.Connection.BeginTransaction() : null;
            cmd.Transaction = cmd.Transaction ?? own;
            using (var adapter = new NpgsqlDataAdapter(cmd))
                adapter.Fill(ds);
            DataTable first = ds.Tables.Count == 1 && ds.Tables[0].Columns.Count == 1 && ds.Tables[0].Rows.Count > 0 ? ds.Tables[0] : null;
            if (first != null && first.Columns[0].DataType == typeof(string))
            {
                string[] names = first.Rows.Cast<DataRow>().Select(r => r[0] as string).ToArray();
                using (var open = new NpgsqlCommand("SELECT count(*) FROM pg_cursors WHERE name = ANY(@names)", cmd.Connection, cmd.Transaction))
                {
                    open.Parameters.AddWithValue("names", names);
                    if ((long)open.ExecuteScalar() == names.Length)
                    {
                        ds = new DataSet();
                        for (int i = 0; i < names.Length; i++)
                            using (var fetch = new NpgsqlDataAdapter(new NpgsqlCommand("FETCH ALL IN " + SqlText.Quote(names[i]), cmd.Connection, cmd.Transaction)))
                                fetch.Fill(ds, i == 0 ? "Table" : "Table" + i);
                    }
                }
            }
            own?.Commit();
            return ds;
        }

        private static List<T> ReadAll<T>(NpgsqlCommand cmd) where T : new()
        {
            var mapper = MapBuilder<T>.BuildAllProperties();
            var list = new List<T>();
            using (NpgsqlDataReader r = cmd.ExecuteReader())
                while (r.Read())
                    list.Add(mapper.MapRow(r));
            return list;
        }

        internal static int Ordinal(IDataRecord record, string name)
        {
            for (int i = 0; i < record.FieldCount; i++)
                if (string.Equals(record.GetName(i), name, StringComparison.OrdinalIgnoreCase))
                    return i;
            return -1;
        }

        private static DbParameter FindParameter(DbCommand command, string name)
        {
            foreach (DbParameter p in command.Parameters)
                if (string.Equals(SqlText.TrimName(p.ParameterName), SqlText.TrimName(name), StringComparison.OrdinalIgnoreCase))
                    return p;
            throw new ArgumentException("The command has no parameter named " + name + ".");
        }

        // Null becomes DBNull; an enum goes as its underlying integer, as SqlClient sends it; with a
        // DbType the value is converted to that type, as SqlClient converts it.
        private static object ToDbValue(object value, DbType? dbType)
        {
            if (value == null || value is DBNull) return DBNull.Value;
            if (value is Enum) value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
            Type target = dbType.HasValue ? ClrType(dbType.Value) : null;
            if (target != null && !target.IsInstanceOfType(value) && value is IConvertible)
                value = Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
            return value;
        }

        private static Type ClrType(DbType dbType)
        {
            switch (dbType)
            {
                case DbType.String: case DbType.AnsiString: case DbType.StringFixedLength: case DbType.AnsiStringFixedLength: return typeof(string);
                case DbType.Int16: return typeof(short);
                case DbType.Int32: return typeof(int);
                case DbType.Int64: return typeof(long);
                case DbType.Byte: return typeof(byte);
                case DbType.Boolean: return typeof(bool);
                case DbType.Decimal: case DbType.Currency: return typeof(decimal);
                case DbType.Double: return typeof(double);
                case DbType.Single: return typeof(float);
                case DbType.Date: case DbType.DateTime: case DbType.DateTime2: return typeof(DateTime);
                default: return null;
            }
        }
    }
}
