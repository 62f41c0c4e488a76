using System;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// EXECUTE AS clause of a procedure, function or trigger module.
	/// </summary>
	public enum ExecutionContextType
	{
		Caller = 0,
		Self,
		Owner,
		User
	}

	/// <summary>
	/// EXECUTE AS clause of a database DDL trigger.
	/// </summary>
	public enum DatabaseTriggerExecutionContext
	{
		Caller = 0,
		Self,
		User
	}

	/// <summary>
	/// ON DELETE / ON UPDATE action of a foreign key; the values of sys.foreign_keys.
	/// </summary>
	public enum ForeignKeyActionType
	{
		NoAction = 0,
		Cascade = 1,
		SetNull = 2,
		SetDefault = 3
	}

	/// <summary>
	/// How a database file grows.
	/// </summary>
	public enum DatabaseFileGrowthType
	{
		FileGrowthMB = 0,
		FileGrowthPercent = 1
	}

	/// <summary>
	/// Data compression of a partition; the values of sys.partitions.data_compression.
	/// </summary>
	public enum DataCompressionType : byte
	{
		None = 0,
		Row = 1,
		Page = 2
	}

	/// <summary>
	/// Who may send a message type in a service contract.
	/// </summary>
	public enum ContractMappingType
	{
		Initiator = 0,
		Target = 1,
		Any = 2
	}

	/// <summary>
	/// Whether a check constraint is a table or a column constraint.
	/// </summary>
	public enum CheckConstraintType
	{
		Unknown = 0,
		Table = 1,
		Column = 2
	}

	/// <summary>
	/// CHANGE_TRACKING setting of a full-text index.
	/// </summary>
	public enum ChangeTrackingEnum : byte
	{
		Auto = 0,
		Manual = 1,
		Off = 2,
		OffNoPopulation = 3
	}

	/// <summary>
	/// Unit of a database's change tracking retention; the values of
	/// sys.change_tracking_databases.retention_period_units.
	/// </summary>
	public enum ChangeTrackingRetentionUnitType : byte
	{
		Minutes = 1,
		Hours = 2,
		Days = 3
	}

	/// <summary>
	/// Algorithm of an asymmetric key.
	/// </summary>
	public enum AsymmetricKeyEncryptionAlgorithm
	{
		RSA512 = 0,
		RSA1024 = 1,
		RSA2048 = 2
	}

	/// <summary>
	/// Options of the full-text catalog scripter.
	/// </summary>
	public enum FullTextCatalogScriptingOptions
	{
		DomainIntegrityChecks = 0,
		WithDependencies = 1,
		// The steps the schema synchronization scripts one by one.
		DropFullTextCatalog = 2,
		AddFullTextCatalog = 3,
		AlterFullTextCatalogAccentSensitivity = 4,
		AlterFullTextCatalogSetToDefault = 5
	}

	/// <summary>
	/// Options of the full-text index scripter.
	/// </summary>
	public enum FullTextScriptingOptions
	{
		CreateOnly = 0,
		AlterOnly = 1,
		// The steps the schema synchronization scripts one by one.
		AddFullTextIndex = CreateOnly,
		DropFullTextIndex = 2,
		AlterFullTextIndexChangeTracking = 3,
		AlterFullTextIndexWithActivation = 4,
		AlterFullTextIndexWithStoplist = 5
	}
}
