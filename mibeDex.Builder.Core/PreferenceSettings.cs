using System.Xml;

namespace mibeDex.Builder.Core
{
    /// <summary>
    /// Where the package is written.
    /// </summary>
    public class PreferenceSettings
    {
        #region Fields

        private string outputName;
        private bool deleteFilesOutputFolder;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// No output file yet; the output folder is kept as it is.
        /// </summary>
        public PreferenceSettings()
        {
            this.outputName = string.Empty;
            this.deleteFilesOutputFolder = false;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The package file (.exe) the build writes; the files it needs go beside it.
        /// </summary>
        public string OutputName
        {
            get { return this.outputName; }
            set { this.outputName = value; }
        }

        /// <summary>
        /// Whether the build deletes the files of the output folder first.
        /// </summary>
        public bool DeleteFilesOutputFolder
        {
            get { return this.deleteFilesOutputFolder; }
            set { this.deleteFilesOutputFolder = value; }
        }

        #endregion Properties

        #region Methods

        internal void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("Preferences");
            writer.WriteAttributeString("outputName", this.outputName);
            XmlSettings.WriteBool(writer, "deleteFilesOutputFolder", this.deleteFilesOutputFolder);
            writer.WriteEndElement();
        }

        internal static PreferenceSettings ReadXml(XmlElement element)
        {
            PreferenceSettings settings = new PreferenceSettings();
            settings.outputName = XmlSettings.GetString(element, "outputName", string.Empty);
            settings.deleteFilesOutputFolder = XmlSettings.GetBool(element, "deleteFilesOutputFolder", false);
            return settings;
        }

        #endregion Methods
    }
}
