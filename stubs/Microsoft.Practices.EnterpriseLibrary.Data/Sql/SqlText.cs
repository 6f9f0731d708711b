// Part of the Enterprise Library Data stand-in: SQL Server's spelling of names and SQL text, as
// 005 gives it, made readable to PostgreSQL. Names are resolved by one rule: the database holds
// every routine unquoted, so in lower case, and a name given as [schema].[Name] or Name is looked
// up folded to lower case (and cut to PostgreSQL's 63 characters), in the given schema or else
// along the search path.
using System.Text;

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
    internal static class SqlText
    {
        /// <summary>"[verbas].[SSP_X]" or "verbas.SSP_X" gives schema "verbas" and name "ssp_x";
        /// no schema gives an empty one.</summary>
        internal static void SplitName(string routine, out string schema, out string name)
        {
            string plain = routine.Trim().Replace("[", "").Replace("]", "").Replace("\"", "").ToLowerInvariant();
            int dot = plain.LastIndexOf('.');
            schema = dot < 0 ? "" : plain.Substring(0, dot).Trim();
            name = plain.Substring(dot + 1).Trim();
            if (name.Length > 63) name = name.Substring(0, 63);
        }

        /// <summary>Drops SQL Server's bracket quoting outside string literals, so that
        /// [gr].[FN_X] reads as gr.FN_X (folded to lower case like any unquoted name).</summary>
        internal static string FromSqlServer(string sql)
        {
            var sb = new StringBuilder(sql.Length);
            bool inLiteral = false;
            foreach (char c in sql)
            {
                if (c == '\'') inLiteral = !inLiteral;
                if (!inLiteral && (c == '[' || c == ']')) continue;
                sb.Append(c);
            }
            return sb.ToString();
        }

        internal static string Quote(string identifier)
        {
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }

        internal static string TrimName(string parameterName)
        {
            return parameterName.TrimStart('@', ':');
        }
    }
}
