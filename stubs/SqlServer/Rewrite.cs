// Stand-in for SQL Server: the few rewrites of T-SQL that SQLite lacks (TOP, dbo./three-part names, table hints,
// IDENTITY, ISNULL, CONVERT, SCOPE_IDENTITY(), @@ variables, table variables, sys./INFORMATION_SCHEMA views, OBJECT_NAME,
// FILEPROPERTY and the other metadata functions as catalog lookups, ...), the result types that expressions have in
// T-SQL, and the few T-SQL functions SQLite lacks (NEWID, GETDATE, RIGHT, SUSER_SNAME, ...).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    internal partial class Engine
    {
        private static readonly HashSet<string> TableHints = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "NOLOCK", "READUNCOMMITTED", "UPDLOCK", "ROWLOCK", "HOLDLOCK", "READPAST", "TABLOCK", "TABLOCKX", "PAGLOCK", "XLOCK",
            "NOWAIT", "SERIALIZABLE", "REPEATABLEREAD", "READCOMMITTED", "INDEX", "FORCESEEK", "NOEXPAND"
        };

        private static readonly HashSet<string> TextTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "char", "varchar", "nchar", "nvarchar", "text", "ntext", "sysname", "uniqueidentifier", "xml"
        };

        /// <summary>T-SQL metadata functions as lookups in the catalog (Catalog.cs); the lookup views' own column
        /// names start with __ so that an argument's column never binds inside the subquery.</summary>
        private static readonly Dictionary<string, string> Lookups = new Dictionary<string, string>
        {
            { "OBJECT_NAME", "(SELECT __name FROM __objectnames WHERE __id = ({0}))" },
            { "OBJECT_ID", "(SELECT __id FROM __objectnames WHERE __name = parsename({0}, 1))" },
            { "OBJECT_SCHEMA_NAME", "(SELECT __schema FROM __objectnames WHERE __id = ({0}))" },
            { "OBJECTPROPERTY", "(SELECT [{1}] FROM __objectnames WHERE __id = ({0}))" },
            { "SCHEMA_NAME", "(SELECT __name FROM __schemanames WHERE __id = ({0}))" },
            { "COL_NAME", "(SELECT __name FROM __columnnames WHERE __id = ({0}) AND __column = ({1}))" },
            { "COL_LENGTH", "(SELECT __c.max_length FROM sys_columns __c JOIN __objectnames __o ON __o.__id = __c.object_id WHERE __o.__name = parsename({0}, 1) AND __c.name = ({1}))" },
            { "CHARINDEX", "instr({1}, {0})" },
            { "FILEPROPERTY", "(SELECT [{1}] FROM __fileproperties WHERE __name = ({0}))" }
        };

        /// <summary>Puts a lookup in place of name(args) at i; false when too few arguments are given.</summary>
        private static bool Lookup(List<Tok> t, int i, string template)
        {
            int end = Close(t, i + 1);
            List<List<Tok>> args = Arguments(t.GetRange(i + 1, end - i), 0);
            if (args.Count < template.Count(c => c == '{')) return false;
            string text = template;
            for (int n = 0; n < args.Count; n++)
            {
                // a property name given as a string is the lookup's column
                if (args[n].Count == 1 && args[n][0].Kind == 's') text = text.Replace("[{" + n + "}]", new Tok('i', args[n][0].Text).ToString());
                text = text.Replace("{" + n + "}", Tok.Join(args[n]));
            }
            t.RemoveRange(i, end - i + 1);
            t.InsertRange(i, Tok.Split(text));
            return true;
        }

        private static int Close(List<Tok> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].Is("(")) depth++;
                if (t[i].Is(")") && --depth == 0) return i;
            }
            return t.Count - 1;
        }

        private string Rewrite(List<Tok> src, Scope sc, out List<TdsColumn> hints)
        {
            List<Tok> t = new List<Tok>(src);
            TraceTables(t, sc);
            hints = t[0].Is("SELECT") ? SelectList(t, sc) : null;
            if (t.Count > 3 && t[0].Is("CREATE") && t[1].Is("TABLE")) CreateTable(t);
            Names(t);
            for (int i = 0; i < t.Count; i++)
            {
                Tok k = t[i];
                Tok next = i + 1 < t.Count ? t[i + 1] : new Tok('p', "");
                string u = k.Upper;
                Variable table;
                if (k.Kind == 'v' && sc.Vars.TryGetValue(k.Text, out table) && table.Type == "table") { t[i] = new Tok('w', (string)table.Value); continue; }
                if (k.Kind == 'v' && k.Text.StartsWith("@@"))
                {
                    switch (k.Text.ToUpperInvariant())
                    {
                        case "@@IDENTITY": t[i] = new Tok('w', "last_insert_rowid()"); break;
                        case "@@ROWCOUNT": t[i] = new Tok('n', rowCount.ToString()); break;
                        case "@@ERROR": t[i] = new Tok('n', "0"); break;
                        case "@@FETCH_STATUS": t[i] = new Tok('n', "-1"); break;
                        case "@@TRANCOUNT": t[i] = new Tok('n', transaction != null ? tranCount.ToString() : "0"); break;
                        case "@@SPID": t[i] = new Tok('n', session.Spid.ToString()); break;
                        case "@@SERVERNAME": t[i] = new Tok('s', Environment.MachineName); break;
                        case "@@VERSION": t[i] = new Tok('s', "Microsoft SQL Server 2012 - 11.0.2100.60 (SQL Server stand-in over SQLite " + SqliteConnection.SQLiteVersion + ")"); break;
                    }
                    continue;
                }
                if (k.Kind != 'w' && k.Kind != 'p') continue;
                if (u == "INSERT" && !next.Is("INTO")) { t.Insert(i + 1, new Tok('w', "INTO")); continue; }
                if (u == "TABLE" && i > 0 && t[i - 1].Is("CREATE") && next.Text.StartsWith("#")) { t.Insert(i, new Tok('w', "TEMP")); i++; continue; }
                if (next.Is("("))
                {
                    string lookup;
                    if (Lookups.TryGetValue(u, out lookup) && Lookup(t, i, lookup)) { i--; continue; }
                    switch (u)
                    {
                        case "ISNULL": t[i] = new Tok('w', "ifnull"); continue;
                        case "LEN": t[i] = new Tok('w', "length"); continue;
                        case "SUBSTRING": t[i] = new Tok('w', "substr"); continue;
                        case "COUNT_BIG": t[i] = new Tok('w', "count"); continue;
                        case "SYSDATETIME": t[i] = new Tok('w', "getdate"); continue;
                        case "SCOPE_IDENTITY": t[i] = new Tok('w', "last_insert_rowid"); continue;
                        case "RIGHT": t[i] = new Tok('w', "rightstr"); continue;
                        case "DB_NAME":
                        case "SUSER_SNAME":
                        case "SUSER_NAME":
                        case "USER_NAME":
                        case "HOST_NAME":
                            if (i + 2 < t.Count && t[i + 2].Is(")"))
                            {
                                t.RemoveRange(i, 3);
                                t.Insert(i, new Tok('s', u == "DB_NAME" ? Database : u == "HOST_NAME" ? Environment.MachineName : Login));
                            }
                            continue;
                        case "OBJECT_ID":
                            if (i + 2 < t.Count && t[i + 2].Kind == 's')
                            {
                                string name = t[i + 2].Text.Replace("[", "").Replace("]", "");
                                bool temp = name.Contains("#");
                                name = name.Substring(name.LastIndexOf('.') + 1);
                                int end = Close(t, i + 1);
                                t.RemoveRange(i, end - i + 1);
                                t.InsertRange(i, Tok.Split(temp ? "(SELECT rowid FROM sqlite_temp_master WHERE type = 'table' AND name = @__n)" : "(SELECT object_id FROM sys_objects WHERE name = @__n COLLATE NOCASE)"));
                                int slot = t.FindIndex(i, x => x.Text == "@__n");
                                t[slot] = new Tok('s', name);
                            }
                            continue;
                        case "CONVERT":
                            {
                                int end = Close(t, i + 1), comma = i + 2, depth = 0;
                                while (comma < end && !(depth == 0 && t[comma].Is(","))) { if (t[comma].Is("(")) depth++; if (t[comma].Is(")")) depth--; comma++; }
                                int exprEnd = comma + 1;
                                depth = 0;
                                while (exprEnd < end && !(depth == 0 && t[exprEnd].Is(","))) { if (t[exprEnd].Is("(")) depth++; if (t[exprEnd].Is(")")) depth--; exprEnd++; }
                                List<Tok> type = t.GetRange(i + 2, comma - i - 2), expr = t.GetRange(comma + 1, exprEnd - comma - 1);
                                t.RemoveRange(i, end - i + 1);
                                t.InsertRange(i, new[] { new Tok('w', "CAST"), new Tok('p', "(") }.Concat(expr).Concat(new[] { new Tok('w', "AS") }).Concat(type).Concat(new[] { new Tok('p', ")") }));
                                i--;
                                continue;
                            }
                        case "CAST":
                            {
                                int end = Close(t, i + 1), at = end;
                                while (at > i && !t[at].Is("AS")) at--;
                                if (at + 1 < end && t[at + 1].IsName)
                                {
                                    string type = t[at + 1].Text.ToLowerInvariant();
                                    if (type.StartsWith("date") || type.StartsWith("time") || type == "smalldatetime" || TextTypes.Contains(type))
                                    {
                                        t.RemoveRange(at + 1, end - at - 1);
                                        t.Insert(at + 1, new Tok('w', "TEXT"));
                                    }
                                }
                                continue;
                            }
                    }
                }
                if (u == "CURRENT_TIMESTAMP") { t[i] = new Tok('w', "getdate()"); continue; }
                if (k.Is("(") && next.Is("MAX") && i + 2 < t.Count && t[i + 2].Is(")")) { t.RemoveRange(i, 3); i--; continue; }
                if (k.Is("(") && TableHints.Contains(next.Text) && next.Kind == 'w' && i > 0 && t[i - 1].IsName && !t[i - 1].Is("WITH"))
                {
                    t.RemoveRange(i, Close(t, i) - i + 1);
                    i--;
                    continue;
                }
                if (u == "WITH" && next.Is("(") && i + 2 < t.Count && (TableHints.Contains(t[i + 2].Text) || (i + 3 < t.Count && t[i + 3].Is("="))))
                {
                    t.RemoveRange(i, Close(t, i + 1) - i + 1);
                    i--;
                    continue;
                }
                if (u == "INCLUDE" && next.Is("(")) { t.RemoveRange(i, Close(t, i + 1) - i + 1); i--; continue; }
                if (u == "CLUSTERED" || u == "NONCLUSTERED") { t.RemoveAt(i); i--; continue; }
                if ((u == "ON" && (next.Is("PRIMARY") || (next.Kind == 'i' && next.Text.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase)))) || u == "TEXTIMAGE_ON")
                {
                    t.RemoveRange(i, 2);
                    i--;
                    continue;
                }
                if (k.Is("+") && i > 0 && (t[i - 1].Kind == 's' || next.Kind == 's' || IsText(t[i - 1], sc) || IsText(next, sc))) t[i] = new Tok('p', "||");
            }
            Top(t);
            if (t[0].Is("SELECT")) SelectIntoTable(t);
            if (hints != null)
                for (int h = 0; h < hints.Count; h++)
                    if (hints[h] != null && hints[h].Lookup) hints[h] = hints[h].Expression != null ? NumericType(hints[h].Expression, t) : ColumnType(t, hints[h].Name);
            return Tok.Join(t);
        }

        /// <summary>The declared type of a column of one of the statement's tables (for MIN/MAX/SUM/AVG of it).</summary>
        private TdsColumn ColumnType(List<Tok> t, string column)
        {
            for (int i = 0; i + 1 < t.Count; i++)
            {
                if (!(t[i].Is("FROM") || t[i].Is("JOIN")) || !t[i + 1].IsName) continue;
                using (SqliteCommand cmd = new SqliteCommand("SELECT type FROM pragma_table_info(@t) WHERE name = @c COLLATE NOCASE", db))
                {
                    cmd.Parameters.AddWithValue("@t", t[i + 1].Text);
                    cmd.Parameters.AddWithValue("@c", column);
                    string type = cmd.ExecuteScalar() as string;
                    if (type != null) return TdsColumn.FromType("", type);
                }
            }
            return null;
        }

        /// <summary>The numeric type of an expression as T-SQL types it: the highest in precedence of its literals, CASTs,
        /// columns (of the statement's tables), CASE branches and operands; SUM/MIN/MAX/AVG/COUNT as T-SQL types them.
        /// Null where a part is not numeric or not known (the values decide then).</summary>
        private TdsColumn NumericType(List<Tok> x, List<Tok> statement)
        {
            Kind[] order = { Kind.Bit, Kind.TinyInt, Kind.SmallInt, Kind.Int, Kind.BigInt, Kind.Decimal, Kind.Real, Kind.Float };
            while (x.Count > 2 && x[0].Is("(") && Close(x, 0) == x.Count - 1) x = x.GetRange(1, x.Count - 2);
            if (x.Count == 0) return null;
            List<List<Tok>> parts = new List<List<Tok>>();
            List<Tok> part = x[0].Is("CASE") ? null : new List<Tok>();
            int depth = 0;
            for (int i = x[0].Is("CASE") ? 1 : 0; i < x.Count; i++)
            {
                Tok k = x[i];
                bool top = depth == 0;
                if (k.Is("(") || k.Is("CASE")) depth++;
                if (k.Is(")") || k.Is("END")) depth--;
                if (x[0].Is("CASE") && top && (k.Is("WHEN") || k.Is("THEN") || k.Is("ELSE") || k.Is("END")))
                {
                    if (part != null) parts.Add(part);
                    part = k.Is("THEN") || k.Is("ELSE") ? new List<Tok>() : null;
                }
                else if (!x[0].Is("CASE") && top && k.Kind == 'p' && "+-*/%".IndexOf(k.Text) >= 0 && k.Text.Length == 1)
                {
                    if (part.Count > 0) parts.Add(part);
                    part = new List<Tok>();
                }
                else if (part != null) part.Add(k);
            }
            if (part != null && part.Count > 0) parts.Add(part);
            if (parts.Count == 0) return null;
            if (parts.Count > 1 || x[0].Is("CASE"))
            {
                List<TdsColumn> types = parts.Where(p => !(p.Count == 1 && p[0].Is("NULL"))).Select(p => NumericType(p, statement)).ToList();
                // nothing numeric stands above float, so one float part makes the whole float
                TdsColumn floating = types.FirstOrDefault(c => c != null && c.Kind == Kind.Float);
                if (floating != null) return floating;
                if (types.Count == 0 || types.Any(c => c == null)) return null;
                return types.OrderBy(c => Array.IndexOf(order, c.Kind)).Last();
            }
            x = parts[0];
            string f = x[0].Upper;
            TdsColumn result = null;
            if (x.Count == 1 && x[0].Kind == 'n')
                result = TdsColumn.FromType("", x[0].Text.IndexOfAny(new[] { 'e', 'E' }) >= 0 ? "float" : x[0].Text.Contains(".") ? "decimal" : x[0].Text.Length > 9 ? "bigint" : "int");
            else if (x.Count == 1 && x[0].IsName || x.Count == 3 && x[0].IsName && x[1].Is(".") && x[2].IsName)
                result = ColumnType(statement, x[x.Count - 1].Text);
            else if (x.Count > 3 && x[1].Is("(") && Close(x, 1) == x.Count - 1)
            {
                List<Tok> arg = x.GetRange(2, x.Count - 3);
                if (f == "COUNT") return TdsColumn.FromType("", "int");
                if (f == "CAST" && x[x.Count - 3].Is("AS")) result = TdsColumn.FromType("", x[x.Count - 2].Text);
                if (f == "SUM" || f == "MIN" || f == "MAX" || f == "AVG")
                {
                    result = NumericType(arg, statement);
                    if (result != null && (f == "SUM" || f == "AVG") && Array.IndexOf(order, result.Kind) < 3) result = TdsColumn.FromType("", "int");
                    if (result != null && f == "AVG" && result.Kind == Kind.Real) result = TdsColumn.FromType("", "float");
                }
            }
            return result != null && Array.IndexOf(order, result.Kind) >= 0 && result.Kind != Kind.Decimal ? result : null;
        }

        private static bool IsText(Tok k, Scope sc)
        {
            Variable v;
            return k.Kind == 'v' && sc.Vars.TryGetValue(k.Text, out v) && v.Value is string;
        }

        /// <summary>dbo.x → x, sys.x → sys_x, INFORMATION_SCHEMA.x → INFORMATION_SCHEMA_x, db.dbo.x → x or [db].[x] (attached).</summary>
        private void Names(List<Tok> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].IsName || i + 1 >= t.Count || !t[i + 1].Is(".") || (i > 0 && t[i - 1].Is("."))) continue;
                List<Tok> parts = new List<Tok> { t[i] };
                int j = i;
                while (j + 2 < t.Count && t[j + 1].Is("."))
                {
                    if (t[j + 2].IsName) { parts.Add(t[j + 2]); j += 2; }
                    else if (t[j + 2].Is(".")) { parts.Add(null); j++; }
                    else break;
                }
                if (parts.Count < 2 || parts[parts.Count - 1] == null) continue;
                if (parts.Count == 4) parts.RemoveAt(0);
                List<Tok> replacement = null;
                Tok schema = parts[parts.Count - 2], obj = parts[parts.Count - 1];
                string objName = obj.Text;
                bool catalog = false;
                if (schema != null && schema.Text.Equals("sys", StringComparison.OrdinalIgnoreCase)) { objName = "sys_" + objName; catalog = true; }
                else if (schema != null && schema.Text.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase)) { objName = "INFORMATION_SCHEMA_" + objName; catalog = true; }
                else if (objName.Equals("sysdatabases", StringComparison.OrdinalIgnoreCase) || objName.Equals("sysobjects", StringComparison.OrdinalIgnoreCase)) catalog = true;
                if (parts.Count == 3 && parts[0].Text.Equals("dbo", StringComparison.OrdinalIgnoreCase))
                    replacement = new List<Tok> { parts[1], new Tok('p', "."), parts[2] };
                else if (parts.Count == 2)
                {
                    if (catalog || schema.Text.Equals("dbo", StringComparison.OrdinalIgnoreCase)) replacement = new List<Tok> { new Tok('i', objName) };
                }
                else
                {
                    string dbName = parts[0].Text;
                    if (catalog && (objName.Equals("sys_partitions", StringComparison.OrdinalIgnoreCase) || objName.Equals("sys_allocation_units", StringComparison.OrdinalIgnoreCase))
                        && Attach(dbName) != null)
                    {
                        // another database's storage, read from its own pages
                        replacement = Tok.Split(StorageView(dbName, objName));
                        t.RemoveRange(i, j - i + 1);
                        t.InsertRange(i, replacement);
                        i += replacement.Count - 1;
                        continue;
                    }
                    string attachedAs = catalog || dbName.Equals("tempdb", StringComparison.OrdinalIgnoreCase) ? null : Attach(dbName);
                    replacement = attachedAs == null ? new List<Tok> { new Tok('i', objName) }
                        : new List<Tok> { new Tok('i', attachedAs), new Tok('p', "."), new Tok('i', objName) };
                }
                if (replacement == null) { i = j; continue; }
                t.RemoveRange(i, j - i + 1);
                t.InsertRange(i, replacement);
                i += replacement.Count - 1;
            }
        }

        /// <summary>CREATE TABLE: IDENTITY columns become INTEGER PRIMARY KEY AUTOINCREMENT, text columns compare case-insensitively.</summary>
        private static void CreateTable(List<Tok> t)
        {
            int open = 3;
            while (open < t.Count && !t[open].Is("(")) open++;
            if (open >= t.Count) return;
            int close = Close(t, open);
            List<List<Tok>> items = new List<List<Tok>>();
            List<Tok> item = new List<Tok>();
            int depth = 0;
            for (int i = open + 1; i < close; i++)
            {
                if (t[i].Is("(")) depth++;
                if (t[i].Is(")")) depth--;
                if (depth == 0 && t[i].Is(",")) { items.Add(item); item = new List<Tok>(); continue; }
                item.Add(t[i]);
            }
            items.Add(item);
            List<string> identity = new List<string>();
            List<Tok> identityColumn = null;
            List<List<Tok>> result = new List<List<Tok>>();
            foreach (List<Tok> c in items)
            {
                if (c.Count < 2 || new[] { "CONSTRAINT", "PRIMARY", "UNIQUE", "FOREIGN", "CHECK", "INDEX" }.Any(w => c[0].Is(w)))
                {
                    result.Add(c);
                    continue;
                }
                int typeEnd = c.Count > 2 && c[2].Is("(") ? Close(c, 2) + 1 : 2;
                List<Tok> type = c.GetRange(1, typeEnd - 1);
                type[0] = new Tok('w', type[0].Text);
                // (max) stays in the declared type as (-1), as sys.columns tells it
                if (type.Count == 4 && type[2].Is("MAX")) type[2] = new Tok('n', "-1");
                List<Tok> rest = c.Skip(typeEnd).ToList();
                List<Tok> column = new List<Tok> { c[0] };
                bool isIdentity = rest.Any(k => k.Is("IDENTITY"));
                if (isIdentity)
                {
                    identity.Add(c[0].Text);
                    column.AddRange(Tok.Split("INTEGER PRIMARY KEY AUTOINCREMENT"));
                    identityColumn = column;
                }
                else
                {
                    column.AddRange(type);
                    if (TextTypes.Contains(type[0].Text)) column.AddRange(Tok.Split("COLLATE NOCASE"));
                }
                for (int i = 0; i < rest.Count; i++)
                {
                    Tok k = rest[i];
                    if (k.Is("IDENTITY")) { if (i + 1 < rest.Count && rest[i + 1].Is("(")) i = Close(rest, i + 1); continue; }
                    if (isIdentity && k.Is("PRIMARY") && i + 1 < rest.Count && rest[i + 1].Is("KEY")) { i++; continue; }
                    if (isIdentity && k.Is("CONSTRAINT") && i + 2 < rest.Count && rest[i + 2].Is("PRIMARY")) { column.InsertRange(2, rest.GetRange(i, 2)); i++; continue; }
                    if (k.Is("COLLATE")) { i++; continue; }
                    if (k.Is("ROWGUIDCOL")) continue;
                    if (k.Is("NOT") && i + 2 < rest.Count && rest[i + 1].Is("FOR") && rest[i + 2].Is("REPLICATION")) { i += 2; continue; }
                    column.Add(k);
                    if (k.Is("DEFAULT") && i + 2 < rest.Count && rest[i + 1].Kind == 'w' && rest[i + 2].Is("("))
                    {
                        int end = Close(rest, i + 2);
                        column.Add(new Tok('p', "("));
                        column.AddRange(rest.GetRange(i + 1, end - i));
                        column.Add(new Tok('p', ")"));
                        i = end;
                    }
                }
                result.Add(column);
            }
            // a primary key on the IDENTITY column alone is already there; its name goes to that column
            Predicate<List<Tok>> identityKey = c => c.Any(k => k.Is("PRIMARY")) && c[0].Is("CONSTRAINT") | c[0].Is("PRIMARY") && identity.Count > 0
                && c.Where(k => k.IsName && !new[] { "CONSTRAINT", "PRIMARY", "KEY", "ASC", "DESC", "CLUSTERED", "NONCLUSTERED" }.Any(w => k.Is(w))).Skip(c[0].Is("CONSTRAINT") ? 1 : 0)
                    .TakeWhile(k => !k.Is("WITH") && !k.Is("ON")).Select(k => k.Text).SequenceEqual(identity, StringComparer.OrdinalIgnoreCase);
            List<Tok> key = result.Find(identityKey);
            if (key != null && key[0].Is("CONSTRAINT") && identityColumn != null) identityColumn.InsertRange(2, key.GetRange(0, 2));
            result.RemoveAll(identityKey);
            // another primary key beside the IDENTITY column stays a unique key (SQLite takes one primary key)
            List<Tok> body = new List<Tok>();
            foreach (List<Tok> c in result)
            {
                if (body.Count > 0) body.Add(new Tok('p', ","));
                for (int i = 0; i < c.Count; i++)
                {
                    if (identity.Count > 0 && c[i].Is("PRIMARY") && i + 1 < c.Count && c[i + 1].Is("KEY") && !(i + 2 < c.Count && c[i + 2].Is("AUTOINCREMENT")))
                    {
                        body.Add(new Tok('w', "UNIQUE"));
                        i++;
                        continue;
                    }
                    body.Add(c[i]);
                }
            }
            t.RemoveRange(open + 1, close - open - 1);
            t.InsertRange(open + 1, body);
        }

        /// <summary>SELECT [DISTINCT] TOP n ... → SELECT ... LIMIT n (at the end of that SELECT).</summary>
        private static void Top(List<Tok> t)
        {
            for (int i = 1; i < t.Count; i++)
            {
                if (!t[i].Is("TOP") || !(t[i - 1].Is("SELECT") || t[i - 1].Is("DISTINCT") || t[i - 1].Is("ALL"))) continue;
                int j = i + 1;
                List<Tok> count;
                if (t[j].Is("(")) { int end = Close(t, j); count = t.GetRange(j, end - j + 1); j = end + 1; }
                else { count = new List<Tok> { t[j] }; j++; }
                bool percent = j < t.Count && t[j].Is("PERCENT");
                if (percent) j++;
                if (j + 1 < t.Count && t[j].Is("WITH") && t[j + 1].Is("TIES")) j += 2;
                t.RemoveRange(i, j - i);
                if (percent) continue;
                int k = i, depth = 0;
                for (; k < t.Count; k++)
                {
                    if (t[k].Is("(")) depth++;
                    if (t[k].Is(")")) { if (depth == 0) break; depth--; }
                    if (depth == 0 && (t[k].Is(";") || t[k].Is("UNION") || t[k].Is("EXCEPT") || t[k].Is("INTERSECT"))) break;
                }
                t.InsertRange(k, new[] { new Tok('w', "LIMIT") }.Concat(count));
            }
        }

        /// <summary>SELECT ... INTO t FROM ... → CREATE TABLE t AS SELECT ... FROM ...</summary>
        private static void SelectIntoTable(List<Tok> t)
        {
            int depth = 0;
            for (int i = 1; i < t.Count; i++)
            {
                if (t[i].Is("(")) depth++;
                if (t[i].Is(")")) depth--;
                if (depth != 0 || !t[i].Is("INTO")) continue;
                int end = i + 2;
                while (end + 1 < t.Count && t[end].Is(".")) end += 2;
                List<Tok> name = t.GetRange(i + 1, end - i - 1);
                t.RemoveRange(i, end - i);
                bool temp = name[0].Text.StartsWith("#");
                t.InsertRange(0, Tok.Split(temp ? "CREATE TEMP TABLE" : "CREATE TABLE").Concat(name).Concat(new[] { new Tok('w', "AS") }));
                return;
            }
        }

        /// <summary>The T-SQL types of the select list's expressions (null where the value decides), after
        /// turning "alias = expr" items into "expr AS alias".</summary>
        private static List<TdsColumn> SelectList(List<Tok> t, Scope sc)
        {
            int i = 1;
            if (i < t.Count && (t[i].Is("DISTINCT") || t[i].Is("ALL"))) i++;
            if (i < t.Count && t[i].Is("TOP")) { i += t[i + 1].Is("(") ? Close(t, i + 1) - i + 1 : 2; if (i < t.Count && t[i].Is("PERCENT")) i++; }
            List<int[]> items = new List<int[]>();
            int start = i, depth = 0;
            for (; i <= t.Count; i++)
            {
                bool end = i == t.Count || (depth == 0 && (t[i].Is(";") || new[] { "FROM", "INTO", "WHERE", "GROUP", "ORDER", "HAVING", "UNION", "EXCEPT", "INTERSECT", "FOR", "OPTION" }.Any(w => t[i].Is(w))));
                if (end || (depth == 0 && t[i].Is(",")))
                {
                    items.Add(new[] { start, i });
                    start = i + 1;
                    if (end) break;
                    continue;
                }
                if (t[i].Is("(")) depth++;
                if (t[i].Is(")")) depth--;
            }
            List<TdsColumn> hints = new List<TdsColumn>();
            bool star = false;
            for (int n = items.Count - 1; n >= 0; n--)
            {
                int s = items[n][0], e = items[n][1];
                if (e - s >= 3 && t[s].IsName && t[s + 1].Is("="))
                {
                    Tok alias = t[s];
                    t.RemoveRange(s, 2);
                    t.InsertRange(e - 2, new[] { new Tok('w', "AS"), alias });
                    e = e - 2;
                }
                if (e > s && t[e - 1].Is("*")) star = true;
                TdsColumn hint = e > s ? Hint(t.GetRange(s, e - s), sc) : null;
                // an expression (not a column alone) gets the numeric type that T-SQL gives it, where its parts tell it
                List<Tok> expr = e - s > 2 && t[e - 2].Is("AS") ? t.GetRange(s, e - s - 2) : t.GetRange(s, e - s);
                if (hint == null && !(expr.Count == 1 || (expr.Count == 3 && expr[1].Is(".")))) hint = new TdsColumn { Lookup = true, Expression = expr };
                hints.Insert(0, hint);
            }
            return star ? null : hints;
        }

        private static TdsColumn Hint(List<Tok> x, Scope sc)
        {
            Tok k = x[0];
            int end = 0;
            if (x.Count > 1 && x[1].Is("(")) end = Close(x, 1);
            int restCount = x.Count - end - 1;
            bool whole = restCount == 0 || (restCount == 2 && x[end + 1].Is("AS")) || (restCount == 1 && x[end + 1].IsName);
            if (!whole) return null;
            switch (k.Kind == 'v' || k.Kind == 'w' ? k.Text.ToUpperInvariant() : "")
            {
                case "@@IDENTITY": case "SCOPE_IDENTITY": case "IDENT_CURRENT": return TdsColumn.FromType("", "decimal(38,0)");
                case "@@ROWCOUNT": case "@@SPID": case "@@ERROR": case "@@TRANCOUNT": case "@@FETCH_STATUS":
                case "COUNT": case "LEN": case "ROW_NUMBER": case "RANK":
                    return TdsColumn.FromType("", "int");
                case "COUNT_BIG": return TdsColumn.FromType("", "bigint");
                case "GETDATE": case "GETUTCDATE": case "SYSDATETIME": case "CURRENT_TIMESTAMP": return TdsColumn.FromType("", "datetime");
                case "NEWID": return TdsColumn.FromType("", "uniqueidentifier");
                case "MIN": case "MAX": case "SUM": case "AVG":
                    if (end == 3 || (end == 5 && x[3].Is("."))) return new TdsColumn { Name = x[end - 1].Text, Lookup = true };
                    break;
                case "CAST":
                    {
                        int at = end;
                        while (at > 0 && !x[at].Is("AS")) at--;
                        return at > 0 ? TdsColumn.FromType("", Tok.Join(x.GetRange(at + 1, end - at - 1)).Replace("( max )", "")) : null;
                    }
                case "CONVERT":
                    {
                        int comma = 2;
                        while (comma < end && !x[comma].Is(",")) comma++;
                        return TdsColumn.FromType("", Tok.Join(x.GetRange(2, comma - 2)).Replace("( max )", ""));
                    }
            }
            Variable v;
            if (k.Kind == 'v' && (x.Count == 1 || restCount == x.Count - 1) && sc.Vars.TryGetValue(k.Text, out v)) return TdsColumn.FromType("", v.Type);
            return null;
        }

        // ---- T-SQL functions that SQLite lacks ----

        private static bool registered;

        public static void RegisterFunctions()
        {
            if (registered) return;
            registered = true;
            foreach (Type f in typeof(Engine).GetNestedTypes(System.Reflection.BindingFlags.NonPublic))
                if (typeof(SqliteFunction).IsAssignableFrom(f)) SqliteFunction.RegisterFunction(f);
        }

        [SqliteFunction(Name = "newid", Arguments = 0, FuncType = FunctionType.Scalar)]
        private class NewId : SqliteFunction
        {
            public override object Invoke(object[] a) { return Guid.NewGuid().ToString().ToUpperInvariant(); }
        }

        [SqliteFunction(Name = "getdate", Arguments = 0, FuncType = FunctionType.Scalar)]
        private class GetDate : SqliteFunction
        {
            public override object Invoke(object[] a) { return DateText(DateTime.Now); }
        }

        [SqliteFunction(Name = "getutcdate", Arguments = 0, FuncType = FunctionType.Scalar)]
        private class GetUtcDate : SqliteFunction
        {
            public override object Invoke(object[] a) { return DateText(DateTime.UtcNow); }
        }

        [SqliteFunction(Name = "replicate", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class Replicate : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                if (a[0] is DBNull || a[1] is DBNull) return DBNull.Value;
                return new StringBuilder().Insert(0, Convert.ToString(a[0], CultureInfo.InvariantCulture), Math.Max(0, Convert.ToInt32(a[1]))).ToString();
            }
        }

        /// <summary>RIGHT(text, n): the last n characters.</summary>
        [SqliteFunction(Name = "rightstr", Arguments = 2, FuncType = FunctionType.Scalar)]
        private class RightStr : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                if (a[0] is DBNull || a[1] is DBNull) return DBNull.Value;
                string text = Convert.ToString(a[0], CultureInfo.InvariantCulture);
                int n = Convert.ToInt32(a[1]);
                if (n < 0) throw new InvalidOperationException("Invalid length parameter passed to the right function.");
                return n >= text.Length ? text : text.Substring(text.Length - n);
            }
        }

        /// <summary>SUSER_SNAME(sid): the stand-in keeps no logins (it lets any in), so the one sid it knows is sa's, which
        /// SQL Server fixes at 0x01; any other sid names no login it knows (NULL).</summary>
        [SqliteFunction(Name = "suser_sname", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class SuserSname : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                byte[] sid = a[0] as byte[];
                return sid != null && sid.Length == 1 && sid[0] == 1 ? (object)"sa" : DBNull.Value;
            }
        }

        [SqliteFunction(Name = "serverproperty", Arguments = 1, FuncType = FunctionType.Scalar)]
        private class ServerProperty : SqliteFunction
        {
            public override object Invoke(object[] a)
            {
                switch (Convert.ToString(a[0]).ToLowerInvariant())
                {
                    case "productversion": return "11.0.2100.60";
                    case "productlevel": return "RTM";
                    case "edition": return "SQL Server stand-in over SQLite";
                    case "engineedition": return 1L;
                    case "machinename": case "servername": return Environment.MachineName;
                    case "isfulltextinstalled": case "isclustered": case "isintegratedsecurityonly": return 0L;
                    case "collation": return "SQL_Latin1_General_CP1_CI_AS";
                    default: return DBNull.Value;
                }
            }
        }
    }
}
