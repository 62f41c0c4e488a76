/*
 * Represents the /q or /quiet switch, which Program reads to suppress console output while logging
 * continues; any two QuietParam instances are equal through their shared "/q" short name.
 */
using System;

namespace mibeDex.Builder.Cmd {
    public sealed class QuietParam : Param {

        #region Construction

        internal static string QUIET_PARAM_SHORT = "/q";
        internal static string QUIET_PARAM_LONG = "/quiet";

        public QuietParam()
            : base( QUIET_PARAM_SHORT,
                    QUIET_PARAM_LONG ) {
        }

        #endregion Construction

        #region Methods

        public override bool Validate() {
            return true;
        }

        /// <summary>
        /// The line break and leading spaces carry the description onto an indented second line of
        /// the usage text.
        /// </summary>
        public static string Print() {
            return String.Format( "{0} {1}: Indicates the quiet mode, which suppresses all messages from being \r\n           displayed on the console.",
                                  QUIET_PARAM_SHORT,
                                  QUIET_PARAM_LONG );
        }

        #endregion Methods

    }

}
