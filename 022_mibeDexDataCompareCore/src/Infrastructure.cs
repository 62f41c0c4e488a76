using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace mibeDex.DataCompare.Core
{
    /// <summary>
    /// Base of the engine's own errors; ToString gives the message with its inner errors, which the
    /// UI logs and shows as they are.
    /// </summary>
    [Serializable]
    public class ExceptionBase : Exception
    {
        public ExceptionBase(string message) : base(message)
        {
        }

        public ExceptionBase(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder(this.Message);
            for (Exception inner = this.InnerException; inner != null; inner = inner.InnerException)
            {
                text.Append(Environment.NewLine).Append(inner.Message);
            }
            return text.ToString();
        }
    }

    /// <summary>
    /// A database operation of the engine failed (connect, read, where clause, script run).
    /// </summary>
    [Serializable]
    public class OperationException : ExceptionBase
    {
        public OperationException(string message) : base(message)
        {
        }

        public OperationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// A value could not be turned into or read back from its stored form.
    /// </summary>
    [Serializable]
    public class SerializationException : ExceptionBase
    {
        public SerializationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Errors met on single objects while a step runs (pairing, comparing); the step goes on with
    /// the other objects and the UI lists these afterwards.
    /// </summary>
    public sealed class ErrorRepository
    {
        public static readonly ErrorRepository Instance = new ErrorRepository();

        private readonly List<string> errors = new List<string>();

        private ErrorRepository()
        {
        }

        public bool HasErrors()
        {
            lock (this.errors) { return this.errors.Count > 0; }
        }

        public void Add(string error)
        {
            lock (this.errors) { this.errors.Add(error); }
        }

        public void Clear()
        {
            lock (this.errors) { this.errors.Clear(); }
        }

        /// <summary>All errors, one a line.</summary>
        public string GetErrors()
        {
            lock (this.errors) { return string.Join(Environment.NewLine, this.errors.ToArray()); }
        }
    }

    /// <summary>
    /// Appends time-stamped lines to a log file; with ignoreException set, a failed write is dropped.
    /// </summary>
    public abstract class LogManager
    {
        protected string logFile;
        protected bool ignoreException;

        protected LogManager(string logFile)
        {
            this.logFile = logFile;
        }

        public string LogFile
        {
            get { return this.logFile; }
            set { this.logFile = value; }
        }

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
    }

    /// <summary>
    /// Something that takes the engine's and the UI's text messages.
    /// </summary>
    public interface IMessageWriter
    {
        void Write(string message);

        void WriteLine(string message);
    }

    public static class FileHelper
    {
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
        public const bool DEFAULT_ROW_SERIALIZATION = true;
        public const int DEFAULT_ROW_SERIALIZATION_THRESHOLD = 10000;
        public const bool DEFAULT_SCRIPT_SERIALIZATION = true;
        public const int DEFAULT_SCRIPT_SERIALIZATION_THRESHOLD = 1000000;

        public static string DEFAULT_LOG_FOLDER = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "mibeDex Software" + Path.DirectorySeparatorChar + "Logs");

        private static bool rowSerialization = DEFAULT_ROW_SERIALIZATION;
        private static int rowSerializationThreshold = DEFAULT_ROW_SERIALIZATION_THRESHOLD;
        private static bool scriptSerialization = DEFAULT_SCRIPT_SERIALIZATION;
        private static int scriptSizeSerializationThreshold = DEFAULT_SCRIPT_SERIALIZATION_THRESHOLD;

        /// <summary>With row serialization on, a row collection keeps this many rows in memory and the rest in a temporary file.</summary>
        public static bool RowSerialization { get { return rowSerialization; } }

        public static int RowSerializationThreshold { get { return rowSerializationThreshold; } }

        public static bool ScriptSerialization { get { return scriptSerialization; } }

        /// <summary>With script serialization on, a script is handed to viewers in pages of about this many characters.</summary>
        public static int ScriptSizeSerializationThreshold { get { return scriptSizeSerializationThreshold; } }

        public static void SetRowSerializationStatus(bool enabled) { rowSerialization = enabled; }

        public static void SetRowSerializationThreshold(int threshold) { rowSerializationThreshold = threshold; }

        public static void ResetRowSerializationThreshold() { rowSerializationThreshold = DEFAULT_ROW_SERIALIZATION_THRESHOLD; }

        public static void SetScriptSerializationStatus(bool enabled) { scriptSerialization = enabled; }

        public static void SetScriptSizeSerializationThreshold(int threshold) { scriptSizeSerializationThreshold = threshold; }

        public static void ResetScriptSizeSerializationThreshold() { scriptSizeSerializationThreshold = DEFAULT_SCRIPT_SERIALIZATION_THRESHOLD; }
    }

    /// <summary>
    /// Version information read from an assembly's attributes.
    /// </summary>
    public abstract class AssemblyInfoBase
    {
        private readonly Assembly assembly;

        protected AssemblyInfoBase(Assembly assembly)
        {
            this.assembly = assembly;
        }

        public string Version
        {
            get { return this.assembly.GetName().Version.ToString(); }
        }

        public string Title
        {
            get
            {
                object[] attributes = this.assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                return attributes.Length == 0 ? this.assembly.GetName().Name : ((AssemblyTitleAttribute)attributes[0]).Title;
            }
        }
    }

    public sealed class AssemblyInfo : AssemblyInfoBase
    {
        public static readonly AssemblyInfo Instance = new AssemblyInfo();

        private AssemblyInfo() : base(typeof(AssemblyInfo).Assembly)
        {
        }
    }
}
