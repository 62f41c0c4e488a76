/*
 * Holds the comparison state for one pair of compared schema entities, a left side and a right
 * side, and turns its stored sync result into a script for either direction. Both constructors run
 * Init, which gives the pair a new Guid and defaults: relation Unknown, included in
 * synchronization, no sync result and empty dependables. SyncResult and ObjectRelation are
 * assigned through their setters. Until SyncResult is set, or while the relation is Equal, both
 * script methods return an empty string. Members whose names end in 1 read the left-to-right parts
 * of the result, and those ending in 2 read the right-to-left parts.
 */
using System;
using System.Text;
using System.ComponentModel;
using mibeDex.telneLio;
using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
public class EntityPairBase
{
	/// <summary>
	/// Assigned only in Init and exposed without a setter, so each instance keeps the Guid it was
	/// created with.
	/// </summary>
	private Guid id;
	
	protected SchemaCompare schemaParent;
	
	protected mibeDex.telneLio.ObjectType sqlObjectType;
	
	protected int syncAction1;
	
	protected int syncAction2;

	private ObjectRelation objectRelation;
	
	protected bool included;
	
	/// <summary>
	/// Supplies the drop and add fragments. ScriptDrop1 and ScriptAdd1 serve the left-as-right
	/// direction, and ScriptDrop2 and ScriptAdd2 serve the right-as-left direction.
	/// </summary>
	private mibeDexSyncResult syncResult;
	
	private string leftComparisonWarnings;
	
	private string rightComparisonWarnings;
	
	private Dependables leftDependables;

	private Dependables rightDependables;

    #region Internal_Properies
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal SchemaCompare SchemaParent {
		get	{ return schemaParent; }
		set	{ schemaParent = value; }
	}
	
