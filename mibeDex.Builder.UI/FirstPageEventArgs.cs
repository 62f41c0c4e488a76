/*
 * Carries the result of the wizard's first page to handlers: whether settings changed, whether a
 * new configuration is being started, and which configuration file was chosen. The one-argument
 * constructor always reports a new configuration with an empty file path.
 */
namespace mibeDex.Builder.UI
{
    using System;

    public sealed class FirstPageEventArgs : EventArgs
    {
        private bool settingsChanged;
        private bool newConfig;
        private string configFile;

        public FirstPageEventArgs(bool settingsChanged)
        {
            this.settingsChanged = settingsChanged;
            this.newConfig = true;
            this.configFile = string.Empty;
        }

        /// <summary>
        /// The file path is stored exactly as given, with no check, so it may be null or empty.
        /// </summary>
        public FirstPageEventArgs(bool settingsChanged, bool newConfig, string file)
        {
            this.settingsChanged = settingsChanged;
            this.newConfig = newConfig;
            this.configFile = file;
        }

        public bool SettingsChanged 
        { 
            get 
            { 
                return settingsChanged; 
            } 
        }

        public string SelectedFile
        {
            get
            {
                return configFile;
            }
        }

        public bool NewConfiguration
        {
            get
            {
                return newConfig;
            }
        }
    }
}
