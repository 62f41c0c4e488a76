using System;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{	
	/// <summary> 
	/// RuleBoundColumn represents a rule applyied to a column. 
	/// This object only contains the name and the owner of the rule.
	/// </summary>
	public class RuleBoundColumn : Entity
	{
		// implicitly named by the owner and the name
		private Rule oRule;

		public RuleBoundColumn () : base ()
		{
			objectType = ObjectType.RuleBoundColumn;

			oRule		 = null;
		}
		
		public RuleBoundColumn ( string boundColumn, Rule boundRule ) : base ( "", boundColumn, ObjectType.RuleBoundColumn )
		{
			oRule		 = boundRule;
		}
		
		public Rule BoundRule
		{
			get
			{
				return oRule;
			}
			set
			{
				oRule = value;
			}
		}
		
		/// <summary>
		/// The column that this rule is bound to.
		/// </summary>
		public Column BoundColumn
		{
			get
			{
				if ( parent != null )
				{
					// Looks up the column by this entity's name in the parent table. The parent
					// must be a Table.
					return ( ( Table ) parent ).Columns.GetItem ( name );
				}
				return null;
			}
		}

		#region Methods
		
		/// <summary> Script the object using the script class </summary>
		[EditorBrowsable ( EditorBrowsableState.Never )]
		public override mibeDexScriptChunk ScriptObject ( long ScriptType, string BatchSeparator, mibeDex.telneLio.SqlServerCompatibility compatibility )
		{
			try
			{
				return mibeDexScriptObject.Script ( this, ScriptType, BatchSeparator );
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
				if ( ( Parent != null ) && ( Parent.Parent != null ) )
				{
					batchSeparator = ( ( Database ) Parent.Parent ).BatchDelimiter;
				}

				scriptChunk = mibeDexScriptObject.Script ( this, ScriptType, batchSeparator );
				if ( scriptChunk != null ) return scriptChunk.Script; else return "";
			}
			catch ( SchemaDataException ex )
			{
				throw ex;
			}
		}
		
		[EditorBrowsable ( EditorBrowsableState.Never )]
		public override string ScriptObjectForCmp ( long scriptType )
		{
			return mibeDexScriptObject.ScriptForCmp ( this, scriptType );
		}
		
		[EditorBrowsable ( EditorBrowsableState.Never )]
		public override void SerializeEntity ( mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog )
		{
			SchemaDataException newException;
			
			try
			{
				oWriter.Write ( owner ); // Column owner
				oWriter.Write ( name ); // Column (Bound) name

				// A null string marks "no rule". An empty string marker is followed by the rule's
				// owner and name. The reading constructor tests this marker for null.
				if ( oRule == null )
				{
					oWriter.Write ( ( string )null ); // Flags (explicit on = false) for ReadString/ReadNullableString
				}
				else
				{
					oWriter.Write ( "" ); // Flags (explicit on = false) for ReadString
					oWriter.Write ( oRule.Owner ); // Rule owner
					oWriter.Write ( oRule.Name ); // Rule Name
				}
			}
			catch ( Exception ex )
			{
				newException = new SchemaDataException ( "errSerializeSaveObject", ex );
				throw newException;
			}
		}

		[EditorBrowsable ( EditorBrowsableState.Never )]
		public RuleBoundColumn ( mibeDexBinaryReader oReader, byte iOptions )
		{
			SchemaDataException newException;

			try
			{
				owner		= oReader.ReadString (); // Column owner
				name		= oReader.ReadString (); // Column (Bound) name
				objectType	= ObjectType.RuleBoundColumn;

				// Reads the marker written by SerializeEntity. Only a non-null marker is followed
				// by the owner and name strings.
				if ( oReader.ReadString () == null )
				{
					oRule = null;
				}
				else
				{
					// The owner is read before the name, because argument evaluation runs left to
					// right, matching the write order.
					oRule = new Rule ( oReader.ReadString (), oReader.ReadString () ); // Rule owner and name
				}
			}
			catch ( Exception ex )
			{
				newException = new SchemaDataException ( "errSerializeLoadObject", ex );
				throw newException;
			}
		}
		#endregion
	}
}
