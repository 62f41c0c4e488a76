/*
 * Builds three lookup lists once, each pairing every value of an enum with a display string for
 * the UI: connection types, privilege roles and session-history sort orders. The single static
 * instance's constructor runs Init, which calls one builder per list. Each builder walks
 * Enum.GetValues and takes the string at the same position in a parallel array. The class never
 * rebuilds the lists, so every caller of a property gets the same collection object.
 */
using System;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.UI.Workspace;

namespace mibeDex.DataCompare.Oracle.UI
{
    internal sealed class OracleEnumHelper
    {
        #region Constants
        /// <summary>
        /// Strings are matched to enum values by position, not by value. Enum.GetValues returns
        /// members sorted by value, so the first string labels the smallest value. The array needs
        /// at least as many entries as the enum has members, or the builder throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static readonly string[] ORACLE_CONNECTION_TYPES = 
        { 
            "Basic Connection", 
            "TNS Identifier", 
            "Easy Connect", 
            "Connect Descriptor" 
        };

        private static readonly string[] ORACLE_ROLE = 
        { 
            "Default", 
            "SYSDBA", 
            "SYSOPER" 
        };

        private static readonly string[] SESSING_SORTING = new string[] 
        { 
            "Date Created - Ascending",
            "Date Created - Descending",
            "Left Server",
            "Right Server",
        };
        #endregion

        #region Variables
        /// <summary>
        /// Created during type initialization, so the private constructor and all three builders
        /// have run before Instance is first read.
        /// </summary>
        public static OracleEnumHelper Instance = new OracleEnumHelper();

        private EnumDescriptorCollection oracleConnectionTypes;
        private EnumDescriptorCollection oracleDbaPrivileges;
        private EnumDescriptorCollection sessionSortTypes;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        private OracleEnumHelper()
        {
            this.Init();
        }
        #endregion

        #region Methods

        #region Private Methods
        /// <summary>
        /// Build oracle connection types
        /// </summary>
        private void BuildOracleConnectionTypes()
        {
            this.oracleConnectionTypes = new EnumDescriptorCollection();

            int index = 0;
            // Each boxed enum value is unboxed to byte, which only succeeds when the enum's
            // underlying type is byte; otherwise this throws InvalidCastException. The third
            // member by value gets ORACLE_CONNECTION_TYPES[2].
            foreach (byte typeEnum in Enum.GetValues(typeof(OracleConnectionTypeEnum)))
                oracleConnectionTypes.Add(
                    new EnumDescriptor(typeEnum, ORACLE_CONNECTION_TYPES[index++], string.Empty));
        }

        /// <summary>
        /// Build oracle dba privileges
        /// </summary>
        private void BuildOracleDbaPrivileges()
        {
            this.oracleDbaPrivileges = new EnumDescriptorCollection();

            int index = 0;
            foreach (byte privilegeEnum in Enum.GetValues(typeof(OracleDbaPrivilegeEnum)))
                oracleDbaPrivileges.Add(
                    new EnumDescriptor(privilegeEnum, ORACLE_ROLE[index++], string.Empty));
        }

        /// <summary>
        /// Build session sort types
        /// </summary>
        private void BuildSessionSortings()
        {
            sessionSortTypes = new EnumDescriptorCollection();

            int i = 0;
            foreach (byte sortOrder in Enum.GetValues(typeof(SessionHistorySortOrderEnum)))
            {
                sessionSortTypes.Add(new EnumDescriptor(sortOrder, SESSING_SORTING[i], ""));
                i++;
            }
        }

        /// <summary>
        /// Init object
        /// </summary>
        private void Init()
        {
            // The order of these calls does not matter; each fills only its own field from its own
            // array.
            this.BuildOracleConnectionTypes();
            this.BuildOracleDbaPrivileges();
            this.BuildSessionSortings();
        }
        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// return a collection of oracle connection types
        /// </summary>
        public EnumDescriptorCollection OracleConnectionTypes
        {
            get
            {
                return this.oracleConnectionTypes;
            }
        }

        /// <summary>
        /// return a collection of oracle dba privileges
        /// </summary>
        public EnumDescriptorCollection OracleDbaPrivileges
        {
            get
            {
                return this.oracleDbaPrivileges;
            }
        }

        /// <summary>
        /// return a collection of session sort types
        /// </summary>
        public EnumDescriptorCollection SessionSortTypes
        {
            get
            {
                return sessionSortTypes;
            }
        }
        #endregion
    }
}
