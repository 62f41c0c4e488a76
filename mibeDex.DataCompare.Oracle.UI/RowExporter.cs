using System;
using System.Globalization;
using System.IO;
using System.Text;
using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// Writes rows to a comma-separated values file: a header line with the column names, then a
    /// line a row. A row that differs gives its left and its right values.
    /// </summary>
    internal sealed class RowExporter
    {
        #region Constants

        private const string SEPARATOR = ",";
        private const string LEFT_SUFFIX = " (left)";
        private const string RIGHT_SUFFIX = " (right)";

        #endregion

        #region Public Methods

        /// <summary>
        /// A file that cannot be written comes back as OperationException.
        /// </summary>
        public void Export(RowCollection rows, string fileName)
        {
            bool different = rows.Count > 0 && rows[0] is DifferentRow;
            StringBuilder text = new StringBuilder();

            string separator = string.Empty;
            foreach (Column column in rows.Entity.MappedColumns)
            {
                if (different)
                {
                    text.Append(separator).Append(Quote(column.Name + LEFT_SUFFIX)).Append(SEPARATOR).Append(Quote(column.Name + RIGHT_SUFFIX));
                }
                else
                {
                    text.Append(separator).Append(Quote(column.Name));
                }
                separator = SEPARATOR;
            }
            text.AppendLine();

            foreach (Row row in rows)
            {
                DifferentRow differentRow = row as DifferentRow;
                for (int i = 0; i < row.Values.Length; i++)
                {
                    if (i > 0)
                    {
                        text.Append(SEPARATOR);
                    }
                    text.Append(Quote(ToText(row.Values[i])));
                    if (differentRow != null)
                    {
                        text.Append(SEPARATOR).Append(Quote(ToText(differentRow.RightValues[i])));
                    }
                }
                text.AppendLine();
            }

            try
            {
                File.WriteAllText(fileName, text.ToString(), Encoding.UTF8);
            }
            catch (Exception ex)
            {
                throw new OperationException(string.Format("The rows could not be exported to {0}.", fileName), ex);
            }
        }

        #endregion

        #region Private Methods

        private static string ToText(object value)
        {
            if (value == null || value is DBNull)
            {
                return string.Empty;
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            byte[] bytes = value as byte[];
            if (bytes != null)
            {
                return "0x" + BitConverter.ToString(bytes).Replace("-", string.Empty);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A value holding the separator, a quote or a line break is quoted, its quotes doubled.
        /// </summary>
        private static string Quote(string text)
        {
            if (text.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
            {
                return text;
            }
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        #endregion
    }
}
