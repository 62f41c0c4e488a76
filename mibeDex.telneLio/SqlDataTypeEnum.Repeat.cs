/*
 * Numbers the SQL Server types consecutively from 0; SqlDataTypeHelper uses each value directly as
 * an index into its name list and conversion tables, so members must stay in the same order as
 * those arrays.
 */
namespace mibeDex.telneLio
{
	/// <summary>
	/// Sql Server types.
	/// </summary>
	/// 
	public enum SqlDataTypeEnum
	{
		sql_binary			=	0,
		sql_varbinary		=	(sql_binary + 1),
		sql_char			=	(sql_varbinary + 1),
		sql_varchar			=	(sql_char + 1),
		sql_nchar			=	(sql_varchar + 1),
		sql_nvarchar		=	(sql_nchar + 1),
		sql_datetime		=	(sql_nvarchar + 1),
		sql_smalldatetime	=	(sql_datetime + 1),
		sql_decimal			=	(sql_smalldatetime + 1),
		sql_numeric			=	(sql_decimal + 1),
		sql_float			=	(sql_numeric + 1),
		sql_real			=	(sql_float + 1),
		sql_bigint			=	(sql_real + 1),
		sql_int				=	(sql_bigint + 1),
		sql_smallint		=	(sql_int + 1),
		sql_tinyint			=	(sql_smallint + 1),
		sql_money			=	(sql_tinyint + 1),
		sql_smallmoney		=	(sql_money + 1),
		sql_bit				=	(sql_smallmoney + 1),
		sql_timestamp		=	(sql_bit + 1),
		sql_unique_id		=	(sql_timestamp + 1),
		sql_image			=	(sql_unique_id + 1),
		sql_ntext			=	(sql_image + 1),
		sql_text			=	(sql_ntext + 1),
		sql_variant			=	(sql_text + 1),
		sql_cursor			=	(sql_variant + 1),
		sql_table			=	(sql_cursor + 1),
		sql_varchar_max		=	(sql_table + 1),
		sql_nvarchar_max	=	(sql_varchar_max + 1),
		sql_varbinary_max	=	(sql_nvarchar_max + 1),
		sql_xml				=	(sql_varbinary_max + 1),
		sql_date			=	(sql_xml + 1),
		sql_time			=	(sql_date + 1),
		sql_datetimeoffset	=	(sql_time + 1),
		sql_datetime2		=	(sql_datetimeoffset + 1),
		sql_geography		=	(sql_datetime2 + 1),
		sql_geometry		=	(sql_geography + 1),
		sql_hierarchyid		=	(sql_geometry + 1),
		/// <summary>
		/// sql_udt is 38, the last index, matching "clr_type" at the end of the name list.
		/// </summary>
		sql_udt				=	(sql_hierarchyid + 1),
		/// <summary>
		/// 9999 lies outside every table, so GetSqlNativeType returns an empty string for it and
		/// GetDataTypeCasting handles it before any table lookup.
		/// </summary>
		sql_unknown			=	9999,
	}
}
