using System;

namespace mibeDex.DataCompare.Core
{
    /// <summary>What the script does about foreign keys while rows are changed.</summary>
    public enum ForeignKeyDataActionEnum : byte
    {
        None = 0,
        /// <summary>The target schema's foreign keys are disabled before the data changes and enabled after.</summary>
        DisableForeignKeys = 1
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
        }

        public bool CompareTables { get; set; }
        public bool CompareViews { get; set; }
        /// <summary>Rows only on the left are acted on (deleted from the left, inserted into the right).</summary>
        public bool SynchronizeLeftRows { get; set; }
        /// <summary>Rows only on the right are acted on (inserted into the left, deleted from the right).</summary>
        public bool SynchronizeRightRows { get; set; }
        public bool SynchronizeDifferentRows { get; set; }
        public bool DisableTriggers { get; set; }
        public ForeignKeyDataActionEnum ForeignKeyAction { get; set; }
        public bool IgnoreCharCase { get; set; }
        public bool TrimSpaces { get; set; }
        /// <summary>Approximate numbers (FLOAT, BINARY_*) are compared after rounding to RoundPrecision decimals.</summary>
        public bool RoundApproximateNumber { get; set; }
        public int RoundPrecision { get; set; }
        /// <summary>The script commits every TransactionSize statements instead of once at the end.</summary>
        public bool GenerateTransactionalScript { get; set; }
        public int TransactionSize { get; set; }
        public bool LogScriptExecution { get; set; }
        public string ScriptExecutionLogFile { get; set; }
        /// <summary>The log names each statement run, not only the totals.</summary>
        public bool GenerateDetailedLog { get; set; }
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
