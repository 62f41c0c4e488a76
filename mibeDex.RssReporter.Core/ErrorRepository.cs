using System;
using System.IO;

namespace mibeDex.RssReporter.Core
{
	/// <summary>
	/// Represents a logger that logs all RSS errors on disk.
	/// </summary>
	public sealed class ErrorRepository
	{
		#region private fields

		/// <summary>
		/// Type: Logger
		/// 
		/// Handles all log requests for the class.
		/// </summary>
		private Logger logger;

		#endregion

		#region private constructors

		/// <summary>
		/// Loads data for the object.
		/// </summary>
		private ErrorRepository()
		{
			// The log file lives in the current user's temp directory under a fixed name, so every
			// instance in that account writes to the same file.
			logger = new FileLogger(Path.Combine(Path.GetTempPath(), "rss_error.log"));
		}

		#endregion

		#region public fields

		/// <summary>
		/// Created once when the type is first used; the log path is fixed from then on.
		/// </summary>
		public static ErrorRepository Instance = new ErrorRepository();

		#endregion

		#region public methods

		/// <summary>
		/// Logs a string error message.
		/// </summary>
		/// <param name="text"></param>
		public void Write(String text)
		{
			// Logging failures are swallowed so that error reporting never throws into the caller.
			try
			{
				logger.Write(text, true);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Logs an RssException error.
		/// </summary>
		/// <param name="ex"></param>
		public void Write(RssException ex)
		{
			try
			{
				logger.Write(ex.ToString(), true);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Logs an exception
		/// </summary>
		/// <param name="ex"></param>
		public void Write(Exception ex)
		{
			try
			{
				// Only the message is logged here, without the stack trace or inner exceptions,
				// unlike the overload for the feed's own exception type.
				logger.Write(ex.Message, true);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Logs an exception and an addtional text message
		/// </summary>
		/// <param name="text"></param>
		/// <param name="ex"></param>
		public void Write(String text, Exception ex)
		{
			try
			{
				logger.Write(text, true);
				logger.Write(ex.Message, true);
			}
			catch (Exception)
			{
			}
		}
		#endregion
	}
}
