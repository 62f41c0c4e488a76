/*
 * Pairs a left and a right database trigger, either of which may be null, and builds the script
 * that makes one side match the other. Each direction writes an optional description and, when the
 * options bit is set, set statements and a header. It then writes the drop and add texts with
 * those of the extended property pairs, and finally the footer. Ordering and equality come from
 * EntityPairComparer applied to both sides.
 */
using System;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using System.Text;
using System.ComponentModel;
using SchemaOption = mibeDex.SchemaCompare.mibeDexSchemaOptions;
namespace mibeDex.SchemaCompare
{
	public class DatabaseTriggerPair:EntityPairBase, IComparable,IExtendedPropertyPair
	{
		#region "Members"
		private DatabaseTrigger _leftEntity;
		private DatabaseTrigger _rightEntity;
		private EntityPairCollection _extendedPropertyPairs;

		#endregion

		#region "Constructor and Initializer"
		public DatabaseTriggerPair(DatabaseTrigger leftTrigger,DatabaseTrigger rightTrigger):base(ObjectType.DatabaseTrigger)
		{
			_leftEntity=leftTrigger;
			_rightEntity=rightTrigger;
			// Created here and read-only afterwards, so script building never sees it null.
			_extendedPropertyPairs=new EntityPairCollection();
		}
		#endregion

		#region "Properties"
		public DatabaseTrigger LeftEntity
		{
			get{return _leftEntity;}
			set{_leftEntity=value;}
		}

		public DatabaseTrigger RightEntity
		{
			get{return _rightEntity;}
			set{_rightEntity=value;}
		}
		public EntityPairCollection ExtendedPropertyPairs
		{
			get{return _extendedPropertyPairs;}
		}

		#endregion

		#region "PublicMethods"
		public override string GetLeftAsRightScript()
		{
			StringBuilder scriptBuilder=new StringBuilder();

			// Equal pairs yield an empty script, skipping even the description.
			if(this.ObjectRelation==ObjectRelation.Equal) return string.Empty;
			
			if(schemaParent!=null)
			{
				scriptBuilder.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent,_leftEntity,_rightEntity,SyncDirection.LeftAsRight));
				// The header and the footer depend on the same option bit, which is tested before
				// and after the body.
				if((schemaParent.SchemaOptions & SchemaOption.UseOptionsSetStatements)!=0)
				{
					scriptBuilder.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent,SyncDirection.LeftAsRight));
					scriptBuilder.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent,SyncDirection.LeftAsRight));
				}
			}

			// The drop text comes before the add text; this overload takes no permission pairs.
			mibeDexCollectionHelper.GetObjectSyncScript(ref scriptBuilder,LeftAsRightDrop,LeftAsRightAdd,_extendedPropertyPairs,SyncDirection.LeftAsRight);

			if(schemaParent!=null && (schemaParent.SchemaOptions & SchemaOption.UseOptionsSetStatements)!=0)
			{
				scriptBuilder.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent,SyncDirection.LeftAsRight)+mibeDexSyncSetting.SyncScriptVeryEnd());
			}

			return scriptBuilder.ToString();
		}
		public override string GetRightAsLeftScript()
		{
			StringBuilder scriptBuilder=new StringBuilder();
			if(this.ObjectRelation==ObjectRelation.Equal) return string.Empty;
			
			if(schemaParent!=null)
			{
				scriptBuilder.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent,_leftEntity,_rightEntity,SyncDirection.RightAsLeft));

				if((schemaParent.SchemaOptions & SchemaOption.UseOptionsSetStatements)!=0)
				{
					scriptBuilder.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent,SyncDirection.RightAsLeft));
					scriptBuilder.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent,SyncDirection.RightAsLeft));
				}
			}
			
			// Same steps as GetLeftAsRightScript, using the right-as-left texts and direction.
			mibeDexCollectionHelper.GetObjectSyncScript(ref scriptBuilder,RightAsLeftDrop,RightAsLeftAdd,_extendedPropertyPairs,SyncDirection.RightAsLeft);

			if(schemaParent!=null && (schemaParent.SchemaOptions & SchemaOption.UseOptionsSetStatements)!=0)
			{
				scriptBuilder.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent,SyncDirection.RightAsLeft)+mibeDexSyncSetting.SyncScriptVeryEnd());
			}
			return scriptBuilder.ToString();
		}		
		
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Equals(object obj)
		{
			return CompareTo(obj)==0;
		}
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(object obj)
		{
			// A null argument casts to null and the typed overload answers 1; any other type fails
			// the cast, which is caught and also gives 1.
			try
			{
				return CompareTo((DatabaseTriggerPair)obj);
			}
			catch(Exception)
			{
				return 1;
			}
		}
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(DatabaseTriggerPair cPair)
		{
			if(cPair==null)
				return 1;

			// The ordering of the two pairs rests on the comparer, which receives each side, nulls
			// included.
			return EntityPairComparer<DatabaseTrigger>.Compare(_leftEntity,_rightEntity,cPair.LeftEntity,cPair.RightEntity);
		}
		
		public override string ToString()
		{
			return this.GetName(_leftEntity,_rightEntity);
		}

		#endregion
	}
}
