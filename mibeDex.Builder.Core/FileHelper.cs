using System;
using System.IO;

namespace mibeDex.Builder.Core
{
    /// <summary>
    /// File and path helpers of the builder; a null or empty path is answered, not thrown.
    /// </summary>
    public static class FileHelper
    {
        #region Methods

        /// <summary>
        /// True when the file exists; false for a null or empty name.
        /// </summary>
        public static bool FileExists(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            return File.Exists(fileName);
        }

        /// <summary>
        /// Deletes the file when it exists.
        /// </summary>
        public static void DeleteFile(string fileName)
        {
            if (FileHelper.FileExists(fileName))
            {
                File.SetAttributes(fileName, FileAttributes.Normal);
                File.Delete(fileName);
            }
        }

        /// <summary>
        /// Replaces the macros $ApplicationData$ and $PersonalData$ (both the common application data
        /// folder) and $TempFolder$ (the temp folder, ending in a separator). They are matched by
        /// plain, case-sensitive text.
        /// </summary>
        public static string ParseFilenameMacros(string fileName)
        {
            if (fileName == null)
            {
                return null;
            }
            string result = fileName;
            result = result.Replace("$ApplicationData$", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
            result = result.Replace("$PersonalData$", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
            result = result.Replace("$TempFolder$", Path.GetTempPath());
            return result;
        }

        /// <summary>
        /// The folder part of a path; empty when there is none.
        /// </summary>
        public static string GetDirectoryName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return string.Empty;
            }
            string folder = Path.GetDirectoryName(fileName);
            return folder == null ? string.Empty : folder;
        }

        /// <summary>
        /// The extension of a path with its dot; empty when there is none.
        /// </summary>
        public static string GetExtension(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return string.Empty;
            }
            return Path.GetExtension(fileName);
        }

        #endregion Methods
    }
}
