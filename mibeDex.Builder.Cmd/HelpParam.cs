/*
 * Represents the /? or /help switch; since Param.Equals compares only the "/?" short name, any
 * HelpParam matches any other, and Print supplies its line of the usage text.
 */
using System;

namespace mibeDex.Builder.Cmd {
    public sealed class HelpParam : Param {

        internal static string HELP_PARAM_SHORT = "/?";
        internal static string HELP_PARAM_LONG = "/help";

        #region Constructors

        public HelpParam()
            : base( HELP_PARAM_SHORT,
                    HELP_PARAM_LONG ) {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Always valid, because the switch carries no value.
        /// </summary>
        public override bool Validate() {
            return true;
        }

        public static string Print() {
            return String.Format( "{0} {1}: Print the command line parameters",
                                  HELP_PARAM_SHORT,
                                  HELP_PARAM_LONG );
        }

        #endregion Methods

    }

}
