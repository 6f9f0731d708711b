using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace JalvoVan.Tests
{
    /// <summary>
    /// The budget database (SIFUMGVConnectionString) as the budget tests reach it beside the DS
    /// classes, through the same Enterprise Library stand-in: SQL text given one text value, @v.
    /// </summary>
    internal static class BudgetDatabase
    {
        internal static readonly Microsoft.Practices.EnterpriseLibrary.Data.Database db = new DatabaseProviderFactory().Create("SIFUMGVConnectionString");

        internal static DbCommand Command(string sql, string value)
        {
            DbCommand cmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(cmd, "@v", DbType.String, value);
            return cmd;
        }

        internal static void Exec(string sql, string value)
        {
            db.ExecuteNonQuery(Command(sql, value));
        }

        internal static object Scalar(string sql, string value)
        {
            return db.ExecuteScalar(Command(sql, value));
        }

        internal static string[] Col(DataTable t, string column)
        {
            return t.Rows.Cast<DataRow>().Select(r => r[column].ToString()).ToArray();
        }
    }
}
