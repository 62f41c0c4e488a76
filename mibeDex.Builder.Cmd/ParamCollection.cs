/*
 * Holds the parsed parameters and answers the questions Program asks: whether a help or quiet
 * switch is present and which argument names the config file.
 */
using System;
using System.Linq;

namespace mibeDex.Builder.Cmd {
    public sealed class ParamCollection : System.Collections.ObjectModel.Collection<Param> {

        #region Constructors

        public ParamCollection() {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Linear scan that returns the first parameter whose short name matches, ignoring case, or
        /// null when none does.
        /// </summary>
        public Param this[ string shortName ] {
            get {
                foreach ( Param param in base.Items ) {
                    if ( String.Compare( param.ShortName, shortName, StringComparison.OrdinalIgnoreCase ) == 0 ) {
                        return param;
                    }
                }
                return null;
            }
        }

        #endregion Properties

        #region Methods

        public bool ContainsHelpParam() {
            return this.Contains( new HelpParam() );
        }

        public bool ContainsQuietParam() {
            return this.Contains( new QuietParam() );
        }

        public ConfigFileParam GetConfigFileParam() {
            // Of the parameter kinds GetParameters creates, only ConfigFileParam has an empty
            // short name, so this lookup finds the first config entry and the cast holds.
            var param = this[ String.Empty ];
            if ( param == null ) {
                return null;
            }
            return (ConfigFileParam)param;
        }

        #endregion Methods

    }

}