	[EditorBrowsable(EditorBrowsableState.Never)]
    internal int SyncAction1 {
		get	{ return syncAction1; }
		set	{ syncAction1 = value; }
	}
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal int SyncAction2 {
		get	{ return syncAction2; }
		set	{ syncAction2 = value; }
	}
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal mibeDexSyncResult SyncResult {
        get	{ return syncResult; }
		set	{ syncResult = value; }
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal string LeftAsRightDrop {
		// Returns an empty string rather than null when there is no result or no drop fragment, so
		// callers can concatenate it directly. The three properties below follow the same pattern.
		get	{
			if (syncResult != null && syncResult.ScriptDrop1 != null)
				return syncResult.ScriptDrop1.ToString();
			else
				return string.Empty;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal string LeftAsRightAdd {
		get {
			if (syncResult != null && syncResult.ScriptAdd1 != null)
				return syncResult.ScriptAdd1.ToString();
			else
				return string.Empty;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal string RightAsLeftDrop {
		get {
			if (syncResult != null && syncResult.ScriptDrop2 != null)
				return syncResult.ScriptDrop2.ToString();
			else
				return string.Empty;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal string RightAsLeftAdd {
		get {
			if (syncResult != null && syncResult.ScriptAdd2 != null)
				return syncResult.ScriptAdd2.ToString();
			else
				return string.Empty;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	internal string LeftComparisonWarnings {
		get	{ return leftComparisonWarnings; }
		set { leftComparisonWarnings = value; }
	}
	
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal string RightComparisonWarnings {
		get	{ return rightComparisonWarnings; }
		set { rightComparisonWarnings = value; }
	}
	
	internal Guid Id {
		get	{ return id; }
	}
	
	/// <summary>
	/// Created in Init and never replaced, since there is no setter, so this is not null after
	/// construction.
	/// </summary>
	internal Dependables LeftDependables {
		get
		{
			return leftDependables;
		}
	}
	
	internal Dependables RightDependables {
		get
		{
			return rightDependables;
		}
	}

    #endregion
    
    #region Public_Properies

	public ObjectRelation ObjectRelation {
		get	{ return objectRelation; }
		set	{ objectRelation = value; }
	}

	/// <summary>
	/// Init sets this to true, so a new pair is included unless a caller clears it.
	/// </summary>
	public bool IncludeInSynchronization {
		get	{ return included; }
		set	{ included = value; }
	}

    #endregion

    #region Public_Methods

    /// <summary>
    /// Generates 2 step synchronization script which when executed will synchronize
    /// changes from left side of compare to right side of compare.
    /// </summary>
    /// <returns>String containing the requested script.</returns>
    public virtual string GetLeftAsRightScript()
    {
        // The output is built in a fixed order: pair description, then optional set-options and
        // header, then the drop fragment, then the add fragment, then the optional footer and
        // closing text.
        System.Text.StringBuilder retScript = new System.Text.StringBuilder();
        
        // Both early exits return before any description or header is written, so a pair with no
        // result or an Equal relation adds nothing to a combined script.
        if (syncResult == null)
            return string.Empty;
        
        if (this.ObjectRelation == ObjectRelation.Equal)
            return string.Empty;

        // -----------------------------
        // Fill out the Pair description
        // -----------------------------
        if (schemaParent != null)
        {
            retScript.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, 1));
            
            // and T-SQL script header
            if ((schemaParent.SchemaOptions & 67108864L) != 0)
            {
                retScript.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, 1));
                retScript.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, 1));
            }
        }
        
        if (syncResult.ScriptDrop1 != null)
            retScript.Append(syncResult.ScriptDrop1.ToString());
        
        if (syncResult.ScriptAdd1 != null)
            retScript.Append(syncResult.ScriptAdd1.ToString());
        
        // This repeats the null check on schemaParent because this test sits outside the earlier
        // block.
        if (schemaParent != null && (schemaParent.SchemaOptions & 67108864L) != 0)
            retScript.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, 1)+mibeDexSyncSetting.SyncScriptVeryEnd());

        return retScript.ToString();
    }
    
    /// <summary>
    /// Generates 2 step synchronization script which when executed will synchronize
    /// changes from right side of compare to left side of compare.
    /// </summary>
    /// <returns>String containing the requested script.</returns>
    public virtual string GetRightAsLeftScript()
    {
        // Mirrors GetLeftAsRightScript but passes 2 to the setting helpers and uses the
        // ScriptDrop2 and ScriptAdd2 fragments.
        System.Text.StringBuilder retScript = new System.Text.StringBuilder();
        if (syncResult == null)
            return string.Empty;
        
        if (this.ObjectRelation == ObjectRelation.Equal)
            return string.Empty;

        // Include the schema script comparison description
        if (schemaParent != null)
        {
            retScript.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, 2));
            
            // and T-SQL script header
            if ((schemaParent.SchemaOptions & 67108864L) != 0)
            {
                retScript.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, 2));
                retScript.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, 2));
            }
        }
        
        if (syncResult.ScriptDrop2 != null)
            retScript.Append(syncResult.ScriptDrop2.ToString());
        
        if (syncResult.ScriptAdd2 != null)
            retScript.Append(syncResult.ScriptAdd2.ToString());
        
        if (schemaParent != null && (schemaParent.SchemaOptions & 67108864L) != 0)
            retScript.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, 2)+mibeDexSyncSetting.SyncScriptVeryEnd());
        
        return retScript.ToString();
    }
    #endregion
    /// <summary>
    /// Joins both full names with a comma when both sides exist, for example "dbo.A" and "dbo.B"
    /// give "dbo.A,dbo.B". Otherwise it returns whichever name exists, or an empty string when both
    /// are null.
    /// </summary>
    protected string GetName(Entity leftEntity, Entity rightEntity)
    {
        if (leftEntity != null && rightEntity != null)
            return string.Format("{0},{1}", leftEntity.FullName, rightEntity.FullName);
        else if (leftEntity != null)
            return leftEntity.FullName;
        else if (rightEntity != null)
            return rightEntity.FullName;
        else
            return string.Empty;
    }
    
    public mibeDex.telneLio.ObjectType SqlObjectType {
        get { return sqlObjectType; }
    }
    
    /// <summary>
    /// Shared by both constructors. It resets every field, including sqlObjectType, to its default.
    /// </summary>
    private void Init() {
        id = Guid.NewGuid();
        schemaParent = null;
        sqlObjectType = default(mibeDex.telneLio.ObjectType);
        syncAction1 = 0;
        syncAction2 = 0;
        objectRelation = ObjectRelation.Unknown;
        included = true;
        syncResult = null;
        leftComparisonWarnings = String.Empty;
        rightComparisonWarnings = string.Empty;
        leftDependables = new Dependables();
        rightDependables = new Dependables();
    }
    
    protected EntityPairBase() {
        Init();
    }
    
    protected EntityPairBase(mibeDex.telneLio.ObjectType objectType) {
        Init();
        // Must follow Init, because Init resets sqlObjectType to its default and would overwrite
        // the value passed in.
        sqlObjectType = objectType;
    }
}
}
