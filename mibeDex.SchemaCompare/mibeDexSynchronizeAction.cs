namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Each action is a single bit, so any set of actions can be joined in one int.
	/// </summary>
	internal enum mibeDexSynchronizeAction : int
	{
		//This is just for filling sync set to document sync setting
		Nothing = 0,
		NoActionNonComparable = 1,

		//both sides can sync
		SyncDrop  = 2,
		SyncAdd  = 4,
		SyncAlter  = 8,

		//no sync
		SyncEqual = 16,

		//sync action that defines how a top false branch should be handled
		DependencyDrop = 32,
		DependencyAdd = 64,
		DependencyUnbind = 128,
		DependencyBind = 256,

		//sync action for intertables only but not use any more
		InterTbl = 512,
		InterTblDrop = 1024,
		InterTblAdd = 2048,

		//table related sync dependant entity action
        SyncAddColDefault = 4096,
		SyncColUDDTUnbind = 8192,
		SyncColComputedUnbind = 16384,
        SyncAlterOwner = 32768,
        InterTblPSDrop = 65536,
        InterTblPSAdd = 131072,
        /// <summary>
        /// These values carry on the powers of two from 65536 and 131072, now in hex.
        /// </summary>
        SyncUserDifferentSchema = 0x40000,
		SyncDifferentNameCase = 0x80000,
		AssemblyContentDifferent = 0x100000,

        /// <summary>
        /// From here the bits are written as shifts. Bit 21 follows 0x100000, which is bit 20.
        /// </summary>
        ChangeTracking = 1 << 21,
        TableDataCompression = 1<<22,
		SyncFTIndexChangeTracking = 1 << 23,
		SyncFTIndexStatus = 1 << 24,
        /// <summary>
        /// This is bit 25. Any new action should take the next free bit, not a reused one.
        /// </summary>
        SyncFTIndexStopList = 1<<25,

		// The same actions under the names other parts of the code use for them.
		None = Nothing, NoAction = Nothing, SyncNone = Nothing, Ignore = NoActionNonComparable,
		NotInterested = SyncEqual, Equals = SyncEqual, SyncAccept = SyncEqual, SyncCompleteOverImmutable = SyncEqual, Identical = SyncEqual,
		Drop = SyncDrop, Add = SyncAdd, Alter = SyncAlter, UpdateDependence = SyncAlter,
		SyncDropAndAdd = SyncDrop | SyncAdd, SyncRecreate = SyncDropAndAdd,
		DropAndAdd = DependencyDrop | DependencyAdd, SyncReplaced = DependencyAdd, SyncReAdd = DependencyAdd, SyncFKDropAdd = DependencyDrop,
		DropSource = DependencyDrop, DropDependence = DependencyDrop, AddSource = DependencyAdd, UpdateDependenceSource = DependencyAdd,
		SameAsDependentDropped = DependencyDrop, SameAsDependentAltered = DependencyAdd,
		ParentAltered = DependencyDrop, ParentRecreated = DependencyAdd, ParentDropped = InterTblAdd,
		InterMediate = InterTbl, InterMediateDrop = InterTblDrop, InterMediateAdd = InterTblAdd,
		AddColDefault = SyncAddColDefault, ColUDDTUnbind = SyncColUDDTUnbind, ColComputedUnbind = SyncColComputedUnbind,
		InterPKPSDrop = InterTblPSDrop, InterPKPSAdd = InterTblPSAdd, UserDifferentSchema = SyncUserDifferentSchema,
		DifferentNameCase = SyncDifferentNameCase,
		DROP_CREATE = InterTblDrop, DROP_CREATE_DIFFERENT_FILEGROUP = InterTblPSDrop, PARTITION_SCHEME_MODIFIED = InterTblPSAdd,
		DROP_CREATE_COMPUTED_COLUMN = SyncColComputedUnbind, DROP_CREATE_UDDT_COLUMN = SyncColUDDTUnbind
	}
}
