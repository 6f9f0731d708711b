// Stand-in for Enterprise Library Data's accessors and mappers: IRowMapper, MapBuilder
// (BuildAllProperties), IParameterMapper and DataAccessor. A row maps to every public settable
// property of T by column name, without regard to case; a column missing from the row is an error,
// a database null gives the property's default, other values go through Convert.ChangeType.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public interface IRowMapper<TResult>
    {
        TResult MapRow(IDataRecord row);
    }

    public interface IParameterMapper
    {
        void AssignParameters(DbCommand command, object[] parameterValues);
    }

    public static class MapBuilder<TResult> where TResult : new()
    {
        public static IRowMapper<TResult> BuildAllProperties()
        {
            return new PropertyRowMapper<TResult>();
        }
    }

    internal class PropertyRowMapper<TResult> : IRowMapper<TResult> where TResult : new()
    {
        private static readonly PropertyInfo[] properties = typeof(TResult)
            .GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.GetSetMethod() != null && p.GetIndexParameters().Length == 0).ToArray();

        public TResult MapRow(IDataRecord row)
        {
            var result = new TResult();
            foreach (PropertyInfo p in properties)
            {
                int i = Database.Ordinal(row, p.Name);
                if (i < 0)
                    throw new InvalidOperationException("The column " + p.Name + " for " + typeof(TResult).Name + " is not in the result.");
                p.SetValue(result, Convert(row.GetValue(i), p.PropertyType), null);
            }
            return result;
        }

        private static object Convert(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull)
                return type.IsValueType && target == type ? Activator.CreateInstance(type) : null;
            if (target.IsInstanceOfType(value)) return value;
            if (target.IsEnum)
                return value is string ? Enum.Parse(target, (string)value) : Enum.ToObject(target, value);
            return System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }

    public class DataAccessor<TResult> where TResult : new()
    {
        private readonly Database database;
        private readonly string sql;
        private readonly IParameterMapper parameterMapper;

        internal DataAccessor(Database database, string sql, IParameterMapper parameterMapper)
        {
            this.database = database;
            this.sql = sql;
            this.parameterMapper = parameterMapper;
        }

        public IEnumerable<TResult> Execute(params object[] parameterValues)
        {
            using (DbCommand command = database.GetSqlStringCommand(sql))
            {
                if (parameterMapper != null)
                    parameterMapper.AssignParameters(command, parameterValues);
                // The list is built before the command is disposed. Enterprise Library's accessors
                // yield rows lazily instead.
                return database.ReadAll<TResult>(command);
            }
        }
    }
}
