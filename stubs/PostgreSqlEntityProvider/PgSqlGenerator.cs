// Part of the EF4 provider stand-in for PostgreSQL: PostgreSQL text from EF4 command trees, for the
// shapes the program's LINQ and Entity SQL produce (scans, filters, projections, joins, sorts,
// DISTINCT, LIMIT, EXISTS, canonical ToUpper/ToLower), calls of store functions, and
// INSERT/UPDATE/DELETE. Identifiers are quoted; values travel as parameters.
using System;
using System.Collections.Generic;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.Globalization;
using System.Linq;
using Npgsql;

namespace PostgreSqlEntityProvider
{
    internal sealed class PgSqlGenerator
    {
        // One SELECT under construction; operators merge into it while SQL allows, else it is wrapped.
        private sealed class Sel
        {
            public string Select = "*", From, Where, OrderBy, Limit;
            public bool Distinct, IsJoin;
            public string RowAlias;   // alias that addresses the output columns while Select is "*"

            public override string ToString()
            {
                return "SELECT " + (Distinct ? "DISTINCT " : "") + Select + " FROM " + From
                    + (Where != null ? " WHERE " + Where : "") + (OrderBy != null ? " ORDER BY " + OrderBy : "")
                    + (Limit != null ? " LIMIT " + Limit : "");
            }
        }

        private const string JoinRow = "\0join";
        private readonly Dictionary<string, string> vars = new Dictionary<string, string>();
        private readonly NpgsqlCommand command;
        private bool dml;
        private int aliases;

        private PgSqlGenerator(NpgsqlCommand command) { this.command = command; }

        internal static PgCommand CreateCommand(DbCommandTree tree)
        {
            var cmd = new PgCommand(new NpgsqlCommand());
            var gen = new PgSqlGenerator(cmd.Inner);
            foreach (var p in tree.Parameters)
                cmd.Inner.Parameters.Add(new NpgsqlParameter { ParameterName = p.Key, DbType = PgProviderManifest.DbTypeOf(p.Value) });
            cmd.CommandText = gen.Generate(tree);
            return cmd;
        }

        private string Generate(DbCommandTree tree)
        {
            var query = tree as DbQueryCommandTree;
            if (query != null) return Rel(query.Query).ToString();

            var function = tree as DbFunctionCommandTree;
            if (function != null)
                return "SELECT * FROM " + Name(function.EdmFunction.MetadataProperties, function.EdmFunction.Name, "StoreFunctionNameAttribute")
                    + "(" + string.Join(", ", function.EdmFunction.Parameters.Select(p => "@" + p.Name)) + ")";

            dml = true;
            var modification = (DbModificationCommandTree)tree;
            vars[modification.Target.VariableName] = null;
            string table = Table(((DbScanExpression)modification.Target.Expression).Target);

            var insert = tree as DbInsertCommandTree;
            if (insert != null)
            {
                var sets = insert.SetClauses.Cast<DbSetClause>().ToList();
                return "INSERT INTO " + table + " (" + string.Join(", ", sets.Select(s => Scalar(s.Property)))
                    + ") VALUES (" + string.Join(", ", sets.Select(s => Scalar(s.Value))) + ")";
            }
            var update = tree as DbUpdateCommandTree;
            if (update != null)
                return "UPDATE " + table + " SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(s => Scalar(s.Property) + " = " + Scalar(s.Value)))
                    + " WHERE " + Scalar(update.Predicate);
            return "DELETE FROM " + table + " WHERE " + Scalar(((DbDeleteCommandTree)tree).Predicate);
        }

        #region relational expressions

