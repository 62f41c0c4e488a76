using System;

namespace mibeDex.DataCompare.Core
{
    /// <summary>What the script does with the target's foreign keys while rows are changed (in the order the UI labels them).</summary>
    public enum ForeignKeyDataActionEnum : byte
    {
        None = 0,
        /// <summary>Dropped before the data changes, created again after.</summary>
        DropCreate = 1,
        /// <summary>Disabled before the data changes, enabled after.</summary>
        DisableEnable = 2
    }

    /// <summary>
    /// How rows are compared and how the synchronization script is written.
    /// </summary>
    public class DataCompareOptions
    {
        #region Fields

        private bool compareTables = true;
        private bool compareViews = true;
        private bool synchronizeLeftRows = true;
        private bool synchronizeRightRows = true;
        private bool synchronizeDifferentRows = true;
        private bool disableTriggers;
        private ForeignKeyDataActionEnum foreignKeyAction = ForeignKeyDataActionEnum.None;
        private bool ignoreCharCase;
        private bool trimSpaces;
        private bool roundApproximateNumber;
        private int roundPrecision = 6;
        private bool generateTransactionalScript = true;
        private int transactionSize = 1000;
        private bool logScriptExecution;
        private string scriptExecutionLogFile = string.Empty;
        private bool generateDetailedLog;
        private bool performDependencyAnalysis = true;
        private bool reportEqualRows;

        #endregion

        #region Properties

        /// <summary>Tables are compared.</summary>
        public bool CompareTables
        {
            get { return this.compareTables; }
            set { this.compareTables = value; }
        }

        /// <summary>Views are compared.</summary>
        public bool CompareViews
        {
            get { return this.compareViews; }
            set { this.compareViews = value; }
        }

        /// <summary>Rows found only in the source are inserted into the target (for the usual right target: the left's rows).</summary>
        public bool SynchronizeLeftRows
        {
            get { return this.synchronizeLeftRows; }
            set { this.synchronizeLeftRows = value; }
        }

        /// <summary>Rows found only in the target are deleted from it (for the usual right target: the right's rows).</summary>
        public bool SynchronizeRightRows
        {
            get { return this.synchronizeRightRows; }
            set { this.synchronizeRightRows = value; }
        }

        /// <summary>Different rows are updated in the target.</summary>
        public bool SynchronizeDifferentRows
        {
            get { return this.synchronizeDifferentRows; }
            set { this.synchronizeDifferentRows = value; }
        }

        /// <summary>The target's triggers are disabled while rows are changed.</summary>
        public bool DisableTriggers
        {
            get { return this.disableTriggers; }
            set { this.disableTriggers = value; }
        }

        /// <summary>What the script does with the target's foreign keys.</summary>
        public ForeignKeyDataActionEnum ForeignKeyAction
        {
            get { return this.foreignKeyAction; }
            set { this.foreignKeyAction = value; }
        }

        /// <summary>Text values are compared ignoring case.</summary>
        public bool IgnoreCharCase
        {
            get { return this.ignoreCharCase; }
            set { this.ignoreCharCase = value; }
        }

        /// <summary>Trailing spaces are removed before text values are compared.</summary>
        public bool TrimSpaces
        {
            get { return this.trimSpaces; }
            set { this.trimSpaces = value; }
        }

        /// <summary>Approximate numbers (FLOAT, BINARY_*) are compared after rounding to RoundPrecision decimals.</summary>
        public bool RoundApproximateNumber
        {
            get { return this.roundApproximateNumber; }
            set { this.roundApproximateNumber = value; }
        }

        /// <summary>Decimals approximate numbers are rounded to.</summary>
        public int RoundPrecision
        {
            get { return this.roundPrecision; }
            set { this.roundPrecision = value; }
        }

        /// <summary>The script commits every TransactionSize statements instead of once at the end.</summary>
        public bool GenerateTransactionalScript
        {
            get { return this.generateTransactionalScript; }
            set { this.generateTransactionalScript = value; }
        }

        /// <summary>Statements of one transaction of the script.</summary>
        public int TransactionSize
        {
            get { return this.transactionSize; }
            set { this.transactionSize = value; }
        }

        /// <summary>A script run is written to ScriptExecutionLogFile.</summary>
        public bool LogScriptExecution
        {
            get { return this.logScriptExecution; }
            set { this.logScriptExecution = value; }
        }

        /// <summary>The file a script run is logged to.</summary>
        public string ScriptExecutionLogFile
        {
            get { return this.scriptExecutionLogFile; }
            set { this.scriptExecutionLogFile = value; }
        }

        /// <summary>The execution log gives each statement's row count too.</summary>
        public bool GenerateDetailedLog
        {
            get { return this.generateDetailedLog; }
            set { this.generateDetailedLog = value; }
        }

        /// <summary>The script changes tables in the order their foreign keys require.</summary>
        public bool PerformDependencyAnalysis
        {
            get { return this.performDependencyAnalysis; }
            set { this.performDependencyAnalysis = value; }
        }

        /// <summary>Equal rows are kept for display, not only counted.</summary>
        public bool ReportEqualRows
        {
            get { return this.reportEqualRows; }
            set { this.reportEqualRows = value; }
        }

        #endregion

        #region Methods

        /// <summary>Copies every option to the target.</summary>
        protected void CopyTo(DataCompareOptions target)
        {
            foreach (System.Reflection.PropertyInfo property in typeof(DataCompareOptions).GetProperties())
            {
                if (property.CanWrite)
                {
                    property.SetValue(target, property.GetValue(this, null), null);
                }
            }
        }

        /// <summary>True for options of the same type holding the same values.</summary>
        public override bool Equals(object obj)
        {
            DataCompareOptions other = obj as DataCompareOptions;
            if (other == null || other.GetType() != this.GetType())
            {
                return false;
            }
            foreach (System.Reflection.PropertyInfo property in this.GetType().GetProperties())
            {
                if (property.CanWrite && !object.Equals(property.GetValue(this, null), property.GetValue(other, null)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>A hash of the transaction size and the round precision.</summary>
        public override int GetHashCode()
        {
            return this.TransactionSize ^ this.RoundPrecision;
        }

        #endregion
    }
}
