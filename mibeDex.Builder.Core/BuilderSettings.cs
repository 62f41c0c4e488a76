namespace mibeDex.Builder.Core
{
    /// <summary>
    /// Settings of the package build that come from the program's configuration, not from the package
    /// configuration.
    /// </summary>
    public static class BuilderSettings
    {
        #region Fields

        private static string strongNameFile = string.Empty;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The strong-name key file (.snk) the package is signed with; empty for an unsigned package.
        /// </summary>
        public static string StrongNameFile
        {
            get { return strongNameFile; }
            set { strongNameFile = value == null ? string.Empty : value; }
        }

        #endregion Properties
    }
}
