/*
 * Pairs a left and a right PartitionScheme and produces the script that makes one side match the
 * other, in either direction. It also keeps a collection of extended property pairs. That
 * collection is passed to the collection helper with the drop and add values, so extended
 * properties take part in the generated body. A script is empty when the relation is Equal.
 * Otherwise a description header is written when a schema parent exists, and remote options, a
 * header and a footer are added when the GenerateForRemote bit is set. Ordering and equality come
 * from the shared entity pair comparer.
 */
using System;
using System.ComponentModel;
using System.Text;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using CompareSchemaOptions = mibeDex.SchemaCompare.mibeDexSchemaOptions;
using SyncFlipDirection = mibeDex.SchemaCompare.SyncDirection;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Summary description for PartitionSchemePair.
	/// </summary>
	public class PartitionSchemePair : EntityPairBase, IComparable, IExtendedPropertyPair
	{
		private PartitionScheme		_leftEntity;
		private PartitionScheme		_rightEntity;
		private EntityPairCollection	_extendedPropertyPairs;

		public PartitionSchemePair(PartitionScheme leftScheme,PartitionScheme rightScheme):base(ObjectType.PartitionScheme)
		{
			_leftEntity=leftScheme;
			_rightEntity=rightScheme;
			// Starts empty. The class reads it during script building but never adds to it, so
			// other code fills it through the public property.
			_extendedPropertyPairs=new EntityPairCollection();
		}
		public PartitionScheme LeftEntity
		{
			get { return this._leftEntity; }
			set { this._leftEntity = value; }
		}
		public PartitionScheme RightEntity
		{
			get { return this._rightEntity; }
			set { this._rightEntity = value; }
		}


		public EntityPairCollection ExtendedPropertyPairs
		{
			get{return this._extendedPropertyPairs;}
		}



		#region Script generation methods

		public override string GetLeftAsRightScript()
		{
				
			StringBuilder scriptOutput=new StringBuilder();
			// Returning before the StringBuilder is used leaves unchanged schemes out of any
			// combined output.
			if (this.ObjectRelation==ObjectRelation.Equal)
				return string.Empty;
			// Set Comment Header for CHANGES 
			if (schemaParent!=null)
			{
				scriptOutput.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent,this.LeftEntity,this.RightEntity,(int)SyncFlipDirection.LeftAsRight));
				// script execution settings for remote 
				if ((schemaParent.SchemaOptions & (long)CompareSchemaOptions.GenerateForRemote)!=0)
				{
					// Options are written before the script header, and the footer below closes
					// this block. Both depend on the same GenerateForRemote bit.
					scriptOutput.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent,(int)SyncFlipDirection.LeftAsRight));
					scriptOutput.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent,(int)SyncFlipDirection.LeftAsRight));
				}
			}
			// get object drop/add script
			mibeDexCollectionHelper.GetObjectSyncScript(ref scriptOutput,this.LeftAsRightDrop,this.LeftAsRightAdd,this._extendedPropertyPairs,(int)SyncFlipDirection.LeftAsRight);

			// The test mirrors the header condition, so a footer never appears without its header.
			if (schemaParent!=null && (schemaParent.SchemaOptions & (long)CompareSchemaOptions.GenerateForRemote)!=0)
			{
				scriptOutput.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent,(int)SyncFlipDirection.LeftAsRight)+ mibeDexSyncSetting.SyncScriptVeryEnd());
			}


			return scriptOutput.ToString();
		}

		public override string GetRightAsLeftScript()
		{
			StringBuilder scriptOutput=new StringBuilder();
			if (this.ObjectRelation==ObjectRelation.Equal)
				return string.Empty;
			// Set Comment Header for CHANGES 
			if (schemaParent!=null)
			{
				scriptOutput.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent,this.LeftEntity,this.RightEntity,(int)SyncFlipDirection.RightAsLeft));
				// script execution settings for remote 
				if ((schemaParent.SchemaOptions & (long)CompareSchemaOptions.GenerateForRemote)!=0)
				{
					scriptOutput.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent,(int)SyncFlipDirection.RightAsLeft));
					scriptOutput.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent,(int)SyncFlipDirection.RightAsLeft));
				}
			}
			// Same body as LeftAsRight, with the right side's drop and add values and the
			// RightAsLeft direction.
			mibeDexCollectionHelper.GetObjectSyncScript(ref scriptOutput,this.RightAsLeftDrop,this.RightAsLeftAdd,this._extendedPropertyPairs,(int)SyncFlipDirection.RightAsLeft);
			if (schemaParent!=null && (schemaParent.SchemaOptions & (long)CompareSchemaOptions.GenerateForRemote)!=0)
			{
				scriptOutput.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent,(int)SyncFlipDirection.RightAsLeft)+ mibeDexSyncSetting.SyncScriptVeryEnd());
			}

			return scriptOutput.ToString();
		}


		#endregion


		#region IComparable Members

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Equals(object obj)
		{
			// Equality follows the comparer, so two distinct pair objects over equal schemes count
			// as equal in Contains and Remove lookups.
			return (this.CompareTo(obj)==0);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(object obj)
		{
			try
			{
				// A null obj reaches the typed overload and yields 1. A non-PartitionSchemePair
				// throws InvalidCastException, which is caught and reported as 1.
				return this.CompareTo((PartitionSchemePair)obj);
			}
			catch(Exception)
			{
				return 1;
			}			
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(PartitionSchemePair cPair)
		{
			// Null sorts first, so any pair compares greater than nothing.
			if (cPair==null)
				return 1;


			// Ordering depends on both left and right schemes, so a one-sided pair and a two-sided
			// pair over the same scheme can compare unequal.
			return EntityPairComparer<PartitionScheme>.Compare(_leftEntity,_rightEntity,cPair.LeftEntity,cPair.RightEntity);
		}
		#endregion

		public override string ToString()
		{
			// The name is built by the base class from whichever entities are set.
			return this.GetName(this._leftEntity,this._rightEntity);
		}

	}
}
