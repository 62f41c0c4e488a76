// Stand-in for System.Data.OracleClient.OracleDataReader: reads SQLite rows and hands values back as the
// Oracle client types them (NUMBER as decimal, DATE as DateTime, character data as string, RAW/BLOB as byte[]).
namespace System.Data.OracleClient
{
    using System;
    using System.Globalization;
    using Mono.Data.Sqlite;

    public sealed class OracleDataReader : IDisposable
    {
        private readonly SqliteCommand command;
        private readonly SqliteDataReader reader;

        internal OracleDataReader(SqliteCommand command, SqliteDataReader reader)
        {
            this.command = command;
            this.reader = reader;
        }

        public int FieldCount
        {
            get { return this.reader.FieldCount; }
        }

        public bool Read()
        {
            try {
                return this.reader.Read();
            }
            catch (SqliteException ex) {
                throw OracleException.From(ex);
            }
        }

        public bool IsDBNull(int i)
        {
            return this.reader.IsDBNull(i);
        }

        public string GetString(int i)
        {
            return Convert.ToString(this.GetValue(i), CultureInfo.InvariantCulture);
        }

        public object GetValue(int i)
        {
            if (this.reader.IsDBNull(i)) {
                return DBNull.Value;
            }
            object value;
            try {
                value = this.reader.GetValue(i);
            }
            catch (FormatException) {
                value = this.reader.GetString(i);
            }
            string type = (this.reader.GetDataTypeName(i) ?? string.Empty).ToUpperInvariant();
            if (type.StartsWith("DATE") || type.StartsWith("TIMESTAMP")) {
                if (value is string) {
                    return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
                }
                return value;
            }
            bool numberType = type.StartsWith("NUMBER") || type.StartsWith("INT") || type.StartsWith("FLOAT")
                || type.StartsWith("DEC") || type.StartsWith("NUMERIC") || type.StartsWith("BINARY_");
            if (value is long || value is int || value is double || (numberType && value is string)) {
                decimal number;
                if (decimal.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out number)) {
                    return number;
                }
            }
            return value;
        }

        public void Close()
        {
            this.reader.Close();
            this.command.Dispose();
        }

        public void Dispose()
        {
            this.Close();
        }

        internal static object ToSqlite(object value)
        {
            if (value == null) {
                return DBNull.Value;
            }
            if (value is DateTime) {
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            if (value is decimal) {
                decimal d = (decimal)value;
                if (d == decimal.Truncate(d) && d >= long.MinValue && d <= long.MaxValue) {
                    return (long)d;
                }
                return (double)d;
            }
            return value;
        }
    }

    /// <summary>The Oracle SQL functions the engine's scripts use, registered with SQLite.</summary>
    internal static class OracleFunctions
    {
        private static bool registered;

        public static void Register()
        {
            if (!registered) {
                SqliteFunction.RegisterFunction(typeof(ToDateFunction));
                SqliteFunction.RegisterFunction(typeof(HexToRawFunction));
                SqliteFunction.RegisterFunction(typeof(ToClobFunction));
                SqliteFunction.RegisterFunction(typeof(ChrFunction));
                registered = true;
            }
        }

        /// <summary>TO_DATE(text, format): the date in SQLite's 'YYYY-MM-DD HH:MM:SS' text form.</summary>
        [SqliteFunction(Name = "TO_DATE", Arguments = 2, FuncType = FunctionType.Scalar)]
        private sealed class ToDateFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] == null || args[0] is DBNull) {
                    return null;
                }
                DateTime date = DateTime.Parse(Convert.ToString(args[0], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>HEXTORAW(text): the bytes the hexadecimal text spells.</summary>
        [SqliteFunction(Name = "HEXTORAW", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class HexToRawFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] == null || args[0] is DBNull) {
                    return null;
                }
                string hex = Convert.ToString(args[0], CultureInfo.InvariantCulture);
                byte[] bytes = new byte[hex.Length / 2];
                for (int i = 0; i < bytes.Length; i++) {
                    bytes[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                }
                return bytes;
            }
        }
    
        /// <summary>TO_CLOB(text): the text itself (SQLite text has no length limit).</summary>
        [SqliteFunction(Name = "TO_CLOB", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class ToClobFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return args[0];
            }
        }

        /// <summary>CHR(n): the character with code n.</summary>
        [SqliteFunction(Name = "CHR", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class ChrFunction : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                return ((char)Convert.ToInt32(args[0], CultureInfo.InvariantCulture)).ToString();
            }
        }
    }
}
