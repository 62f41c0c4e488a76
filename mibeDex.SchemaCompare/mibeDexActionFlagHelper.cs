/*
 * Tests integer action flags against mibeDexSynchronizeAction values, which the file aliases as
 * ActionFlag. Named int constants mirror selected enum values, with several names sharing one
 * value, so flags can be compared without casts. The Is methods match a flag to one value exactly.
 * The Has methods report whether any bit of that value is set in a flag that may combine several
 * actions.
 */
using mibeDex.telneLio;
using ActionFlag = mibeDex.SchemaCompare.mibeDexSynchronizeAction;

namespace mibeDex.SchemaCompare
{
	internal class mibeDexActionFlagHelper
	{
		// The action bits as int constants, for tests written without a cast.
		internal const int Drop = (int)ActionFlag.SyncDrop, Add = (int)ActionFlag.SyncAdd, Alter = (int)ActionFlag.SyncAlter,
			DropError = (int)ActionFlag.DependencyDrop, AddError = (int)ActionFlag.DependencyAdd,
			SnapDrop2005 = (int)ActionFlag.DependencyDrop, Snap2005 = (int)ActionFlag.DependencyAdd,
			Add2005AboveAndSameHost = (int)ActionFlag.AssemblyContentDifferent,
			AllowSyncDrop = Drop, AllowSyncAdd = Add, AllowSyncAlter = Alter,
			syncDrop = Drop, syncAdd = Add, syncAlter = Alter, depDropRequired = DropError, depAddRequired = AddError,
			inTblDrop = (int)ActionFlag.InterTblDrop, inTblAdd = (int)ActionFlag.InterTblAdd,
			outTblSkip = (int)ActionFlag.Nothing, different = (int)ActionFlag.NoActionNonComparable, notInterested = (int)ActionFlag.SyncEqual;


        /// <summary>
        /// Exact match against three no-change values; a flag combining one of them with another
        /// action returns false. The notInterested constant holds only SyncEqual, not all three.
        /// </summary>
        internal static bool NotInterested(int flag)
		{
			switch(flag)
			{
				// C# rejects duplicate case labels, so these three enum values are distinct.
				case (int)ActionFlag.NoAction:
				case (int)ActionFlag.SyncEqual:
				case (int)ActionFlag.NoActionNonComparable:
					return true;
			}
			return false;
		}
		/// <summary>
		/// Tests the NoAction member; outTblSkip holds the enum's Nothing member instead.
		/// </summary>
		internal static bool IsNothing(int flag)
		{
			return flag==(int)ActionFlag.NoAction;			
		}
		internal static bool IsNoActionNonComparable(int flag)
		{
			return flag==(int)ActionFlag.NoActionNonComparable;			
		}
		/// <summary>
		/// For a flag built as SyncDrop | SyncAdd, IsSyncDrop is true only if the OR added no new
		/// bits, while HasSyncDrop is true whenever SyncDrop is nonzero.
		/// </summary>
		internal static bool IsSyncDrop(int flag)
		{
			return flag==(int)ActionFlag.SyncDrop; 
		}
		internal static bool IsSyncAdd(int flag)
		{
			return flag==(int)ActionFlag.SyncAdd; 
		}
		internal static bool IsSyncAlter(int flag)
		{
			return flag==(int)ActionFlag.SyncAlter; 
		}
		internal static bool IsSyncEqual(int flag)
		{
			return flag==(int)ActionFlag.SyncEqual; 
		}

	
		/// <summary>
		/// DropError, SnapDrop2005 and depDropRequired all hold this DependencyDrop value, and
		/// AddError, Snap2005 and depAddRequired hold DependencyAdd.
		/// </summary>
		internal static bool IsDependencyDrop(int flag)
		{
			return flag==(int)ActionFlag.DependencyDrop; 
		}
		internal static bool IsDependencyAdd(int flag)
		{
			return flag==(int)ActionFlag.DependencyAdd; 
		}
		internal static bool IsDependencyUnbind(int flag)
		{
			return flag==(int)ActionFlag.DependencyUnbind; 
		}
		internal static bool IsDependencyBind(int flag)
		{
			return flag==(int)ActionFlag.DependencyBind; 
		}
		/// <summary>
		/// The InterTbl tests use the enum's InterMediate members, while the inTblDrop and inTblAdd
		/// constants hold the InterTblDrop and InterTblAdd members.
		/// </summary>
		internal static bool IsInterTbl(int flag)
		{
			return flag==(int)ActionFlag.InterMediate; 
		}
		internal static bool IsInterTblDrop(int flag)
		{
			return flag==(int)ActionFlag.InterMediateDrop; 
		}
		internal static bool IsInterTblAdd(int flag)
		{
			return flag==(int)ActionFlag.InterMediateAdd; 
		}
		internal static bool IsSyncAddColDefault(int flag)
		{
			return flag==(int)ActionFlag.AddColDefault; 
		}
		internal static bool IsSyncColUDDTUnbind(int flag)
		{
			return flag==(int)ActionFlag.ColUDDTUnbind; 
		}
		internal static bool IsSyncColComputedUnbind(int flag)
		{
			return flag==(int)ActionFlag.ColComputedUnbind; 
		}
		internal static bool IsSyncAlterOwner(int flag)
		{
			return flag==(int)ActionFlag.SyncAlterOwner; 
		}
		/// <summary>
		/// The PS tests use the enum's InterPKPS members.
		/// </summary>
		internal static bool IsInterTblPSDrop(int flag)
		{
			return flag==(int)ActionFlag.InterPKPSDrop;
		}
		internal static bool IsInterTblPSAdd(int flag)
		{
			return flag==(int)ActionFlag.InterPKPSAdd;
		}
		internal static bool IsSyncUserDifferentSchema(int flag)
		{
			return flag==(int)ActionFlag.UserDifferentSchema;
		}
		internal static bool IsSyncDifferentNameCase(int flag)
		{
			return flag==(int)ActionFlag.DifferentNameCase;
		}
		/// <summary>
		/// Add2005AboveAndSameHost holds this same value, so that constant passes this test.
		/// </summary>
		internal static bool IsAssemblyContentDifferent(int flag)
		{
			return flag==(int)ActionFlag.AssemblyContentDifferent;
		}
		/// <summary>
		/// From here on, each test masks the flag with one value and reports any overlap. A
		/// combined flag can therefore answer true to several of these tests, and a value of 0
		/// could never match.
		/// </summary>
		internal static bool HasNoActionNonComparable(int flag)
		{
			return ((flag & (int)ActionFlag.NoActionNonComparable) !=0);			
		}
		internal static bool HasSyncDrop(int flag)
		{
			return ((flag & (int)ActionFlag.SyncDrop) !=0); 
		}
		internal static bool HasSyncAdd(int flag)
		{
			return ((flag & (int)ActionFlag.SyncAdd) !=0); 
		}
		internal static bool HasSyncAlter(int flag)
		{
			return ((flag & (int)ActionFlag.SyncAlter) !=0); 
		}
		internal static bool HasSyncEqual(int flag)
		{
			return ((flag & (int)ActionFlag.SyncEqual) !=0); 
		}
	
