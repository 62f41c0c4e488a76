// Stand-in for SQL Server: runs one parsed statement, either itself (control flow, variables, USE, databases,
// procedures, transactions) or on SQLite, and sends its result sets and row counts to the client.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    internal partial class Engine
    {
        private void Exec(Stmt st, Scope sc)
        {
            if (sc.Returned || sc.Break || sc.Continue || sc.Goto != null) return;
            switch (st.Kind)
            {
                case "block":
                    foreach (Stmt s in st.Body) { Exec(s, sc); if (sc.Returned || sc.Break || sc.Continue) return; }
                    break;
                case "try":
                    try { foreach (Stmt s in st.Body) { Exec(s, sc); if (sc.Returned || sc.Break) return; } }
                    catch (SqlError) { Exec(st.Else, sc); }
                    break;
                case "if":
                    if (Condition(st.Tokens, sc)) Exec(st.Then, sc);
                    else if (st.Else != null) Exec(st.Else, sc);
                    break;
                case "while":
                    for (int guard = 0; !sc.Returned && sc.Goto == null && Condition(st.Tokens, sc); guard++)
                    {
                        if (guard > 1000000) throw new SqlError(50000, "The WHILE loop ran more than 1000000 times.");
                        Exec(st.Then, sc);
                        sc.Continue = false;
                        if (sc.Break) { sc.Break = false; break; }
                    }
                    break;
                default:
                    Simple(st.Tokens, sc);
                    break;
            }
        }

        private bool Condition(List<Tok> t, Scope sc)
        {
            object v = Scalar(new[] { new Tok('w', "SELECT"), new Tok('w', "CASE"), new Tok('w', "WHEN") }
                .Concat(t).Concat(new[] { new Tok('w', "THEN"), new Tok('n', "1"), new Tok('w', "ELSE"), new Tok('n', "0"), new Tok('w', "END") }).ToList(), sc);
            return Convert.ToInt64(v) == 1;
        }

        /// <summary>The value of "SELECT expr ..." (first column of the first row, DBNull when none).</summary>
        private object Scalar(List<Tok> t, Scope sc)
        {
            List<object[]> rows = Query(t, sc, false);
            return rows == null || rows.Count == 0 ? DBNull.Value : rows[0][0];
        }

        private object Expression(List<Tok> t, Scope sc)
        {
            return t.Count == 0 ? DBNull.Value : Scalar(new[] { new Tok('w', "SELECT") }.Concat(t).ToList(), sc);
        }

        private static string NameOf(List<Tok> t, int i)
        {
            // the last part of a (possibly qualified) name starting at i
            string name = t[i].Text;
            while (i + 2 < t.Count && t[i + 1].Is(".") && t[i + 2].IsName) { name = t[i + 2].Text; i += 2; }
            return name;
        }

        private void Simple(List<Tok> t, Scope sc)
        {
            if (t.Count == 0 || (t.Count == 2 && t[1].Is(":"))) return;   // a GOTO label
            string w0 = t[0].Upper, w1 = t.Count > 1 ? t[1].Upper : "";
            switch (w0)
            {
                case "GO": case "PRINT": case "GRANT": case "DENY": case "REVOKE":
                    return;
                case "END": case "ELSE": case "PRAGMA": case "VACUUM": case "ATTACH": case "DETACH": case "REINDEX": case "ANALYZE": case "REPLACE": case "EXPLAIN":
                    throw new SqlError(156, "Incorrect syntax near the keyword '" + t[0].Text + "'.");
                case "CONTINUE":
                    sc.Continue = true;
                    return;
                case "GOTO":
                    sc.Goto = t[1].Text;
                    return;
                case "BREAK":
                    sc.Break = true;
                    return;
                case "USE":
                    {
                        string old = Database, name = t[1].Text;
                        string error = Use(name);
                        if (error != null) throw new SqlError(911, error);
                        session.EnvChange(1, Database, old);
                        return;
                    }
                case "RETURN":
                    sc.ReturnStatus = t.Count > 1 ? Convert.ToInt32(Expression(t.Skip(1).ToList(), sc)) : 0;
                    sc.Returned = true;
                    return;
                case "RAISERROR":
                case "THROW":
                    {
                        List<List<Tok>> a = Arguments(t, 1);
                        if (w0 == "THROW" && a.Count == 0) throw new SqlError(10704, "To rethrow an error, a TRY/CATCH block is required.");
                        if (w0 == "RAISERROR" && a.Count > 1 && Convert.ToInt32(Expression(a[1], sc)) <= 10) return;
                        object message = Expression(w0 == "THROW" ? a[1] : a[0], sc);
                        throw new SqlError(w0 == "THROW" ? Convert.ToInt32(Expression(a[0], sc)) : 50000, Convert.ToString(message));
                    }
                case "BEGIN":
                case "COMMIT":
                case "ROLLBACK":
                case "SAVE":
                    {
                        string error = Transaction(w0 == "SAVE" ? "SAVE" : w0);
                        if (error != null) throw new SqlError(3902, error);
                        return;
                    }
                case "DECLARE":
                    Declare(t, sc);
                    return;
                case "SET":
                    if (t[1].Kind == 'v')
                    {
                        Variable v = Var(sc, t[1].Text);
                        v.Value = t[2].Is("=") ? Expression(t.Skip(3).ToList(), sc)
                            : Expression(new List<Tok> { t[1], new Tok('p', t[2].Text.Substring(0, 1)), new Tok('p', "(") }
                                .Concat(t.Skip(3)).Concat(new[] { new Tok('p', ")") }).ToList(), sc);
                    }
                    else if (w1 == "NOCOUNT") noCount = t[2].Is("ON");
                    else if (w1 == "FMTONLY") fmtOnly = t[2].Is("ON");
                    return;
                case "EXEC":
                case "EXECUTE":
                    ExecText(t, sc);
                    return;
                case "BACKUP":
                case "RESTORE":
                    BackupOrRestore(t, sc);
                    return;
                case "TRUNCATE":
                    Query(new[] { new Tok('w', "DELETE"), new Tok('w', "FROM") }.Concat(t.Skip(2)).ToList(), sc, true);
                    return;
                case "CREATE":
                case "ALTER":
                case "DROP":
                    if (w1 == "DATABASE")
                    {
                        if (w0 == "CREATE") CreateDatabase(t[2].Text);
                        else if (w0 == "DROP") DropDatabase(t[2].Text);
                        return;
                    }
                    if (w1 == "PROC" || w1 == "PROCEDURE")
                    {
                        Procedure(w0, t);
                        return;
                    }
                    if (w0 == "ALTER" && w1 == "VIEW")
                    {
                        Query(Tok.Split("DROP VIEW").Concat(t.Skip(2).Take(NameParts(t, 2) * 2 - 1)).ToList(), sc, false);
                        Query(new[] { new Tok('w', "CREATE") }.Concat(t.Skip(1)).ToList(), sc, false);
                        return;
                    }
                    if (w0 == "CREATE" && (w1 == "LOGIN" || w1 == "USER" || w1 == "ROLE" || w1 == "SCHEMA")) return;
                    if (w0 == "ALTER" && w1 == "TABLE") { AlterTable(t, sc); return; }
                    if (w0 == "DROP" && w1 == "INDEX") { DropIndex(t, sc); return; }
                    break;
            }
            if (w0 == "SELECT" && t.Count > 2 && t[1].Kind == 'v' && (t[2].Is("=") || t[2].Is("+=")))
            {
                SelectInto(t, sc);
                return;
            }
            Query(t, sc, true);
        }

        /// <summary>The comma-separated arguments from start on, inside one pair of parentheses if they are all in it.</summary>
        private static List<List<Tok>> Arguments(List<Tok> t, int start)
        {
            int end = t.Count, depth = 0;
            if (start < t.Count && t[start].Is("(") && Close(t, start) == t.Count - 1) { start++; end--; }
            List<List<Tok>> args = new List<List<Tok>>();
            List<Tok> current = new List<Tok>();
            for (int i = start; i < end; i++)
            {
                if (t[i].Is("(")) depth++;
                if (t[i].Is(")")) depth--;
                if (t[i].Is(",") && depth == 0) { args.Add(current); current = new List<Tok>(); continue; }
                current.Add(t[i]);
            }
            if (current.Count > 0) args.Add(current);
            return args;
        }

        private static Variable Var(Scope sc, string name)
        {
            Variable v;
            if (!sc.Vars.TryGetValue(name, out v)) throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".");
            return v;
        }

        private int tableVariables;

        private void Declare(List<Tok> t, Scope sc)
        {
            int i = 1;
            while (i < t.Count)
            {
                string name = t[i++].Text;
                if (i < t.Count && t[i].Is("AS")) i++;
                if (i < t.Count && t[i].Is("TABLE"))
                {
                    // a table variable: a temp table that lives as long as the batch or procedure that declares it
                    string table = "#tv" + (++tableVariables) + "_" + name.Substring(1);
                    Query(new List<Tok> { new Tok('w', "CREATE"), new Tok('w', "TABLE"), new Tok('w', table) }.Concat(t.Skip(i + 1)).ToList(), sc, false);
                    sc.Vars[name] = new Variable { Type = "table", Value = table };
                    sc.Tables.Add(table);
                    return;
                }
                if (i < t.Count && t[i].Is("CURSOR"))
                    throw new SqlError(50000, "DECLARE " + t[i].Text + " is not supported by the SQL Server stand-in.");
                int start = i, depth = 0;
                while (i < t.Count && !(depth == 0 && (t[i].Is(",") || t[i].Is("=")))) { if (t[i].Is("(")) depth++; if (t[i].Is(")")) depth--; i++; }
                Variable v = new Variable { Type = Tok.Join(t.GetRange(start, i - start)) };
                sc.Vars[name] = v;
                if (i < t.Count && t[i].Is("="))
                {
                    int e = ++i;
                    depth = 0;
                    while (i < t.Count && !(depth == 0 && t[i].Is(","))) { if (t[i].Is("(")) depth++; if (t[i].Is(")")) depth--; i++; }
                    v.Value = Expression(t.GetRange(e, i - e), sc);
                }
                i++;
            }
        }

        /// <summary>SELECT @a = expr, @b = expr [FROM ...]: the variables get the values of the last row.</summary>
        private void SelectInto(List<Tok> t, Scope sc)
        {
            List<Tok> q = new List<Tok> { t[0] };
            List<string> targets = new List<string>();
            int depth = 0;
            for (int i = 1; i < t.Count; i++)
            {
                if (t[i].Is("(")) depth++;
                if (t[i].Is(")")) depth--;
                if (depth == 0 && t[i].Kind == 'v' && (i == 1 || t[i - 1].Is(",")) && i + 1 < t.Count && t[i + 1].Is("="))
                {
                    targets.Add(t[i].Text);
                    i++;
                    continue;
                }
                q.Add(t[i]);
            }
            foreach (string n in targets) Var(sc, n);
            List<object[]> rows = Query(q, sc, false);
            if (rows != null && rows.Count > 0)
                for (int c = 0; c < targets.Count; c++) sc.Vars[targets[c]].Value = rows[rows.Count - 1][c];
            rowCount = rows == null ? 0 : rows.Count;
        }

        /// <summary>EXEC proc args, EXEC sp_executesql @stmt, N'decls', args, or EXEC ('text').</summary>
        private void ExecText(List<Tok> t, Scope sc)
        {
            int i = 1;
            Variable status = null;
            if (i + 1 < t.Count && t[i].Kind == 'v' && t[i + 1].Is("=")) { status = Var(sc, t[i].Text); i += 2; }
            if (t[i].Is("("))
            {
                Scope inner = new Scope { DoneToken = sc.DoneToken, Depth = sc.Depth + 1 };
                RunText(string.Concat(Arguments(t, i).SelectMany(a => a).Where(k => !k.Is("+")).Select(k => Convert.ToString(k.Kind == 's' ? k.Text : Expression(new List<Tok> { k }, sc)))), inner);
                return;
            }
            while (i + 1 < t.Count && t[i + 1].Is(".")) i += 2;
            string name = t[i].Text;
            if (t[i].Kind == 'v') name = Convert.ToString(Var(sc, name).Value);
            i++;
            Dictionary<string, Variable> named = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
            List<Variable> positional = new List<Variable>();
            List<KeyValuePair<string, Variable>> outputs = new List<KeyValuePair<string, Variable>>();
            foreach (List<Tok> a in Arguments(t, i))
            {
                string argName = a.Count > 2 && a[0].Kind == 'v' && a[1].Is("=") ? a[0].Text : null;
                List<Tok> value = argName != null ? a.Skip(2).ToList() : a;
                bool output = value.Count > 1 && (value[value.Count - 1].Is("OUTPUT") || value[value.Count - 1].Is("OUT"));
                if (output) value = value.Take(value.Count - 1).ToList();
                Variable v = new Variable { Value = value.Count == 1 && value[0].Is("DEFAULT") ? null : Expression(value, sc), Output = output };
                if (value.Count == 1 && value[0].Kind == 'v') v.Type = Var(sc, value[0].Text).Type;
                if (output && value.Count == 1 && value[0].Kind == 'v') outputs.Add(new KeyValuePair<string, Variable>(value[0].Text, v));
                if (argName != null) named[argName] = v; else positional.Add(v);
            }
            if (string.Equals(name, "sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                Scope inner = new Scope { DoneToken = 0xFF, Depth = sc.Depth + 1 };
                if (positional.Count > 1)
                    foreach (KeyValuePair<string, Variable> d in Declarations(Tok.Split(Convert.ToString(positional[1].Value)))) inner.Vars[d.Key] = d.Value;
                foreach (KeyValuePair<string, Variable> a in named)
                {
                    if (!inner.Vars.ContainsKey(a.Key)) throw new SqlError(8145, a.Key + " is not a parameter for procedure sp_executesql.");
                    inner.Vars[a.Key].Value = a.Value.Value;
                }
                RunText(Convert.ToString(positional.Count > 0 ? positional[0].Value : named.Values.FirstOrDefault()?.Value), inner);
                foreach (KeyValuePair<string, Variable> a in named)
                    if (a.Value.Output) a.Value.Value = inner.Vars[a.Key].Value;
            }
            else
            {
                int result = CallProcedure(name, named, positional, sc);
                if (status != null) status.Value = (long)result;
            }
            foreach (KeyValuePair<string, Variable> o in outputs) Var(sc, o.Key).Value = o.Value.Value;
        }

        /// <summary>CREATE/ALTER/DROP PROCEDURE: the text is kept in the database's __procedures table.</summary>
        private void Procedure(string verb, List<Tok> t)
        {
            int i = 2;
            bool ifExists = verb == "DROP" && t.Count > 3 && t[2].Is("IF") && t[3].Is("EXISTS");
            if (ifExists) i = 4;
            string name = NameOf(t, i);
            if (verb == "DROP")
            {
                using (SqliteCommand cmd = new SqliteCommand("DELETE FROM main.__procedures WHERE name = @n", db))
                {
                    cmd.Parameters.AddWithValue("@n", name);
                    if (cmd.ExecuteNonQuery() == 0 && !ifExists)
                        throw new SqlError(3701, "Cannot drop the procedure '" + name + "', because it does not exist or you do not have permission.");
                }
                return;
            }
            using (SqliteCommand cmd = new SqliteCommand((verb == "CREATE" ? "INSERT" : "REPLACE") + " INTO main.__procedures (name, text) VALUES (@n, @t)", db))
            {
                cmd.Parameters.AddWithValue("@n", name);
                cmd.Parameters.AddWithValue("@t", "CREATE PROCEDURE " + string.Join(" ", t.Skip(i + 1 + 2 * (NameParts(t, i) - 1)).Select(k => k.Kind == 'x' ? "0x" + k.Text : k.ToString())));
                try { cmd.ExecuteNonQuery(); }
                catch (SqliteException) { throw new SqlError(2714, "There is already an object named '" + name + "' in the database."); }
            }
        }

        private static int NameParts(List<Tok> t, int i)
        {
            int n = 1;
            while (i + 2 < t.Count && t[i + 1].Is(".") && t[i + 2].IsName) { n++; i += 2; }
            return n;
        }

        /// <summary>Runs a statement on SQLite. With send, its rows and counts go to the client; the rows come back too.</summary>
        private List<object[]> Query(List<Tok> t, Scope sc, bool send)
        {
            List<TdsColumn> hints;
            string sql = Rewrite(t, sc, out hints);
            string verb = t[0].Upper;
            if (send && fmtOnly && verb != "SELECT") return null;
            if (new[] { "sys_databases", "sysdatabases", "sys_master_files" }.Any(n => sql.IndexOf(n, StringComparison.OrdinalIgnoreCase) >= 0))
                ListDatabases();
            if (sql.IndexOf("sys_partitions", StringComparison.OrdinalIgnoreCase) >= 0 || sql.IndexOf("sys_allocation_units", StringComparison.OrdinalIgnoreCase) >= 0)
                FillStorage();
            if (new[] { "sys_", "sysobjects", "INFORMATION_SCHEMA_", "__" }.Any(n => sql.IndexOf(n, StringComparison.OrdinalIgnoreCase) >= 0))
                FillCatalog();
            try
            {
                using (SqliteCommand cmd = new SqliteCommand(sql, db))
                {
                    foreach (Tok v in t.Where(k => k.Kind == 'v' && !k.Text.StartsWith("@@")))
                        if (!cmd.Parameters.Contains(v.ToString()) && Var(sc, v.Text).Type != "table")
                        {
                            object value = Var(sc, v.Text).Value;
                            cmd.Parameters.Add(new SqliteParameter(v.ToString(), ToSqlite(value)));
                        }
                    List<object[]> rows = new List<object[]>();
                    List<TdsColumn> columns = null;
                    int changes;
                    using (SqliteDataReader r = cmd.ExecuteReader())
                    {
                        if (r.FieldCount > 0)
                        {
                            while (r.Read() && !(send && fmtOnly))
                            {
                                object[] row = new object[r.FieldCount];
                                for (int c = 0; c < row.Length; c++) row[c] = r.IsDBNull(c) ? DBNull.Value : ValueOf(r, c);
                                rows.Add(row);
                            }
                            columns = new List<TdsColumn>();
                            for (int c = 0; c < r.FieldCount; c++)
                            {
                                TdsColumn hint = hints != null && hints.Count == r.FieldCount ? hints[c] : null;
                                if (hint != null) hint.Name = r.GetName(c);
                                columns.Add(hint != null ? TdsColumn.ForValues(r.GetName(c), DeclaredType(hint), rows, c) : TdsColumn.ForValues(r.GetName(c), r.GetDataTypeName(c), rows, c));
                            }
                        }
                        changes = r.RecordsAffected;
                    }
                    if (columns != null)
                        foreach (object[] row in rows)
                            for (int c = 0; c < row.Length; c++) row[c] = TdsColumn.Convert(columns[c].Kind, row[c]);
                    if (!send) return rows;
                    if (columns != null)
                    {
                        session.ColMetadata(columns);
                        foreach (object[] row in rows) session.Row(columns, row);
                        rowCount = rows.Count;
                        session.Done(sc.DoneToken, 0x01 | (noCount ? 0 : 0x10), 0xC1, rows.Count);
                    }
                    else if (verb == "INSERT" || verb == "UPDATE" || verb == "DELETE" || verb == "MERGE" || (verb == "WITH" && changes >= 0))
                    {
                        rowCount = Math.Max(changes, 0);
                        session.Done(sc.DoneToken, 0x01 | (noCount ? 0 : 0x10), verb == "INSERT" ? 0xC3 : verb == "DELETE" ? 0xC4 : 0xC5, rowCount);
                    }
                    else rowCount = 0;
                    return rows;
                }
            }
            catch (SqliteException e)
            {
                throw Translate(e, sql);
            }
            catch (FormatException e)
            {
                throw new SqlError(241, "Conversion failed: " + e.Message);
            }
            catch (InvalidCastException e)
            {
                throw new SqlError(245, "Conversion failed: " + e.Message);
            }
        }

        private static string DeclaredType(TdsColumn c)
        {
            switch (c.Kind)
            {
                case Kind.Decimal: return "decimal(" + c.Precision + "," + c.Scale + ")";
                case Kind.Text: return "nvarchar";
                case Kind.Binary: return "varbinary";
                case Kind.Guid: return "uniqueidentifier";
                default: return c.Kind.ToString().ToLowerInvariant();
            }
        }

        /// <summary>A column value as SQLite stored it (declared types only pick the TDS type later).</summary>
        private static object ValueOf(SqliteDataReader r, int c)
        {
            try { return r.GetValue(c); }
            catch (Exception e) { throw new SqlError(241, "Conversion failed when reading column '" + r.GetName(c) + "' as " + r.GetDataTypeName(c) + ": " + e.Message); }
        }

        /// <summary>A .NET value as SQLite stores it: dates as text, GUIDs as upper-case text, decimals as reals.</summary>
        internal static object ToSqlite(object v)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is DateTime) return DateText((DateTime)v);
            if (v is Guid) return v.ToString().ToUpperInvariant();
            if (v is decimal || v is float) return Convert.ToDouble(v, CultureInfo.InvariantCulture);
            if (v is byte || v is short || v is int || v is sbyte || v is ushort || v is uint) return Convert.ToInt64(v, CultureInfo.InvariantCulture);
            return v;
        }

        /// <summary>A SQLite error as the SQL Server error that the client's code may look for.</summary>
        private static SqlError Translate(SqliteException e, string sql)
        {
            string m = e.Message;
            int at = m.LastIndexOf("\r\n", StringComparison.Ordinal);
            string detail = at >= 0 ? m.Substring(at + 2) : m;
            if (detail.StartsWith("no such table: ")) return new SqlError(208, "Invalid object name '" + detail.Substring(15).Replace("sys_", "sys.") + "'.");
            if (detail.StartsWith("no such column: ")) return new SqlError(207, "Invalid column name '" + detail.Substring(16) + "'.");
            if (detail.StartsWith("no such function: ")) return new SqlError(195, "'" + detail.Substring(18) + "' is not a recognized built-in function name.");
            if (detail.Contains("already exists")) return new SqlError(2714, "There is already an object named '" + detail.Split(' ').Reverse().Skip(2).FirstOrDefault() + "' in the database. (" + detail + ")");
            if (detail.StartsWith("UNIQUE constraint failed")) return new SqlError(2627, "Violation of UNIQUE KEY constraint. Cannot insert duplicate key. (" + detail + ")");
            if (detail.StartsWith("NOT NULL constraint failed")) return new SqlError(515, "Cannot insert the value NULL into column. (" + detail + ")");
            if (detail.StartsWith("FOREIGN KEY constraint failed")) return new SqlError(547, "The statement conflicted with the FOREIGN KEY constraint. (" + detail + ")");
            if (detail.Contains("syntax error")) return new SqlError(102, "Incorrect syntax: " + detail + " (SQL Server stand-in over SQLite: " + sql + ")");
            return new SqlError(50000, detail + " (SQL Server stand-in over SQLite: " + sql + ")");
        }
    }
}
