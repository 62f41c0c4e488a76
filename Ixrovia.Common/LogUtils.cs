using System;
using System.Diagnostics;
using System.Text;

namespace Ixrovia.Common
{
	/// <summary>
	/// Provides methods to register application logs.
	/// </summary>
	public sealed class LogUtils
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="LogUtils"/> class.
		/// </summary>
		private LogUtils() {}

		/// <summary>
		/// The level comes from the "GeneralSwitch" entry in the application's config file; without
		/// one, the switch level is Off and nothing is written.
		/// </summary>
		private static TraceSwitch generalSwitch = new TraceSwitch("GeneralSwitch", "General switch on config file");

		/// <summary>
		/// Writes the specified message based on <see cref="TraceLevel.Info"/> level.
		/// </summary>
		/// <param name="message">The message to write.</param>
		public static void Write(string message)
		{
			LogUtils.Write(TraceLevel.Info, message);
		}

		/// <summary>
		/// Writes the specified exception based on <see cref="TraceLevel.Error"/> level.
		/// </summary>
		/// <param name="ex">The <see cref="Exception"/> to write.</param>
		public static void Write(Exception ex)
		{
			LogUtils.Write(TraceLevel.Error, null, ex);
		}

		/// <summary>
		/// Writes the specified tracemessage based on the level.
		/// </summary>
		/// <param name="level">The trace level of the message.</param>
		/// <param name="message">The message to write.</param>
		public static void Write(TraceLevel level, string message)
		{
			LogUtils.Write(level, message, null);
		}

		/// <summary>
		/// Writes the specified message and exception based on <see cref="TraceLevel.Error"/> level.
		/// </summary>
		/// <param name="message">The message to write.</param>
		/// <param name="ex">The <see cref="Exception"/> to write.</param>
		public static void Write(string message, Exception ex)
		{
			LogUtils.Write(TraceLevel.Error, message, ex);
		}

		/// <summary>
		/// Writes the specified message or exception based on the level.
		/// </summary>
		/// <param name="level">The trace level of the message and/or exception.</param>
		/// <param name="message">The message to write.</param>
		/// <param name="ex">The <see cref="Exception"/> to write.</param>
		public static void Write(TraceLevel level, string message, Exception ex)
		{
			StringBuilder sb = new StringBuilder();

			if (message != null && message.Length > 0)
			{
				sb.Append(message);
			}

			// No separator is added between the message and the exception text, so the exception
			// message follows the caller's message on the same line.
			if (ex != null)
			{
				sb.AppendLine(ex.Message);
				sb.AppendLine(ex.StackTrace);
			}

			// The text is built before the switch is checked, so formatting cost is paid even when
			// the level is filtered out.
			Trace.WriteLineIf(LogUtils.generalSwitch.Level >= level, StringUtils.Format(SystemMessages.TraceWriteFormat, DateTime.Now, level, sb));
		}
	}
}
