using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace mibeDex.DataCompare.Core
{
    /// <summary>
    /// Base of the engine's own errors. ToString is the framework's: type, message, inner errors and
    /// stack trace, which the UI logs and shows in full.
    /// </summary>
    [Serializable]
    public class ExceptionBase : Exception
    {
        #region Constructors

        /// <summary>An error with its message.</summary>
        public ExceptionBase(string message) : base(message)
        {
        }

        /// <summary>An error with its message and the error that caused it.</summary>
        public ExceptionBase(string message, Exception innerException) : base(message, innerException)
        {
        }

        #endregion
    }

    /// <summary>
    /// A database operation of the engine failed (connect, read, where clause, script run).
    /// </summary>
    [Serializable]
    public class OperationException : ExceptionBase
    {
        #region Constructors

        /// <summary>A failed operation with its message.</summary>
        public OperationException(string message) : base(message)
        {
        }

        /// <summary>A failed operation with its message and the database's error.</summary>
        public OperationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        #endregion
    }

    /// <summary>
    /// A value could not be turned into or read back from its stored form.
    /// </summary>
    [Serializable]
    public class SerializationException : ExceptionBase
    {
        #region Constructors

        /// <summary>A failed write or read with its message and the cause.</summary>
        public SerializationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        #endregion
    }

    /// <summary>
    /// Errors met on single objects while a step runs (pairing, comparing); the step goes on with
    /// the other objects and the UI lists these afterwards.
    /// </summary>
    public sealed class ErrorRepository
    {
        #region Fields

        /// <summary>The one repository of the process.</summary>
        public static readonly ErrorRepository Instance = new ErrorRepository();

        private readonly List<string> errors = new List<string>();

        #endregion

        #region Constructors

        private ErrorRepository()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>True when an error was added since the last Clear.</summary>
        public bool HasErrors()
        {
            lock (this.errors)
            {
                return this.errors.Count > 0;
            }
        }

        /// <summary>Adds one error's text.</summary>
        public void Add(string error)
        {
            lock (this.errors)
            {
                this.errors.Add(error);
            }
        }

        /// <summary>Forgets every error.</summary>
        public void Clear()
        {
            lock (this.errors)
            {
                this.errors.Clear();
            }
        }

        /// <summary>All errors, one a line.</summary>
        public string GetErrors()
        {
            lock (this.errors)
            {
                return string.Join(Environment.NewLine, this.errors.ToArray());
            }
        }

        #endregion
    }

    /// <summary>
    /// Appends time-stamped lines to a log file; with ignoreException set, a failed write is dropped.
    /// </summary>
    public abstract class LogManager
    {
        #region Fields

        /// <summary>The file the lines go to.</summary>
        protected string logFile;

        /// <summary>True drops a failed write instead of throwing.</summary>
        protected bool ignoreException;

        #endregion

        #region Constructors

        /// <summary>A log writing to the file.</summary>
        protected LogManager(string logFile)
        {
            this.logFile = logFile;
        }

        #endregion

        #region Properties

        /// <summary>The file the lines go to.</summary>
        public string LogFile
        {
            get { return this.logFile; }
            set { this.logFile = value; }
        }

        #endregion

        #region Methods

        /// <summary>Appends the message with the time, creating the log's folder when it is missing.</summary>
        protected void WriteInternal(string message)
        {
            try
            {
                string folder = Path.GetDirectoryName(this.logFile);
                if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                lock (this)
                {
                    File.AppendAllText(this.logFile, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}", DateTime.Now, message, Environment.NewLine));
                }
            }
            catch (Exception)
            {
                if (!this.ignoreException)
                {
                    throw;
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Something that takes the engine's and the UI's text messages.
    /// </summary>
    public interface IMessageWriter
    {
        /// <summary>Writes the message.</summary>
        void Write(string message);

        /// <summary>Writes the message and a line break.</summary>
        void WriteLine(string message);
    }

    /// <summary>
    /// File name helpers.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>The file's path in the folder.</summary>
        public static string Combine(string folder, string file)
        {
            return Path.Combine(folder, file);
        }

        /// <summary>
        /// Replaces every character not allowed in a file name with an underscore.
        /// </summary>
        public static string RemoveInvalidChars(string name)
        {
            StringBuilder result = new StringBuilder(name);
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                result.Replace(c, '_');
            }
            return result.ToString();
        }
    }

    /// <summary>
    /// Name comparison of the engine.
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// Compares object names the way Oracle's dictionary keeps them: ordinal, ignoring case.
        /// </summary>
        public static int Compare(string x, string y)
        {
            return string.Compare(x, y, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// Engine-wide settings the UI sets from its own: where logs go, when compared rows go to a
    /// temporary file instead of memory, and how long scripts are paged.
    /// </summary>
    public static class InternalSettings
    {
        #region Constants

        /// <summary>Row serialization is on by default.</summary>
        public const bool DEFAULT_ROW_SERIALIZATION = true;

        /// <summary>Rows kept in memory by default before the rest go to a file.</summary>
        public const int DEFAULT_ROW_SERIALIZATION_THRESHOLD = 10000;

        /// <summary>Script paging is on by default.</summary>
        public const bool DEFAULT_SCRIPT_SERIALIZATION = true;

        /// <summary>Characters of a script page by default.</summary>
        public const int DEFAULT_SCRIPT_SERIALIZATION_THRESHOLD = 1000000;

        /// <summary>The folder of the logs: the common application data's mibeDex Software\Logs.</summary>
        public static string DEFAULT_LOG_FOLDER = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "mibeDex Software" + Path.DirectorySeparatorChar + "Logs");

        #endregion

        #region Fields

        private static bool rowSerialization = DEFAULT_ROW_SERIALIZATION;
        private static int rowSerializationThreshold = DEFAULT_ROW_SERIALIZATION_THRESHOLD;
        private static bool scriptSerialization = DEFAULT_SCRIPT_SERIALIZATION;
        private static int scriptSizeSerializationThreshold = DEFAULT_SCRIPT_SERIALIZATION_THRESHOLD;

        #endregion

        #region Properties

        /// <summary>With row serialization on, a row collection keeps RowSerializationThreshold rows in memory and the rest in a temporary file.</summary>
        public static bool RowSerialization
        {
            get { return rowSerialization; }
        }

        /// <summary>Rows a row collection keeps in memory.</summary>
        public static int RowSerializationThreshold
        {
            get { return rowSerializationThreshold; }
        }

        /// <summary>With script serialization on, a script is paged.</summary>
        public static bool ScriptSerialization
        {
            get { return scriptSerialization; }
        }

        /// <summary>A script is handed to viewers in pages of about this many characters.</summary>
        public static int ScriptSizeSerializationThreshold
        {
            get { return scriptSizeSerializationThreshold; }
        }

        #endregion

        #region Methods

        /// <summary>Turns row serialization on or off.</summary>
        public static void SetRowSerializationStatus(bool enabled)
        {
            rowSerialization = enabled;
        }

        /// <summary>Sets the rows kept in memory.</summary>
        public static void SetRowSerializationThreshold(int threshold)
        {
            rowSerializationThreshold = threshold;
        }

        /// <summary>Sets the rows kept in memory back to the default.</summary>
        public static void ResetRowSerializationThreshold()
        {
            rowSerializationThreshold = DEFAULT_ROW_SERIALIZATION_THRESHOLD;
        }

        /// <summary>Turns script paging on or off.</summary>
        public static void SetScriptSerializationStatus(bool enabled)
        {
            scriptSerialization = enabled;
        }

        /// <summary>Sets the characters of a script page.</summary>
        public static void SetScriptSizeSerializationThreshold(int threshold)
        {
            scriptSizeSerializationThreshold = threshold;
        }

        /// <summary>Sets the characters of a script page back to the default.</summary>
        public static void ResetScriptSizeSerializationThreshold()
        {
            scriptSizeSerializationThreshold = DEFAULT_SCRIPT_SERIALIZATION_THRESHOLD;
        }

        #endregion
    }

    /// <summary>
    /// Version information read from an assembly's attributes.
    /// </summary>
    public abstract class AssemblyInfoBase
    {
        #region Fields

        private readonly Assembly assembly;

        #endregion

        #region Constructors

        /// <summary>Information of the assembly.</summary>
        protected AssemblyInfoBase(Assembly assembly)
        {
            this.assembly = assembly;
        }

        #endregion

        #region Properties

        /// <summary>The assembly's version.</summary>
        public string Version
        {
            get { return this.assembly.GetName().Version.ToString(); }
        }

        /// <summary>The assembly's title, else its name.</summary>
        public string Title
        {
            get
            {
                object[] attributes = this.assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                return attributes.Length == 0 ? this.assembly.GetName().Name : ((AssemblyTitleAttribute)attributes[0]).Title;
            }
        }

        #endregion
    }

    /// <summary>
    /// Version information of the engine's core.
    /// </summary>
    public sealed class AssemblyInfo : AssemblyInfoBase
    {
        /// <summary>The one instance.</summary>
        public static readonly AssemblyInfo Instance = new AssemblyInfo();

        private AssemblyInfo() : base(typeof(AssemblyInfo).Assembly)
        {
        }
    }
}
