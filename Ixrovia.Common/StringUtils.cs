using System;
using System.Globalization;

namespace Ixrovia.Common
{
	/// <summary>
	/// Provides methods for string handling.
	/// </summary>
	public sealed class StringUtils
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="StringUtils"/> class.
		/// </summary>
		private StringUtils() {}
		/// <summary>
		/// Formats the specified message, using the <see cref="CultureInfo.InvariantCulture"/> provider.
		/// </summary>
		/// <param name="message">A <see cref="String"/> containing zero or more format items.</param>
		/// <param name="args">An object array containing zero or more objects to format.</param>
		/// <returns>The formated message.</returns>
		public static string Format(string message, params object[] args)
		{
			// InvariantCulture keeps numbers and dates the same on every machine, whatever its
			// regional settings; a null or empty args array leaves format items unfilled and
			// string.Format throws.
			return string.Format(CultureInfo.InvariantCulture, message, args);
		}
	}
}
