// Part of the Enterprise Library Data stand-in: the parameters of a database routine, derived from
// PostgreSQL's catalog as Enterprise Library derives a stored procedure's parameters, and cached
// per routine. A name may stand for several functions that differ in their number of parameters.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using Npgsql;

namespace Microsoft.Practices.EnterpriseLibrary.Common
{
    internal class RoutineArgument
    {
        internal string Name;
        internal string TypeName;
    }

    internal class Routine
    {
        internal string QualifiedName;
        /// <summary>Parameters that take a value (IN and INOUT), in declared order.</summary>
        internal List<RoutineArgument> Inputs = new List<RoutineArgument>();
    }

    internal static class RoutineCatalog
    {
        private static readonly ConcurrentDictionary<string, List<Routine>> cache =
            new ConcurrentDictionary<string, List<Routine>>();

        private const string Query =
            @"SELECT n.nspname, p.proname, coalesce(p.proargnames, '{}'::text[]), coalesce(p.proargmodes::text[], '{}'::text[]),
                     ARRAY(SELECT format_type(t, NULL) FROM unnest(coalesce(p.proallargtypes, p.proargtypes::oid[])) WITH ORDINALITY AS a(t, i) ORDER BY i)
              FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
              WHERE p.proname = @name AND CASE WHEN @schema = '' THEN pg_function_is_visible(p.oid) ELSE n.nspname = @schema END";

        internal static List<Routine> Find(string connectionString, string routine)
        {
            string schema, name;
            SqlText.SplitName(routine, out schema, out name);
            return cache.GetOrAdd(connectionString + "|" + schema + "." + name, key =>
            {
                var found = new List<Routine>();
                using (var conn = new NpgsqlConnection(connectionString))
                using (var cmd = new NpgsqlCommand(Query, conn))
                {
                    cmd.Parameters.AddWithValue("name", name);
                    cmd.Parameters.AddWithValue("schema", schema);
                    conn.Open();
                    using (var r = cmd.ExecuteReader())
                        while (r.Read())
                        {
                            var names = (string[])r.GetValue(2);
                            var modes = (string[])r.GetValue(3);
                            var types = (string[])r.GetValue(4);
                            var rt = new Routine { QualifiedName = SqlText.Quote(r.GetString(0)) + "." + SqlText.Quote(r.GetString(1)) };
                            for (int i = 0; i < types.Length; i++)
                            {
                                string mode = modes.Length == 0 ? "i" : modes[i];
                                if (mode == "i" || mode == "b" || mode == "v")
                                    rt.Inputs.Add(new RoutineArgument { Name = i < names.Length ? names[i] : "", TypeName = types[i] });
                            }
                            found.Add(rt);
                        }
                }
                if (found.Count == 0)
                    throw new InvalidOperationException("The routine '" + routine + "' was not found in the database.");
                return found;
            });
        }

        /// <summary>The routine that takes this many values, bound by position.</summary>
        internal static Routine ForValues(string connectionString, string routine, int count)
        {
            Routine r = Find(connectionString, routine).FirstOrDefault(p => p.Inputs.Count == count);
            if (r == null)
                throw new InvalidOperationException(
                    "The number of parameters does not match number of values for stored procedure '" + routine + "'.");
            return r;
        }

        /// <summary>The routine that has a parameter for each of these names (the fewest parameters first).</summary>
        internal static Routine ForNames(string connectionString, string routine, ICollection<string> names)
        {
            Routine r = Find(connectionString, routine)
                .Where(p => names.All(n => p.Inputs.Any(a => string.Equals(a.Name, n, StringComparison.OrdinalIgnoreCase))))
                .OrderBy(p => p.Inputs.Count).FirstOrDefault();
            if (r == null)
                throw new InvalidOperationException(
                    "The stored procedure '" + routine + "' has no parameter list matching " + string.Join(", ", names) + ".");
            return r;
        }
    }
}
