using System;
using System.IO;
using System.Text;
using System.Xml;
using mibeDex.Utils;

namespace mibeDex.Builder.Core
{
    /// <summary>
    /// The configuration of a package: the source, the destination, the custom scripts, the logs, the
    /// e-mail and where the package is written. It is saved to and read from an XML file.
    /// </summary>
    public class BuilderContext
    {
        #region Constants

        private const string ROOT_ELEMENT = "BuilderConfiguration";

        #endregion Constants

        #region Fields

        private SourceServer sourceServer;
        private DestinationServer destinationServer;
        private CustomScriptSettings customScripts;
        private LogSettings logSettings;
        private EmailSettings emailSettings;
        private PreferenceSettings preferences;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// An empty configuration: Windows logins, no database names, no scripts, no logs (UTF-8,
        /// overwritten), no e-mail, no output file.
        /// </summary>
        public BuilderContext()
        {
            this.sourceServer = new SourceServer(string.Empty, SqlAuthenticationTypeEnum.Windows, string.Empty, string.Empty, null);
            this.destinationServer = new DestinationServer(string.Empty, SqlAuthenticationTypeEnum.Windows, string.Empty, string.Empty, null);
            this.customScripts = new CustomScriptSettings();
            this.logSettings = new LogSettings(true, EncodingType.Utf8);
            this.emailSettings = new EmailSettings();
            this.preferences = new PreferenceSettings();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The server and database the package's schema is read from.
        /// </summary>
        public SourceServer SourceServer
        {
            get { return this.sourceServer; }
            set { this.sourceServer = value; }
        }

        /// <summary>
        /// The server and database the package creates or synchronizes.
        /// </summary>
        public DestinationServer DestinationServer
        {
            get { return this.destinationServer; }
            set { this.destinationServer = value; }
        }

        /// <summary>
        /// The scripts run before and after the synchronization.
        /// </summary>
        public CustomScriptSettings CustomScripts
        {
            get { return this.customScripts; }
            set { this.customScripts = value; }
        }

        /// <summary>
        /// The logs the package writes.
        /// </summary>
        public LogSettings LogSettings
        {
            get { return this.logSettings; }
            set { this.logSettings = value; }
        }

        /// <summary>
        /// The e-mail the package sends at the end of its run.
        /// </summary>
        public EmailSettings EmailSettings
        {
            get { return this.emailSettings; }
            set { this.emailSettings = value; }
        }

        /// <summary>
        /// Where the package is written.
        /// </summary>
        public PreferenceSettings Preferences
        {
            get { return this.preferences; }
            set { this.preferences = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Reads a configuration file; BuilderSerializationException when it cannot be read or is no
        /// builder configuration.
        /// </summary>
        public static BuilderContext CreateFromXml(string fileName)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(fileName);
                return BuilderContext.Read(document);
            }
            catch (BuilderSerializationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new BuilderSerializationException(string.Format("The configuration file {0} could not be read: {1}", fileName, ex.Message), ex);
            }
        }

        /// <summary>
        /// Writes the configuration to a file (UTF-8); BuilderSerializationException when it cannot be
        /// written.
        /// </summary>
        public void SaveToXml(string fileName)
        {
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.Encoding = new UTF8Encoding(false);
                using (XmlWriter writer = XmlWriter.Create(fileName, settings))
                {
                    this.Write(writer);
                }
            }
            catch (Exception ex)
            {
                throw new BuilderSerializationException(string.Format("The configuration file {0} could not be written: {1}", fileName, ex.Message), ex);
            }
        }

        /// <summary>
        /// The configuration as XML text.
        /// </summary>
        internal string ToXml()
        {
            StringBuilder text = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.OmitXmlDeclaration = true;
            using (XmlWriter writer = XmlWriter.Create(text, settings))
            {
                this.Write(writer);
            }
            return text.ToString();
        }

        private void Write(XmlWriter writer)
        {
            writer.WriteStartElement(ROOT_ELEMENT);
            this.sourceServer.WriteXml(writer);
            this.destinationServer.WriteXml(writer);
            this.customScripts.WriteXml(writer);
            this.logSettings.WriteXml(writer);
            this.emailSettings.WriteXml(writer);
            this.preferences.WriteXml(writer);
            writer.WriteEndElement();
        }

        /// <summary>
        /// A configuration from XML text (the one a package carries).
        /// </summary>
        internal static BuilderContext FromXml(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            return BuilderContext.Read(document);
        }

        private static BuilderContext Read(XmlDocument document)
        {
            XmlElement root = document.DocumentElement;
            if (root == null || root.Name != ROOT_ELEMENT)
            {
                throw new BuilderSerializationException(string.Format("The file is not a mibeDex Builder configuration (its root element must be {0}).", ROOT_ELEMENT), null);
            }
            BuilderContext context = new BuilderContext();
            context.sourceServer = SourceServer.ReadXml(root["SourceServer"]);
            context.destinationServer = DestinationServer.ReadXml(root["DestinationServer"]);
            context.customScripts = CustomScriptSettings.ReadXml(root["CustomScripts"]);
            context.logSettings = LogSettings.ReadXml(root["Logs"]);
            context.emailSettings = EmailSettings.ReadXml(root["Email"]);
            context.preferences = PreferenceSettings.ReadXml(root["Preferences"]);
            return context;
        }

        #endregion Methods
    }
}
