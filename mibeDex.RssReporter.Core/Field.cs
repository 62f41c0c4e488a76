using System;
using System.Globalization;

namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// A field shown in feed items: a query column (by its index in the reader) or, for the
    /// structured feeds, the name of a private static getter. Its SQL type gives the feed data type
    /// and whether the feed can show it.
    /// </summary>
    public sealed class Field
    {
        private string fieldName;
        private int fieldIndex;
        private string nativeSqlDataType;
        private SqlDataTypeEnum sqlDataType;
        private string label;
        private string controlFieldName;
        private bool sortableField;
        private bool filterField;
        private bool formatted;
        private bool included;

        public Field(string fieldName, string sqlDataType) : this(fieldName, -1, sqlDataType)
        {
        }

        public Field(string fieldName, int fieldIndex, string sqlDataType)
        {
            this.fieldName = fieldName;
            this.fieldIndex = fieldIndex;
            this.nativeSqlDataType = sqlDataType;
            this.sqlDataType = ParseSqlDataType(sqlDataType);
            this.label = string.Empty;
            this.controlFieldName = string.Empty;
            this.included = true;
            this.formatted = false;
            this.sortableField = true;
            this.filterField = (this.FeedDataType == FeedDataTypeEnum.Text);
        }

        /// <summary>
        /// Maps a type name as SQL Server gives it (e.g. "nvarchar", "sql_variant",
        /// "sys.geography") to the well-known types; any other name is a user-defined type.
        /// </summary>
        private static SqlDataTypeEnum ParseSqlDataType(string sqlDataType)
        {
            SqlDataTypeEnum result;
            if (string.IsNullOrEmpty(sqlDataType))
            {
                return SqlDataTypeEnum.None;
            }
            string typeName = sqlDataType.Substring(sqlDataType.LastIndexOf('.') + 1).Replace("_", string.Empty);
            if (Utils.StringEquals(typeName, "rowversion"))
            {
                return SqlDataTypeEnum.Timestamp;
            }
            if (Enum.TryParse(typeName, true, out result) && Enum.IsDefined(typeof(SqlDataTypeEnum), result))
            {
                return result;
            }
            return SqlDataTypeEnum.Uddt;
        }

        public string FieldName
        {
            get { return this.fieldName; }
        }

        public int FieldIndex
        {
            get { return this.fieldIndex; }
        }

        public string NativeSqlDataType
        {
            get { return this.nativeSqlDataType; }
        }

        public string Label
        {
            get { return this.label; }
            set { this.label = value; }
        }

        /// <summary>
        /// The label, or the field name when no label is set.
        /// </summary>
        public string DisplayLabel
        {
            get { return string.IsNullOrEmpty(this.label) ? this.fieldName : this.label; }
        }

        /// <summary>
        /// The getter that gives the sorting/filtering value; the field itself unless set.
        /// </summary>
        public string ControlFieldName
        {
            get { return string.IsNullOrEmpty(this.controlFieldName) ? this.fieldName : this.controlFieldName; }
            set { this.controlFieldName = value; }
        }

        /// <summary>
        /// The field's value is written as an element items can be sorted by.
        /// </summary>
        public bool SortableField
        {
            get { return this.sortableField; }
            set { this.sortableField = value; }
        }

        /// <summary>
        /// The field's value is written as an element items can be filtered by.
        /// </summary>
        public bool FilterField
        {
            get { return this.filterField; }
            set { this.filterField = value; }
        }

        /// <summary>
        /// A formatted value already holds markup and is not escaped.
        /// </summary>
        public bool Formatted
        {
            get { return this.formatted; }
            set { this.formatted = value; }
        }

        /// <summary>
        /// The field is shown in the feed's items.
        /// </summary>
        public bool Included
        {
            get { return this.included; }
            set { this.included = value; }
        }

        /// <summary>
        /// Binary, spatial, hierarchy and user-defined types cannot be shown in a feed.
        /// </summary>
        public bool IsSupported
        {
            get
            {
                switch (this.sqlDataType)
                {
                    case SqlDataTypeEnum.None:
                    case SqlDataTypeEnum.Binary:
                    case SqlDataTypeEnum.Varbinary:
                    case SqlDataTypeEnum.Image:
                    case SqlDataTypeEnum.Timestamp:
                    case SqlDataTypeEnum.System:
                    case SqlDataTypeEnum.Hierarchyid:
                    case SqlDataTypeEnum.Geography:
                    case SqlDataTypeEnum.Geometry:
                    case SqlDataTypeEnum.Clr:
                    case SqlDataTypeEnum.Uddt:
                        return false;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Large text and XML values are not used for sorting or filtering.
        /// </summary>
        public bool CanBeControlField
        {
            get
            {
                return this.IsSupported && this.sqlDataType != SqlDataTypeEnum.Text &&
                    this.sqlDataType != SqlDataTypeEnum.NText && this.sqlDataType != SqlDataTypeEnum.Xml;
            }
        }

        public FeedDataTypeEnum FeedDataType
        {
            get
            {
                switch (this.sqlDataType)
                {
                    case SqlDataTypeEnum.Datetime:
                    case SqlDataTypeEnum.Smalldatetime:
                    case SqlDataTypeEnum.Date:
                    case SqlDataTypeEnum.Datetimeoffset:
                    case SqlDataTypeEnum.Datetime2:
                        return FeedDataTypeEnum.Date;
                    case SqlDataTypeEnum.Decimal:
                    case SqlDataTypeEnum.Numeric:
                    case SqlDataTypeEnum.Float:
                    case SqlDataTypeEnum.Real:
                    case SqlDataTypeEnum.Bigint:
                    case SqlDataTypeEnum.Int:
                    case SqlDataTypeEnum.Smallint:
                    case SqlDataTypeEnum.Tinyint:
                    case SqlDataTypeEnum.Money:
                    case SqlDataTypeEnum.Smallmoney:
                        return FeedDataTypeEnum.Number;
                    default:
                        return FeedDataTypeEnum.Text;
                }
            }
        }

        /// <summary>
        /// The data type as the simple list extensions name it: "date", "number" or "text".
        /// </summary>
        public string FeedDataTypeFormatted
        {
            get { return this.FeedDataType.ToString().ToLowerInvariant(); }
        }

        /// <summary>
        /// The value as shown in an item: dates and times readable, XML indented.
        /// </summary>
        public string ConvertToFeedFriendlyString(object value)
        {
            if (value == null || value is DBNull)
            {
                return string.Empty;
            }
            if (this.sqlDataType == SqlDataTypeEnum.Xml)
            {
                return Utils.ConvertXmlToFeedFriendlyString(value);
            }
            if (value is DateTime)
            {
                return Utils.ConvertToFeedFriendly((DateTime)value);
            }
            if (value is DateTimeOffset)
            {
                return Utils.ConvertToFeedFriendly((DateTimeOffset)value);
            }
            if (value is TimeSpan)
            {
                return Utils.ConvertToFeedFriendly((TimeSpan)value);
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The value as written in the item's sorting/filtering element: dates and times in
        /// sortable form, numbers in the invariant culture.
        /// </summary>
        public string ConvertToFeedSortableString(object value)
        {
            if (value == null || value is DBNull)
            {
                return string.Empty;
            }
            if (value is DateTime)
            {
                return Utils.ConvertToSortableFormat((DateTime)value);
            }
            if (value is DateTimeOffset)
            {
                return Utils.ConvertToSortableFormat((DateTimeOffset)value);
            }
            if (value is TimeSpan)
            {
                return Utils.ConvertToSortableFormat((TimeSpan)value);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
