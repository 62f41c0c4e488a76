/*
 * Pairs a left and a right managed assembly from two compared schemas and turns their difference
 * into synchronization scripts in either direction. The constructor records both sides and starts
 * empty collections for file, permission and extended-property pairs, and InitComparableObjects
 * fills the file pairs from each side's assembly files. Each script method stops at once for an
 * equal pair. Otherwise it wraps the drop and add output of the shared collection helper in
 * optional description, set-option, header and footer text taken from the schema parent. Equality
 * and ordering look only at the two assemblies, through the shared entity-pair comparer.
 */
using ObjectTypeNumeric = mibeDex.telneLio.ObjectType;
using mibeDexScriptDirection = mibeDex.SchemaCompare.SyncDirection;
using mibeDexScriptingOption = mibeDex.SchemaCompare.mibeDexSchemaOptions;
namespace mibeDex.SchemaCompare
{
	using System;
	using System.ComponentModel;
	using System.Text;
	using mibeDex.ObjectSchema;
	using mibeDex.telneLio;

 public class ManagedAssemblyPair: EntityPairBase,System.IComparable,IExtendedPropertyPair
	{

	/// <summary>
	/// Pairs of assembly files, filled only by InitComparableObjects.
	/// </summary>
	private EntityPairCollection filePairs;
	private EntityPairCollection permissionPairs;
	#region Property
	  private EntityPairCollection extendedPropertyPairs;
	  private mibeDex.ObjectSchema.ManagedAssembly _leftEntity;
	  /// <summary>
	  /// Either assembly may be null, which InitComparableObjects allows for. The base receives the
	  /// Assembly object type converted from the numeric enum.
	  /// </summary>
	  public ManagedAssemblyPair(mibeDex.ObjectSchema.ManagedAssembly leftAssembly,mibeDex.ObjectSchema.ManagedAssembly rightAssembly):base((ObjectType)ObjectTypeNumeric.Assembly)
	  {
		  this._leftEntity = leftAssembly;
		  this._rightEntity = rightAssembly;

		filePairs = new EntityPairCollection();
		permissionPairs = new EntityPairCollection();
		  extendedPropertyPairs = new EntityPairCollection();
	  }
	 public mibeDex.ObjectSchema.ManagedAssembly LeftEntity
	  {
          get { return this._leftEntity; }
          set { this._leftEntity = value; }
	  }
	  private mibeDex.ObjectSchema.ManagedAssembly _rightEntity;
	 public  mibeDex.ObjectSchema.ManagedAssembly RightEntity
	  {
          get { return this._rightEntity; }
          set { this._rightEntity = value; }
	  }

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal EntityPairCollection PermissionPairs
	{ 
		get { return this.permissionPairs; }
	}
	  public   EntityPairCollection ExtendedPropertyPairs 
	  { 
		  get { return this.extendedPropertyPairs; }
	  }
	#endregion
	#region Override

