/*
 * Wraps a command-line argument that is neither a help nor a quiet switch as the config file path;
 * it keeps the empty short and long names from the base constructor, and ParamCollection finds it
 * by that empty name.
 */
using System;

namespace mibeDex.Builder.Cmd {
    public sealed class ConfigFileParam : Param {

        #region Constructors

        public ConfigFileParam( string configFile ) {
            paramValue = configFile;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// False only for a null or empty path; whether the file exists is checked in Program.
        /// </summary>
        public override bool Validate() {
            if ( String.IsNullOrEmpty( paramValue ) ) {
                return false;
            }
            return true;
        }

        public static string Print() {
            return "config.xml: Specifies the xml config file that contains mibeDex Builder settings.";
        }

        #endregion Methods

    }

}
