#region using directives

using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Globalization;
using System.Text.RegularExpressions;

#endregion

namespace mibeDex.RssReporter.Core
{
    public static class Utils
    {
        #region {Methods}         

        private static string[] GetNameQualifier(string fullyQualifiedName)
        {
            // Splits on every dot, so a name with n dots yields n + 1 parts.
            return fullyQualifiedName.Split('.');
        }

        /// <summary>
        /// Compares two strings, ignoring the case of the strings. This is intended to be used only for sorting.
        /// </summary>
        /// <param name="strA">The string to compare with <paramref name="strB"/>.</param>
        /// <param name="strB">The string to compare with <paramref name="strA"/>.</param>
        public static int Compare(string strA, string strB)
        {
            return Compare(strA, strB, true);
        }

        /// <summary>
        /// Compares two strings with the option of not ignoring the case of the strings. This is intended to be used only for sorting.
        /// </summary>
        /// <param name="strA">The string to compare with <paramref name="strB"/>.</param>
        /// <param name="strB">The string to compare with <paramref name="strA"/>.</param>
        /// <param name="ignoreCase">true if case should be ignored; otherwise, false. </param>
        public static int Compare(string strA, string strB, bool ignoreCase)
        {
            if (ignoreCase)
            {
                return string.Compare(strA, strB, StringComparison.OrdinalIgnoreCase);
            }

            return string.Compare(strA, strB, StringComparison.Ordinal);
        }

        /// <summary>
        /// Checks if two strings are equivalent, while ignoring the case of the strings.
        /// </summary>
        /// <param name="strA">The string to compare with <paramref name="strB"/></param>
        /// <param name="strB">The string to compare with <paramref name="strA"/></param>
        public static bool StringEquals(string strA, string strB)
        {
            return StringEquals(strA, strB, true);
        }

        /// <summary>
        /// Checks if two strings are equivalent, with the option of not ignoring the case of the strings.
        /// </summary>
        /// <param name="strA">The string to compare with <paramref name="strB"/></param>
        /// <param name="strB">The string to compare with <paramref name="strA"/></param>
        /// <param name="ignoreCase">true if case should be ignored; otherwise, false.</param>
        public static bool StringEquals(string strA, string strB, bool ignoreCase)
        {
            if (ignoreCase)
            {
                return string.Equals(strA, strB, StringComparison.OrdinalIgnoreCase);
            }

            return string.Equals(strA, strB, StringComparison.Ordinal);
        }

        /// <summary>
        /// Converts the given <see cref="DateTime"/> type to RFC 1123 datetime format.
        /// </summary>
        /// <param name="input">The datetime to convert.</param>
        public static string ConvertToRFC1123(DateTime input)
        {
            // The "r" format does not convert itself, so the value is converted to UTC first.
            return input.ToUniversalTime().ToString("r");
        }

