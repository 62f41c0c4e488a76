using System.Collections.Generic;
using System.Xml;

namespace mibeDex.Builder.Core
{
    /// <summary>
    /// The scripts the package runs before and after the synchronization.
    /// </summary>
    public class CustomScriptSettings
    {
        #region Fields

        private List<CustomScriptItem> scripts;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// No scripts.
        /// </summary>
        public CustomScriptSettings()
        {
            this.scripts = new List<CustomScriptItem>();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The scripts, run in list order within their execution order.
        /// </summary>
        public List<CustomScriptItem> Scripts
        {
            get { return this.scripts; }
        }

        #endregion Properties

        #region Methods

        internal void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("CustomScripts");
            foreach (CustomScriptItem item in this.scripts)
            {
                writer.WriteStartElement("Script");
                writer.WriteAttributeString("name", item.Name);
                writer.WriteAttributeString("executionOrder", item.ExecutionOrder.ToString());
                writer.WriteAttributeString("sourceType", item.SourceType.ToString());
                XmlSettings.WriteBool(writer, "embedded", item.Embedded);
                XmlSettings.WriteBool(writer, "transactional", item.Transactional);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        internal static CustomScriptSettings ReadXml(XmlElement element)
        {
            CustomScriptSettings settings = new CustomScriptSettings();
            if (element == null)
            {
                return settings;
            }
            foreach (XmlElement script in element.GetElementsByTagName("Script"))
            {
                settings.scripts.Add(new CustomScriptItem(
                    (ScriptExecutionType)XmlSettings.GetEnum(script, "executionOrder", typeof(ScriptExecutionType), ScriptExecutionType.PreSync),
                    (ScriptSourceType)XmlSettings.GetEnum(script, "sourceType", typeof(ScriptSourceType), ScriptSourceType.File),
                    XmlSettings.GetString(script, "name", string.Empty),
                    XmlSettings.GetBool(script, "embedded", false),
                    XmlSettings.GetBool(script, "transactional", false)));
            }
            return settings;
        }

        #endregion Methods
    }

    /// <summary>
    /// One custom script: a file, or a folder of .sql files.
    /// </summary>
    public class CustomScriptItem
    {
        #region Fields

        private ScriptExecutionType executionOrder;
        private ScriptSourceType sourceType;
        private string name;
        private bool embedded;
        private bool transactional;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// A script run before or after the synchronization; embedded puts it into the package,
        /// transactional runs it in one transaction.
        /// </summary>
        public CustomScriptItem(ScriptExecutionType executionOrder, ScriptSourceType sourceType, string name, bool embedded, bool transactional)
        {
            this.executionOrder = executionOrder;
            this.sourceType = sourceType;
            this.name = name == null ? string.Empty : name;
            this.embedded = embedded;
            this.transactional = transactional;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The script file or folder.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Whether the script travels inside the package; otherwise it is read from Name on the target.
        /// </summary>
        public bool Embedded
        {
            get { return this.embedded; }
            set { this.embedded = value; }
        }

        /// <summary>
        /// Whether the script runs in one transaction, rolled back on an error.
        /// </summary>
        public bool Transactional
        {
            get { return this.transactional; }
            set { this.transactional = value; }
        }

        /// <summary>
        /// Before or after the synchronization.
        /// </summary>
        public ScriptExecutionType ExecutionOrder
        {
            get { return this.executionOrder; }
            set { this.executionOrder = value; }
        }

        /// <summary>
        /// A file or a folder.
        /// </summary>
        public ScriptSourceType SourceType
        {
            get { return this.sourceType; }
            set { this.sourceType = value; }
        }

        #endregion Properties
    }
}
