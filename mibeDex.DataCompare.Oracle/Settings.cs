using System;
using System.Reflection;
using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.Oracle
{
    /// <summary>
    /// How a connection names its database.
    /// </summary>
    public enum OracleConnectionTypeEnum : byte
    {
        Basic = 0,
        TnsConnectIdentifier = 1,
        EasyConnect = 2,
        ConnectDescriptor = 3
    }

    /// <summary>
    /// The administrative privilege a connection logs on with.
    /// </summary>
    public enum OracleDbaPrivilegeEnum : byte
    {
        None = 0,
        SysDba = 1,
        SysOper = 2
    }

    /// <summary>
    /// Settings of the Oracle engine the UI sets from its own.
    /// </summary>
    public static class OracleInternalSettings
    {
        #region Constants

        /// <summary>Default longest CLOB piece of a script literal.</summary>
        public const int DEFAULT_CLOB_INLINE_DATA_SIZE = 4000;

        /// <summary>Default longest NCLOB piece of a script literal.</summary>
        public const int DEFAULT_NCLOB_INLINE_DATA_SIZE = 2000;

        /// <summary>Default BLOB inline size.</summary>
        public const int DEFAULT_BLOB_INLINE_DATA_SIZE = 2000;

        /// <summary>Seconds a command may run.</summary>
        public static int DEFAULT_COMMAND_TIMEOUT = 30;

        /// <summary>Seconds a connection may take to open.</summary>
        public static int DEFAULT_CONNECTION_TIMEOUT = 15;

        /// <summary>Connections are pooled.</summary>
        public static bool POOLED_CONNECTION = true;

        /// <summary>The listener's port when a connection names none.</summary>
        public static int PORT_NUMBER = 1521;

        /// <summary>Character values with line breaks are scripted as pieces joined with CHR(13)/CHR(10).</summary>
        public static bool PARSE_LINE_BREAKS = true;

        /// <summary>Control characters other than tab and line breaks are dropped from scripted character values.</summary>
        public static bool SANITIZE_UNICODE_DATA = true;

        /// <summary>Kept for the UI's settings: the delimiter of a collection value's properties (the engine reads no collection values).</summary>
        public static string COLLECTION_PROPERTY_DELIMITER = ", ";

        /// <summary>Kept for the UI's settings: the display template of a collection value.</summary>
        public static string COLLECTION_PSEUDO_TYPE_TEMPLATE = "{0}({1})";

        #endregion

        #region Fields

        private static int clobInlineDataSize = DEFAULT_CLOB_INLINE_DATA_SIZE;
        private static int nclobInlineDataSize = DEFAULT_NCLOB_INLINE_DATA_SIZE;
        private static int blobInlineDataSize = DEFAULT_BLOB_INLINE_DATA_SIZE;

        #endregion

        #region Properties

        /// <summary>Longest piece of a CLOB value a script writes as one literal; longer values are joined from pieces.</summary>
        public static int ClobInlineDataSize
        {
            get { return clobInlineDataSize; }
            set { clobInlineDataSize = value; }
        }

        /// <summary>Longest piece of an NCLOB value a script writes as one literal.</summary>
        public static int NClobInlineDataSize
        {
            get { return nclobInlineDataSize; }
            set { nclobInlineDataSize = value; }
        }

        /// <summary>Longest piece (in bytes) of a RAW or BLOB value a script writes as one literal; the pieces are joined in one HEXTORAW.</summary>
        public static int BlobInlineDataSize
        {
            get { return blobInlineDataSize; }
            set { blobInlineDataSize = value; }
        }

        #endregion

        #region Methods

        /// <summary>True when the size is from 1 to 4000; else message says so.</summary>
        public static bool IsClobInlineDataSizeValid(int size, ref string message)
        {
            return IsSizeValid(size, 4000, ref message);
        }

        /// <summary>True when the size is from 1 to 2000; else message says so.</summary>
        public static bool IsNClobInlineDataSizeValid(int size, ref string message)
        {
            return IsSizeValid(size, 2000, ref message);
        }

        /// <summary>True when the size is from 1 to 2000; else message says so.</summary>
        public static bool IsBlobInlineDataSizeValid(int size, ref string message)
        {
            return IsSizeValid(size, 2000, ref message);
        }

        /// <summary>Sets the CLOB piece size back to the default.</summary>
        public static void ResetClobInlineDataSize()
        {
            clobInlineDataSize = DEFAULT_CLOB_INLINE_DATA_SIZE;
        }

        /// <summary>Sets the NCLOB piece size back to the default.</summary>
        public static void ResetNClobInlineDataSize()
        {
            nclobInlineDataSize = DEFAULT_NCLOB_INLINE_DATA_SIZE;
        }

        /// <summary>Sets the BLOB inline size back to the default.</summary>
        public static void ResetBlobInlineDataSize()
        {
            blobInlineDataSize = DEFAULT_BLOB_INLINE_DATA_SIZE;
        }

        /// <summary>Sets the collection property delimiter back to the default.</summary>
        public static void ResetCollectionPropertyDelimiter()
        {
            COLLECTION_PROPERTY_DELIMITER = ", ";
        }

        /// <summary>Sets the collection display template back to the default.</summary>
        public static void ResetCollectionPseudoTypeTemplate()
        {
            COLLECTION_PSEUDO_TYPE_TEMPLATE = "{0}({1})";
        }

        /// <summary>A literal piece is at most the SQL limit of its type (4000 bytes for CLOB text, 2000 for NCLOB and RAW).</summary>
        private static bool IsSizeValid(int size, int max, ref string message)
        {
            if (size < 1 || size > max)
            {
                message = string.Format("The inline data size must be between 1 and {0}.", max);
                return false;
            }
            return true;
        }

        #endregion
    }

    /// <summary>
    /// Connection string helpers.
    /// </summary>
    public static class OracleUtils
    {
        /// <summary>
        /// Splits an Easy Connect string "[user[/password]@]host[:port][/service]" into its
        /// credentials and the host part that serves as data source; missing credentials are empty.
        /// </summary>
        public static void ConsumeEasyConnectString(string easyConnect, out string username, out string password, out string host)
        {
            username = string.Empty;
            password = string.Empty;
            host = easyConnect.Trim();
            int at = host.LastIndexOf('@');
            if (at < 0)
            {
                return;
            }
            string credentials = host.Substring(0, at);
            host = host.Substring(at + 1);
            int slash = credentials.IndexOf('/');
            if (slash < 0)
            {
                username = credentials;
            }
            else
            {
                username = credentials.Substring(0, slash);
                password = credentials.Substring(slash + 1);
            }
        }
    }

    /// <summary>
    /// Version information of the Oracle engine.
    /// </summary>
    public sealed class AssemblyInfo : AssemblyInfoBase
    {
        /// <summary>The one instance.</summary>
        public static readonly AssemblyInfo Instance = new AssemblyInfo();

        private AssemblyInfo() : base(typeof(AssemblyInfo).Assembly)
        {
        }
    }
}
