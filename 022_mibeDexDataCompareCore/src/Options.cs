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
        public DataCompareOptions()
        {
            this.CompareTables = true;
            this.CompareViews = true;
            this.SynchronizeLeftRows = true;
            this.SynchronizeRightRows = true;
            this.SynchronizeDifferentRows = true;
            this.RoundPrecision = 6;
            this.GenerateTransactionalScript = true;
            this.TransactionSize = 1000;
            this.ScriptExecutionLogFile = string.Empty;
            this.ForeignKeyAction = ForeignKeyDataActionEnum.None;
            this.PerformDependencyAnalysis = true;
        }

        public bool CompareTables { get; set; }
        public bool CompareViews { get; set; }
        /// <summary>Rows found only in the source are inserted into the target (for the usual right target: the left's rows).</summary>
        public bool SynchronizeLeftRows { get; set; }
        /// <summary>Rows found only in the target are deleted from it (for the usual right target: the right's rows).</summary>
        public bool SynchronizeRightRows { get; set; }
        public bool SynchronizeDifferentRows { get; set; }
        public bool DisableTriggers { get; set; }
        public ForeignKeyDataActionEnum ForeignKeyAction { get; set; }
        public bool IgnoreCharCase { get; set; }
        /// <summary>Trailing spaces are removed before text values are compared.</summary>
        public bool TrimSpaces { get; set; }
        /// <summary>Approximate numbers (FLOAT, BINARY_*) are compared after rounding to RoundPrecision decimals.</summary>
        public bool RoundApproximateNumber { get; set; }
        public int RoundPrecision { get; set; }
        /// <summary>The script commits every TransactionSize statements instead of once at the end.</summary>
        public bool GenerateTransactionalScript { get; set; }
        public int TransactionSize { get; set; }
        public bool LogScriptExecution { get; set; }
        public string ScriptExecutionLogFile { get; set; }
        /// <summary>The execution log gives each statement's row count too.</summary>
        public bool GenerateDetailedLog { get; set; }
        /// <summary>The script changes tables in the order their foreign keys require.</summary>
        public bool PerformDependencyAnalysis { get; set; }
        /// <summary>Equal rows are kept for display, not only counted.</summary>
        public bool ReportEqualRows { get; set; }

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

        public override int GetHashCode()
        {
            return this.TransactionSize ^ this.RoundPrecision;
        }
    }
}
