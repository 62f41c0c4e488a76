using System;

namespace mibeDex.DataCompare.Core
{
    public enum OperationMessageTypeEnum
    {
        Information,
        Warning,
        Error,
        /// <summary>Detail not shown to the user.</summary>
        Other
    }

    public class OperationMessage
    {
        public OperationMessage(string text, OperationMessageTypeEnum messageType)
        {
            this.Text = text;
            this.MessageType = messageType;
        }

        public string Text { get; private set; }

        public OperationMessageTypeEnum MessageType { get; private set; }
    }

    public class DataOperationEventArgs : EventArgs
    {
        public DataOperationEventArgs(OperationMessage message)
        {
            this.Message = message;
        }

        public OperationMessage Message { get; private set; }
    }

    /// <summary>Progress of a comparison or synchronization; a handler sets Cancel to stop it.</summary>
    public class DataProgressChangedEventArgs : EventArgs
    {
        public DataProgressChangedEventArgs(int progressPercentage)
        {
            this.ProgressPercentage = progressPercentage;
        }

        public int ProgressPercentage { get; private set; }

        public bool Cancel { get; set; }
    }

    public class UnsupportedTableEventArgs : EventArgs
    {
        public UnsupportedTableEventArgs(Table table, string reason)
        {
            this.Table = table;
            this.Reason = reason;
        }

        public Table Table { get; private set; }

        public string Reason { get; private set; }
    }

    public class UnsupportedViewEventArgs : EventArgs
    {
        public UnsupportedViewEventArgs(View view, string reason)
        {
            this.View = view;
            this.Reason = reason;
        }

        public View View { get; private set; }

        public string Reason { get; private set; }
    }

    public class UnsupportedColumnEventArgs : EventArgs
    {
        public UnsupportedColumnEventArgs(Column column, string reason)
        {
            this.Column = column;
            this.Reason = reason;
        }

        public Column Column { get; private set; }

        public string Reason { get; private set; }
    }

    /// <summary>
    /// One comparison session: when it compared and when it last synchronized.
    /// </summary>
    public class DataCompareSession
    {
        private const string TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        public DataCompareSession()
        {
            this.Id = Guid.NewGuid();
        }

        public Guid Id { get; private set; }

        public DateTime ComparisonStartTime { get; set; }

        public DateTime ComparisonEndTime { get; set; }

        public DateTime SynchronizationStartTime { get; set; }

        public DateTime SynchronizationEndTime { get; set; }

        public string ComparisonStartTimeFormatted
        {
            get { return Format(this.ComparisonStartTime); }
        }

        public string SynchronizationStartTimeFormatted
        {
            get { return Format(this.SynchronizationStartTime); }
        }

        public string SynchronizationEndTimeFormatted
        {
            get { return Format(this.SynchronizationEndTime); }
        }

        private static string Format(DateTime time)
        {
            return time == DateTime.MinValue ? string.Empty : time.ToString(TIME_FORMAT);
        }
    }
}
