using System;
using System.Globalization;
using System.Text;
using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.Oracle.DataTypes
{
    public enum OracleDataTypeEnum
    {
        Number,
        Float,
        BinaryFloat,
        BinaryDouble,
        Char,
        NChar,
        Varchar2,
        NVarchar2,
        Date,
        Timestamp,
        Clob,
        NClob,
        Blob,
        Raw,
        Object,
        Collection,
        Unsupported,
        OBJECT = Object,
        COLLECTION = Collection
    }

    /// <summary>
    /// An Oracle column type as ALL_TAB_COLUMNS gives it (name, length, precision, scale).
    /// </summary>
    public abstract class OracleDataType : PlatformDataTypeBase
    {
        protected OracleDataType(OracleDataTypeEnum dataType, string typeName, int length, int precision, int scale)
        {
            this.DataType = dataType;
            this.TypeName = typeName;
            this.Length = length;
            this.Precision = precision;
            this.Scale = scale;
        }

        public OracleDataTypeEnum DataType { get; private set; }

        public string TypeName { get; private set; }

        public int Length { get; private set; }

        public int Precision { get; private set; }

        public int Scale { get; private set; }

        /// <summary>False for types whose values the engine does not read (LONG, object types, ...).</summary>
        public virtual bool Supported
        {
            get { return true; }
        }

        /// <summary>Approximate numbers are compared after rounding when the options ask for it.</summary>
        public virtual bool Approximate
        {
            get { return false; }
        }

        public override string GetCondensedName()
        {
            return this.TypeName;
        }

        public static OracleDataType Create(string typeName, int length, int precision, int scale)
        {
            string name = (typeName ?? string.Empty).ToUpperInvariant();
            switch (name)
            {
                case "NUMBER":
                case "INTEGER":
                case "INT":
                case "SMALLINT":
                case "DECIMAL":
                case "NUMERIC":
                    return new OracleNumberType(OracleDataTypeEnum.Number, name, precision, scale);
                case "FLOAT":
                    return new OracleNumberType(OracleDataTypeEnum.Float, name, precision, scale);
                case "BINARY_FLOAT":
                    return new OracleNumberType(OracleDataTypeEnum.BinaryFloat, name, 0, 0);
                case "BINARY_DOUBLE":
                    return new OracleNumberType(OracleDataTypeEnum.BinaryDouble, name, 0, 0);
                case "CHAR":
                    return new OracleCharacterType(OracleDataTypeEnum.Char, name, length);
                case "NCHAR":
                    return new OracleCharacterType(OracleDataTypeEnum.NChar, name, length);
                case "VARCHAR2":
                case "VARCHAR":
                    return new OracleCharacterType(OracleDataTypeEnum.Varchar2, name, length);
                case "NVARCHAR2":
                    return new OracleCharacterType(OracleDataTypeEnum.NVarchar2, name, length);
                case "CLOB":
                    return new OracleCharacterType(OracleDataTypeEnum.Clob, name, 0);
                case "NCLOB":
                    return new OracleCharacterType(OracleDataTypeEnum.NClob, name, 0);
                case "DATE":
                    return new OracleDateType(OracleDataTypeEnum.Date, name);
                case "RAW":
                    return new OracleBinaryType(OracleDataTypeEnum.Raw, name, length);
                case "BLOB":
                    return new OracleBinaryType(OracleDataTypeEnum.Blob, name, 0);
            }
            if (name.StartsWith("TIMESTAMP"))
            {
                return new OracleDateType(OracleDataTypeEnum.Timestamp, name);
            }
            return new OracleUnsupportedType(name);
        }
    }

    public sealed class OracleNumberType : OracleDataType
    {
        public OracleNumberType(OracleDataTypeEnum dataType, string typeName, int precision, int scale)
            : base(dataType, typeName, 22, precision, scale)
        {
        }

        public override bool Approximate
        {
            get { return this.DataType != OracleDataTypeEnum.Number; }
        }

        public override string GetCondensedName()
        {
            if (this.Precision == 0)
            {
                return this.TypeName;
            }
            return this.Scale == 0 ? string.Format("{0}({1})", this.TypeName, this.Precision) : string.Format("{0}({1},{2})", this.TypeName, this.Precision, this.Scale);
        }
    }

    public sealed class OracleCharacterType : OracleDataType
    {
        public OracleCharacterType(OracleDataTypeEnum dataType, string typeName, int length)
            : base(dataType, typeName, length, 0, 0)
        {
        }

        public override string GetCondensedName()
        {
            return this.Length == 0 ? this.TypeName : string.Format("{0}({1})", this.TypeName, this.Length);
        }
    }

    [TypeFormatter("mibeDex.DataCompare.Oracle.DataTypes.DateFormatter, mibeDex.DataCompare.Oracle")]
    public sealed class OracleDateType : OracleDataType
    {
        public OracleDateType(OracleDataTypeEnum dataType, string typeName)
            : base(dataType, typeName, 7, 0, 0)
        {
        }
    }

    [TypeFormatter("mibeDex.DataCompare.Oracle.DataTypes.BinaryFormatter, mibeDex.DataCompare.Oracle")]
    public sealed class OracleBinaryType : OracleDataType
    {
        public OracleBinaryType(OracleDataTypeEnum dataType, string typeName, int length)
            : base(dataType, typeName, length, 0, 0)
        {
        }

        public override string GetCondensedName()
        {
            return this.Length == 0 ? this.TypeName : string.Format("{0}({1})", this.TypeName, this.Length);
        }
    }

    public sealed class OracleUnsupportedType : OracleDataType
    {
        public OracleUnsupportedType(string typeName)
            : base(OracleDataTypeEnum.Unsupported, typeName, 0, 0, 0)
        {
        }

        public override bool Supported
        {
            get { return false; }
        }
    }

    public sealed class DateFormatter : ITypeFormatter
    {
        public string GetFormatted(PlatformDataTypeBase dataType, object value)
        {
            return value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : dataType.ToString(value);
        }
    }

    public sealed class BinaryFormatter : ITypeFormatter
    {
        public string GetFormatted(PlatformDataTypeBase dataType, object value)
        {
            byte[] bytes = value as byte[];
            if (bytes == null)
            {
                return dataType.ToString(value);
            }
            StringBuilder hex = new StringBuilder("0x");
            foreach (byte b in bytes)
            {
                hex.Append(b.ToString("X2"));
            }
            return hex.ToString();
        }
    }
}
