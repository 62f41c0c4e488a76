using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Helper class for format Extended Property value for [d]script
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class ExtendedPropertyFormatHelper
	{
		/// <summary>
		/// Group separator is cleared so numbers never contain thousands separators, which T-SQL
		/// would reject.
		/// </summary>
		private static NumberFormatInfo numberFormat;		// culture independent number format
		private static CultureInfo cultureInfo;				// culture independent culture
		
		static ExtendedPropertyFormatHelper()
		{
			// init number format
			numberFormat = new NumberFormatInfo();
			numberFormat.NumberGroupSeparator = String.Empty;

			// init culture
			cultureInfo = CultureInfo.InvariantCulture;
		}

		// private constructor
		private ExtendedPropertyFormatHelper() 
		{
		}

		/// <summary>
		/// culture independent ToString() method
		/// </summary>
		/// <param name="value">Extended Property value</param>
		/// <param name="varDeclaration">returned variable declaration</param>
		/// <returns>string representation of Extended Property</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string ToString(object value, out string varDeclaration)
		{
			// Typed values are emitted through this variable so the script can pass a value of the
			// exact SQL type instead of a literal.
			string tsqlVariable = "@EP_Value";
			varDeclaration = String.Empty;

			// DBNull and null both become the SQL keyword NULL and leave varDeclaration empty.
			if (value is System.DBNull) 
				return "NULL";
			
			if (value == null) 
				return "NULL";

			// Strings, binary, char and decimal are returned as inline literals and need no
			// declaration.
			if (value is String)
				return ExtendedPropertyFormatHelper.ToString((String) value);

			if (value is System.Byte[])
				return ExtendedPropertyFormatHelper.ToString((System.Byte[]) value);

			if (value is DateTime)
			{
				string tsqlValue = ExtendedPropertyFormatHelper.ToString((DateTime) value);
				// The declaration and SET end with a line break so the caller can put them before
				// the statement that uses the returned variable name.
				varDeclaration = "DECLARE " + tsqlVariable + " AS datetime " + mibeDexFormat.FormatLineBreak(1);
				varDeclaration += "SET " + tsqlVariable + " = " + "'" + tsqlValue + "'" + mibeDexFormat.FormatLineBreak(1);

				return tsqlVariable;
			}

			if (value is Boolean)
			{
				string tsqlValue = ExtendedPropertyFormatHelper.ToString((Boolean) value);
				varDeclaration = "DECLARE " + tsqlVariable + " AS bit " + mibeDexFormat.FormatLineBreak(1);
				varDeclaration += "SET " + tsqlVariable + " = " + tsqlValue + mibeDexFormat.FormatLineBreak(1);

				return tsqlVariable;
			}

			if (value is Byte)
			{
				string tsqlValue = ExtendedPropertyFormatHelper.ToString((Byte) value);
				varDeclaration = "DECLARE " + tsqlVariable + " AS tinyint " + mibeDexFormat.FormatLineBreak(1);
				varDeclaration += "SET " + tsqlVariable + " = " + tsqlValue + mibeDexFormat.FormatLineBreak(1);

				return tsqlVariable;
			}

			// A char comes back quoted and escaped, like a string.
			if (value is Char)
				return ExtendedPropertyFormatHelper.ToString(((Char) value).ToString());

			if (value is Decimal)
				return ExtendedPropertyFormatHelper.ToString((Decimal) value);

			if (value is Double)
			{
				string tsqlValue = ExtendedPropertyFormatHelper.ToString((Double) value);
				varDeclaration = "DECLARE " + tsqlVariable + " AS float " + mibeDexFormat.FormatLineBreak(1);
				varDeclaration += "SET " + tsqlVariable + " = " + tsqlValue + mibeDexFormat.FormatLineBreak(1);

				return tsqlVariable;
			}

			if (value is Single)
			{
				string tsqlValue = ExtendedPropertyFormatHelper.ToString((Single) value);
				varDeclaration = "DECLARE " + tsqlVariable + " AS real " + mibeDexFormat.FormatLineBreak(1);
				varDeclaration += "SET " + tsqlVariable + " = " + tsqlValue + mibeDexFormat.FormatLineBreak(1);

				return tsqlVariable;
			}

			if (value is Int32)
			{
				string tsqlValue = ExtendedPropertyFormatHelper.ToString((Int32) value);
				varDeclaration = "DECLARE " + tsqlVariable + " AS int " + mibeDexFormat.FormatLineBreak(1);
				varDeclaration += "SET " + tsqlVariable + " = " + tsqlValue + mibeDexFormat.FormatLineBreak(1);

				return tsqlVariable;
			}

			if (value is Int64)
			{
				string tsqlValue = ExtendedPropertyFormatHelper.ToString((Int64) value);
				varDeclaration = "DECLARE " + tsqlVariable + " AS bigint " + mibeDexFormat.FormatLineBreak(1);
				varDeclaration += "SET " + tsqlVariable + " = " + tsqlValue + mibeDexFormat.FormatLineBreak(1);

				return tsqlVariable;
			}

			if (value is Int16)
			{
				string tsqlValue = ExtendedPropertyFormatHelper.ToString((Int16) value);
				varDeclaration = "DECLARE " + tsqlVariable + " AS smallint " + mibeDexFormat.FormatLineBreak(1);
				varDeclaration += "SET " + tsqlVariable + " = " + tsqlValue + mibeDexFormat.FormatLineBreak(1);

				return tsqlVariable;
			}

			// Any other type, including Guid, gives an empty string and an empty declaration; the
			// caller must handle that.
			return String.Empty;
		}

		#region overloaded methods for different data types to return culture independent string representation
		
		/// <summary>
		/// string representation of boolean value
		/// </summary>
		/// <param name="value">boolean value</param>
		/// <returns>string representation of boolean value</returns>
		public static string ToString(bool value)
		{
			// bit accepts 1 and 0, not true/false; for example true gives "1".
			if (value)
				return "1";
			else
				return "0";
		}

		/// <summary>
		/// string representation of byte value 
		/// </summary>
		/// <param name="value">byte value</param>
		/// <returns>string representation of byte value</returns>
		public static string ToString(byte value)
		{
			return value.ToString();
		}

		/// <summary>
		/// string representation of char value 
		/// </summary>
		/// <param name="value">char value</param>
		/// <returns>string representation of char value</returns>
		public static string ToString(char value)
		{
			return value.ToString(ExtendedPropertyFormatHelper.cultureInfo);
		}

		/// <summary>
		/// string representation of decimal value 
		/// </summary>
		/// <param name="value">decimal value</param>
		/// <returns>string representation of decimal value</returns>
		public static string ToString(decimal value)
		{
			// "G" keeps all significant digits of the decimal, for example 1234.50m gives
			// "1234.50".
			return value.ToString("G", ExtendedPropertyFormatHelper.numberFormat);
		}

		/// <summary>
		/// string representation of double value 
		/// </summary>
		/// <param name="value">double value</param>
		/// <returns>string representation of double value</returns>
		public static string ToString(double value)
		{
			// "R" round-trips the double, so reading the script back gives the same value, for
			// example 0.1 stays "0.1" and does not become 0.1000000000000001.
			return value.ToString("R", ExtendedPropertyFormatHelper.numberFormat);
		}

		/// <summary>
		/// string representation of float value 
		/// </summary>
		/// <param name="value">float value</param>
		/// <returns>string representation of float value</returns>
		public static string ToString(float value)
		{
			return value.ToString("R", ExtendedPropertyFormatHelper.numberFormat);
		}

		/// <summary>
		/// string representation of int value 
		/// </summary>
		/// <param name="value">int value</param>
		/// <returns>string representation of int value</returns>
		public static string ToString(int value)
		{
			return value.ToString(ExtendedPropertyFormatHelper.numberFormat);
		}

		/// <summary>
		/// string representation of long value 
		/// </summary>
		/// <param name="value">long value</param>
		/// <returns>string representation of long value</returns>
		public static string ToString(long value)
		{
			return value.ToString(ExtendedPropertyFormatHelper.numberFormat);
		}

		/// <summary>
		/// string representation of sbyte value 
		/// </summary>
		/// <param name="value">sbyte value</param>
		/// <returns>string representation of sbyte value</returns>
		public static string ToString(sbyte value)
		{
			return value.ToString(ExtendedPropertyFormatHelper.numberFormat);
		}

		/// <summary>
		/// string representation of short value 
		/// </summary>
		/// <param name="value">short value</param>
		/// <returns>string representation of short value</returns>
		public static string ToString(short value)
		{
			return value.ToString(ExtendedPropertyFormatHelper.numberFormat);
		}

		/// <summary>
		/// string representation of uint value 
		/// </summary>
		/// <param name="value">uint value</param>
		/// <returns>string representation of uint value</returns>
		public static string ToString(uint value)
		{
			return value.ToString(ExtendedPropertyFormatHelper.numberFormat);
		}

		/// <summary>
		/// string representation of ulong value 
		/// </summary>
		/// <param name="value">ulong value</param>
		/// <returns>string representation of ulong value</returns>
		public static string ToString(ulong value)
		{
			return value.ToString(ExtendedPropertyFormatHelper.numberFormat);
		}

		/// <summary>
		/// string representation of ushort value 
		/// </summary>
		/// <param name="value">ushort value</param>
		/// <returns>string representation of ushort value</returns>
		public static string ToString(ushort value)
		{
			return value.ToString(ExtendedPropertyFormatHelper.numberFormat);
		}
		
		/// <summary>
		/// string representation of string value 
		/// </summary>
		/// <param name="value">string value</param>
		/// <returns>string representation of string value</returns>
		public static string ToString(String value)
		{
			// Single quotes are doubled to escape them inside the N'' literal, for example O'Brien
			// becomes N'O''Brien'. A null string throws here.
			return "N'" + value.Replace("'", "''") + "'";
		}

		/// <summary>
		/// string representation of DateTime value 
		/// </summary>
		/// <param name="value">DateTime value</param>
		/// <returns>string representation of DateTime value</returns>
		public static string ToString(DateTime value)
		{
			// The format string and the invariant culture keep the calendar and separators culture
			// neutral; fff keeps milliseconds.
			return value.ToString("yyyy-MM-dd HH:mm:ss.fff", ExtendedPropertyFormatHelper.cultureInfo);
		}

		/// <summary>
		/// string representation of Guid value 
		/// </summary>
		/// <param name="value">Guid value</param>
		/// <returns>string representation of Guid value</returns>
		public static string ToString(Guid value)
		{
			return value.ToString("D");
		}

		/// <summary>
		/// string representation of byte array value 
		/// </summary>
		/// <param name="value">byte array value</param>
		/// <returns>string representation of byte array value</returns>
		public static string ToString(byte[] value)
		{
			// 0x68656c6c6f20776f726c642100
			StringBuilder str = new StringBuilder("0x");

			// X2 always writes two upper-case hex digits per byte, so { 0x0A, 0xFF } gives 0x0AFF.
			// An empty array gives just "0x".
			for (int i = 0; i < value.Length; i++)
				str.Append(value[i].ToString("X2"));

			return str.ToString();
		}
		#endregion
	}
}
