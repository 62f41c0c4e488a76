/*
 * Static text helpers for generating SQL scripts and comparing schema text. They cover line
 * breaks, tabs and quote doubling for scripts; plain and bracketed owner.name forms; comment and
 * whitespace stripping; key-column lists; unique temp-table names; placeholder messages; XML
 * pretty-printing; and escaping of control characters. The class keeps no state beyond its
 * constants, so the methods can be called in any order. All line breaks come from the one CR LF
 * constant.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public sealed class mibeDexFormat
    {
        /// <summary>
        /// Single characters used by the escape and unescape helpers; _LineBreak is the CR LF pair
        /// every script line break is built from.
        /// </summary>
        private const string sLF = "\n";
        private const string sCR = "\r";
        private const string _LineBreak = "\r\n";
        private const string sTab = "\t";

        #region Basic
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string LineBreak { get { return _LineBreak; } }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string FormatForOutputScript(string sEntry)
        {
            // Doubles single quotes so text can sit inside a SQL string literal, e.g. it's →
            // it''s.
            return sEntry.Replace("'", "''");
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string FormatBatchSep2LB(string sBatchSeparator)
        {
            // With "GO" this gives CR LF, GO, CR LF, CR LF: the separator on its own line followed
            // by a blank line.
            return LineBreak + sBatchSeparator + LineBreak + LineBreak;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string FormatBatchSep1LB(string sBatchSeparator)
        {
            // Same as above but with a single line break after the separator.
            return LineBreak + sBatchSeparator + LineBreak;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string FormatLineBreak(Int32 cnt)
        {
            // A count of zero or less returns an empty string.
            string sFormatedEntry = "";
            for (int i = 0; i < cnt; i++)
                sFormatedEntry += LineBreak;
            return sFormatedEntry;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string FormatLineBreak()
        {
            return FormatLineBreak(1);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string FormatTabs()
        {
            return FormatTabs(1);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static Int32 FormatLineBreakLen()
        {
            // Always 2, the length of CR LF.
            return LineBreak.Length;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string FormatTabs(Int32 cnt)
        {
            // Zero or a negative count gives an empty string.
            string sTabbedEntry = "";
            for (int i = 0; i < cnt; i++)
                sTabbedEntry += sTab;
            return sTabbedEntry;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string RepeatChar(char ch, Int32 cnt)
        {
            string sRepeatedChars = "";
            for (int i = 0; i < cnt; i++)
                sRepeatedChars += ch;
            return sRepeatedChars;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static String Name(Entity entity)
        {
            // A null entity gives an empty string rather than an exception.
            string sName = "";
            if (entity != null)
            {
                sName = entity.Name;
            }
            return sName;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static String FullName(Entity entity)
        {
            string sFullName = "";
            if (entity != null)
            {
                // Only an empty owner drops the owner part. Owner "dbo" with name "Orders" gives
                // "dbo.Orders".
                if (entity.Owner != "")
                    sFullName = entity.Owner + "." + entity.Name;
                else
                    sFullName = entity.Name;
            }
            return sFullName;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static String FullNameB(Entity entity)
        {
            string sFullNameB = "";
            if (entity != null)
            {
                // Same rule with brackets: "[dbo].[Orders]", or "[Orders]" when the owner is
                // empty.
                if (entity.Owner != "")
                    sFullNameB = "[" + entity.Owner + "]." + "[" + entity.Name + "]";
                else
                    sFullNameB = "[" + entity.Name + "]";
            }
            return sFullNameB;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static String ParentFullName(Entity entity)
        {
            string sFullName = "";
            if (entity != null)
            {
                // An entity with no parent yields an empty string; otherwise the parent's
                // owner.name form is used.
                if (entity.Parent != null)
                    sFullName = (entity.Parent.Owner != "" ? entity.Parent.Owner + "." : "") + entity.Parent.Name;
            }
            return sFullName;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static String ParentFullNameB(Entity entity)
        {
            string sFullNameB = "";
            if (entity != null)
            {
                // Bracketed form of the parent name, e.g. "[dbo].[Orders]"; empty when there is no
                // parent.
                if (entity.Parent != null)
                    sFullNameB = (entity.Parent.Owner != "" ? "[" + entity.Parent.Owner + "]." : "") + "[" + entity.Parent.Name + "]";
            }
            return sFullNameB;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string StripSqlCommentsFromText(string objText)
        {
            // SqlCommentHelper fills this with comment blocks whose Start and End are inclusive
            // positions in the original text.
            mibeDexCollection collection = new mibeDexCollection();

            if (objText == null)
                return null;

            string strippedtext = objText;
            SqlCommentHelper.ReadSqlComments(objText, collection);

            // Offset counts the characters already cut out, mapping original positions onto the
            // shrinking string. This only works if blocks come in ascending, non-overlapping
            // order.
            int offset = 0;
            foreach (SqlCommentBlock commentBlock in collection)
            {
                int n = commentBlock.Start - offset;
                int m = commentBlock.End < objText.Length ? commentBlock.End - offset + 1 : commentBlock.End - offset;
                strippedtext = strippedtext.Substring(0, n) + strippedtext.Substring(m);
                offset = offset + commentBlock.End - commentBlock.Start + 1;
            }

            return strippedtext;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string StripSpacesFromTextAll(string objText)
        {
            // Removes every whitespace character, including those inside quoted strings and
            // identifiers.
            string sOut = System.Text.RegularExpressions.Regex.Replace(objText, @"[\s]", "", RegexOptions.Singleline);
            return sOut;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string StripSpacesFromText(string objText)
        {
            char chr;
            // The builder starts as a copy of the input and is overwritten from the front. Each
            // input character writes at most one output character, so the write index n never
            // passes the builder length.
            StringBuilder sb = new StringBuilder(objText);
            int n = 0;
            
            // Outside quotes, whitespace is dropped. Inside '...', [...] and "..." everything is
            // copied as is, so "SELECT  'a b' , [x y]" becomes "SELECT'a b',[x y]".
            for (int i = 0; i < objText.Length; i++)
            {
                chr = objText[i];
                if (chr == '\'')		// string
                {
                    sb[n++] = chr;
                    // The helper returns the index of the closing character, so the loop's i++
                    // moves just past it.
                    i = ConsumeUntilChar(objText, sb, i + 1, '\'', ref n);
                }
                else if (chr == '[')	// identifier
                {
                    sb[n++] = chr;
                    i = ConsumeUntilChar(objText, sb, i + 1, ']', ref n);
                }
                else if (chr == '"')	// identifier
                {
                    sb[n++] = chr;
                    i = ConsumeUntilChar(objText, sb, i + 1, '"', ref n);					
                }
                else if (!Char.IsWhiteSpace(chr))
                    sb[n++] = chr;
            }
            // Only the first n characters hold the compacted text; the rest of the builder is
            // leftover input.
            return sb.ToString(0, n);
        }

        private static int ConsumeUntilChar(string inputText, StringBuilder outputBuffer, int startIndex, char endingChar, ref int bufferIndex)
        {
            int consumedUntil = startIndex;
            // Copies characters verbatim, whitespace included, until the closing character or the
            // end of the input.
            while (consumedUntil < inputText.Length && inputText[consumedUntil] != endingChar)
            {
                outputBuffer[bufferIndex++] = inputText[consumedUntil++];
            }
            if (consumedUntil < inputText.Length)
            {
                outputBuffer[bufferIndex++] = endingChar;
                // The closing character has been written; its index is returned so the caller
                // resumes after it.
                return consumedUntil;
            }
            else
            {
                // the end of the input string was reached before the ending character
                return consumedUntil - 1;
            }
        } 

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string ConvertToUnifiedCase(string objText, bool upperCase)
        {
            // Invariant culture keeps the result independent of the machine's locale.
            if (upperCase == true)
                return objText.ToUpper(CultureInfo.InvariantCulture);
            return objText.ToLower(CultureInfo.InvariantCulture);
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static int StrCmpCultureIns(string text1, string text2)
        {
            // Case-insensitive invariant comparison: negative, zero or positive in the usual
            // String.Compare sense.
            return String.Compare(text1, text2, true, CultureInfo.InvariantCulture);
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static int StrCmpCultureIns(string text1, string text2, bool ignoreCase)
        {
            return String.Compare(text1, text2, ignoreCase, CultureInfo.InvariantCulture);
        }

        #endregion Basic

        #region Lists
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal static string KeyColumns(KeyColumnCollection keyColumns)
        {
            // Defaults to listing every column, included or not.
            return KeyColumns(keyColumns, true);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal static string KeyColumns(KeyColumnCollection keyColumns, bool ignoreIncludeProperty)
        {
            if (keyColumns == null)
                return "";

            string retval = "";
            foreach (KeyColumn keyColumn in keyColumns)
            {
                // With ignoreIncludeProperty false, only columns not marked as included are
                // listed. Ascending gives "[Name],", and anything else gives "[Name] DESC,".
                if (ignoreIncludeProperty || (!ignoreIncludeProperty && !keyColumn.IsIncluded))
                {
                    retval = retval + "[" + keyColumn.Name + "]" + (keyColumn.SortOrder == SortOrderType.Ascending ? "," : " DESC,");
                }
            }
            // remove the last comma
            if (retval.Length > 0)
                retval = retval.Substring(0, retval.Length - 1);
            return(retval);
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal static string KeyColumnsIncluded(KeyColumnCollection keyColumns)
        {
            if (keyColumns == null)
                return "";
            
            string retval = "";
            foreach (KeyColumn keyColumn in keyColumns)
            {
                // Only included columns are listed, without sort order, e.g. "[A],[B]".
                if (keyColumn.IsIncluded)
                    retval = retval + "[" + keyColumn.Name + "],";
            }
            // remove the last comma
            if (retval.Length > 0)
                retval = retval.Substring(0, retval.Length - 1);
            return(retval);
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string KeyColumnsSorted(KeyColumnCollection keyColumns)
        {
            string retval;
            KeyColumn keyColumn;
            // Keyed by column name, so output is ordered by name whatever the collection's order.
            // Two columns with the same name make SortedList.Add throw.
            SortedList l = new SortedList();

            if (keyColumns == null)
                return "";

            foreach (KeyColumn c in keyColumns)
            {
                l.Add(c.Name, c);
            }
            
            retval = "";
            IDictionaryEnumerator en = l.GetEnumerator();
            while (en.MoveNext())
            {
                keyColumn = (KeyColumn)en.Value;
                // Each column adds "[Name] ASC," or "[Name] DESC," followed by 1 or 0 for its
                // included flag, with no trailing trim. Example: B descending included and A
                // ascending not included give "[A] ASC,0[B] DESC,1".
                retval = retval + "[" + keyColumn.Name + "]" + (keyColumn.SortOrder == SortOrderType.Ascending ? " ASC," : " DESC,");
                retval +=  keyColumn.IsIncluded? "1":"0";
            }
            return (retval);
        }
        
        #endregion Lists

        #region Script builders
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string GetTempTableName(Database database, Table table)
        {
            string		tableName;
            int			number = 0;
            
            tableName = "tmp_" + table.Name;
            // Tries "tmp_Orders", then "tmp_Orders_1", "tmp_Orders_2" and so on, until no table
            // with that name exists under the source table's owner.
            while (database.Tables.GetItem(table.Owner, tableName) != null)
            {
                number++;
                tableName = "tmp_" + table.Name + "_" + number.ToString();
            }
            return tableName;
        }
        #endregion Script builders

        #region Virtual/SchemaAPI
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static String GetEncryptedMessage(Entity entity)
        {
            // A SQL block comment on its own line, emitted in place of a script for an encrypted
            // object.
            return FormatLineBreak(1) +
                   "/** --- Object " + entity.FullName + " is encrypted, script cannot be generated --- **/" +
                   FormatLineBreak(1);
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static String GetClrEntityMessage(string objectType, Entity oEntity)
        {
            // Same placeholder pattern for CLR objects, with the object kind supplied by the
            // caller.
            return FormatLineBreak(1) +
                   "/** --- " + objectType + " " + oEntity.FullName + " is created as CLR object, it is not supported by this version of SQL Server --- **/" +
                   FormatLineBreak(1);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal static String GetFormattedXml(string xmlText)
        {
            XmlDocument xmlDoc = null;
            XmlReaderSettings sreader;

            XmlReader reader = null;
            XmlWriterSettings swriter;
            XmlWriter writer = null;

            try
            {
                StringReader sr = new StringReader(xmlText);
                StringBuilder sb = new StringBuilder();
                swriter = new XmlWriterSettings();
                // Fragment conformance on both reader and writer lets the input hold several
                // top-level elements instead of one document.
                swriter.ConformanceLevel = ConformanceLevel.Fragment;
                swriter.Indent = true;
                writer = XmlWriter.Create(sb, swriter);

                xmlDoc = new XmlDocument();
                // A null resolver keeps the document from fetching external resources referenced
                // by the XML.
                xmlDoc.XmlResolver = null;
                sreader = new XmlReaderSettings();
                sreader.ConformanceLevel = ConformanceLevel.Fragment;
                reader = XmlReader.Create(sr, sreader);
                reader.MoveToContent();
                while (!reader.EOF)
                {
                    // ReadOuterXml returns one top-level node and advances the reader past it.
                    // Each node is parsed on its own and written out indented.
                    xmlDoc.LoadXml(reader.ReadOuterXml());
                    xmlDoc.WriteTo(writer);
                    // Flushing after each node puts its text into sb before ToString runs, because
                    // the writer is only closed in finally after the return value is taken.
                    writer.Flush();
                }
                return sb.ToString();
            }
            catch (Exception)
            {
                // Any parse or write failure returns the input unchanged rather than partial
                // output.
                return xmlText;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (writer != null)
                    writer.Close();
            }
        }
        #endregion Virtual/SchemaAPI

        #region Internal
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string GetEscapedString(string input)
        {
            // Turns LF, CR and tab into the two-character sequences \n, \r and \t, so "a" CR LF
            // "b" becomes a\r\nb on one line.
            if (input.IndexOf(sLF) != -1)
                input = input.Replace(sLF, @"\n");

            if (input.IndexOf(sCR) != -1)
                input = input.Replace(sCR, @"\r");

            if (input.IndexOf(sTab) != -1)
                input = input.Replace(sTab, @"\t");

            return input;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string GetUnescapedString(string input)
        {
            // Reverses GetEscapedString, turning each two-character sequence back into its control
            // character.
            if (input.IndexOf(@"\n") != -1)
                input = input.Replace(@"\n", sLF);

            if (input.IndexOf(@"\r") != -1)
                input = input.Replace(@"\r", sCR);

            if (input.IndexOf(@"\t") != -1)
                input = input.Replace(@"\t", sTab);

            return input;
        }
        #endregion Internal

    }
}