		internal static bool HasDependencyDrop(int flag)
		{
			return ((flag & (int)ActionFlag.DependencyDrop) !=0); 
		}
		internal static bool HasDependencyAdd(int flag)
		{
			return ((flag & (int)ActionFlag.DependencyAdd) !=0); 
		}
		internal static bool HasDependencyUnbind(int flag)
		{
			return ((flag & (int)ActionFlag.DependencyUnbind) !=0); 
		}
		internal static bool HasDependencyBind(int flag)
		{
			return ((flag & (int)ActionFlag.DependencyBind) !=0); 
		}
		/// <summary>
		/// Matches any flag sharing a bit with InterMediate, unlike IsInterTbl, which needs the
		/// whole flag to equal it.
		/// </summary>
		internal static bool HasInterTbl(int flag)
		{
			return ((flag & (int)ActionFlag.InterMediate) !=0); 
		}
		internal static bool HasInterTblDrop(int flag)
		{
			return ((flag & (int)ActionFlag.InterMediateDrop) !=0); 
		}
		internal static bool HasInterTblAdd(int flag)
		{
			return ((flag & (int)ActionFlag.InterMediateAdd) !=0); 
		}
		internal static bool HasSyncAddColDefault(int flag)
		{
			return ((flag & (int)ActionFlag.AddColDefault) !=0); 
		}
		internal static bool HasSyncColUDDTUnbind(int flag)
		{
			return ((flag & (int)ActionFlag.ColUDDTUnbind) !=0); 
		}
		internal static bool HasSyncColComputedUnbind(int flag)
		{
			return ((flag & (int)ActionFlag.ColComputedUnbind) !=0); 
		}
		internal static bool HasSyncAlterOwner(int flag)
		{
			return ((flag & (int)ActionFlag.SyncAlterOwner) !=0); 
		}
		internal static bool HasInterTblPSDrop(int flag)
		{
			return ((flag & (int)ActionFlag.InterPKPSDrop)!=0);
		}
		internal static bool HasInterTblPSAdd(int flag)
		{
			return ((flag & (int)ActionFlag.InterPKPSAdd)!=0);
		}
		internal static bool HasSyncUserDifferentSchema(int  flag)
		{
			return ((flag & (int)ActionFlag.UserDifferentSchema)!=0);
		}
		internal static bool HasSyncDifferentNameCase(int flag)
		{
			return ((flag & (int)ActionFlag.DifferentNameCase)!=0);
		}
		/// <summary>
		/// For a flag holding only this action, this test and IsAssemblyContentDifferent both
		/// return true; combined with other actions, only this one does.
		/// </summary>
		internal static bool HasAssemblyContentDifferent(int flag)
		{
			return ((flag & (int)ActionFlag.AssemblyContentDifferent)!=0);
		}
	}
}
