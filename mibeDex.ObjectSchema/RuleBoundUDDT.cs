/*
 * Holds the owner and name of a rule bound to a user-defined data type, and scripts that binding
 * through mibeDexScriptObject.ScriptRuleBoundUDDT. Scripting passes the parent, cast to
 * UserDefinedDataType, instead of this object, so the binding must sit under such a parent. The
 * batch separator is "GO" unless a Database grandparent supplies its BatchDelimiter.
 */
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{	
	/// <summary> 
	/// RuleBoundUDDT represents a rule applyied to a user-defined data type. 
	/// This object only contains the name and the owner of the rule.
	/// </summary>
	public class RuleBoundUDDT : Entity
	{
		private string sRuleOwner;
		private string sRuleName;
		
		public RuleBoundUDDT () : base ()
		{
			objectType = ObjectType.RuleBoundUDDT;
			
			sRuleOwner	 = "";
			sRuleName	 = "";
		}
		
		/// <summary>
		/// Rule owner and name start empty here too; callers fill them through RuleOwner and
		/// RuleName.
		/// </summary>
		public RuleBoundUDDT ( string UDDTOwner, string UDDTName ) : base ( UDDTOwner, UDDTName, ObjectType.RuleBoundUDDT )
		{
			sRuleOwner	 = "";
			sRuleName	 = "";
		}
		
		public string RuleOwner
		{
			get
			{
				return sRuleOwner;
			}
			set
			{
				sRuleOwner = value;
			}
		}
		
		public string RuleName
		{
			get
			{
				return sRuleName;
			}
			set
			{
				sRuleName = value;
			}
		}

		public string RuleFullNameB
		{
			get
			{
				// Owner "dbo" and name "r1" give "[dbo].[r1]"; an empty rule name gives ""
				// whatever the owner holds.
				if ( sRuleName != "" )
				{
					return "[" + sRuleOwner + "].[" + sRuleName + "]";
				}
				else
				{
					return "";
				}
			}
		}

		#region Methods

		/// <summary> Script the object using the script class </summary>
		public override mibeDexScriptChunk ScriptObject ( long scriptType, string batchSeparator, mibeDex.telneLio.SqlServerCompatibility compatibility )
		{
			// This cast runs before the try, so a parent of any other type throws
			// InvalidCastException rather than SchemaDataException.
			UserDefinedDataType udt = ( UserDefinedDataType ) Parent;
			try
			{
				return mibeDexScriptObject.ScriptRuleBoundUDDT ( udt, scriptType, batchSeparator );
			}
			catch ( SchemaDataException ex )
			{
				throw ex;
			}
		}

		public override string ScriptObject ( long ScriptType )
		{		
			try
			{
				mibeDexScriptChunk scriptChunk;
				string batchSeparator = "GO";
				// Both checks guard the grandparent cast, which assumes it is a Database.
				if ( ( Parent != null ) && ( Parent.Parent != null ) )
				{
					batchSeparator = ( ( Database ) Parent.Parent ).BatchDelimiter;
				}
				UserDefinedDataType udt = ( UserDefinedDataType ) Parent;

				scriptChunk = mibeDexScriptObject.ScriptRuleBoundUDDT ( udt, ScriptType, batchSeparator );
				if ( scriptChunk != null ) return scriptChunk.Script; else return "";
			}
			catch ( SchemaDataException ex )
			{
				throw ex;
			}
		}
		
		public override string ScriptObjectForCmp ( long scriptType )
		{
			return mibeDexScriptObject.ScriptForCmp ( this, scriptType );
		}
		
		/// <summary>
		/// Writes nothing to oWriter and never logs, whatever iOptions holds.
		/// </summary>
		[EditorBrowsable ( EditorBrowsableState.Never )]
		public override void SerializeEntity ( mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog )
		{
			// RuleBoundUDDT will have already been serialized
			return;
		}
		#endregion
	}
}
