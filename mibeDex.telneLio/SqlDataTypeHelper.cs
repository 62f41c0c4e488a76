using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace mibeDex.telneLio
{
	/// <summary>
	/// Sql Server Data type helpers.
	/// </summary>

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public sealed class SqlDataTypeHelper
	{

		// do not change the order of these array or in the enum SqlDataTypeEnum
		static string [] SqlNativeDataTypes =
		{
			"binary",
			"varbinary",
			"char",
			"varchar",
			"nchar",
			"nvarchar",
			"datetime",
			"smalldatetime",
			"decimal",
			"numeric",
			"float",
			"real",
			"bigint",
			"int",
			"smallint",
			"tinyint",
			"money",
			"smallmoney",
			"bit",
			"timestamp",
			"uniqueidentifier",
			"image",
			"ntext",
			"text",
			"sql_variant",
			"cursor",
			"table",
			"varchar(max)",
			"nvarchar(max)",
			"varbinary(max)",
			"xml",
			"date",
			"time",
			"datetimeoffset",
			"datetime2",
			"geography",
			"geometry",
			"hierarchyid",
			"clr_type"
		};

		// Data Conversion Tables
		// see http://msdn.microsoft.com/library/default.asp?url=/library/en-us/createdb/cm_8_des_06_0pzo.asp

		static private ulong[] SqlTypeBinaryCode = 
		{
			(1<<0),		// binary		= 0x01
			(1<<1),		// varbinary	= 0x02
			(1<<2),		// char			= 0x04
			(1<<3),		// varchar		= 0x08
			(1<<4),		// nchar		= 0x10
			(1<<5),		// nvarchar		= 0x20
			(1<<6),		// datetime		= 0x40
			(1<<7),		// smalldatetime = 0x80
			(1<<12),	// decimal		= 0x1000
			(1<<13),	// numeric		= 0x2000
			(1<<14),	// float		= 0x4000
			(1<<15),	// real			= 0x8000
			(1<<16),	// bigint		= 0x10000
			(1<<17),	// int			= 0x20000
			(1<<18),	// smallint		= 0x40000
			(1<<19),	// tinyint		= 0x80000
			(1<<20),	// money		= 0x100000
			(1<<21),	// smallmoney	= 0x200000
			(1<<22),	// bit			= 0x400000
			(1<<23),	// timestamp	= 0x800000
			(1<<24),	// uniqueid		= 0x1000000
			(1<<25),	// image		= 0x2000000
			(1<<26),	// ntext		= 0x4000000
			(1<<27),	// text			= 0x8000000
			(1<<28),	// sql_variant	= 0x10000000
			(1<<29),	// cursor		= 0x20000000
			(1<<30),	// table		= 0x40000000
			(1<<3),		// varchar(max)	= 0x8		// same as varchar
			(1<<5),		// nvarchar(max)= 0x20		// same as nvarchar
			(1<<1),		// varbinary(max) = 0x2		// same as varbinary
			(1UL<<34),	// xml			= 0x400000000
			(1<<8),		// date			= 0x100
			(1<<9),		// time			= 0x200
			(1<<10),	// datetimeoffset = 0x400
			(1<<11),	// datetime2	= 0x800
			(1UL<<35),	// geography	= 0x800000000
			(1UL<<36),	// geometry		= 0x1000000000
			(1UL<<37),	// hierarchyid	= 0x2000000000
			(1UL<<38),	// sql_udt		= 0x4000000000
		};

		/// <summary>
		/// Indexed by the source type; a bit set for the target's code means implicit conversion.
		/// </summary>
		static private ulong[] SqlTypeBitMaskImplConv = 
		{
			0x3C13FF3FFF,	// binary
			0x3C13FF3FFF,	// varbinary
			0x3C1F7FFFFC,	// char
			0x3C1F7FFFFC,	// varchar
			0x3C1D7FFFFC,	// nchar
			0x3C1D7FFFFC,	// nvarchar
			0x10000FFC,		// datetime
			0x10000FFC,		// smalldatetime
			0x10FFC0FF,		// decimal
			0x10FFC0FF,		// numeric
			0x107FF0FF,		// float
			0x107FF0FF,		// real
			0x10FFF0FF,		// bigint
			0x10FFF0FF,		// int
			0x10FFF0FF,		// smallint
			0x10FFF0FF,		// tinyint
			0x10FFF0FF,		// money
			0x10FFF0FF,		// smallmoney
			0x10FFF0FF,		// bit
			0x2FF30CF,		// timestamp
			0x1100003F,		// uniqueid
			0x2800003,		// image
			0x40C00003C,	// ntext
			0x40C00003C,	// text
			0x10000000,		// sql_variant
			0x0,			// cursor
			0x0,			// table
			0x3C1F7FFFFC,	// varchar(max)
			0x3C1D7FFFFC,	// nvarchar(max)
			0x3C13FF3FFF,	// varbinary(max)
			0x1800000000,	// xml
			0x10000DFC,		// date
			0x10000EFC,		// time
			0x10000FFC,		// datetimeoffset
			0x10000FFC,		// datetime2
			0xC00000000,	// geography
			0x1400000000,	// geometry
			0x2000000000,	// hierarchyid
			0x0,			// sql_udt
		};

		/// <summary>
		/// Not read by GetDataTypeCasting; explicit is whatever is neither implicit nor forbidden.
		/// </summary>
		static private ulong[] SqlTypeBitMaskExplConv = 
		{
			0x4000000000,	// binary
			0x4000000000,	// varbinary
			0x4000800003,	// char
			0x4000800003,	// varchar
			0x4000800003,	// nchar
			0x4000800003,	// nvarchar
			0xFFF003,		// datetime
			0xFFF003,		// smalldatetime
			0x0,			// decimal
			0x0,			// numeric
			0x0,			// float
			0x0,			// real
			0x0,			// bigint
			0x0,			// int
			0x0,			// smallint
			0x0,			// tinyint
			0x0,			// money
			0x0,			// smallmoney
			0x0,			// bit
			0x0,			// timestamp
			0x0,			// uniqueid
			0x0,			// image
			0x0,			// ntext
			0x0,			// text
			0x17FFFFF,		// sql_variant
			0x0,			// cursor
			0x0,			// table
			0x4000800003,	// varchar(max)
			0x4000800003,	// nvarchar(max)
			0x4000000000,	// varbinary(max)
			0x40000003F,	// xml
			0x3,			// date
			0x3,			// time
			0x3,			// datetimeoffset
			0x3,			// datetime2
			0x3F,			// geography
			0x3F,			// geometry
			0x3F,			// hierarchyid
			0x3F,			// sql_udt
		};

		// do not allow any conversion except the default values
		static private ulong[] SqlTypeBitMaskNoConv = 
		{
			0xC00C000,		// binary
			0xC00C000,		// varbinary
			0x0,			// char
			0x0,			// varchar
			0x2000000,		// nchar
			0x2000000,		// nvarchar
			0x7C0F000000,	// datetime
			0x7C0F000000,	// smalldatetime
			0x7C0F000F00,	// decimal
			0x7C0F000F00,	// numeric
			0x7C0F800F00,	// float
			0x7C0F800F00,	// real
			0x7C0F000F00,	// bigint
			0x7C0F000F00,	// int
			0x7C0F000F00,	// smallint
			0x7C0F000F00,	// tinyint
			0x7C0F000F00,	// money
			0x7C0F000F00,	// smallmoney
			0x7C0F000F00,	// bit
			0x7C1D00CF30,	// timestamp
			0x7C0EFFFFC0,	// uniqueid
			0x7C1D7FFFFC,	// image
			0x7813FFFFC3,	// ntext
			0x7813FFFFC3,	// text
			0x7C0E800000,	// sql_variant
			0x0,			// cursor
			0x0,			// table
			0x0,			// varchar(max)
			0x2000000,		// nvarchar(max)
			0xC00C000,		// varbinary(max)
			0x601FFFFFC0,	// xml
			0x7C0FFFF200,	// date
			0x7C0FFFF100,	// time
			0x7C0FFFF000,	// datetimeoffset
			0x7C0FFFF000,	// datetime2
			0x701FFFFFC0,	// geography
			0x681FFFFFC0,	// geometry
			0x5C1FFFFFC0,	// hierarchyid
			0x7C1FFFFFC0,	// sql_udt
		};

		/// <summary>
		/// Not read by the code shown here.
		/// </summary>
		static private ulong[] SqlTypeBitMaskReqExplConv = 
		{
			0x0,			// binary
			0x0,			// varbinary
			0x0,			// char
			0x0,			// varchar
			0x0,			// nchar
			0x0,			// nvarchar
			0x0,			// datetime
			0x0,			// smalldatetime
			0x3000,			// decimal
			0x3000,			// numeric
			0x0,			// float
			0x0,			// real
			0x0,			// bigint
			0x0,			// int
			0x0,			// smallint
			0x0,			// tinyint
			0x0,			// money
			0x0,			// smallmoney
			0x0,			// bit
			0x0,			// timestamp
			0x0,			// uniqueid
			0x0,			// image
			0x0,			// ntext
			0x0,			// text
			0x0,			// sql_variant
			0x0,			// cursor
			0x0,			// table
			0x0,			// varchar(max)
			0x0,			// nvarchar(max)
			0x0,			// varbinary(max)
			0x0,			// xml
			0x0,			// date
			0x0,			// time
			0x0,			// datetimeoffset
			0x0,			// datetime2
			0x0,			// geography
			0x0,			// geometry
			0x0,			// hierarchyid
			0x0,			// sql_udt
		};

		/// <summary>
		/// Static helpers only; the private constructor prevents instances.
		/// </summary>
		private SqlDataTypeHelper()
		{
		}

		/// <summary>Returns the native name of the Sql type</summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static string GetSqlNativeType(SqlDataTypeEnum sqlDataType) 
		{
			try
			{
				// An out-of-range value such as sql_unknown (9999) throws, and the catch turns it
				// into an empty string.
				return SqlNativeDataTypes[(int) sqlDataType];
			}
			catch(Exception) 
			{
				return string.Empty;
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static SqlDataTypeEnum GetSqlDataType(string nativeDataType)
		{
			// The match is case-insensitive and also accepts bracketed names, so "[INT]" gives
			// sql_int.
			int foundIndex = -1;

			// The first match wins, and the array index becomes the enum value, so the order must
			// match the enum.
			for (int x = 0; x <= SqlNativeDataTypes.GetUpperBound(0); x++)
			{
				if (string.Compare(SqlNativeDataTypes[x], nativeDataType, true, System.Globalization.CultureInfo.InvariantCulture) == 0
					|| string.Compare("[" + SqlNativeDataTypes[x] + "]", nativeDataType, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
				{
					foundIndex = x;
					break;
				}
			}

			if (foundIndex != -1)
				return (SqlDataTypeEnum)foundIndex;
			else
				return SqlDataTypeEnum.sql_unknown;
		}

		/// <summary>
		/// Check if the native data type has length
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static bool HasLength(string nativeDataType)
		{
			SqlDataTypeEnum dataType = GetSqlDataType(nativeDataType);

			return HasLength(dataType);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static bool HasLength(SqlDataTypeEnum nativeDataType)
		{
			// Only the fixed and variable-length binary and character types have a length; the
			// (max) variants do not.
			switch (nativeDataType)
			{
				case SqlDataTypeEnum.sql_binary:
				case SqlDataTypeEnum.sql_varbinary:
				case SqlDataTypeEnum.sql_char:
				case SqlDataTypeEnum.sql_varchar:
				case SqlDataTypeEnum.sql_nchar:
				case SqlDataTypeEnum.sql_nvarchar:
					return true;
				default:
					return false;
			}
		}
		
		/// <summary>
		/// Check if the native data type has precision/scale
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static bool HasPrecisionScale(string nativeDataType)
		{
			SqlDataTypeEnum dataType = GetSqlDataType(nativeDataType);

			return HasPrecisionScale(dataType);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static bool HasPrecisionScale(SqlDataTypeEnum nativeDataType)
		{
			switch (nativeDataType)
			{
				case SqlDataTypeEnum.sql_decimal:
				case SqlDataTypeEnum.sql_numeric:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Check if the native data type has scale
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static bool HasScale(string nativeDataType)
		{
			SqlDataTypeEnum dataType = GetSqlDataType(nativeDataType);

			return HasScale(dataType);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static bool HasScale(SqlDataTypeEnum nativeDataType)
		{
			switch (nativeDataType)
			{
				// These types carry a fractional-seconds scale but no precision.
				case SqlDataTypeEnum.sql_time:
				case SqlDataTypeEnum.sql_datetimeoffset:
				case SqlDataTypeEnum.sql_datetime2:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Check if the data type is convertible to other data type
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static SqlDataTypeCastingEnum GetDataTypeCasting(string toNativeType, string fromNativeType)
		{
			SqlDataTypeEnum toType = GetSqlDataType(toNativeType);
			SqlDataTypeEnum fromType = GetSqlDataType(fromNativeType);

			return GetDataTypeCasting(toType, fromType);
		}
		/// <summary>
		/// A type that is not in the tables, sql_unknown, casts only to itself.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static SqlDataTypeCastingEnum GetDataTypeCasting(SqlDataTypeEnum toType, SqlDataTypeEnum fromType)
		{
			// Same type is implicit, except xml, which is reported as Explicit.
			if (fromType == toType)
				// XML can be implicitly converted to itself which is illegal
				if (fromType == SqlDataTypeEnum.sql_xml)
					return SqlDataTypeCastingEnum.Explicit;
				else
					return SqlDataTypeCastingEnum.Implicit;

			if (toType == SqlDataTypeEnum.sql_unknown || fromType == SqlDataTypeEnum.sql_unknown)
				return SqlDataTypeCastingEnum.NotAllowed;
			
			// The (max) types share the bit of their base type, so varchar(max) is treated as
			// varchar.
			ulong toTypeBit = SqlTypeBinaryCode[(int)toType];

			ulong implConvBits = SqlTypeBitMaskImplConv[(int)fromType];
			// From bigint to int: 0x10FFF0FF & 0x20000 is not 0, so the result is Implicit.
			if ((implConvBits & toTypeBit) != 0)
				return SqlDataTypeCastingEnum.Implicit;

			// The implicit check comes first, so a bit set in both tables means Implicit.
			implConvBits = SqlTypeBitMaskNoConv[(int)fromType];
			if ((implConvBits & toTypeBit) != 0)
				return SqlDataTypeCastingEnum.NotAllowed;

			// Anything neither implicit nor forbidden is treated as explicit.
			return SqlDataTypeCastingEnum.Explicit;
		}

		/// <summary>
		/// Check if data type has to be synchronized with tmp table
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static bool SyncWithTmpTable(string dataType)
		{
			// An empty type name is synchronized.
			if (dataType == string.Empty)
				return true;

			SqlDataTypeEnum tableDataType = GetSqlDataType(dataType);
			// timestamp values and unrecognized types are excluded from temp-table
			// synchronization.
			if (tableDataType == SqlDataTypeEnum.sql_timestamp || tableDataType == SqlDataTypeEnum.sql_unknown)
				return false;
			return true;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static bool IsBlobType(string dataType)
		{
			SqlDataTypeEnum tableDataType = GetSqlDataType(dataType);
			if (tableDataType == SqlDataTypeEnum.sql_text
				|| tableDataType == SqlDataTypeEnum.sql_ntext
				|| tableDataType == SqlDataTypeEnum.sql_image
				|| tableDataType == SqlDataTypeEnum.sql_xml
				|| tableDataType == SqlDataTypeEnum.sql_varchar_max
				|| tableDataType == SqlDataTypeEnum.sql_nvarchar_max
				|| tableDataType == SqlDataTypeEnum.sql_varbinary_max)
				return true;
			return false;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static bool IsSql2008Type (string dataType, string nativeDataType)
		{
			// The date/time checks use nativeDataType, while the spatial and hierarchyid checks
			// use dataType.
			SqlDataTypeEnum fromType = GetSqlDataType(nativeDataType);
			SqlDataTypeEnum toType = GetSqlDataType(dataType);

			if (fromType == SqlDataTypeEnum.sql_date
				|| fromType == SqlDataTypeEnum.sql_time
				|| fromType == SqlDataTypeEnum.sql_datetime2
				|| fromType == SqlDataTypeEnum.sql_datetimeoffset

				|| toType == SqlDataTypeEnum.sql_hierarchyid
				|| toType == SqlDataTypeEnum.sql_geography
				|| toType == SqlDataTypeEnum.sql_geometry
				)
				return true;

			return false;
		}
	}
}
