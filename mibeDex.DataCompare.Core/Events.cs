using System;

namespace mibeDex.DataCompare.Core
{
    /// <summary>
    /// The kind of an operation message.
    /// </summary>
    public enum OperationMessageTypeEnum
    {
        Information,
        Warning,
        Error,
        /// <summary>Detail not shown to the user.</summary>
        Other
    }

    /// <summary>
    /// A message of an engine operation.
    /// </summary>
    public class OperationMessage
    {
        #region Fields

        private readonly string text;
        private readonly OperationMessageTypeEnum messageType;

        #endregion

        #region Constructors

        /// <summary>A message of the kind.</summary>
        public OperationMessage(string text, OperationMessageTypeEnum messageType)
        {
            this.text = text;
            this.messageType = messageType;
        }

        #endregion

        #region Properties

        /// <summary>The message's text.</summary>
        public string Text
        {
            get { return this.text; }
        }

        /// <summary>The message's kind.</summary>
        public OperationMessageTypeEnum MessageType
        {
            get { return this.messageType; }
        }

        #endregion
    }

    /// <summary>
    /// Carries an operation message.
    /// </summary>
    public class DataOperationEventArgs : EventArgs
    {
        private readonly OperationMessage message;

        /// <summary>Arguments of the message.</summary>
        public DataOperationEventArgs(OperationMessage message)
        {
            this.message = message;
        }

        /// <summary>The message reported.</summary>
        public OperationMessage Message
        {
            get { return this.message; }
        }
    }

    /// <summary>Progress of a comparison or synchronization; a handler sets Cancel to stop it.</summary>
    public class DataProgressChangedEventArgs : EventArgs
    {
        #region Fields

        private readonly int progressPercentage;
        private bool cancel;

        #endregion

        #region Constructors

        /// <summary>Arguments of the progress.</summary>
        public DataProgressChangedEventArgs(int progressPercentage)
        {
            this.progressPercentage = progressPercentage;
        }

        #endregion

        #region Properties

        /// <summary>Percentage done, 0 to 100.</summary>
        public int ProgressPercentage
        {
            get { return this.progressPercentage; }
        }

        /// <summary>Set by a handler to stop the operation.</summary>
        public bool Cancel
        {
            get { return this.cancel; }
            set { this.cancel = value; }
        }

        #endregion
    }

    /// <summary>
    /// A table that takes no part in the comparison, and why.
    /// </summary>
    public class UnsupportedTableEventArgs : EventArgs
    {
        #region Fields

        private readonly Table table;
        private readonly string reason;

        #endregion

        #region Constructors

        /// <summary>Arguments of the table and the reason.</summary>
        public UnsupportedTableEventArgs(Table table, string reason)
        {
            this.table = table;
            this.reason = reason;
        }

        #endregion

        #region Properties

        /// <summary>The table left out.</summary>
        public Table Table
        {
            get { return this.table; }
        }

        /// <summary>Why it is left out.</summary>
        public string Reason
        {
            get { return this.reason; }
        }

        #endregion
    }

    /// <summary>
    /// A view that takes no part in the comparison, and why.
    /// </summary>
    public class UnsupportedViewEventArgs : EventArgs
    {
        #region Fields

        private readonly View view;
        private readonly string reason;

        #endregion

        #region Constructors

        /// <summary>Arguments of the view and the reason.</summary>
        public UnsupportedViewEventArgs(View view, string reason)
        {
            this.view = view;
            this.reason = reason;
        }

        #endregion

        #region Properties

        /// <summary>The view left out.</summary>
        public View View
        {
            get { return this.view; }
        }

        /// <summary>Why it is left out.</summary>
        public string Reason
        {
            get { return this.reason; }
        }

        #endregion
    }

    /// <summary>
    /// A column that takes no part in the comparison, and why.
    /// </summary>
    public class UnsupportedColumnEventArgs : EventArgs
    {
        #region Fields

        private readonly Column column;
        private readonly string reason;

        #endregion

        #region Constructors

        /// <summary>Arguments of the column and the reason.</summary>
        public UnsupportedColumnEventArgs(Column column, string reason)
        {
            this.column = column;
            this.reason = reason;
        }

        #endregion

        #region Properties

        /// <summary>The column left out.</summary>
        public Column Column
        {
            get { return this.column; }
        }

        /// <summary>Why it is left out.</summary>
        public string Reason
        {
            get { return this.reason; }
        }

        #endregion
    }

    /// <summary>
    /// One comparison session: when it compared and when it last synchronized.
    /// </summary>
    public class DataCompareSession
    {
        #region Constants

        private const string TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        #endregion

        #region Fields

        private DateTime comparisonStartTime;
        private DateTime synchronizationStartTime;
        private DateTime synchronizationEndTime;

        #endregion

        #region Properties

        /// <summary>When the last comparison started.</summary>
        public DateTime ComparisonStartTime
        {
            get { return this.comparisonStartTime; }
            set { this.comparisonStartTime = value; }
        }

        /// <summary>When the last synchronization started.</summary>
        public DateTime SynchronizationStartTime
        {
            get { return this.synchronizationStartTime; }
            set { this.synchronizationStartTime = value; }
        }

        /// <summary>When the last synchronization ended.</summary>
        public DateTime SynchronizationEndTime
        {
            get { return this.synchronizationEndTime; }
            set { this.synchronizationEndTime = value; }
        }

        /// <summary>ComparisonStartTime as text; empty when not set.</summary>
        public string ComparisonStartTimeFormatted
        {
            get { return Format(this.ComparisonStartTime); }
        }

        /// <summary>SynchronizationStartTime as text; empty when not set.</summary>
        public string SynchronizationStartTimeFormatted
        {
            get { return Format(this.SynchronizationStartTime); }
        }

        /// <summary>SynchronizationEndTime as text; empty when not set.</summary>
        public string SynchronizationEndTimeFormatted
        {
            get { return Format(this.SynchronizationEndTime); }
        }

        #endregion

        #region Methods

        private static string Format(DateTime time)
        {
            return time == DateTime.MinValue ? string.Empty : time.ToString(TIME_FORMAT);
        }

        #endregion
    }
}
