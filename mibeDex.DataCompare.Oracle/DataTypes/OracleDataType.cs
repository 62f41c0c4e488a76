using System;
using System.Globalization;
using System.Text;
using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.Oracle.DataTypes
{
    /// <summary>
    /// The Oracle types the engine tells apart.
    /// </summary>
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
    /// The .NET type a column's values are read as; the row grids show them by it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SystemTypeAttribute : Attribute
    {
        #region Fields

        private readonly Type systemType;

        #endregion

        #region Constructors

        /// <summary>The attribute of the type.</summary>
        public SystemTypeAttribute(Type systemType)
        {
            this.systemType = systemType;
        }

        #endregion

        #region Properties

        /// <summary>The .NET type of the values.</summary>
        public Type SystemType
        {
            get { return this.systemType; }
        }

        #endregion
    }

    /// <summary>
    /// An Oracle column type as ALL_TAB_COLUMNS gives it (name, length, precision, scale).
    /// </summary>
    public abstract class OracleDataType : PlatformDataTypeBase
    {
        #region Fields

        private readonly OracleDataTypeEnum dataType;
        private readonly string typeName;
        private readonly int length;
        private readonly int precision;
        private readonly int scale;

        #endregion

        #region Constructors

        /// <summary>A type of the kind, name, length, precision and scale.</summary>
        protected OracleDataType(OracleDataTypeEnum dataType, string typeName, int length, int precision, int scale)
        {
            this.dataType = dataType;
            this.typeName = typeName;
            this.length = length;
            this.precision = precision;
            this.scale = scale;
        }

        #endregion

        #region Properties

        /// <summary>The kind of the type.</summary>
        public OracleDataTypeEnum DataType
        {
            get { return this.dataType; }
        }

        /// <summary>The type's name as the dictionary gives it.</summary>
        public string TypeName
        {
            get { return this.typeName; }
        }

        /// <summary>The length in bytes or characters; 0 when it has none.</summary>
        public int Length
        {
            get { return this.length; }
        }

        /// <summary>The precision of a number; 0 when not given.</summary>
        public int Precision
        {
            get { return this.precision; }
        }

        /// <summary>The scale of a number.</summary>
        public int Scale
        {
            get { return this.scale; }
        }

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

        #endregion

        #region Methods

        /// <summary>The type's name.</summary>
        public override string GetCondensedName()
        {
            return this.TypeName;
        }

        /// <summary>The type of the dictionary's name, length, precision and scale; an unknown name gives an unsupported type.</summary>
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

        #endregion
    }

    /// <summary>
    /// NUMBER, FLOAT and the binary floating point types.
    /// </summary>
    [SystemType(typeof(decimal))]
    public sealed class OracleNumberType : OracleDataType
    {
        /// <summary>A number type of the kind, precision and scale.</summary>
        public OracleNumberType(OracleDataTypeEnum dataType, string typeName, int precision, int scale)
            : base(dataType, typeName, 22, precision, scale)
        {
        }

        /// <summary>True for all but NUMBER.</summary>
        public override bool Approximate
        {
            get { return this.DataType != OracleDataTypeEnum.Number; }
        }

        /// <summary>The name with precision and scale, e.g. NUMBER(10,2).</summary>
        public override string GetCondensedName()
        {
            if (this.Precision == 0)
            {
                return this.TypeName;
            }
            return this.Scale == 0 ? string.Format("{0}({1})", this.TypeName, this.Precision) : string.Format("{0}({1},{2})", this.TypeName, this.Precision, this.Scale);
        }
    }

    /// <summary>
    /// The character types and CLOB/NCLOB.
    /// </summary>
    [SystemType(typeof(string))]
    public sealed class OracleCharacterType : OracleDataType
    {
        /// <summary>A character type of the kind and length.</summary>
        public OracleCharacterType(OracleDataTypeEnum dataType, string typeName, int length)
            : base(dataType, typeName, length, 0, 0)
        {
        }

        /// <summary>The name with the length, e.g. VARCHAR2(30).</summary>
        public override string GetCondensedName()
        {
            return this.Length == 0 ? this.TypeName : string.Format("{0}({1})", this.TypeName, this.Length);
        }
    }

    [SystemType(typeof(DateTime))]
    [TypeFormatter("mibeDex.DataCompare.Oracle.DataTypes.DateFormatter, mibeDex.DataCompare.Oracle")]
    /// <summary>
    /// DATE and TIMESTAMP.
    /// </summary>
    public sealed class OracleDateType : OracleDataType
    {
        /// <summary>A date type of the kind.</summary>
        public OracleDateType(OracleDataTypeEnum dataType, string typeName)
            : base(dataType, typeName, 7, 0, 0)
        {
        }
    }

    [SystemType(typeof(byte[]))]
    [TypeFormatter("mibeDex.DataCompare.Oracle.DataTypes.BinaryFormatter, mibeDex.DataCompare.Oracle")]
    /// <summary>
    /// RAW and BLOB.
    /// </summary>
    public sealed class OracleBinaryType : OracleDataType
    {
        /// <summary>A binary type of the kind and length.</summary>
        public OracleBinaryType(OracleDataTypeEnum dataType, string typeName, int length)
            : base(dataType, typeName, length, 0, 0)
        {
        }

        /// <summary>The name with the length, e.g. VARCHAR2(30).</summary>
        public override string GetCondensedName()
        {
            return this.Length == 0 ? this.TypeName : string.Format("{0}({1})", this.TypeName, this.Length);
        }
    }

    /// <summary>
    /// A type whose values the engine does not read.
    /// </summary>
    public sealed class OracleUnsupportedType : OracleDataType
    {
        /// <summary>The unsupported type of the name.</summary>
        public OracleUnsupportedType(string typeName)
            : base(OracleDataTypeEnum.Unsupported, typeName, 0, 0, 0)
        {
        }

        /// <summary>False.</summary>
        public override bool Supported
        {
            get { return false; }
        }
    }

    /// <summary>
    /// Displays dates as yyyy-MM-dd HH:mm:ss.
    /// </summary>
    public sealed class DateFormatter : ITypeFormatter
    {
        /// <summary>The date's text; other values as the type displays them.</summary>
        public string GetFormatted(PlatformDataTypeBase dataType, object value)
        {
            return value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : dataType.ToString(value);
        }
    }

    /// <summary>
    /// Displays bytes as 0x and their hexadecimal digits.
    /// </summary>
    public sealed class BinaryFormatter : ITypeFormatter
    {
        /// <summary>The bytes' text; other values as the type displays them.</summary>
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
