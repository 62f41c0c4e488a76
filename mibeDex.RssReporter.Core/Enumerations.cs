using System;

namespace mibeDex.RssReporter.Core
{
	/// <summary>
	/// A set of well-known SQL data type values
	/// </summary>
	public enum SqlDataTypeEnum : byte
	{
		/// <summary>
		/// None is zero, so a default or unassigned column type reads as None; members depend on
		/// declaration order, so new ones belong at the end.
		/// </summary>
		None,
		Binary,
		Varbinary,
		Char,
		Varchar,
		NChar,
		NVarchar,
		Datetime,
		Smalldatetime,
		Date,
		Time,
		Datetimeoffset,
		Datetime2,
		Decimal,
		Numeric,
		Float,
		Real,
		Bigint,
		Int,
		Smallint,
		Tinyint,
		Money,
		Smallmoney,
		Bit,
		Timestamp,
		Uniqueidentifier,
		Image,
		NText,
		Text,
		SqlVariant,
		Xml,
		System,
		Hierarchyid,
		Geography,
		Geometry,
		Clr,
		Uddt
	}

	/// <summary>
	/// Well know data types found in RSS feed metadata. These are application 
	/// specific and they are used to tell the reader what are the expected values 
	/// of a certain feed item
	/// </summary>
	public enum FeedDataTypeEnum
	{
		/// <summary>
		/// A well-formed XSD date (e.g. long date time representation)
		/// </summary>
		Date,
		/// <summary>
		/// All forms of .NET numeric data type representation
		/// </summary>
		Number,
		/// <summary>
		/// Any text element
		/// </summary>
		Text
	}

	namespace FeedData
	{
		/// <summary>
		/// Well-known text content used by RSS FeedData text element readers in order
		/// to handle item conversions properly
		/// </summary>
		public enum FeedTextElementContentEnum : byte
		{
			/// <summary>
			/// Simple text element, will be read as such
			/// </summary>
			Text,
			/// <summary>
			/// HTML encoded content, will be converted to markup accordingly
			/// </summary>
			Html,
			/// <summary>
			/// XHTML encoded content, will be read with the same path
			/// </summary>
			Xhtml,
			/// <summary>
			/// Plain text under the other names the feeds use; written as Text
			/// </summary>
			TextPlain = Text,
			TextPlainEscaped = Text,
			Plain = Text,
			Xml = Text
		}
	}

	/// <summary>
	/// Define the desired growth requirements for a certain file. This only applies
	/// to database main data file and log file
	/// </summary>
	public enum FileGrowthEnum : byte
	{
		/// <summary>
		/// None is zero, so an unset growth setting reads as no growth.
		/// </summary>
		None,
		/// <summary>
		/// Growth will occur by a fixed value of kilobytes
		/// </summary>
		KB,
		/// <summary>
		/// Growth will occur by a percentage
		/// </summary>
		Percentage
	}

	/// <summary>
	/// When CurrentStep is SQLJobCompletionAction.GoToStep,
	/// CurrentStepId contains the number of the step to execute after CurrentStep.
	/// </summary>
	public enum JobStepCompletionActionEnum : byte
	{
		/// <summary>
		/// Unknown takes zero so an unset or defaulted action never reads as a real completion
		/// action.
		/// </summary>
		Unknown,
		/// <summary>
		/// If SQLAgent.CheckStepProgress is True, returns 1,
		/// otherwise returns 0.
		/// </summary>
		QuitReportingSuccess,
		/// <summary>
		/// If SQLAgent.CheckStepProgress is True, returns 2,
		/// otherwise returns -2.
		/// </summary>
		QuitReportingFailure,
		/// <summary>
		/// If SQLAgent.CheckStepProgress is True, returns 3,
		/// otherwise returns -3.
		/// </summary>
		GoToNextStep,
		/// <summary>
		/// CurrentStepId+ 4 if SQLAgent.CheckStepProgress is True, otherwise returns CurrentStepId- 4.
		/// </summary>
		GoToStep
	}

	/// <summary>
	/// Well-known job execution status
	/// </summary>
	public enum JobStatusEnum : byte
	{
		Failed,
		Succeeded,
		/// <summary>
		/// Job is about to be retried
		/// </summary>
		Retry,
		/// <summary>
		/// Job has been aborted by a user
		/// </summary>
		Canceled,
		/// <summary>
		/// The value 4 is skipped, so casting 4 to this type yields an unnamed status.
		/// </summary>
		Unknown = 5
	}

	/// <summary>
	/// Defines levels of job inquiry execution
	/// </summary>
	[Flags]
	public enum JobInquiryLevelEnum : byte
	{
		/// <summary>
		/// Jobs is zero, so it is always implied and tests with HasFlag(Jobs) are always true.
		/// </summary>
		Jobs = 0,
		Steps = 1,
		Schendules = 2,
		Schedule = Schendules,
		History = 4,
		/// <summary>
		/// What each feed reads: the history summary the runs, the last execution the steps and
		/// their runs, the definition the steps.
		/// </summary>
		Summary = History,
		LastExecution = Steps | History,
		Definition = Steps,
		/// <summary>
		/// All is the union of Steps, Schendules and History (1 | 2 | 4 = 7).
		/// </summary>
		All = 7
	}

	/// <summary>
	/// Well-known job actions
	/// </summary>
	public enum JobActionEnum : byte
	{
		Never,
		Success,
		Failure,
		Completion
	}

	/// <summary>
	/// Defines past schedule frequency for a job respective schedule
	/// </summary>
	[Flags]
	public enum JobScheduleFrequencyEnum : byte
	{
		/// <summary>
		/// The value 2 is skipped; combined values must be built only from the named flags.
		/// </summary>
		OneTimeOnly = 1,
		Daily = 4,
		Weekly = 8,
		Monthly = 16,
		MonthlyRelative = 32,
		OnSqlAgentStart = 64,
		OnIdle = 128
	}
	/// <summary>
	/// Defines past schedule frequency relative interval for a job respective schedule
	/// </summary>
	[Flags]
	public enum JobScheduleFrequencyRelativeIntervalEnum : byte
	{
		/// <summary>
		/// Unknown is zero and cannot be tested with HasFlag, because every value contains it.
		/// </summary>
		Unknown = 0,
		First = 1,
		Second = 2,
		Third = 4,
		Fourth = 8,
		Last = 16
	}
	/// <summary>
	/// Defines past schedule frequency subday interval for a job respective schedule
	/// </summary>
	[Flags]
	public enum JobScheduleSubDayFrequencyEnum : byte
	{
		AtSpecifiedTime = 1,
		Seconds = 2,
		Minutes = 4,
		Hours = 8
	}

	/// <summary>
	/// The first three values index InternalSettings.CONNECTION_PROTOCOLS; TcpIpDynamic (also
	/// Default) sets no network library.
	/// </summary>
	public enum SqlConnectionProtocolEnum : byte
	{
		SharedMemory,
		TcpIp,
		NamedPipes,
		TcpIpDynamic,
		Default = TcpIpDynamic
	}
}
