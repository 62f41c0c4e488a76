using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace mibeDex.DataCompare.Core.Services
{
    /// <summary>
    /// Compares the values of two rows under the comparison options: character case, trailing
    /// spaces, and rounding of approximate numbers.
    /// </summary>
    public sealed class RowComparer
    {
        #region Fields

        private readonly DataCompareOptions options;

        #endregion

        #region Constructors

        /// <summary>A comparer under the options.</summary>
        public RowComparer(DataCompareOptions options)
        {
            this.options = options;
        }

        #endregion

        #region Methods

        /// <summary>The text that identifies a row by its key values (compared the same way as the values).</summary>
        public string GetKey(object[] values, int[] keyPositions)
        {
            StringBuilder key = new StringBuilder();
            foreach (int position in keyPositions)
            {
                object value = this.Normalize(values[position], false);
                key.Append(value is DBNull ? "\u0001" : Convert.ToString(value, CultureInfo.InvariantCulture)).Append('\u0000');
            }
            return key.ToString();
        }

        /// <summary>True when every value of the two rows is equal.</summary>
        /// <param name="approximate">Per value: true where the column holds an approximate number.</param>
        public bool AreEqual(object[] left, object[] right, bool[] approximate)
        {
            for (int i = 0; i < left.Length; i++)
            {
                if (!this.ValuesEqual(left[i], right[i], approximate[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>True when the two values are equal under the options (nulls equal each other, numbers by value, bytes one by one).</summary>
        public bool ValuesEqual(object left, object right, bool approximate)
        {
            object x = this.Normalize(left, approximate);
            object y = this.Normalize(right, approximate);
            if (x is DBNull || y is DBNull)
            {
                return x is DBNull && y is DBNull;
            }
            if (x is byte[] && y is byte[])
            {
                byte[] a = (byte[])x;
                byte[] b = (byte[])y;
                if (a.Length != b.Length)
                {
                    return false;
                }
                for (int i = 0; i < a.Length; i++)
                {
                    if (a[i] != b[i])
                    {
                        return false;
                    }
                }
                return true;
            }
            if (IsNumber(x) && IsNumber(y))
            {
                return Convert.ToDecimal(x, CultureInfo.InvariantCulture) == Convert.ToDecimal(y, CultureInfo.InvariantCulture);
            }
            return x.Equals(y);
        }

        private object Normalize(object value, bool approximate)
        {
            if (value == null || value is DBNull)
            {
                return DBNull.Value;
            }
            string text = value as string;
            if (text != null)
            {
                if (this.options.TrimSpaces)
                {
                    text = text.TrimEnd(' ');
                }
                if (this.options.IgnoreCharCase)
                {
                    text = text.ToUpperInvariant();
                }
                return text;
            }
            if (approximate && this.options.RoundApproximateNumber && IsNumber(value))
            {
                return Math.Round(Convert.ToDecimal(value, CultureInfo.InvariantCulture), Math.Max(0, Math.Min(28, this.options.RoundPrecision)));
            }
            return value;
        }

        private static bool IsNumber(object value)
        {
            return value is decimal || value is double || value is float || value is long || value is int || value is short;
        }

        #endregion
    }
}
