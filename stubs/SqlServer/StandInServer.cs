// Stand-in for SQL Server: a TDS 7.4 server on 127.0.0.1 for Mono's System.Data.SqlClient.
// It answers PRELOGIN (no encryption), LOGIN7, SQL batches, RPC requests (sp_executesql and the
// procedures that scripts created) and transaction requests; the statements run on SQLite (Engine.cs),
// one SQLite file per database in the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    /// <summary>Stand-in for SQL Server: listens on 127.0.0.1 and serves each client on its own thread.</summary>
    public class StandInServer : IDisposable
    {
        private readonly int requestedPort;
        private TcpListener listener;
        private readonly List<Session> sessions = new List<Session>();
        private int lastSpid = 50;
        internal readonly TraceRegistry Traces = new TraceRegistry();

        public StandInServer(int port, string dataFolder)
        {
            requestedPort = port;
            DataFolder = Path.GetFullPath(dataFolder);
        }

        public string DataFolder { get; private set; }

        public int Port { get; private set; }

        /// <summary>SQL logins whose password is checked (name to password); any other login is let in.</summary>
        public readonly Dictionary<string, string> Logins = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public void Start()
        {
            Directory.CreateDirectory(DataFolder);
            Engine.RegisterFunctions();
            listener = new TcpListener(IPAddress.Loopback, requestedPort);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Thread accept = new Thread(AcceptLoop) { IsBackground = true, Name = "TDS accept" };
            accept.Start();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                Session session = new Session(this, client, Interlocked.Increment(ref lastSpid));
                lock (sessions) sessions.Add(session);
                Thread t = new Thread(() =>
                {
                    session.Run();
                    lock (sessions) sessions.Remove(session);
                }) { IsBackground = true, Name = "TDS session" };
                t.Start();
            }
        }

        public void Dispose()
        {
            if (listener != null) listener.Stop();
            lock (sessions)
                foreach (Session s in sessions.ToArray()) s.Close();
        }
    }

    /// <summary>One client connection: TDS packets in, token streams out.</summary>
    internal class Session
    {
        private const int PacketSize = 4096;
        private readonly StandInServer server;
        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly MemoryStream output = new MemoryStream();
        private byte packetId;
        internal readonly Engine Engine;
        internal readonly int Spid;
        private string loginDatabase;

        internal StandInServer Server { get { return server; } }

        public Session(StandInServer server, TcpClient client, int spid)
        {
            this.server = server;
            this.client = client;
            stream = client.GetStream();
            Spid = spid;
            Engine = new Engine(this, server.DataFolder);
        }

        public void Close()
        {
            try { client.Close(); } catch (Exception) { }
        }

        public void Run()
        {
            try
            {
                byte type, status;
                byte[] data;
                while ((data = ReadMessage(out type, out status)) != null)
                {
                    try
                    {
                        if ((status & 0x18) != 0 && loginDatabase != null) Engine.Reset(loginDatabase);
                        switch (type)
                        {
                            case 0x12: PreLogin(); break;
                            case 0x10: Login(data); break;
                            case 0x01: Batch(data); break;
                            case 0x03: Rpc(data); break;
                            case 0x0E: Transaction(data); break;
                            case 0x06: Done(0xFD, 0x20, 0, 0); break;
                            default: return;
                        }
                    }
                    catch (Exception e) when (!(e is IOException))
                    {
                        // a request the stand-in cannot read (e.g. a table-valued parameter) is answered as an error
                        output.SetLength(0);
                        Error(50000, e.Message, 16);
                        Done(0xFD, 0x02, 0, 0);
                    }
                    Flush();
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                Engine.Dispose();
                Close();
            }
        }

        // ---- packets ----

        private byte[] ReadMessage(out byte type, out byte firstStatus)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            firstStatus = 0;
            bool first = true;
            while (true)
            {
                if (!ReadExactly(header, 8)) return null;
                int length = (header[2] << 8) | header[3];
                byte[] body = new byte[length - 8];
                if (!ReadExactly(body, body.Length)) return null;
                message.Write(body, 0, body.Length);
                if (first) { type = header[0]; firstStatus = header[1]; first = false; }
                if ((header[1] & 0x01) != 0) return message.ToArray();
            }
        }

        private bool ReadExactly(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        private void Flush()
        {
            byte[] data = output.ToArray();
            output.SetLength(0);
            int offset = 0;
            do
            {
                int chunk = Math.Min(PacketSize - 8, data.Length - offset);
                bool last = offset + chunk >= data.Length;
                int length = chunk + 8;
                byte[] packet = new byte[length];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)(length >> 8);
                packet[3] = (byte)length;
                packet[4] = (byte)(Spid >> 8);
                packet[5] = (byte)Spid;
                packet[6] = ++packetId;
                Buffer.BlockCopy(data, offset, packet, 8, chunk);
                stream.Write(packet, 0, length);
                offset += chunk;
            } while (offset < data.Length);
        }

        // ---- writing tokens ----

        internal void B(int v) { output.WriteByte((byte)v); }
        internal void U16(int v) { B(v); B(v >> 8); }
        internal void I32(int v) { U16(v); U16(v >> 16); }
        internal void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
        internal void Bytes(byte[] b) { output.Write(b, 0, b.Length); }
        internal void BVarChar(string s) { B(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        internal void UsVarChar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        internal void Done(int token, int status, int curCmd, long count)
        {
            B(token);
            U16(status);
            U16(curCmd);
            I64(count);
        }

        internal void Error(int number, string message, int severity)
        {
            string serverName = Environment.MachineName;
            B(0xAA);
            U16(4 + 1 + 1 + 2 + message.Length * 2 + 1 + serverName.Length * 2 + 1 + 4);
            I32(number);
            B(1);
            B(severity);
            UsVarChar(message);
            BVarChar(serverName);
            BVarChar("");
            I32(1);
        }

        internal void EnvChange(int type, string newValue, string oldValue)
        {
            B(0xE3);
            U16(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2);
            B(type);
            BVarChar(newValue);
            BVarChar(oldValue);
        }

        private void EnvChangeBytes(int type, byte[] newValue, byte[] oldValue)
        {
            B(0xE3);
            U16(3 + newValue.Length + oldValue.Length);
            B(type);
            B(newValue.Length);
            Bytes(newValue);
            B(oldValue.Length);
            Bytes(oldValue);
        }

        // ---- requests ----

        private void PreLogin()
        {
            // VERSION, ENCRYPTION = NOT_SUP (the login then comes in clear), INSTOPT, THREADID, MARS off.
            byte[][] options =
            {
                new byte[] { 11, 0, 0x08, 0x34, 0, 0 },
                new byte[] { 0x02 },
                new byte[] { 0 },
                new byte[0],
                new byte[] { 0 }
            };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                B(i);
                B(offset >> 8); B(offset);
                B(options[i].Length >> 8); B(options[i].Length);
                offset += options[i].Length;
            }
            B(0xFF);
            foreach (byte[] o in options) Bytes(o);
        }

        private static string LoginString(byte[] data, int position)
        {
            int offset = BitConverter.ToUInt16(data, position);
            int length = BitConverter.ToUInt16(data, position + 2);
            return Encoding.Unicode.GetString(data, offset, length * 2);
        }

        /// <summary>LOGIN7's password: each byte XOR 0xA5, then its halves swapped.</summary>
        private static string Password(byte[] data)
        {
            int offset = BitConverter.ToUInt16(data, 44);
            int length = BitConverter.ToUInt16(data, 46) * 2;
            byte[] clear = new byte[length];
            for (int i = 0; i < length; i++)
            {
                int b = data[offset + i] ^ 0xA5;
                clear[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
            }
            return Encoding.Unicode.GetString(clear);
        }

        private void Login(byte[] data)
        {
            // SQL or integrated login: a user listed in Logins must give its password; any other is let in.
            string user = LoginString(data, 40);
            string database = LoginString(data, 68);
            string password;
            if (server.Logins.TryGetValue(user, out password) && Password(data) != password)
            {
                Error(18456, "Login failed for user '" + user + "'.", 14);
                Done(0xFD, 0x02, 0, 0);
                return;
            }
            if (database.Length == 0) database = "master";
            Engine.Login = user.Length > 0 ? user : Environment.UserName;
            Engine.HostName = LoginString(data, 36);
            Engine.ApplicationName = LoginString(data, 48);
            Engine.ClientProcessId = BitConverter.ToInt32(data, 16);
            string error = Engine.Use(database);
            if (error != null)
            {
                Error(4060, "Cannot open database \"" + database + "\" requested by the login. The login failed.", 11);
                Error(18456, "Login failed for user '" + Engine.Login + "'.", 14);
                Done(0xFD, 0x02, 0, 0);
                return;
            }
            loginDatabase = Engine.Database;
            EnvChange(1, Engine.Database, "master");
            EnvChangeBytes(7, new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }, new byte[0]);
            EnvChange(2, "us_english", "");
            EnvChange(4, PacketSize.ToString(), PacketSize.ToString());
            string program = "Microsoft SQL Server";
            B(0xAD);
            U16(1 + 4 + 1 + program.Length * 2 + 4);
            B(1);
            Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            BVarChar(program);
            Bytes(new byte[] { 11, 0, 0x08, 0x34 });
            Done(0xFD, 0, 0, 0);
        }

        private static int SkipHeaders(byte[] data)
        {
            return data.Length >= 4 ? BitConverter.ToInt32(data, 0) : 0;
        }

        private void Batch(byte[] data)
        {
            int start = SkipHeaders(data);
            string text = Encoding.Unicode.GetString(data, start, data.Length - start);
            Dictionary<int, object> traced = Engine.TraceStarting(text, null, null);
            Engine.RunBatch(text);
            Engine.TraceCompleted(traced);
        }

        private void Rpc(byte[] data)
        {
            TdsReader r = new TdsReader(data, SkipHeaders(data));
            while (r.Position < data.Length)
            {
                string proc;
                int nameLength = r.U16();
                if (nameLength == 0xFFFF)
                {
                    int id = r.U16();
                    proc = id == 10 ? "sp_executesql" : "#" + id;
                }
                else proc = r.Chars(nameLength);
                r.U16();
                List<Parameter> parameters = new List<Parameter>();
                while (r.Position < data.Length && data[r.Position] != 0x80 && data[r.Position] != 0xFF)
                {
                    Parameter p = new Parameter();
                    p.Name = r.Chars(r.Byte());
                    p.Output = (r.Byte() & 0x01) != 0;
                    p.Value = r.TypedValue(out p.Type);
                    parameters.Add(p);
                }
                bool more = r.Position < data.Length;
                if (more) r.Byte();
                Dictionary<int, object> traced = Engine.TraceStarting(null, proc, parameters);
                Engine.RunProcedure(proc, parameters, more);
                Engine.TraceCompleted(traced);
            }
        }

        private void Transaction(byte[] data)
        {
            int start = SkipHeaders(data);
            int request = BitConverter.ToUInt16(data, start);
            byte[] descriptor = BitConverter.GetBytes((long)Spid);
            string error = null;
            switch (request)
            {
                case 5: error = Engine.Transaction("BEGIN"); if (error == null) EnvChangeBytes(8, descriptor, new byte[0]); break;
                case 7: error = Engine.Transaction("COMMIT"); if (error == null) EnvChangeBytes(9, new byte[0], descriptor); break;
                case 8: error = Engine.Transaction("ROLLBACK"); if (error == null) EnvChangeBytes(10, new byte[0], descriptor); break;
                default: error = "Transaction request " + request + " is not supported."; break;
            }
            if (error != null) Error(3902, error, 16);
            Done(0xFD, error != null ? 0x02 : 0, 0, 0);
        }

        // ---- RPC results ----

        internal void ReturnStatus(int status)
        {
            B(0x79);
            I32(status);
        }

        internal void ReturnValue(int ordinal, string name, TdsColumn column, object value)
        {
            B(0xAC);
            U16(ordinal);
            BVarChar(name);
            B(0x01);
            I32(0);
            U16(0);
            column.WriteTypeInfo(this);
            column.WriteValue(this, value);
        }

        internal void ColMetadata(IList<TdsColumn> columns)
        {
            B(0x81);
            U16(columns.Count);
            foreach (TdsColumn c in columns)
            {
                I32(0);
                U16(0x0009);
                c.WriteTypeInfo(this);
                BVarChar(c.Name.Length > 128 ? c.Name.Substring(0, 128) : c.Name);
            }
        }

        internal void Row(IList<TdsColumn> columns, object[] values)
        {
            B(0xD1);
            for (int i = 0; i < columns.Count; i++) columns[i].WriteValue(this, values[i]);
        }
    }

    /// <summary>An RPC parameter as the client sent it.</summary>
    internal class Parameter
    {
        public string Name;
        public bool Output;
        public string Type;
        public object Value;
    }

    /// <summary>Reads RPC parameter values (TYPE_INFO then the value) as plain .NET values.</summary>
    internal class TdsReader
    {
        private readonly byte[] data;
        public int Position;

        public TdsReader(byte[] data, int position)
        {
            this.data = data;
            Position = position;
        }

        public int Byte() { return data[Position++]; }
        public int U16() { int v = BitConverter.ToUInt16(data, Position); Position += 2; return v; }
        public int I32() { int v = BitConverter.ToInt32(data, Position); Position += 4; return v; }
        public long I64() { long v = BitConverter.ToInt64(data, Position); Position += 8; return v; }
        public byte[] Take(int n) { byte[] b = new byte[n]; Buffer.BlockCopy(data, Position, b, 0, n); Position += n; return b; }
        public string Chars(int n) { string s = Encoding.Unicode.GetString(data, Position, n * 2); Position += n * 2; return s; }

        /// <summary>Reads TYPE_INFO and the value; type is the T-SQL name of the sent type.</summary>
        public object TypedValue(out string type)
        {
            int t = Byte();
            switch (t)
            {
                case 0x1F: type = "int"; return DBNull.Value;
                case 0x30: type = "tinyint"; return (long)Byte();
                case 0x32: type = "bit"; return (long)Byte();
                case 0x34: type = "smallint"; return (long)(short)U16();
                case 0x38: type = "int"; return (long)I32();
                case 0x7F: type = "bigint"; return I64();
                case 0x3B: type = "real"; return (double)BitConverter.ToSingle(Take(4), 0);
                case 0x3E: type = "float"; return BitConverter.ToDouble(Take(8), 0);
                case 0x3D: type = "datetime"; return DateTimeValue(8);
                case 0x3A: type = "smalldatetime"; return DateTimeValue(4);
                case 0x3C: type = "money"; return MoneyValue(8);
                case 0x7A: type = "smallmoney"; return MoneyValue(4);
                case 0x26: { int max = Byte(); type = max == 1 ? "tinyint" : max == 2 ? "smallint" : max == 8 ? "bigint" : "int"; int n = Byte(); return n == 0 ? (object)DBNull.Value : n == 1 ? Byte() : n == 2 ? (short)U16() : n == 4 ? I32() : I64(); }
                case 0x68: { Byte(); type = "bit"; int n = Byte(); return n == 0 ? (object)DBNull.Value : (long)Byte(); }
                case 0x6D: { int max = Byte(); type = max == 4 ? "real" : "float"; int n = Byte(); return n == 0 ? (object)DBNull.Value : n == 4 ? BitConverter.ToSingle(Take(4), 0) : BitConverter.ToDouble(Take(8), 0); }
                case 0x6E: { Byte(); type = "money"; int n = Byte(); return n == 0 ? (object)DBNull.Value : MoneyValue(n); }
                case 0x6F: { Byte(); type = "datetime"; int n = Byte(); return n == 0 ? (object)DBNull.Value : DateTimeValue(n); }
                case 0x24: { Byte(); type = "uniqueidentifier"; int n = Byte(); return n == 0 ? (object)DBNull.Value : new Guid(Take(16)); }
                case 0x6A:
                case 0x6C:
                    {
                        Byte();
                        int precision = Byte(), scale = Byte();
                        type = "decimal(" + precision + "," + scale + ")";
                        int n = Byte();
                        if (n == 0) return DBNull.Value;
                        bool positive = Byte() == 1;
                        byte[] m = new byte[16];
                        Buffer.BlockCopy(Take(n - 1), 0, m, 0, n - 1);
                        decimal d = new decimal(BitConverter.ToInt32(m, 0), BitConverter.ToInt32(m, 4), BitConverter.ToInt32(m, 8), !positive, (byte)scale);
                        return d;
                    }
                case 0x28: { type = "date"; int n = Byte(); return n == 0 ? (object)DBNull.Value : new DateTime(1, 1, 1).AddDays(Take(3)[0] | (data[Position - 2] << 8) | (data[Position - 1] << 16)); }
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int scale = Byte();
                        type = t == 0x29 ? "time" : t == 0x2A ? "datetime2" : "datetimeoffset";
                        int n = Byte();
                        if (n == 0) return DBNull.Value;
                        byte[] b = Take(n);
                        int timeLength = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                        long units = 0;
                        for (int i = timeLength - 1; i >= 0; i--) units = (units << 8) | b[i];
                        for (int i = scale; i < 7; i++) units *= 10;
                        if (t == 0x29) return new DateTime(units).ToString("HH:mm:ss.fffffff");
                        int days = b[timeLength] | (b[timeLength + 1] << 8) | (b[timeLength + 2] << 16);
                        DateTime value = new DateTime(1, 1, 1).AddDays(days).AddTicks(units);
                        if (t == 0x2B) value = value.AddMinutes((short)(b[timeLength + 3] | (b[timeLength + 4] << 8)));
                        return value;
                    }
                case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                    {
                        bool unicode = t == 0xE7 || t == 0xEF, binary = t == 0xA5 || t == 0xAD;
                        int max = U16();
                        if (!binary) Take(5);
                        type = (binary ? "varbinary" : unicode ? "nvarchar" : "varchar") + "(" + (max == 0xFFFF ? "max" : (unicode ? max / 2 : max).ToString()) + ")";
                        byte[] b;
                        if (max == 0xFFFF) b = Plp();
                        else { int n = U16(); b = n == 0xFFFF ? null : Take(n); }
                        return b == null ? (object)DBNull.Value : binary ? (object)b : unicode ? Encoding.Unicode.GetString(b) : Encoding.Default.GetString(b);
                    }
                case 0x22: case 0x23: case 0x63:
                    {
                        I32();
                        if (t != 0x22) Take(5);
                        type = t == 0x22 ? "image" : t == 0x23 ? "text" : "ntext";
                        int n = I32();
                        if (n == -1) return DBNull.Value;
                        byte[] b = Take(n);
                        return t == 0x22 ? (object)b : t == 0x63 ? Encoding.Unicode.GetString(b) : Encoding.Default.GetString(b);
                    }
                case 0xF1:
                    {
                        if (Byte() != 0) { Chars(Byte()); Chars(Byte()); Chars(U16()); }
                        type = "xml";
                        byte[] b = Plp();
                        return b == null ? (object)DBNull.Value : Encoding.Unicode.GetString(b).TrimStart('\uFEFF');
                    }
                default:
                    throw new NotSupportedException("The parameter type 0x" + t.ToString("X2") + " is not supported by the SQL Server stand-in.");
            }
        }

        private byte[] Plp()
        {
            long total = I64();
            if (total == -1) return null;
            MemoryStream m = new MemoryStream();
            int n;
            while ((n = I32()) != 0) m.Write(Take(n), 0, n);
            return m.ToArray();
        }

        private DateTime DateTimeValue(int n)
        {
            DateTime epoch = new DateTime(1900, 1, 1);
            if (n == 4) return epoch.AddDays(U16()).AddMinutes(U16());
            int days = I32();
            uint ticks = (uint)I32();
            return epoch.AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0));
        }

        private decimal MoneyValue(int n)
        {
            long v = n == 4 ? I32() : ((long)I32() << 32) | (uint)I32();
            return v / 10000m;
        }
    }
}
