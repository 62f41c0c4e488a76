/*
 * Holds the activator's configurable strings in one process-wide instance, which the static
 * constructor creates. These cover the application name, UI title text and image resource,
 * guidelines resource, request file name, versions, license subfolder and validation schema.
 * Callers write values through plain get/set properties, and other code reads them back from
 * Instance. Nothing is validated or converted here.
 */
namespace mibeDex.LicenseActivator
{
    public sealed class LicenseSettings
    {
        /// <summary>
        /// This field is public and writable, so any code can replace the shared instance; the
        /// static constructor only supplies the first one.
        /// </summary>
        public static LicenseSettings Instance;


        /// <summary>
        /// Resets every backing field to an empty string. Neither constructor calls it, so a field
        /// that is never set holds null, not an empty string.
        /// </summary>
        void Init()
        {
            this.appName = string.Empty;
            this.uiTitleName = string.Empty;
            this.uiTitleDescr = string.Empty;
            this.requestFilename = string.Empty;
            this.guidelinesResourceName = string.Empty;
            this.uiTitleImageResourceName = string.Empty;
            this.coreVersion = string.Empty;
            this.uiVersion = string.Empty;
            this.licenseSubFolder = string.Empty;
            this.validationSchema = string.Empty;
        }


        /// <summary>
        /// Private so that outside code cannot create instances; Instance is the way in.
        /// </summary>
        private LicenseSettings()
        { }

        /// <summary>
        /// Runs once, before the class is first used, and gives Instance its value.
        /// </summary>
        static LicenseSettings()
        {
            Instance = new LicenseSettings();
        }

        string appName;
        string uiTitleName;
        string uiTitleDescr;
        string requestFilename;
        string guidelinesResourceName;
        string uiTitleImageResourceName;
        string coreVersion;
        string uiVersion;
        string licenseSubFolder;
        string validationSchema;

        public string AppName
        {
            get { return this.appName; }
            set { this.appName = value; }
        }
        
        public string UITitleName
        {
            get { return this.uiTitleName; }
            set { this.uiTitleName = value; }
        }
        
        public string UITitleDescr
        {
            get { return this.uiTitleDescr; }
            set { this.uiTitleDescr = value; }
        }
        
        public string RequestFilename
        {
            get { return this.requestFilename; }
            set { this.requestFilename = value; }
        }
        
        public string GuidelinesResourceName
        {
            get { return this.guidelinesResourceName; }
            set { this.guidelinesResourceName = value; }
        }
        
        public string UITitleImageResourceName
        {
            get { return this.uiTitleImageResourceName; }
            set { this.uiTitleImageResourceName = value; }
        }
        
        public string CoreVersion
        {
            get { return this.coreVersion; }
            set { this.coreVersion = value; }
        }
        
        public string UIVersion
        {
            get { return this.uiVersion; }
            set { this.uiVersion = value; }
        }
        
        public string LicenseSubFolder
        {
            get { return this.licenseSubFolder; }
            set { this.licenseSubFolder = value; }
        }
        
        public string ValidationSchema
        {
            get { return this.validationSchema; }
            set { this.validationSchema = value; }
        }

    }
}
