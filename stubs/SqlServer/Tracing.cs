// Stand-in for SQL Server: server-side SQL Trace. sp_trace_create makes a trace that writes to a file,
// sp_trace_setevent and sp_trace_setfilter choose its events, columns and filters, sp_trace_setstatus starts (1),
// stops (0) and closes (2) it. While a trace runs, each batch (SQL:BatchStarting 13, SQL:BatchCompleted 12) and RPC
// (RPC:Starting 11, RPC:Completed 10) that another connection runs is written to its file with the columns asked
// for, when its filters let it through (a filtered column that an event leaves NULL lets it through, as in SQL Trace).
// The file is the stand-in's own text format, one event a line, rolled over to <name>_1.trc ... at the maximum file
// size when option 2 asks for it. fn_trace_gettable(file, n) reads it back with the columns of SQL Server's; a file
// that is not there or not a trace file is error 567, a trace id that is not there error 19059.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>One trace defined on the server.</summary>
    internal class ServerTrace
    {
        public int Id, Options, OwnerSpid, Status, FileIndex;
        public string BaseName;
        public long MaxFileSize;
        public readonly Dictionary<int, HashSet<int>> Events = new Dictionary<int, HashSet<int>>();
        public readonly List<TraceFilter> Filters = new List<TraceFilter>();

        public string FileName { get { return BaseName + (FileIndex == 0 ? "" : "_" + FileIndex) + ".trc"; } }
    }

    /// <summary>A filter of a trace: column, AND (0) or OR (1), comparison 0-7, value (DBNull for the null checks).</summary>
    internal class TraceFilter
    {
        public int Column, Logical, Comparison;
        public object Value;
    }

    /// <summary>The traces of one stand-in server.</summary>
    internal class TraceRegistry
    {
        public const string Header = "SQL Server stand-in trace file 1";

        /// <summary>The columns of fn_trace_gettable, in column id order (1 TextData ... 66 GroupID).</summary>
        public static readonly string[] Columns =
        {
            "TextData ntext", "BinaryData image", "DatabaseID int", "TransactionID bigint", "LineNumber int", "NTUserName nvarchar(256)",
            "NTDomainName nvarchar(256)", "HostName nvarchar(256)", "ClientProcessID int", "ApplicationName nvarchar(256)",
            "LoginName nvarchar(256)", "SPID int", "Duration bigint", "StartTime datetime", "EndTime datetime", "Reads bigint",
            "Writes bigint", "CPU int", "Permissions bigint", "Severity int", "EventSubClass int", "ObjectID int", "Success int",
            "IndexID int", "IntegerData int", "ServerName nvarchar(256)", "EventClass int", "ObjectType int", "NestLevel int",
            "State int", "Error int", "Mode int", "Handle int", "ObjectName nvarchar(256)", "DatabaseName nvarchar(256)",
            "FileName nvarchar(256)", "OwnerName nvarchar(256)", "RoleName nvarchar(256)", "TargetUserName nvarchar(256)",
            "DBUserName nvarchar(256)", "LoginSid image", "TargetLoginName nvarchar(256)", "TargetLoginSid image",
            "ColumnPermissions int", "LinkedServerName nvarchar(256)", "ProviderName nvarchar(256)", "MethodName nvarchar(256)",
            "RowCounts bigint", "RequestID int", "XactSequence bigint", "EventSequence bigint", "BigintData1 bigint",
            "BigintData2 bigint", "GUID uniqueidentifier", "IntegerData2 int", "ObjectID2 bigint", "Type int", "OwnerID int",
            "ParentName nvarchar(256)", "IsSystem int", "Offset int", "SourceDatabaseID int", "SqlHandle image",
            "SessionLoginName nvarchar(256)", "PlanHandle image", "GroupID int"
        };

        public readonly Dictionary<int, ServerTrace> Traces = new Dictionary<int, ServerTrace>();
        private int lastId = 1;
        private long sequence;

        public bool AnyRunning
        {
            get { lock (this) return Traces.Values.Any(t => t.Status == 1); }
        }

        public static string TypeOf(int column)
        {
            return Columns[column - 1].Substring(Columns[column - 1].IndexOf(' ') + 1);
        }

        public int Create(int spid, int options, string file, long maxFileSize)
        {
            lock (this)
            {
                ServerTrace trace = new ServerTrace { Id = ++lastId, OwnerSpid = spid, Options = options, BaseName = file, MaxFileSize = maxFileSize };
                File.WriteAllText(trace.FileName, Header + "\n");
                Traces[trace.Id] = trace;
                return trace.Id;
            }
        }

        /// <summary>Writes one event (column id → value) to every running trace of another connection that asks for it.</summary>
        public void Record(int spid, int eventClass, Dictionary<int, object> values)
        {
            lock (this)
            {
                values[51] = ++sequence;
                values[27] = eventClass;
                foreach (ServerTrace trace in Traces.Values)
                {
                    HashSet<int> columns;
                    if (trace.Status != 1 || trace.OwnerSpid == spid || !trace.Events.TryGetValue(eventClass, out columns) || !Passes(trace, values)) continue;
                    StringBuilder line = new StringBuilder();
                    foreach (int c in columns.Concat(new[] { 27 }).Distinct().OrderBy(c => c))
                    {
                        object v;
                        if (!values.TryGetValue(c, out v) || v == null || v is DBNull) continue;
                        line.Append(c).Append('=').Append(Escape(v)).Append('\t');
                    }
                    line.Append('\n');
                    if (trace.MaxFileSize > 0 && new FileInfo(trace.FileName).Length + line.Length > trace.MaxFileSize * 1024 * 1024)
                    {
                        // full: the next rollover file, or the trace stops when it may not roll over
                        if ((trace.Options & 2) == 0) { trace.Status = 0; continue; }
                        trace.FileIndex++;
                        File.WriteAllText(trace.FileName, Header + "\n");
                    }
                    File.AppendAllText(trace.FileName, line.ToString());
                }
            }
        }

        private static bool Passes(ServerTrace trace, Dictionary<int, object> values)
        {
            foreach (IGrouping<int, TraceFilter> column in trace.Filters.GroupBy(f => f.Column))
            {
                object v;
                values.TryGetValue(column.Key, out v);
                bool? result = null;
                foreach (TraceFilter f in column)
                {
                    bool match = Matches(f, v);
                    result = result == null ? match : f.Logical == 1 ? result.Value || match : result.Value && match;
                }
                if (result == false) return false;
            }
            return true;
        }

        private static bool Matches(TraceFilter f, object v)
        {
            if (f.Value is DBNull) return f.Comparison == 0 ? v == null : v != null;
            if (v == null) return true;
            if (f.Comparison == 6 || f.Comparison == 7)
            {
                string pattern = "^" + Regex.Replace(Regex.Escape(Convert.ToString(f.Value, CultureInfo.InvariantCulture)).Replace("\\[", "["), "%|_", m => m.Value == "%" ? ".*" : ".") + "$";
                bool like = Regex.IsMatch(Convert.ToString(v, CultureInfo.InvariantCulture), pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                return f.Comparison == 6 ? like : !like;
            }
            int order;
            double a, b;
            if (v is DateTime) order = ((DateTime)v).CompareTo(Convert.ToDateTime(f.Value, CultureInfo.InvariantCulture));
            else if (!(v is string) && double.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out a)
                && double.TryParse(Convert.ToString(f.Value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out b)) order = a.CompareTo(b);
            else order = string.Compare(Convert.ToString(v, CultureInfo.InvariantCulture), Convert.ToString(f.Value, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
            switch (f.Comparison)
            {
                case 0: return order == 0;
                case 1: return order != 0;
                case 2: return order > 0;
                case 3: return order < 0;
                case 4: return order >= 0;
                default: return order <= 0;
            }
        }

        private static string Escape(object v)
        {
            string s = v is DateTime ? Engine.DateText((DateTime)v) : v is byte[] ? BitConverter.ToString((byte[])v).Replace("-", "") : Convert.ToString(v, CultureInfo.InvariantCulture);
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Unescape(string s)
        {
            return Regex.Replace(s, @"\\(.)", m => m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value);
        }

        /// <summary>The events of a trace file as rows of the 66 columns, values as the stand-in stores them in SQLite.</summary>
        public static List<object[]> Read(string file)
        {
            string[] lines;
            try { lines = File.ReadAllLines(file); }
            catch (Exception) { lines = null; }
            if (lines == null || lines.Length == 0 || lines[0] != Header)
                throw new SqlError(567, "File '" + file + "' either does not exist or is not a recognizable trace file. Or there was an error opening the file.");
            List<object[]> rows = new List<object[]>();
            foreach (string line in lines.Skip(1))
            {
                object[] row = Enumerable.Repeat((object)DBNull.Value, Columns.Length).ToArray();
                foreach (string field in line.Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int eq = field.IndexOf('=');
                    int column = int.Parse(field.Substring(0, eq), CultureInfo.InvariantCulture);
                    string text = Unescape(field.Substring(eq + 1));
                    string type = TypeOf(column);
                    row[column - 1] = type == "int" || type == "bigint" ? (object)long.Parse(text, CultureInfo.InvariantCulture)
                        : type == "image" ? Enumerable.Range(0, text.Length / 2).Select(i => Convert.ToByte(text.Substring(i * 2, 2), 16)).ToArray() : (object)text;
                }
                rows.Add(row);
            }
            return rows;
        }
    }

    internal partial class Engine
    {
        public string HostName, ApplicationName;
        public int ClientProcessId;
        private int lastError;

        private TraceRegistry Traces { get { return session.Server.Traces; } }

        /// <summary>sp_trace_create, sp_trace_setevent, sp_trace_setfilter, sp_trace_setstatus; false for any other procedure.</summary>
        private bool TraceProcedure(string name, Dictionary<string, Variable> named, List<Variable> positional, out int status)
        {
            string[] parameters;
            switch (name.ToLowerInvariant())
            {
                case "sp_trace_create": parameters = new[] { "@traceid", "@options", "@tracefile", "@maxfilesize", "@stoptime", "@filecount" }; break;
                case "sp_trace_setevent": parameters = new[] { "@traceid", "@eventid", "@columnid", "@on" }; break;
                case "sp_trace_setfilter": parameters = new[] { "@traceid", "@columnid", "@logical_operator", "@comparison_operator", "@value" }; break;
                case "sp_trace_setstatus": parameters = new[] { "@traceid", "@status" }; break;
                default: status = 0; return false;
            }
            Variable[] a = new Variable[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
                if (!named.TryGetValue(parameters[i], out a[i])) a[i] = i < positional.Count ? positional[i] : new Variable();
            Func<int, object> value = i => a[i].Value == null ? DBNull.Value : a[i].Value;
            Func<int, long> number = i => value(i) is DBNull ? 0 : Convert.ToInt64(value(i), CultureInfo.InvariantCulture);
            TraceRegistry registry = Traces;
            lock (registry)
            {
                if (name.Equals("sp_trace_create", StringComparison.OrdinalIgnoreCase))
                {
                    string file = Convert.ToString(value(2));
                    if ((number(1) & ~(2 | 4 | 8)) != 0) { status = 10; return true; }
                    if (file.Length == 0 || File.Exists(file + ".trc") || !Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(file)))) { status = 12; return true; }
                    a[0].Value = (long)registry.Create(session.Spid, (int)number(1), file, value(3) is DBNull ? 5 : number(3));
                    status = 0;
                    return true;
                }
                ServerTrace trace;
                bool found = registry.Traces.TryGetValue((int)number(0), out trace);
                if (name.Equals("sp_trace_setstatus", StringComparison.OrdinalIgnoreCase))
                {
                    if (!found) throw new SqlError(19059, "Could not find the requested trace.");
                    long to = number(1);
                    if (to < 0 || to > 2) status = 8;
                    else if (to == 2 && trace.Status == 1) status = 1;
                    else if (to == 2) { registry.Traces.Remove(trace.Id); status = 0; }
                    else { trace.Status = (int)to; status = 0; }
                    return true;
                }
                if (!found) { status = 9; return true; }
                if (trace.Status == 1) { status = 16; return true; }
                if (name.Equals("sp_trace_setevent", StringComparison.OrdinalIgnoreCase))
                {
                    int eventId = (int)number(1), column = (int)number(2);
                    if (eventId < 1 || eventId > 202) { status = 2; return true; }
                    if (column < 1 || column > TraceRegistry.Columns.Length) { status = 3; return true; }
                    HashSet<int> columns;
                    if (!trace.Events.TryGetValue(eventId, out columns)) trace.Events[eventId] = columns = new HashSet<int>();
                    if (number(3) != 0) columns.Add(column); else columns.Remove(column);
                    status = 0;
                    return true;
                }
                TraceFilter filter = new TraceFilter { Column = (int)number(1), Logical = (int)number(2), Comparison = (int)number(3), Value = value(4) };
                if (filter.Column < 1 || filter.Column > TraceRegistry.Columns.Length) status = 4;
                else if (filter.Logical < 0 || filter.Logical > 1) status = 7;
                else if (filter.Comparison < 0 || filter.Comparison > 7 || (filter.Value is DBNull && filter.Comparison > 1)) status = 6;
                else { trace.Filters.Add(filter); status = 0; }
                return true;
            }
        }

        /// <summary>fn_trace_gettable(file, files) → a temp table that holds the file's rows, dropped when the batch ends.</summary>
        private void TraceTables(List<Tok> t, Scope sc)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!t[i].Is("fn_trace_gettable") || i + 1 >= t.Count || !t[i + 1].Is("(")) continue;
                int start = i;
                while (start > 0 && t[start - 1].Is(":")) start--;
                int end = Close(t, i + 1);
                List<List<Tok>> args = Arguments(t.GetRange(i + 1, end - i), 0);
                string file = Convert.ToString(Expression(args[0], sc));
                object count = args.Count > 1 && !(args[1].Count == 1 && args[1][0].Is("DEFAULT")) ? Expression(args[1], sc) : DBNull.Value;
                int files = count is DBNull ? int.MaxValue : Convert.ToInt32(count);
                List<object[]> rows = TraceRegistry.Read(file);
                string stem = file.EndsWith(".trc", StringComparison.OrdinalIgnoreCase) ? file.Substring(0, file.Length - 4) : file;
                for (int n = 1; n < files && File.Exists(stem + "_" + n + ".trc"); n++) rows.AddRange(TraceRegistry.Read(stem + "_" + n + ".trc"));
                string table = "#fn_trace_gettable" + (++tableVariables);
                Run(db, "CREATE TEMP TABLE [" + table + "] (" + string.Join(", ", TraceRegistry.Columns.Select(c => "[" + c.Replace(" ", "] "))) + ")");
                sc.Tables.Add(table);
                using (SqliteCommand insert = new SqliteCommand("INSERT INTO temp.[" + table + "] VALUES (" + string.Join(", ", TraceRegistry.Columns.Select((c, n) => "@c" + n)) + ")", db))
                    foreach (object[] row in rows)
                    {
                        insert.Parameters.Clear();
                        for (int n = 0; n < row.Length; n++) insert.Parameters.AddWithValue("@c" + n, row[n]);
                        insert.ExecuteNonQuery();
                    }
                t.RemoveRange(start, end - start + 1);
                t.Insert(start, new Tok('w', table));
                i = start;
            }
        }

        /// <summary>The starting event of a batch (13, text) or RPC (11, proc and parameters) for the running traces;
        /// null when none runs.</summary>
        internal Dictionary<int, object> TraceStarting(string text, string proc, List<Parameter> parameters)
        {
            if (!Traces.AnyRunning) return null;
            lastError = 0;
            bool rpc = proc != null;
            Dictionary<int, object> values = new Dictionary<int, object>
            {
                { 1, rpc ? RpcText(proc, parameters) : text }, { 3, DatabaseIdOf(Database) }, { 8, HostName }, { 9, ClientProcessId }, { 10, ApplicationName },
                { 11, Login }, { 12, session.Spid }, { 14, DateTime.Now }, { 26, Environment.MachineName }, { 35, Database },
                { 49, 0 }, { 64, Login }
            };
            Traces.Record(session.Spid, rpc ? 11 : 13, new Dictionary<int, object>(values));
            values[27] = rpc ? 10 : 12;
            return values;
        }

        /// <summary>The completed event (12 or 10) of what TraceStarting began, with its end, duration and error state.</summary>
        internal void TraceCompleted(Dictionary<int, object> values)
        {
            if (values == null) return;
            DateTime end = DateTime.Now;
            values[15] = end;
            values[13] = (long)((end - (DateTime)values[14]).Ticks / 10);
            values[31] = lastError != 0 ? 1 : 0;
            Traces.Record(session.Spid, (int)values[27], values);
        }

        /// <summary>The RPC as SQL Trace shows it: exec name value, @name = value OUTPUT, ...</summary>
        internal static string RpcText(string name, List<Parameter> parameters)
        {
            return "exec " + name + " " + string.Join(",", parameters.Select(p => (p.Name.Length > 0 && !(name == "sp_executesql" && parameters.IndexOf(p) < 2) ? p.Name + "=" : "")
                + (p.Value == null || p.Value is DBNull ? "NULL" : p.Value is string ? "N'" + ((string)p.Value).Replace("'", "''") + "'"
                : p.Value is DateTime ? "'" + DateText((DateTime)p.Value) + "'" : p.Value is byte[] ? "0x" + BitConverter.ToString((byte[])p.Value).Replace("-", "")
                : Convert.ToString(p.Value, CultureInfo.InvariantCulture)) + (p.Output ? " output" : "")));
        }

        /// <summary>The database_id of a database, as sys.databases numbers it.</summary>
        private object DatabaseIdOf(string name)
        {
            for (int attempt = 0; attempt < 2; attempt++)
            {
                using (SqliteConnection master = Open(FileOf("master")))
                using (SqliteCommand cmd = new SqliteCommand("SELECT database_id FROM __databases WHERE name = @n", master))
                {
                    cmd.Parameters.AddWithValue("@n", name);
                    object id = null;
                    try { id = cmd.ExecuteScalar(); }
                    catch (SqliteException) { }
                    if (id != null && !(id is DBNull)) return id;
                }
                ListDatabases();
            }
            return DBNull.Value;
        }
    }
}
