namespace mibeDex.Builder.UI
{
    using System;
    using System.IO;

    /// <summary>
    /// Fixed settings of the wizard: the caption of its message boxes and its help file.
    /// </summary>
    internal static class InternalSettings
    {
        /// <summary>
        /// The title of every message box the wizard shows.
        /// </summary>
        public const string Caption = "mibeDex Builder";

        /// <summary>
        /// The help file beside the program; F1 opens it when it is there.
        /// </summary>
        public static readonly string HELP_FILE = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mibeDexBuilder.chm");
    }
}
