// Stand-in for SQL Server: the TDS type of a result column or output parameter, chosen from the
// declared T-SQL type (the SQLite column's declared type) or, for expressions, from the values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    internal enum Kind { TinyInt, SmallInt, Int, BigInt, Bit, Decimal, Real, Float, DateTime, Date, Guid, Text, Binary }

    internal class TdsColumn
    {
        public string Name;
        public Kind Kind;
        public int Precision = 18, Scale;
        public bool Lookup;
        public List<Tok> Expression;
        private bool plp;

        // what the stand-in stores for datetime and uniqueidentifier values (Engine.ToSqlite)
        private static readonly Regex DateLike = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}$");
        private static readonly Regex GuidLike = new Regex(@"^[0-9A-F]{8}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{12}$");

        /// <summary>The kind for a T-SQL type name such as "nvarchar(50)" or "decimal(18,2)"; null when unknown.</summary>
        public static TdsColumn FromType(string name, string type)
        {
            if (string.IsNullOrEmpty(type)) return null;
            string t = type.Trim().ToLowerInvariant();
            int paren = t.IndexOf('(');
            string args = paren > 0 ? t.Substring(paren + 1).TrimEnd(')', ' ') : "";
            if (paren > 0) t = t.Substring(0, paren).Trim();
            TdsColumn c = new TdsColumn { Name = name };
            switch (t)
            {
                case "tinyint": c.Kind = Kind.TinyInt; break;
                case "smallint": c.Kind = Kind.SmallInt; break;
                case "int": c.Kind = Kind.Int; break;
                case "bigint": c.Kind = Kind.BigInt; break;
                case "bit": case "boolean": c.Kind = Kind.Bit; break;
                case "real": c.Kind = Kind.Real; break;
                case "float": case "double": c.Kind = Kind.Float; break;
                case "money": case "smallmoney": c.Kind = Kind.Decimal; c.Precision = 19; c.Scale = 4; break;
                case "decimal": case "numeric":
                    c.Kind = Kind.Decimal;
                    string[] ps = args.Split(',');
                    if (args.Length > 0) c.Precision = int.Parse(ps[0].Trim());
                    if (ps.Length > 1) c.Scale = int.Parse(ps[1].Trim());
                    break;
                case "datetime": case "smalldatetime": case "datetime2": case "datetimeoffset": c.Kind = Kind.DateTime; break;
                case "date": c.Kind = Kind.Date; break;
                case "uniqueidentifier": c.Kind = Kind.Guid; break;
                case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": case "xml": case "sysname": case "time":
                    c.Kind = Kind.Text; break;
                case "binary": case "varbinary": case "image": case "timestamp": case "rowversion": c.Kind = Kind.Binary; break;
                default: return null;
            }
            return c;
        }

        /// <summary>The column for one result column: its declared type if known, else what the values hold.</summary>
        public static TdsColumn ForValues(string name, string declared, List<object[]> rows, int index)
        {
            TdsColumn c = declared != null && declared.ToUpperInvariant() != "INTEGER" ? FromType(name, declared) : null;
            if (c == null)
            {
                c = new TdsColumn { Name = name, Kind = Kind.Int };
                bool seen = false;
                foreach (object[] row in rows)
                {
                    object v = row[index];
                    if (v is DBNull || v == null) continue;
                    Kind k = v is string ? (DateLike.IsMatch((string)v) ? Kind.DateTime : GuidLike.IsMatch((string)v) ? Kind.Guid : Kind.Text) : v is byte[] ? Kind.Binary : v is double || v is float ? Kind.Float
                        : v is decimal ? Kind.Decimal : v is DateTime ? Kind.DateTime : v is Guid ? Kind.Guid : v is bool ? Kind.Bit
                        : System.Convert.ToInt64(v) >= int.MinValue && System.Convert.ToInt64(v) <= int.MaxValue ? Kind.Int : Kind.BigInt;
                    if (!seen) c.Kind = k;
                    else if (k != c.Kind) c.Kind = (c.Kind == Kind.Int && k == Kind.BigInt) || (c.Kind == Kind.BigInt && k == Kind.Int) ? Kind.BigInt
                        : (c.Kind == Kind.Int || c.Kind == Kind.BigInt) && k == Kind.Float || c.Kind == Kind.Float && (k == Kind.Int || k == Kind.BigInt) ? Kind.Float : Kind.Text;
                    seen = true;
                }
                if (c.Kind == Kind.Decimal) { c.Precision = 38; c.Scale = 10; }
            }
            if (c.Kind == Kind.Text || c.Kind == Kind.Binary)
            {
                int longest = 1;
                foreach (object[] row in rows)
                {
                    object v = Convert(c.Kind, row[index]);
                    if (v is string) longest = Math.Max(longest, ((string)v).Length * 2);
                    else if (v is byte[]) longest = Math.Max(longest, ((byte[])v).Length);
                }
                c.plp = longest > 8000;
            }
            return c;
        }

        /// <summary>A SQLite or parameter value as the .NET value of a kind (DBNull for null).</summary>
        public static object Convert(Kind kind, object v)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            CultureInfo inv = CultureInfo.InvariantCulture;
            switch (kind)
            {
                case Kind.TinyInt: return System.Convert.ToByte(v, inv);
                case Kind.SmallInt: return System.Convert.ToInt16(v, inv);
                case Kind.Int: return System.Convert.ToInt32(v, inv);
                case Kind.BigInt: return System.Convert.ToInt64(v, inv);
                case Kind.Bit: return v is string ? ((string)v == "1" || string.Equals((string)v, "true", StringComparison.OrdinalIgnoreCase)) : System.Convert.ToDouble(v, inv) != 0;
                case Kind.Decimal: return System.Convert.ToDecimal(v, inv);
                case Kind.Real: return System.Convert.ToSingle(v, inv);
                case Kind.Float: return System.Convert.ToDouble(v, inv);
                case Kind.DateTime:
                case Kind.Date:
                    DateTime d = v is DateTime ? (DateTime)v : DateTime.Parse(System.Convert.ToString(v, inv), inv);
                    return kind == Kind.Date ? d.Date : d;
                case Kind.Guid: return v is Guid ? (Guid)v : v is byte[] ? new Guid((byte[])v) : new Guid(System.Convert.ToString(v, inv));
                case Kind.Text:
                    if (v is DateTime) return Engine.DateText((DateTime)v);
                    if (v is Guid) return v.ToString().ToUpperInvariant();
                    if (v is byte[]) return Encoding.UTF8.GetString((byte[])v);
                    if (v is bool) return (bool)v ? "1" : "0";
                    return System.Convert.ToString(v, inv);
                default:
                    if (v is byte[]) return v;
                    if (v is Guid) return ((Guid)v).ToByteArray();
                    return Encoding.UTF8.GetBytes(System.Convert.ToString(v, inv));
            }
        }

        public void WriteTypeInfo(Session s)
        {
            switch (Kind)
            {
                case Kind.TinyInt: s.B(0x26); s.B(1); break;
                case Kind.SmallInt: s.B(0x26); s.B(2); break;
                case Kind.Int: s.B(0x26); s.B(4); break;
                case Kind.BigInt: s.B(0x26); s.B(8); break;
                case Kind.Bit: s.B(0x68); s.B(1); break;
                case Kind.Decimal: s.B(0x6A); s.B(17); s.B(Precision); s.B(Scale); break;
                case Kind.Real: s.B(0x6D); s.B(4); break;
                case Kind.Float: s.B(0x6D); s.B(8); break;
                case Kind.DateTime: s.B(0x6F); s.B(8); break;
                case Kind.Date: s.B(0x28); break;
                case Kind.Guid: s.B(0x24); s.B(16); break;
                case Kind.Text: s.B(0xE7); s.U16(plp ? 0xFFFF : 8000); s.Bytes(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }); break;
                default: s.B(0xA5); s.U16(plp ? 0xFFFF : 8000); break;
            }
        }

        public void WriteValue(Session s, object raw)
        {
            object v = Convert(Kind, raw);
            bool isNull = v is DBNull;
            switch (Kind)
            {
                case Kind.TinyInt: if (isNull) s.B(0); else { s.B(1); s.B((byte)v); } break;
                case Kind.SmallInt: if (isNull) s.B(0); else { s.B(2); s.U16((short)v); } break;
                case Kind.Int: if (isNull) s.B(0); else { s.B(4); s.I32((int)v); } break;
                case Kind.BigInt: if (isNull) s.B(0); else { s.B(8); s.I64((long)v); } break;
                case Kind.Bit: if (isNull) s.B(0); else { s.B(1); s.B((bool)v ? 1 : 0); } break;
                case Kind.Real: if (isNull) s.B(0); else { s.B(4); s.Bytes(BitConverter.GetBytes((float)v)); } break;
                case Kind.Float: if (isNull) s.B(0); else { s.B(8); s.Bytes(BitConverter.GetBytes((double)v)); } break;
                case Kind.Guid: if (isNull) s.B(0); else { s.B(16); s.Bytes(((Guid)v).ToByteArray()); } break;
                case Kind.Decimal:
                    if (isNull) { s.B(0); break; }
                    decimal d = Math.Round((decimal)v, Scale);
                    decimal scaled = Math.Abs(d);
                    for (int i = 0; i < Scale; i++) scaled *= 10;
                    int[] bits = decimal.GetBits(decimal.Truncate(scaled));
                    s.B(17);
                    s.B(d < 0 ? 0 : 1);
                    s.I32(bits[0]); s.I32(bits[1]); s.I32(bits[2]); s.I32(0);
                    break;
                case Kind.DateTime:
                    if (isNull) { s.B(0); break; }
                    DateTime dt = (DateTime)v;
                    TimeSpan since = dt - new DateTime(1900, 1, 1);
                    s.B(8);
                    s.I32((int)Math.Floor(since.TotalDays));
                    s.I32((int)Math.Round(dt.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0)));
                    break;
                case Kind.Date:
                    if (isNull) { s.B(0); break; }
                    int days = (int)(((DateTime)v) - new DateTime(1, 1, 1)).TotalDays;
                    s.B(3); s.B(days); s.B(days >> 8); s.B(days >> 16);
                    break;
                default:
                    byte[] b = isNull ? null : Kind == Kind.Text ? Encoding.Unicode.GetBytes((string)v) : (byte[])v;
                    if (!plp)
                    {
                        if (b == null) s.U16(0xFFFF);
                        else { s.U16(b.Length); s.Bytes(b); }
                    }
                    else if (b == null) s.I64(-1);
                    else
                    {
                        s.I64(b.Length);
                        if (b.Length > 0) { s.I32(b.Length); s.Bytes(b); }
                        s.I32(0);
                    }
                    break;
            }
        }
    }
}
