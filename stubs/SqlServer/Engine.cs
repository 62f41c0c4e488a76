// Stand-in for SQL Server: runs T-SQL batches on SQLite, one SQLite file per database (<name>.sqlite in the
// data folder). It splits a batch into statements, runs IF/WHILE/BEGIN..END, variables (table variables as temp
// tables that live as long as their batch or procedure), USE, CREATE DATABASE,
// sp_executesql and the procedures that scripts created itself, and hands every other statement to SQLite
// after the few rewrites of T-SQL that SQLite lacks (Rewrite.cs). What SQLite cannot run comes back as an error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>A T-SQL error, sent to the client as an ERROR token.</summary>
    internal class SqlError : Exception
    {
        public readonly int Number;
        public SqlError(int number, string message) : base(message) { Number = number; }
    }

    /// <summary>A T-SQL variable or parameter.</summary>
    internal class Variable
    {
        public string Type;
        public object Value = DBNull.Value;
        public bool Output, Required;
    }

    /// <summary>What a batch or procedure runs with: its variables and how its statements end.</summary>
    internal class Scope
    {
        public Dictionary<string, Variable> Vars = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
        public int DoneToken = 0xFD;
        public bool Returned, Break, Continue;
        /// <summary>The label a GOTO jumps to, until the batch's statement loop reaches it.</summary>
        public string Goto;
        public int ReturnStatus;
        public int Depth;
        /// <summary>The temp tables that hold its table variables, dropped when it ends.</summary>
        public List<string> Tables = new List<string>();
    }

    internal partial class Engine : IDisposable
    {
        private readonly Session session;
        private readonly string folder;
        private SqliteConnection db;
        private SqliteTransaction transaction;
        private readonly HashSet<string> attached = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private bool noCount, fmtOnly;
        private long rowCount;
        public string Database;
        public string Login;

        public Engine(Session session, string folder)
        {
            this.session = session;
            this.folder = folder;
        }

        public static string DateText(DateTime d)
        {
            return d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }

        public void Dispose()
        {
            if (db != null) db.Dispose();
            db = null;
        }

        // ---- databases ----

        private string FileOf(string name)
        {
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.Length == 0) return null;
            foreach (string f in Directory.GetFiles(folder, "*.sqlite"))
                if (string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) return f;
            return string.Equals(name, "master", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "tempdb", StringComparison.OrdinalIgnoreCase)
                ? Path.Combine(folder, name.ToLowerInvariant() + ".sqlite") : null;
        }

        private static SqliteConnection Open(string file)
        {
            SqliteConnection c = new SqliteConnection("Data Source=" + file + ";Version=3");
            c.Open();
            Run(c, "PRAGMA busy_timeout = 10000; PRAGMA synchronous = OFF; PRAGMA foreign_keys = ON; CREATE TABLE IF NOT EXISTS __procedures (name TEXT PRIMARY KEY COLLATE NOCASE, text TEXT)");
            return c;
        }

        private static void Run(SqliteConnection c, string sql)
        {
            using (SqliteCommand cmd = new SqliteCommand(sql, c)) cmd.ExecuteNonQuery();
        }

        /// <summary>Makes a database current; returns an error text when it does not exist.</summary>
        public string Use(string name)
        {
            string file = FileOf(name);
            if (file == null) return "Database '" + name + "' does not exist. Make sure that the name is entered correctly.";
            SqliteConnection c = Open(file);
            if (db != null) db.Dispose();
            db = c;
            transaction = null;
            attached.Clear();
            Database = Path.GetFileNameWithoutExtension(file);
            Run(db, CatalogSql(Database));
            catalogKey = null;
            return null;
        }

        /// <summary>The connection state a pooled connection gets back on reuse.</summary>
        public void Reset(string database)
        {
            noCount = false;
            fmtOnly = false;
            if (transaction != null) Transaction("ROLLBACK");
            if (!string.Equals(database, Database, StringComparison.OrdinalIgnoreCase)) { Use(database); return; }
            List<string> temp = new List<string>();
            using (SqliteCommand cmd = new SqliteCommand("SELECT name FROM sqlite_temp_master WHERE type = 'table' AND name LIKE '#%'", db))
            using (SqliteDataReader r = cmd.ExecuteReader())
                while (r.Read()) temp.Add(r.GetString(0));
            foreach (string name in temp) Run(db, "DROP TABLE temp.[" + name.Replace("]", "]]") + "]");
        }

        /// <summary>Fills sys_databases and sys_master_files with the databases whose files are in the data folder.</summary>
        private void ListDatabases()
        {
            using (SqliteConnection master = Open(FileOf("master")))
            {
                Run(master, "CREATE TABLE IF NOT EXISTS __databases (database_id INTEGER PRIMARY KEY, name TEXT UNIQUE COLLATE NOCASE, create_date TEXT)");
                List<string> names = new List<string> { "master" };
                names.AddRange(Directory.GetFiles(folder, "*.sqlite").Select(Path.GetFileNameWithoutExtension)
                    .Where(n => !string.Equals(n, "master", StringComparison.OrdinalIgnoreCase)).OrderBy(n => n));
                Run(db, "DELETE FROM temp.sys_databases; DELETE FROM temp.sys_master_files");
                foreach (string name in names)
                {
                    string file = FileOf(name);
                    using (SqliteCommand cmd = new SqliteCommand(
                        "INSERT OR IGNORE INTO __databases (database_id, name, create_date) VALUES (CASE WHEN @n = 'master' THEN 1 ELSE max(5, (SELECT ifnull(max(database_id), 0) + 1 FROM __databases)) END, @n, @d)", master))
                    {
                        cmd.Parameters.AddWithValue("@n", name);
                        cmd.Parameters.AddWithValue("@d", DateText(File.Exists(file) ? File.GetLastWriteTime(file) : DateTime.Now));
                        cmd.ExecuteNonQuery();
                    }
                    using (SqliteCommand cmd = new SqliteCommand("SELECT database_id, create_date FROM __databases WHERE name = @n", master))
                    {
                        cmd.Parameters.AddWithValue("@n", name);
                        using (SqliteDataReader r = cmd.ExecuteReader())
                        {
                            r.Read();
                            using (SqliteCommand ins = new SqliteCommand("INSERT INTO temp.sys_databases (name, database_id, create_date, compatibility_level, state, state_desc, is_read_only, is_distributor, "
                                + "recovery_model_desc) VALUES (@n, @i, @d, 110, 0, 'ONLINE', 0, 0, 'SIMPLE')", db))
                            {
                                ins.Parameters.AddWithValue("@n", name);
                                ins.Parameters.AddWithValue("@i", r.GetValue(0));
                                ins.Parameters.AddWithValue("@d", r.GetValue(1));
                                ins.ExecuteNonQuery();
                            }
                            // its one data file, in 8 KB pages
                            using (SqliteCommand ins = new SqliteCommand("INSERT INTO temp.sys_master_files VALUES (@i, 1, 0, 'ROWS', 1, @n, @f, @s, -1, 1, 0, NULL)", db))
                            {
                                ins.Parameters.AddWithValue("@i", r.GetValue(0));
                                ins.Parameters.AddWithValue("@n", name);
                                ins.Parameters.AddWithValue("@f", file);
                                ins.Parameters.AddWithValue("@s", File.Exists(file) ? (new FileInfo(file).Length + 8191) / 8192 : 0);
                                ins.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
        }

        private void CreateDatabase(string name)
        {
            if (FileOf(name) != null && (File.Exists(FileOf(name)) || name.Equals("master", StringComparison.OrdinalIgnoreCase)))
                throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.Length == 0)
                throw new SqlError(102, "Incorrect syntax near '" + name + "'.");
            Open(Path.Combine(folder, name + ".sqlite")).Dispose();
            ListDatabases();
        }

        private void DropDatabase(string name)
        {
            string file = FileOf(name);
            if (file == null || !File.Exists(file))
                throw new SqlError(3701, "Cannot drop the database '" + name + "', because it does not exist or you do not have permission.");
            if (string.Equals(name, Database, StringComparison.OrdinalIgnoreCase))
                throw new SqlError(3702, "Cannot drop database \"" + name + "\" because it is currently in use.");
            SqliteConnection.ClearAllPools();
            File.Delete(file);
        }

        /// <summary>Attaches another database for a three-part name; returns the schema name to use.</summary>
        internal string Attach(string name)
        {
            if (string.Equals(name, Database, StringComparison.OrdinalIgnoreCase)) return null;
            string file = FileOf(name);
            if (file == null) throw new SqlError(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            if (attached.Add(name))
                using (SqliteCommand cmd = new SqliteCommand("ATTACH DATABASE @f AS [" + name + "]", db))
                {
                    cmd.Parameters.AddWithValue("@f", file);
                    cmd.ExecuteNonQuery();
                }
            return name;
        }

        /// <summary>Transactions nest as in SQL Server: an inner COMMIT only counts down @@TRANCOUNT, ROLLBACK ends them all.</summary>
        public string Transaction(string verb)
        {
            try
            {
                if (verb == "SAVE") return null;
                if (verb == "BEGIN") { if (transaction == null) { transaction = db.BeginTransaction(); tranCount = 0; } tranCount++; }
                else if (transaction == null) return "The " + verb + " TRANSACTION request has no corresponding BEGIN TRANSACTION.";
                else if (verb == "COMMIT" && --tranCount > 0) return null;
                else
                {
                    if (verb == "COMMIT") transaction.Commit(); else transaction.Rollback();
                    if (verb != "COMMIT") catalogKey = null;   // a catalog filled inside the transaction is gone
                    transaction = null;
                }
                return null;
            }
            catch (SqliteException e) { return e.Message; }
        }

        private int tranCount;

        // ---- requests ----

        /// <summary>Runs a text batch (SQL batch request).</summary>
        public void RunBatch(string text)
        {
            Scope scope = new Scope();
            try
            {
                RunText(text, scope);
                session.Done(scope.DoneToken, 0, 0, 0);
            }
            catch (Exception e)
            {
                SqlError se = e as SqlError ?? new SqlError(50000, e.Message);
                lastError = se.Number;
                session.Error(se.Number, se.Message, 16);
                session.Done(scope.DoneToken, 0x02, 0, 0);
            }
        }

        private void RunText(string text, Scope scope)
        {
            List<Tok> tokens = Tok.Split(text);
            int i = 0;
            try
            {
                while (i < tokens.Count && !scope.Returned)
                {
                    if (tokens[i].Is(";")) { i++; continue; }
                    Exec(Parse(tokens, ref i), scope);
                    if (scope.Goto != null) i = Label(tokens, scope);
                }
            }
            finally { DropTableVariables(scope); }
        }

        /// <summary>Where the label of a pending GOTO stands in the batch (the GOTO is then done).</summary>
        private static int Label(List<Tok> tokens, Scope scope)
        {
            for (int i = 0; i + 1 < tokens.Count; i++)
                if (tokens[i].IsName && tokens[i].Text.Equals(scope.Goto, StringComparison.OrdinalIgnoreCase) && tokens[i + 1].Is(":") && (i == 0 || !tokens[i - 1].Is("GOTO")))
                {
                    scope.Goto = null;
                    return i;
                }
            throw new SqlError(133, "A GOTO statement references the label '" + scope.Goto + "' but the label has not been declared.");
        }

        private void DropTableVariables(Scope scope)
        {
            foreach (string table in scope.Tables) Run(db, "DROP TABLE IF EXISTS temp.[" + table + "]");
            scope.Tables.Clear();
        }

        /// <summary>Runs an RPC request: sp_executesql, or a procedure that a script created.</summary>
        public void RunProcedure(string name, List<Parameter> parameters, bool more)
        {
            Scope scope = new Scope { DoneToken = 0xFF };
            Dictionary<string, Variable> args = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
            try
            {
                string bare = name.Replace("[", "").Replace("]", "");
                if (bare.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) bare = bare.Substring(4);
                if (string.Equals(bare, "sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    if (parameters.Count == 0) throw new SqlError(201, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
                    if (parameters.Count > 1) args = Declarations(Tok.Split(Convert.ToString(parameters[1].Value)));
                    foreach (Parameter p in parameters.Skip(2))
                    {
                        Variable v;
                        if (!args.TryGetValue(p.Name, out v)) throw new SqlError(8145, p.Name + " is not a parameter for procedure sp_executesql.");
                        v.Value = p.Value;
                    }
                    foreach (KeyValuePair<string, Variable> d in args) scope.Vars[d.Key] = d.Value;
                    RunText(Convert.ToString(parameters[0].Value), scope);
                }
                else
                {
                    List<Variable> positional = new List<Variable>();
                    foreach (Parameter p in parameters)
                    {
                        Variable v = new Variable { Type = p.Type, Value = p.Value, Output = p.Output };
                        if (p.Name.Length > 0) args[p.Name] = v; else positional.Add(v);
                    }
                    scope.ReturnStatus = CallProcedure(bare, args, positional, scope);
                }
                session.ReturnStatus(scope.ReturnStatus);
                int ordinal = 0;
                foreach (Parameter p in parameters)
                {
                    if (!p.Output) { ordinal++; continue; }
                    Variable v;
                    args.TryGetValue(p.Name, out v);
                    TdsColumn c = TdsColumn.FromType(p.Name, v != null ? v.Type : p.Type) ?? TdsColumn.FromType(p.Name, p.Type);
                    session.ReturnValue(ordinal++, p.Name, c, v != null ? v.Value : p.Value);
                }
                session.Done(0xFE, more ? 0x01 : 0, 0, 0);
            }
            catch (Exception e)
            {
                SqlError se = e as SqlError ?? new SqlError(50000, e.Message);
                lastError = se.Number;
                session.Error(se.Number, se.Message, 16);
                session.Done(0xFE, 0x02 | (more ? 0x01 : 0), 0, 0);
            }
        }

        /// <summary>Runs a stored procedure with named and positional arguments; output arguments get the values back.</summary>
        private int CallProcedure(string name, Dictionary<string, Variable> args, List<Variable> positional, Scope caller)
        {
            if (SystemProcedure(name, args, positional)) return 0;
            string text;
            int traceStatus;
            if (TraceProcedure(name, args, positional, out traceStatus)) return traceStatus;
            using (SqliteCommand cmd = new SqliteCommand("SELECT text FROM main.__procedures WHERE name = @n", db))
            {
                cmd.Parameters.AddWithValue("@n", name);
                text = cmd.ExecuteScalar() as string;
            }
            if (text == null) throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
            if (caller.Depth >= 32) throw new SqlError(217, "Maximum stored procedure nesting level exceeded (limit 32).");
            // CREATE PROC[EDURE] name [(] @p type [= default] [OUT[PUT]], ... [)] [WITH ...] AS body
            List<Tok> tokens = Tok.Split(text);
            int asAt = ProcedureAs(tokens);
            Dictionary<string, Variable> declared = Declarations(tokens.GetRange(2, asAt - 2));
            Scope scope = new Scope { DoneToken = 0xFF, Depth = caller.Depth + 1 };
            int index = 0;
            foreach (KeyValuePair<string, Variable> d in declared)
            {
                Variable given;
                if ((args.TryGetValue(d.Key, out given) || (index < positional.Count && (given = positional[index]) != null)) && given.Value != null)
                    d.Value.Value = given.Value;
                else if (d.Value.Required)
                    throw new SqlError(201, "Procedure or function '" + name + "' expects parameter '" + d.Key + "', which was not supplied.");
                index++;
                scope.Vars[d.Key] = d.Value;
            }
            foreach (string a in args.Keys)
                if (!declared.ContainsKey(a)) throw new SqlError(8145, a + " is not a parameter for procedure " + name + ".");
            int pos = asAt + 1;
            bool callerNoCount = noCount;
            try
            {
                while (pos < tokens.Count && !scope.Returned)
                {
                    if (tokens[pos].Is(";")) { pos++; continue; }
                    Exec(Parse(tokens, ref pos), scope);
                }
            }
            finally { noCount = callerNoCount; DropTableVariables(scope); }
            foreach (KeyValuePair<string, Variable> a in args)
                if (a.Value.Output) { a.Value.Value = declared[a.Key].Value; a.Value.Type = declared[a.Key].Type; }
            index = 0;
            foreach (Variable d in declared.Values)
                if (index < positional.Count && positional[index++].Output) positional[index - 1].Value = d.Value;
            return scope.ReturnStatus;
        }

        /// <summary>Where the AS before a stored procedure text's body stands.</summary>
        private static int ProcedureAs(List<Tok> tokens)
        {
            int asAt = 2, depth = 0;
            while (asAt < tokens.Count && !(depth == 0 && tokens[asAt].Is("AS")))
            {
                if (tokens[asAt].Is("(")) depth++;
                if (tokens[asAt].Is(")")) depth--;
                asAt++;
            }
            return asAt;
        }

        /// <summary>Parses "@a int, @b nvarchar(50) = N'x' OUTPUT, ..." into variables in their order.</summary>
        private static Dictionary<string, Variable> Declarations(List<Tok> t)
        {
            Dictionary<string, Variable> result = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
            int i = 0;
            while (i < t.Count)
            {
                if (t[i].Kind != 'v') { i++; continue; }
                string name = t[i++].Text;
                if (i < t.Count && t[i].Is("AS")) i++;
                int start = i, depth = 0;
                while (i < t.Count && !(depth == 0 && (t[i].Is(",") || t[i].Is("=") || t[i].Is("OUTPUT") || t[i].Is("OUT") || t[i].Is("READONLY"))))
                {
                    if (t[i].Is("(")) depth++;
                    if (t[i].Is(")")) { if (depth == 0) break; depth--; }
                    i++;
                }
                Variable v = new Variable { Type = Tok.Join(t.GetRange(start, i - start)), Required = true };
                if (i < t.Count && t[i].Is("="))
                {
                    i++;
                    if (i < t.Count && t[i].Is("-") && i + 1 < t.Count) { i++; v.Value = Literal(t[i++]); v.Value = v.Value is long ? -(long)v.Value : (object)(-(double)v.Value); }
                    else v.Value = Literal(t[i++]);
                    v.Required = false;
                }
                while (i < t.Count && (t[i].Is("OUTPUT") || t[i].Is("OUT") || t[i].Is("READONLY"))) { v.Output = true; i++; }
                result[name] = v;
            }
            return result;
        }

        private static object Literal(Tok t)
        {
            if (t.Kind == 's') return t.Text;
            if (t.Kind == 'n') return t.Text.Contains(".") ? (object)double.Parse(t.Text, CultureInfo.InvariantCulture) : long.Parse(t.Text, CultureInfo.InvariantCulture);
            return DBNull.Value;
        }
    }
}