        private Sel Rel(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    string alias = "_t" + (++aliases);
                    return new Sel { From = Table(((DbScanExpression)e).Target) + " AS " + Q(alias), RowAlias = alias };

                case DbExpressionKind.Filter:
                    {
                        var f = (DbFilterExpression)e;
                        Sel s = Input(f.Input, x => x.Limit == null && !x.Distinct);
                        string predicate = Scalar(f.Predicate);
                        s.Where = s.Where == null ? predicate : "(" + s.Where + ") AND " + predicate;
                        return s;
                    }
                case DbExpressionKind.Project:
                    {
                        var p = (DbProjectExpression)e;
                        Sel s = Input(p.Input, x => !x.Distinct);
                        s.Select = Columns(p.Projection);
                        s.RowAlias = null;
                        s.IsJoin = false;
                        return s;
                    }
                case DbExpressionKind.Sort:
                    {
                        var o = (DbSortExpression)e;
                        Sel s = Input(o.Input, x => x.Limit == null && !x.Distinct);
                        s.OrderBy = string.Join(", ", o.SortOrder.Select(k => Scalar(k.Expression) + (k.Ascending ? "" : " DESC")));
                        return s;
                    }
                case DbExpressionKind.Limit:
                    {
                        var l = (DbLimitExpression)e;
                        Sel s = Rel(l.Argument);
                        if (s.Limit != null) s = Wrap(s);
                        s.Limit = Scalar(l.Limit);
                        return s;
                    }
                case DbExpressionKind.Distinct:
                    {
                        Sel s = Rel(((DbDistinctExpression)e).Argument);
                        if (s.Limit != null || s.OrderBy != null || s.Distinct) s = Wrap(s);
                        s.Distinct = true;
                        return s;
                    }
                case DbExpressionKind.InnerJoin:
                    {
                        var j = (DbJoinExpression)e;
                        string left = JoinInput(j.Left), right = JoinInput(j.Right);
                        return new Sel { From = left + " INNER JOIN " + right + " ON " + Scalar(j.JoinCondition), IsJoin = true };
                    }

                case DbExpressionKind.OfType:
                    // The models have no type hierarchies, so OFTYPE keeps every row.
                    return Rel(((DbOfTypeExpression)e).Argument);

                // Relational kinds not handled above, such as LeftOuterJoin, GroupBy, Skip or
                // UnionAll, throw here. SqlClient's EF4 provider translates them.
                default:
                    throw new NotSupportedException("PostgreSqlEntityProvider: relational expression " + e.ExpressionKind);
            }
        }

        // The input of an operator: merged into its SELECT when SQL allows, else a derived table.
        private Sel Input(DbExpressionBinding b, Func<Sel, bool> mergeable)
        {
            if (b.Expression.ExpressionKind == DbExpressionKind.Scan)
            {
                vars[b.VariableName] = b.VariableName;
                return new Sel { From = Table(((DbScanExpression)b.Expression).Target) + " AS " + Q(b.VariableName), RowAlias = b.VariableName };
            }
            Sel s = Rel(b.Expression);
            if (s.IsJoin && s.Select == "*")
            {
                if (!mergeable(s)) throw new NotSupportedException("PostgreSqlEntityProvider: join under " + b.Expression.ExpressionKind);
                vars[b.VariableName] = JoinRow;
                return s;
            }
            if (s.Select == "*" && s.RowAlias != null && mergeable(s))
            {
                vars[b.VariableName] = s.RowAlias;
                return s;
            }
            vars[b.VariableName] = b.VariableName;
            return new Sel { From = "(" + s + ") AS " + Q(b.VariableName), RowAlias = b.VariableName };
        }

        private string JoinInput(DbExpressionBinding b)
        {
            if (b.Expression.ExpressionKind == DbExpressionKind.Scan)
            {
                vars[b.VariableName] = b.VariableName;
                return Table(((DbScanExpression)b.Expression).Target) + " AS " + Q(b.VariableName);
            }
            vars[b.VariableName] = b.VariableName;
            return "(" + Rel(b.Expression) + ") AS " + Q(b.VariableName);
        }

        private Sel Wrap(Sel s)
        {
            string alias = "_t" + (++aliases);
            return new Sel { From = "(" + s + ") AS " + Q(alias), RowAlias = alias };
        }

        private string Columns(DbExpression projection)
        {
            var row = projection as DbNewInstanceExpression;
            if (row == null || !(row.ResultType.EdmType is RowType)) return Scalar(projection) + " AS " + Q("C1");
            var properties = ((RowType)row.ResultType.EdmType).Properties;
            return string.Join(", ", row.Arguments.Select((a, i) => Scalar(a) + " AS " + Q(properties[i].Name)));
        }

        #endregion

        #region scalar expressions