        /// <summary>
        /// Converts the given <see cref="DateTime"/> type to sortable datetime format.
        /// </summary>
        /// <param name="input">The datetime to convert.</param>
        public static string ConvertToSortableFormat(DateTime input)
        {
            return input.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts the given <see cref="DateTimeOffset"/> type to sortable datetime format.
        /// </summary>
        /// <param name="input">The datetime to convert.</param>
        public static string ConvertToSortableFormat(DateTimeOffset input)
        {
            return
                input.ToString("yyyy-MM-dd HH:mm:ss.fff z", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts the given <see cref="TimeSpan"/> type to sortable time span format.
        /// </summary>
        /// <param name="input">The timespan to convert.</param>
        public static string ConvertToSortableFormat(TimeSpan input)
        {
            // The hh specifier drops days, so 1 day 2 hours sorts as "02:00:00.000".
            return
                input.ToString(@"hh\:mm\:ss\.fff", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts the given <see cref="DateTime"/> type to an ISO 8601 compatible datetime format, with UTC being the timezone.
        /// </summary>
        /// <param name="input">The datetime to convert.</param>
        public static string ConvertToISO8601(DateTime input)
        {
            return input.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts the given <see cref="DateTime"/> type to an easily understandable datetime format.
        /// </summary>
        /// <param name="input">The datetime to convert.</param>
        public static string ConvertToFeedFriendly(DateTime input)
        {
            // Uses the current culture, so month names follow the thread culture.
            return input.ToString("MMMM dd, yyyy, HH:mm:ss");
        }

        /// <summary>
        /// Converts the given <see cref="DateTimeOffset"/> type to an easily understandable datetime format.
        /// </summary>
        /// <param name="input">The datetime to convert.</param>
        public static string ConvertToFeedFriendly(DateTimeOffset input)
        {
            return input.ToString("MMMM dd, yyyy, HH:mm:ss z");
        }

        /// <summary>
        /// Converts the given <see cref="TimeSpan"/> type to an easily understandable timespan format.
        /// </summary>
        /// <param name="input">The timespan to convert.</param>
        public static string ConvertToFeedFriendly(TimeSpan input)
        {
            // Milliseconds are shown only for spans of five seconds or less, e.g. 3.25 s gives
            // "00:00:03.250" but 7.25 s gives "00:00:07".
            if (input.Milliseconds == 0)
            {
                return input.ToString(@"hh\:mm\:ss");
            }
            else
            {
                if (input.TotalSeconds <= 5)
                {
                    return input.ToString(@"hh\:mm\:ss\.fff");
                }
                else
                {
                    return input.ToString(@"hh\:mm\:ss");
                }
            }
        }

        /// <summary>
        /// Converts the given <see cref="Int32"/> type to the corresponding <see cref="TimeSpan"/> value.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        public static TimeSpan ConvertToTimeSpan(int value)
        {
            // -1 marks no value and maps to TimeSpan.MinValue, which the feed shows as empty.
            if (value == -1)
            {
                return TimeSpan.MinValue;
            }

            // The integer is read as HHMMSS: 13005 pads to "013005", giving 1 h 30 min 5 s.
            var text = value.ToString().PadLeft(6, '0');
            return new TimeSpan(int.Parse(text.Substring(0, 2)), int.Parse(text.Substring(2, 2)), int.Parse(text.Substring(4)));
        }

        /// <summary>
        /// Converts the given <see cref="String"/> pair to a corresponding <see cref="DateTime"/> value.
        /// </summary>
        /// <param name="date">The date string to convert.</param>
        /// <param name="time">The time string to convert.</param>
        public static DateTime ConvertToDateTime(string date, string time)
        {
            if (string.IsNullOrEmpty(date))
            {
                return DateTime.MinValue;
            }

            if (date == @"0")
            {
                return DateTime.MinValue;
            }
            else
            {
                // The date is read as YYYYMMDD after padding to eight digits, e.g. "20240105".
                date = date.PadLeft(8, '0');
            }

            // A missing or zero time gives midnight of that date.
            if (string.IsNullOrEmpty(time) || time == @"0")
            {
                // There is no time part, create with just date
                return new DateTime(int.Parse(date.Substring(0, 4)), int.Parse(date.Substring(4, 2)), int.Parse(date.Substring(6)));
            }
            
            // Time is padded to HHMMSS, so "930" becomes 00:09:30.
            time = time.PadLeft(6, '0');
            
            return new DateTime(int.Parse(date.Substring(0, 4)), int.Parse(date.Substring(4, 2)), int.Parse(date.Substring(6)),
                            int.Parse(time.Substring(0, 2)), int.Parse(time.Substring(2, 2)), int.Parse(time.Substring(4)));
        }        

        /// <summary>
        /// Escapes single-quotes in the given string.
        /// </summary>
        /// <param name="text">The string to escape.</param>
        public static string SanitizeForSqQuery(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            // Only quotes are doubled; the result still needs surrounding quotes in the query.
            return text.Replace(@"'", @"''");
        }

        /// <summary>
        /// Formats the given string for HTML, replacing line breaks, tabs and spaces.
        /// </summary>
        /// <param name="text">The string to format.</param>
        public static string FormatForHtml(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            var output = new StringBuilder(text);
            // CRLF is replaced before lone LF and CR so one line break yields one break, not two.
            output.Replace("\r\n", @"<br/>");
            output.Replace("\n", @"<br/>");
            output.Replace("\r", @"<br/>");
            output.Replace("\t", @"&nbsp;&nbsp;&nbsp;&nbsp;");
            // Spaces are replaced after tabs, since tab replacement output contains no spaces to
            // be altered.
            output.Replace(@" ", @"&nbsp;");

            return output.ToString();
        }

        public static string ConvertXmlToFeedFriendlyString(object value)
        {
            string input;

            XmlDocument doc = null;
            XmlTextWriter textWriter = null;
            StringWriter stringWriter = null;

            // A null value throws here, before the try block.
            input = value.ToString();
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            try
            {
                doc = new XmlDocument();
                // No resolver is set, so external entities or DTDs are not fetched while loading.
                doc.XmlResolver = null;
                doc.LoadXml(input);

                var output = new StringBuilder();
                stringWriter = new StringWriter(output);
                textWriter = new XmlTextWriter(stringWriter);
                textWriter.Formatting = Formatting.Indented;
                doc.WriteTo(textWriter);

                return output.ToString();
            }
            catch (Exception)
            {
                // Return the orginal input, looks like it is an invalid xml

                return input;
            }
            finally
            {
                try
                {
                    if (textWriter != null)
                    {
                        textWriter.Close();
                    }

                    textWriter = null;

                    if (stringWriter != null)
                    {
                        stringWriter.Close();
                    }

                    stringWriter = null;

                    doc = null;
                }
                catch (Exception)
                {
                }
            }
        }

        internal static string FormatJobHistoryMessage(string input)
        {
            // This method will try a bit of it's best to arrange the message output in a more readable way

            // Prepare the regex
            var regEx = new Regex(@"\[SQLSTATE \d+\] \(Message \d+\)\s*\.?\s*", RegexOptions.IgnoreCase);

            var output = new StringBuilder(input);

            var additionalLength = 0;
            foreach (Match match in regEx.Matches(input))
            {
                // Each earlier insertion shifts later match positions by the five characters of
                // "<br/>", tracked in additionalLength.
                output.Insert(match.Index + match.Length + additionalLength, "<br/>");
                additionalLength += 5;
            }

            return output.ToString();
        }

        internal static bool Contains(string[] items, string item1, string item2 = null)
        {
            if (items == null)
            {
                return false;
            }

            if (item1 == null)
            {
                return false;
            }

            // Both candidates and each list entry are trimmed, so padded names in a comma list
            // still match.
            var value1 = item1.Trim();
            var value2 = item2 == null ? null : item2.Trim();

            for (int i = 0; i < items.Length; i++)
            {
                if (StringEquals(items[i].Trim(), value1, true))
                {
                    // Found it in value1
                    return true;
                }

                if (value2 != null)
                {
                    if (StringEquals(items[i].Trim(), value2, true))
                    {
                        // Found it in value2
                        return true;
                    }
                }
            }
            
            return false;
        }

        internal static string[] ExtractCommaSeparatedValues(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return new string[] { };
            }

            // Entries are not trimmed here; Contains trims them when comparing.
            return input.Split(new [] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        internal static string Encode(string input)
        {
            return string.Format(@"<![CDATA[{0}]]>", input);
        }

        internal static string EscapeForXml(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            var output = new StringBuilder(input);

            // The ampersand is replaced first so the entities added afterwards are not escaped
            // again.
            output.Replace("&", "&amp;");
            output.Replace("\"", "&quot;");
            output.Replace("'", "&apos;");
            output.Replace("<", "&lt;");
            output.Replace(">", "&gt;");

            return output.ToString();
        }

        #endregion
    }
}
