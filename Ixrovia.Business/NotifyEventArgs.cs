using System;
using System.Diagnostics;

namespace Ixrovia.Business
{
	/// <summary>
	/// Used when an entity wants to raise up to UI interface notifications and this 
	/// wants to show these messages in an appropriate way.
	/// </summary>
    public class NotifyEventArgs : EventArgs
    {
        #region Private instance fields

        /// <summary>
        /// Defaults to TraceLevel.Off when the parameterless constructor is used.
        /// </summary>
        private TraceLevel level;
        private string message;

        #endregion

        #region Constructors

        /// <summary>
        /// Class constructor.
        /// </summary>
        public NotifyEventArgs()
        {
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="level">The trace level associated to the notification</param>
        /// <param name="message">The notification's message</param>
        public NotifyEventArgs(TraceLevel level, string message)
        {
            // Level and message go unchanged to LogUtils.Write and to the NotifyUI handlers.
            this.level = level;
            this.message = message;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Message to notify to the UI. May be plain text or a culture-specific key.
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// Trace level to indicate how important is a given message.
        /// </summary>
        public TraceLevel Level
        {
            get { return level; }
            set { level = value; }
        }

        #endregion
    }
}
