using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// The bits of the SchemaOptions mask under the names the compare and sync code tests them
	/// by. Each is the <see cref="SchemaCompareOption"/> member of the same meaning; the few that
	/// have none take bits that SchemaCompareOption leaves unassigned.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class mibeDexSchemaOptions
	{
		private mibeDexSchemaOptions()
		{
		}

		/// <summary>No option.</summary>
		public const long None = 0;

		/// <summary>
		/// Transaction header, SET options and footer around each script.
		/// </summary>
		public const long SingleScript = (long)SchemaCompareOption.GenerateTransaction, NoCommandsOut = SingleScript,
			UseTransactions = SingleScript, UseOptionsSetStatements = SingleScript, GenerateForRemote = SingleScript,
			IncludeSetVariables = SingleScript, GenerateBatchFile = SingleScript, GenerateBatchScript = SingleScript,
			SOAddSetOptions = SingleScript, DatabaseOptionSet = SingleScript, ScriptForCommitControl = SingleScript;

		/// <summary>
		/// Progress events.
		/// </summary>
		public const long Event = (long)SchemaCompareOption.RaiseObjectsEvents, CategoryEvents = Event, Verbose = Event,
			iScriptOutput = Event, FlagObjectsDependentOnChangedTables = Event;

		/// <summary>
		/// Which objects are paired at all.
		/// </summary>
		public const long SkipEncrypted = (long)SchemaCompareOption.IncludeEncryptedObjects, CompareEncryptedByLength = SkipEncrypted,
			SkipBroken = (long)SchemaCompareOption.IncludeInvalidDependenies;

		/// <summary>
		/// Scripting choices.
		/// </summary>
		public const long TranslateFileGroupDynamically = (long)SchemaCompareOption.PerformFileGroupTranslation,
			UtilizeDatabaseTargetVersionOptions = 0x4, ScriptComputedColumnsFullDefinition = 0x8, DoNotRebuildChangedTables = 0x80,
			OPTION_REPLACE_COMPUTED_COLUMNS_USER_DEFINED = 0x8000;
	}

	/// <summary>
	/// The scripting option bits (those of <see cref="ScriptOption"/>) under the names the sync
	/// code passes to the scripters.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class mibeDexScriptOptions
	{
		private mibeDexScriptOptions()
		{
		}

		public const long ScriptDrop = (long)ScriptOption.DropObject, DROP = ScriptDrop, ssDefault = ScriptDrop,
			IfThen = ScriptDrop | (long)ScriptOption.CheckIfExists;
		public const long ScriptAdd = (long)ScriptOption.MainScript, CREATE = ScriptAdd, ssDefaultAlter = ScriptAdd, Constraint = ScriptAdd;

		/// <summary>
		/// Added to a create: the whole statement for the server, and the constraint's own name.
		/// They take bits ScriptOption leaves unassigned.
		/// </summary>
		public const long SERVER = 0x400, DefaultName = 0x10000;
		public const long AlterIfExists = (long)ScriptOption.CheckIfExists, ssOnlySchemaBind = (long)ScriptOption.SchemaBinding;
	}

	/// <summary>
	/// Which side a script is written for: 1 makes the left database like the right one, 2 the
	/// right like the left.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class SyncDirection
	{
		private SyncDirection()
		{
		}

		public const int LeftAsRight = 1, LeftToRight = 1, Left = 1, AToB = 1;
		public const int RightAsLeft = 2, RightToLeft = 2, Right = 2, BToA = 2;
	}

	/// <summary>
	/// The ids of the progress messages, as the message resource names them.
	/// </summary>
	internal sealed class mibeDexObjectEventType
	{
		private mibeDexObjectEventType()
		{
		}

		public const string SchemaReadContextSwitch = "SchemaReadContextSwitch", SchemaPairStarted = "SchemaPairStarted",
			SchemaPairCategory = "SchemaPairCategory", SchemaPairFinished = "SchemaPairFinished",
			SchemaCompareStarted = "SchemaCompareStarted", SchemaCompareFinished = "SchemaCompareFinished",
			SchemaSyncStarted = "SchemaSyncStarted", SchemaSyncPrepareScript = "SchemaSyncPrepareScript",
			SchemaSyncBuildScript = "SchemaSyncBuildScript", SchemaSyncEnded = "SchemaSyncEnded";
	}

	/// <summary>
	/// The actions the compare sets on a pair as the analysis of dependants reads them: 2 is the
	/// object of this side only (to be dropped here), 4 the object of the other side only (to be
	/// created here); the dependant bits are those of <see cref="mibeDexSynchronizeAction"/>.
	/// </summary>
	internal enum SyncAction
	{
		SyncCreate = 2,
		SyncDrop = 4,
		SyncDropCreate = SyncCreate | SyncDrop,
		SyncRecreate = SyncDropCreate,
		SyncDropDependent = mibeDexSynchronizeAction.DependencyDrop,
		SyncCreateDependent = mibeDexSynchronizeAction.DependencyAdd,
		SyncRefresh = SyncCreateDependent,
		SyncSync = mibeDexSynchronizeAction.InterTbl,
		SyncRebuild = SyncSync,
		SyncAddOnly = mibeDexSynchronizeAction.SyncAddColDefault
	}

	/// <summary>
	/// The actions of functions and views as their sync reads them: Add alters to the other
	/// side's text, dN creates it, Dif drops, NextIteration drops and creates again, and the
	/// SchemaOnly pair takes the schema binding off and on around a changed table.
	/// </summary>
	internal enum CompareResult
	{
		Error = mibeDexSynchronizeAction.Nothing,
		Warning = mibeDexSynchronizeAction.NoActionNonComparable,
		Eq = mibeDexSynchronizeAction.SyncEqual,
		Dif = mibeDexSynchronizeAction.SyncDrop,
		dN = mibeDexSynchronizeAction.SyncAdd,
		Add = mibeDexSynchronizeAction.SyncAlter,
		NextIteration = mibeDexSynchronizeAction.DependencyDrop | mibeDexSynchronizeAction.DependencyAdd,
		DifSchemaOnly = mibeDexSynchronizeAction.InterTblDrop,
		AddSchemaOnly = mibeDexSynchronizeAction.InterTblAdd
	}

	/// <summary>
	/// The object bits of the Service Broker, CLR and other SQL Server 2005 categories as long
	/// constants, for the pairing steps that test the objects mask without a cast.
	/// </summary>
	internal sealed class PairSchemaCategories
	{
		private PairSchemaCategories()
		{
		}

		public const long Schema = (long)ObjectType.Schema, ServiceMessageTypes = (long)ObjectType.ServiceMessageType,
			ServiceContracts = (long)ObjectType.ServiceContract, ServiceQueues = (long)ObjectType.ServiceQueue,
			ServiceRoutes = (long)ObjectType.ServiceRoute, ServiceInstances = (long)ObjectType.ServiceInstance,
			RemoteServiceBindings = (long)ObjectType.RemoteServiceBinding, Assemblies = (long)ObjectType.ManagedAssembly,
			UserDefinedAggregates = (long)ObjectType.UserDefinedAggregate, UserDefinedTypes = (long)ObjectType.UserDefinedType,
			PartitionFunctions = (long)ObjectType.PartitionFunction, PartitionSchemes = (long)ObjectType.PartitionScheme,
			DatabaseDdlTriggers = (long)ObjectType.DatabaseTrigger, ServerDdlTriggers = (long)ObjectType.ServerTrigger,
			Synonyms = (long)ObjectType.Synonym, XmlSchemaCollections = (long)ObjectType.XmlSchemaCollection,
			Certificates = (long)ObjectType.Certificate, SymmetricKeys = (long)ObjectType.SymmetricKey,
			AsymmetricKeys = (long)ObjectType.AsymmetricKey;
	}
}