	public override string GetLeftAsRightScript()
	{
		StringBuilder syncScript = new StringBuilder();
		// An equal pair needs no script, so no description, header or footer text is produced
		// either.
		if (this.ObjectRelation == ObjectRelation.Equal)
		    return string.Empty;
            

        // Every use of schemaParent is guarded, so a pair without one yields only the helper's
        // drop and add output.
        if (schemaParent != null)
		    syncScript.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent,LeftEntity,RightEntity,(byte)mibeDexScriptDirection.AToB));
        // Set options and header are added only when the SOAddSetOptions bit is set in the
        // parent's options. The footer below tests the same bit, so header and footer always
        // appear together.
        if(schemaParent != null && ((schemaParent.SchemaOptions &(long) mibeDexScriptingOption.SOAddSetOptions)!=0))
        {
            syncScript.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent,(byte)mibeDexScriptDirection.AToB));
            syncScript.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent,(byte)mibeDexScriptDirection.AToB));
        }
            
		
                
            // Drops come from LeftAsRightDrop and adds from LeftAsRightAdd, scripted together with
            // the extended-property and permission pairs in the A-to-B direction.
            mibeDexCollectionHelper.GetObjectSyncScript(ref syncScript,this.LeftAsRightDrop,this.LeftAsRightAdd,extendedPropertyPairs,permissionPairs,(byte)mibeDexScriptDirection.AToB);
			
            if (schemaParent != null && ((schemaParent.SchemaOptions &(long) mibeDexScriptingOption.SOAddSetOptions)!=0))
            {
                syncScript.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent,(byte)mibeDexScriptDirection.AToB) + mibeDexSyncSetting.SyncScriptVeryEnd());
            }

		return syncScript.ToString();
	}
	
        /// <summary>
        /// Mirrors GetLeftAsRightScript step for step, but uses the right-as-left drop and add
        /// lists and the B-to-A direction.
        /// </summary>
        public override string GetRightAsLeftScript()
        {
            StringBuilder syncScript = new StringBuilder();
            if (this.ObjectRelation == ObjectRelation.Equal)
                return string.Empty;
            
            if (schemaParent != null)
                syncScript.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, LeftEntity, RightEntity, (byte)mibeDexScriptDirection.BToA));
            if (schemaParent != null && ((schemaParent.SchemaOptions & (long)mibeDexScriptingOption.SOAddSetOptions) != 0))
            {
                syncScript.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, (byte)mibeDexScriptDirection.BToA));
                syncScript.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, (byte)mibeDexScriptDirection.BToA));
            }


            mibeDexCollectionHelper.GetObjectSyncScript(ref syncScript, this.RightAsLeftDrop, this.RightAsLeftAdd, extendedPropertyPairs, permissionPairs, (byte)mibeDexScriptDirection.BToA);

            if (schemaParent != null && ((schemaParent.SchemaOptions & (long)mibeDexScriptingOption.SOAddSetOptions) != 0))
            {
                syncScript.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, (byte)mibeDexScriptDirection.BToA) + mibeDexSyncSetting.SyncScriptVeryEnd());
            }

            return syncScript.ToString();
        }

	#endregion

	#region Assembly File Pairs

	[EditorBrowsable(EditorBrowsableState.Never)]
		internal EntityPairCollection AssemblyFilePairs
		{
			get { return filePairs; }
		}
      internal void  InitComparableObjects(long CompareObjects,long CompareOptions)
		{
			// A missing assembly is passed on as a null file collection.
			InitDependantObjects(_leftEntity == null ? null : _leftEntity.AssemblyFiles,
								 _rightEntity == null ? null : _rightEntity.AssemblyFiles,
								 filePairs);
		}
   
		/// <summary>
		/// Every left file gets a pair, with its partner looked up on the right through GetItem. A
		/// right file gets a pair only when the left collection does not contain it, so a file on
		/// both sides is paired once. For example, left {A, B} and right {B, C} give A with its
		/// right lookup, B with B, and C with no left file. Pairs are appended without clearing
		/// entityPairs, so a second call adds a second set.
		/// </summary>
		private void InitDependantObjects(ManagedAssemblyFileCollection ColObjects1, ManagedAssemblyFileCollection ColObjects2, EntityPairCollection entityPairs)
		{
			// Two null collections add nothing.
			if (ColObjects1 == null && ColObjects2 == null) return;

			EntityPair pair;
			ManagedAssemblyFile obj2;
			
			if (ColObjects1 != null)
			{
				foreach (ManagedAssemblyFile obj1 in ColObjects1)
				{
					if (ColObjects2 == null)
						pair = new EntityPair(obj1, null);
					else
					{
						obj2 = (ManagedAssemblyFile)ColObjects2.GetItem(obj1);
						pair = new EntityPair(obj1, obj2);
					}
                    // Each new pair shares this pair's schema parent.
                    pair.SchemaParent = this.SchemaParent;
					entityPairs.Add(pair);
				}
			}

			if (ColObjects2 != null)
			{
				foreach (ManagedAssemblyFile obj1 in ColObjects2)
				{
					if (ColObjects1 == null)
					{
						pair = new EntityPair(null, obj1);
						pair.SchemaParent = this.SchemaParent;
						entityPairs.Add(pair);
						continue;
					}

					if (!ColObjects1.Contains(obj1))
					{
						pair = new EntityPair(null, obj1);
						pair.SchemaParent = this.SchemaParent;
						entityPairs.Add(pair);
						continue;
					}
					
				}
			}
		}

		#endregion

		#region Overrides of Object

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Equals(object obj)
		{
			return CompareTo(obj) == 0;
		}

		#endregion

		#region Implementation of IComparable

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(object obj)
        {
            // Any exception gives 1, including a failed cast from another type or one thrown by
            // the comparer. A null argument casts without error and reaches the typed overload's
            // null check.
            try
            {
                return CompareTo((ManagedAssemblyPair)obj);
            }
            catch (Exception)
            {
                return 1;
            }
        }
		
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(ManagedAssemblyPair cPair)
		{
			if (cPair == null) return 1; 

			// Only the two assemblies are compared. File, permission and extended-property pairs
			// play no part.
			return EntityPairComparer<ManagedAssembly>.Compare(this._leftEntity, this._rightEntity, cPair.LeftEntity, cPair.RightEntity);
		}

		#endregion

	public override string ToString()
	{
		// The name is built from both assemblies by the base GetName.
		return GetName(_leftEntity,_rightEntity);
	}
	}
}
