using mibeDex.ObjectSchema;

namespace mibeDex.Utils
{
    /// <summary>
    /// String helpers of the builder's programs.
    /// </summary>
    public static class StringHelper
    {
        #region Methods

        /// <summary>
        /// Compares two strings ignoring case (invariant culture); null sorts before any text.
        /// </summary>
        public static int CompareStrings(string text1, string text2)
        {
            return mibeDexFormat.StrCmpCultureIns(text1, text2);
        }

        #endregion Methods
    }
}
