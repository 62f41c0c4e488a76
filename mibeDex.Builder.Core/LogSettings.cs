using System.Collections.Generic;
using System.Xml;

namespace mibeDex.Builder.Core
{
    /// <summary>
    /// The logs the package writes on the target.
    /// </summary>
    public class LogSettings
    {
        #region Fields

        private bool overwriteLogs;
        private EncodingType logEncoding;
        private List<LogItem> logs;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// No logs yet; overwrite starts each log anew on every run, otherwise runs are appended.
        /// </summary>
        public LogSettings(bool overwrite, EncodingType encoding)
        {
            this.overwriteLogs = overwrite;
            this.logEncoding = encoding;
            this.logs = new List<LogItem>();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The logs, at most one of each type is used.
        /// </summary>
        public List<LogItem> Logs
        {
            get { return this.logs; }
        }

        /// <summary>
        /// Whether each run starts the logs anew.
        /// </summary>
        public bool OverwriteLogs
        {
            get { return this.overwriteLogs; }
            set { this.overwriteLogs = value; }
        }

        /// <summary>
        /// The encoding of the log files.
        /// </summary>
        public EncodingType LogEncoding
        {
            get { return this.logEncoding; }
            set { this.logEncoding = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The file of the log of that type; empty when there is none.
        /// </summary>
        public string GetLogName(LogType logType)
        {
            foreach (LogItem item in this.logs)
            {
                if (item.LogType == logType)
                {
                    return item.LogName;
                }
            }
            return string.Empty;
        }

        internal void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("Logs");
            XmlSettings.WriteBool(writer, "overwrite", this.overwriteLogs);
            writer.WriteAttributeString("encoding", this.logEncoding.ToString());
            foreach (LogItem item in this.logs)
            {
                writer.WriteStartElement("Log");
                writer.WriteAttributeString("type", item.LogType.ToString());
                writer.WriteAttributeString("name", item.LogName);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        internal static LogSettings ReadXml(XmlElement element)
        {
            LogSettings settings = new LogSettings(XmlSettings.GetBool(element, "overwrite", true),
                (EncodingType)XmlSettings.GetEnum(element, "encoding", typeof(EncodingType), EncodingType.Utf8));
            if (element == null)
            {
                return settings;
            }
            foreach (XmlElement log in element.GetElementsByTagName("Log"))
            {
                settings.logs.Add(new LogItem(XmlSettings.GetString(log, "name", string.Empty),
                    (LogType)XmlSettings.GetEnum(log, "type", typeof(LogType), LogType.Operation)));
            }
            return settings;
        }

        #endregion Methods
    }

    /// <summary>
    /// One log file.
    /// </summary>
    public class LogItem
    {
        #region Fields

        private string logName;
        private LogType logType;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The log file of that type; its name may hold the macros of FileHelper.ParseFilenameMacros.
        /// </summary>
        public LogItem(string logName, LogType logType)
        {
            this.logName = logName == null ? string.Empty : logName;
            this.logType = logType;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The log file.
        /// </summary>
        public string LogName
        {
            get { return this.logName; }
            set { this.logName = value; }
        }

        /// <summary>
        /// What the log holds.
        /// </summary>
        public LogType LogType
        {
            get { return this.logType; }
            set { this.logType = value; }
        }

        #endregion Properties
    }
}
