using System;
using System.Drawing;

namespace mibeDex.DataCompare.UI.Common
{
    /// <summary>
    /// Kind of object a grid row or key stands for; the grids draw an image per kind.
    /// </summary>
    public enum GridEntityTypeEnum : byte
    {
        Table,
        View,
        Column,
        PrimaryKey,
        UniqueConstraint,
        UniqueIndex,
        Index,
        CustomIndex
    }

    /// <summary>
    /// Comparison state of a pair in the result grid.
    /// </summary>
    public enum GridEntityComparisonStatusEnum : byte
    {
        NotCompared,
        Compared,
        Excluded,
        Invalid
    }

    /// <summary>
    /// Docking look stored in the settings as a byte (0 to 4); DockManager maps it to the docking
    /// manager's visual style.
    /// </summary>
    public enum DockingStyleEnum : byte
    {
        Default,
        Office2003,
        Office2007,
        OfficeXP,
        VS2005
    }

    /// <summary>
    /// How a dialog's status line shows a message.
    /// </summary>
    public enum StatusMessageSeverityEnum : byte
    {
        Info,
        Success,
        Warning,
        Error
    }

    /// <summary>
    /// A view the comparison header's search box can search.
    /// </summary>
    public interface ISearchable
    {
        void Search(string text);
    }

    /// <summary>
    /// A control PrintManager can print: a header, the text and its font.
    /// </summary>
    public interface IPrintable
    {
        string GetHeader();
        string GetText();
        Font GetFont();
    }

    /// <summary>
    /// A failure of a session's background operation.
    /// </summary>
    public sealed class SessionExceptionEventArgs : SessionEventArgs
    {
        private Exception exception;

        public SessionExceptionEventArgs(Exception exception, Guid sessionId)
            : base(sessionId)
        {
            this.exception = exception;
        }

        public Exception Exception
        {
            get
            {
                return exception;
            }
        }
    }
}
