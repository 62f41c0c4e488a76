using System;
using System.Collections.Generic;
using System.Text;

namespace mibeDex.DataCompare.Core.Storage
{
    /// <summary>
    /// Splits a long script into pages of whole statements, so a viewer loads one page at a time.
    /// With script serialization on (InternalSettings), a page ends once it passes the script size
    /// threshold; with it off, the whole script is one page.
    /// </summary>
    public sealed class ScriptPager : IDisposable
    {
        #region Fields

        private readonly List<string> statements;
        private readonly List<int> pageStarts = new List<int>();
        private int currentPage;

        #endregion

        #region Constructors

        /// <summary>Pages of the statements.</summary>
        public ScriptPager(IList<string> statements)
        {
            this.statements = new List<string>(statements);
            this.pageStarts.Add(0);
            long size = 0;
            for (int i = 0; i < this.statements.Count; i++)
            {
                size += this.statements[i].Length + Environment.NewLine.Length;
                if (InternalSettings.ScriptSerialization && size >= InternalSettings.ScriptSizeSerializationThreshold && i + 1 < this.statements.Count)
                {
                    this.pageStarts.Add(i + 1);
                    size = 0;
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>All statements, read-only.</summary>
        public IList<string> Statements
        {
            get { return this.statements.AsReadOnly(); }
        }

        /// <summary>The page a viewer shows.</summary>
        public int CurrentPage
        {
            get { return this.currentPage; }
            set { this.currentPage = value; }
        }

        /// <summary>The number of pages (at least one).</summary>
        public int PageCount
        {
            get { return this.pageStarts.Count; }
        }

        #endregion

        #region Methods

        /// <summary>The statements of the page, one a line.</summary>
        public string GetPage(int page)
        {
            StringBuilder text = new StringBuilder();
            int end = page + 1 < this.pageStarts.Count ? this.pageStarts[page + 1] : this.statements.Count;
            for (int i = this.pageStarts[page]; i < end; i++)
            {
                text.AppendLine(this.statements[i]);
            }
            return text.ToString();
        }

        /// <summary>Drops the statements.</summary>
        public void Dispose()
        {
            this.statements.Clear();
        }

        #endregion
    }
}
