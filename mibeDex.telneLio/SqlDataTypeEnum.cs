/*
 * Numbers the SQL Server column data types from 0 to 38 without gaps, with -1 for an unknown type,
 * followed by alternate names that map onto the same values.
 */
using System.ComponentModel;

namespace mibeDex.telneLio
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum SqlDataTypeEnum
    {
        /// <summary>
        /// default(SqlDataTypeEnum) is 0, which is sql_binary, not sql_unknown, so an unset field
        /// reads as binary.
        /// </summary>
        sql_unknown = -1,
        sql_binary = 0,
        sql_varbinary = 1,
        sql_char = 2,
        sql_varchar = 3,
        sql_nchar = 4,
        sql_nvarchar = 5,
        sql_datetime = 6,
        sql_smalldatetime = 7,
        sql_decimal = 8,
        sql_numeric = 9,
        sql_float = 10,
        sql_real = 11,
        sql_bigint = 12,
        sql_int = 13,
        sql_smallint = 14,
        sql_tinyint = 15,
        sql_money = 16,
        sql_smallmoney = 17,
        sql_bit = 18,
        sql_timestamp = 19,
        sql_uniqueidentifier = 20,
        sql_image = 21,
        sql_ntext = 22,
        sql_text = 23,
        sql_sql_variant = 24,
        sql_cursor = 25,
        sql_table = 26,
        sql_varchar_max = 27,
        sql_nvarchar_max = 28,
        sql_varbinary_max = 29,
        sql_xml = 30,
        sql_date = 31,
        sql_time = 32,
        sql_datetimeoffset = 33,
        sql_datetime2 = 34,
        sql_geography = 35,
        sql_geometry = 36,
        sql_hierarchyid = 37,
        /// <summary>
        /// sql_clrtype is the last base value, so a table indexed by value needs 39 entries for 0
        /// to 38 and a separate check for -1.
        /// </summary>
        sql_clrtype = 38,
        // Names the scripters and the comparer use for the same types.
        Unknown = sql_unknown, BigInt = sql_bigint, Integer = sql_int, Image = sql_image, Text = sql_text, NText = sql_ntext,
        DateTime = sql_datetime, SmallDateTime = sql_smalldatetime, Date = sql_date, Time = sql_time,
        DateTime2 = sql_datetime2, DateTimeOffset = sql_datetimeoffset, TimeStamp = sql_timestamp, Xml = sql_xml,
        /// <summary>
        /// SysName resolves to sql_nvarchar, as NationalCharacterString does, so a sysname column
        /// can't be told from nvarchar by this value.
        /// </summary>
        VarCharMax = sql_varchar_max, NVarCharMax = sql_nvarchar_max, VarBinaryMax = sql_varbinary_max, SysName = sql_nvarchar,
        CharacterString = sql_varchar, NationalCharacterString = sql_nvarchar, BinaryString = sql_varbinary, NationalBinaryString = sql_nchar,
        DateDatetimeString = sql_datetime, TimeString = sql_time, AppSpecific = sql_clrtype
    }
}
