using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using mibeDex.DataCompare.Core.Storage;

namespace mibeDex.DataCompare.Core
{
    /// <summary>
    /// The encodings a script is saved in.
    /// </summary>
    public enum FileEncodingEnum
    {
        ANSI,
        ASCII,
        UTF8,
        Unicode
    }

    /// <summary>
    /// A synchronization script: statements run before the data changes (disable triggers and
    /// foreign keys), the data changes themselves, paged for display, and statements run after
    /// (enable again); plus the log written while the script was made.
    /// </summary>
    public class ScriptContainer : IDisposable
    {
        #region Fields

        private readonly List<string> preDataScripts = new List<string>();
        private readonly List<string> postDataScripts = new List<string>();
        private readonly ScriptPager pager;
        private readonly StringBuilder logs = new StringBuilder();

        #endregion

        #region Constructors

        /// <summary>A script of the data statements.</summary>
        public ScriptContainer(IList<string> statements)
        {
            this.pager = new ScriptPager(statements);
        }

        #endregion

        #region Properties

        /// <summary>Empty, or two scripts: [0] foreign keys, [1] triggers.</summary>
        public List<string> PreDataScripts
        {
            get { return this.preDataScripts; }
        }

        /// <summary>Empty, or the script that enables (or creates) again what the pre-data scripts disabled.</summary>
        public List<string> PostDataScripts
        {
            get { return this.postDataScripts; }
        }

        /// <summary>The data statements, each ending with its terminator.</summary>
        public IList<string> Statements
        {
            get { return this.pager.Statements; }
        }

        /// <summary>True when one page holds the whole main script.</summary>
        public bool IsEntireScriptAvailable
        {
            get { return this.pager.PageCount <= 1; }
        }

        #endregion

        #region Methods

        /// <summary>Makes the first page the current one.</summary>
        public void LoadFirstPage()
        {
            this.pager.CurrentPage = 0;
        }

        /// <summary>The statements of the current page.</summary>
        public string GetCurrentPageScript()
        {
            return this.pager.GetPage(this.pager.CurrentPage);
        }

        /// <summary>Adds a line to the log.</summary>
        public void AddLog(string line)
        {
            this.logs.AppendLine(line);
        }

        /// <summary>The log written while the script was made.</summary>
        public string GetLogs()
        {
            return this.logs.ToString();
        }

        /// <summary>The whole script: pre-data scripts, the data statements, post-data scripts.</summary>
        public string GetScript()
        {
            StringBuilder script = new StringBuilder();
            foreach (string pre in this.preDataScripts)
            {
                script.Append(pre);
            }
            for (int page = 0; page < this.pager.PageCount; page++)
            {
                script.Append(this.pager.GetPage(page));
            }
            foreach (string post in this.postDataScripts)
            {
                script.Append(post);
            }
            return script.ToString();
        }

        /// <summary>Writes the whole script to the file; a failed write comes back as OperationException.</summary>
        public void Save(string file, FileEncodingEnum encoding)
        {
            try
            {
                File.WriteAllText(file, this.GetScript(), GetEncoding(encoding));
            }
            catch (Exception ex)
            {
                throw new OperationException(string.Format("The script could not be saved to {0}.", file), ex);
            }
        }

        /// <summary>Drops the statements.</summary>
        public void Dispose()
        {
            this.pager.Dispose();
        }

        private static Encoding GetEncoding(FileEncodingEnum encoding)
        {
            switch (encoding)
            {
                case FileEncodingEnum.ASCII:
                    return Encoding.ASCII;
                case FileEncodingEnum.UTF8:
                    return new UTF8Encoding(true);
                case FileEncodingEnum.Unicode:
                    return Encoding.Unicode;
                default:
                    return Encoding.Default;
            }
        }

        #endregion
    }
}
