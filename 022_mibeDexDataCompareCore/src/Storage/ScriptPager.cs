using System;
using System.Collections.Generic;
using System.Text;

namespace mibeDex.DataCompare.Core.Storage
{
    /// <summary>
    /// Splits a long script into pages of whole statements, so a viewer loads one page at a time.
    /// </summary>
    public sealed class ScriptPager : IDisposable
    {
        public const int DEFAULT_PAGE_SIZE = 2000;

        private readonly List<string> statements;

        public ScriptPager(IList<string> statements)
        {
            this.statements = new List<string>(statements);
            this.PageSize = DEFAULT_PAGE_SIZE;
        }

        public IList<string> Statements
        {
            get { return this.statements.AsReadOnly(); }
        }

        /// <summary>Statements per page.</summary>
        public int PageSize { get; set; }

        public int CurrentPage { get; set; }

        public int PageCount
        {
            get { return Math.Max(1, (this.statements.Count + this.PageSize - 1) / this.PageSize); }
        }

        public string GetPage(int page)
        {
            StringBuilder text = new StringBuilder();
            int end = Math.Min(this.statements.Count, (page + 1) * this.PageSize);
            for (int i = page * this.PageSize; i < end; i++)
            {
                text.AppendLine(this.statements[i]);
            }
            return text.ToString();
        }

        public void Dispose()
        {
            this.statements.Clear();
        }
    }
}