        private string Scalar(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant: return Constant((DbConstantExpression)e);
                case DbExpressionKind.Null: return Parameter(DBNull.Value, e.ResultType);
                case DbExpressionKind.ParameterReference: return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Property: return Column((DbPropertyExpression)e);
                case DbExpressionKind.Equals: return Binary(e, " = ");
                case DbExpressionKind.NotEquals: return Binary(e, " <> ");
                case DbExpressionKind.LessThan: return Binary(e, " < ");
                case DbExpressionKind.GreaterThan: return Binary(e, " > ");
                case DbExpressionKind.LessThanOrEquals: return Binary(e, " <= ");
                case DbExpressionKind.GreaterThanOrEquals: return Binary(e, " >= ");
                case DbExpressionKind.And: return Binary(e, " AND ");
                case DbExpressionKind.Or: return Binary(e, " OR ");
                case DbExpressionKind.Not:
                    {
                        DbExpression a = ((DbNotExpression)e).Argument;
                        if (a.ExpressionKind == DbExpressionKind.IsEmpty) return "EXISTS (" + Rel(((DbIsEmptyExpression)a).Argument) + ")";
                        return "(NOT " + Scalar(a) + ")";
                    }
                case DbExpressionKind.IsEmpty: return "(NOT EXISTS (" + Rel(((DbIsEmptyExpression)e).Argument) + "))";
                case DbExpressionKind.Function: return Function((DbFunctionExpression)e);
                // Arithmetic, Like, Case, Cast and IsNull expressions are not handled and throw
                // here. SqlClient's EF4 provider translates each of them.
                default:
                    throw new NotSupportedException("PostgreSqlEntityProvider: expression " + e.ExpressionKind);
            }
        }

        private string Binary(DbExpression e, string op)
        {
            var b = (DbBinaryExpression)e;
            return "(" + Scalar(b.Left) + op + Scalar(b.Right) + ")";
        }

        private string Column(DbPropertyExpression p)
        {
            string alias = RowAlias(p.Instance);
            if (alias == JoinRow) throw new NotSupportedException("PostgreSqlEntityProvider: a whole join row as a value");
            return (alias == null ? "" : Q(alias) + ".") + Q(p.Property.Name);
        }

        // The SQL alias whose columns a row-valued expression (a bound variable, or one side of a join) names.
        private string RowAlias(DbExpression instance)
        {
            var v = instance as DbVariableReferenceExpression;
            if (v != null) return vars[v.VariableName];
            var p = instance as DbPropertyExpression;
            if (p != null && RowAlias(p.Instance) == JoinRow) return vars[p.Property.Name];
            throw new NotSupportedException("PostgreSqlEntityProvider: property of " + instance.ExpressionKind);
        }

        private string Function(DbFunctionExpression f)
        {
            var args = f.Arguments.Select(Scalar).ToList();
            if (f.Function.NamespaceName == "Edm")
            {
                switch (f.Function.Name)
                {
                    case "ToUpper": return "upper(" + args[0] + ")";
                    case "ToLower": return "lower(" + args[0] + ")";
                    // ToUpper and ToLower are the only canonical functions handled. Others such as
                    // Length, Trim or Concat throw, unlike in SqlClient's EF4 provider.
                    default: throw new NotSupportedException("PostgreSqlEntityProvider: canonical function " + f.Function.Name);
                }
            }
            return Name(f.Function.MetadataProperties, f.Function.Name, "StoreFunctionNameAttribute") + "(" + string.Join(", ", args) + ")";
        }

        private string Constant(DbConstantExpression c)
        {
            if (dml) return Parameter(c.Value, c.ResultType);
            object v = c.Value;
            if (v is string) return "'" + ((string)v).Replace("'", "''") + "'";
            if (v is bool) return (bool)v ? "TRUE" : "FALSE";
            if (v is DateTime) return "TIMESTAMP '" + ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture) + "'";
            if (v is int || v is long) return Convert.ToString(v, CultureInfo.InvariantCulture);
            return Parameter(v, c.ResultType);
        }

        private string Parameter(object value, TypeUsage type)
        {
            string name = "p" + command.Parameters.Count;
            command.Parameters.Add(new NpgsqlParameter { ParameterName = name, DbType = PgProviderManifest.DbTypeOf(type), Value = value });
            return "@" + name;
        }

        #endregion

        private static string Table(EntitySetBase set)
        {
            return Name(set.MetadataProperties, set.Name, "Table");
        }

        private static string Name(IEnumerable<MetadataProperty> properties, string name, string nameProperty)
        {
            string schema = null;
            foreach (var p in properties)
            {
                if (p.Name == "Schema" && p.Value != null) schema = (string)p.Value;
                if (p.Name == nameProperty && p.Value != null) name = (string)p.Value;
            }
            return (schema != null ? Q(schema) + "." : "") + Q(name);
        }

        private static string Q(string identifier) { return "\"" + identifier.Replace("\"", "\"\"") + "\""; }
    }
}
