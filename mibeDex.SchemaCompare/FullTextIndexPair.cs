/*
 * Holds a left and a right FullTextIndex from the two schemas being compared, builds the
 * synchronization script for either direction, and orders pairs by their two entities so pair
 * collections can sort and search them. Each script method returns nothing for an Equal relation.
 * Otherwise it writes a description header when a schema parent is set, adds remote options and a
 * header when the GenerateForRemote bit is on, then the drop and add body from the collection
 * helper, then a matching footer. Equals is defined through CompareTo.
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
	/// Summary description for FullTextIndexPair.
	/// </summary>
	public class FullTextIndexPair : EntityPairBase, IComparable
	{
		private FullTextIndex		_leftEntity;
		private FullTextIndex		_rightEntity;
		private EntityPairCollection	_columnPairs;

		public FullTextIndexPair(FullTextIndex leftIndex,FullTextIndex rightIndex):base(ObjectType.FullTextIndex)
		{
			_leftEntity=leftIndex;
			_rightEntity=rightIndex;
			// Starts empty. No other member of this class adds to it or passes it to the script
			// helper.
			_columnPairs=new EntityPairCollection();
		}
		public FullTextIndex LeftEntity
		{
			get { return this._leftEntity; }
			set { this._leftEntity = value; }
		}
		public FullTextIndex RightEntity
		{
			get { return this._rightEntity; }
			set { this._rightEntity = value; }
		}



		public EntityPairCollection ColumnPairs
		{
			get{return this._columnPairs;}
		}



		#region Script generation methods

		public override string GetLeftAsRightScript()
		{
				
			StringBuilder scriptOutput=new StringBuilder();
			// The check comes before any header is written, so an unchanged pair adds no text at
			// all to a combined script.
			if (this.ObjectRelation==ObjectRelation.Equal)
				return string.Empty;
			// Set Comment Header for CHANGES 
			if (schemaParent!=null)
			{
				scriptOutput.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent,this.LeftEntity,this.RightEntity,(int)SyncFlipDirection.LeftAsRight));
				// script execution settings for remote 
				if ((schemaParent.SchemaOptions & (long)CompareSchemaOptions.GenerateForRemote)!=0)
				{
					// SchemaOptions is a bit mask. The & test is non-zero when the
					// GenerateForRemote bit is set, whatever other option bits are on.
					scriptOutput.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent,(int)SyncFlipDirection.LeftAsRight));
					scriptOutput.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent,(int)SyncFlipDirection.LeftAsRight));
				}
			}
			// Nulls go in the two slots where ServiceContractPair passes its extended property and
			// permission pairs, so this pair sends the helper only its LeftAsRight drop and add
			// values.
			mibeDexCollectionHelper.GetObjectSyncScript(ref scriptOutput,this.LeftAsRightDrop,this.LeftAsRightAdd,null,null,(int)SyncFlipDirection.LeftAsRight);

			// This repeats the header's test, so the remote footer and end text are written only
			// when the remote header was. With a null schema parent, neither is written.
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
			// This mirrors the LeftAsRight body but uses the RightAsLeft drop and add values and
			// direction flag.
			mibeDexCollectionHelper.GetObjectSyncScript(ref scriptOutput,this.RightAsLeftDrop,this.RightAsLeftAdd,null,null,(int)SyncFlipDirection.RightAsLeft);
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
			// Two pairs are equal exactly when CompareTo returns 0, so the linear search in pair
			// collections matches on the comparer's result and not on reference.
			return (this.CompareTo(obj)==0);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(object obj)
		{
			// A null argument casts cleanly and reaches the typed overload, which returns 1. Any
			// object of another type throws on the cast, and the catch turns that into 1.
			try
			{
				return this.CompareTo((FullTextIndexPair)obj);
			}
			catch(Exception)
			{
				return 1;
			}			
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(FullTextIndexPair cPair)
		{
			// A null pair sorts before every real pair.
			if (cPair==null)
				return 1;


			// Both entities of each pair go to the generic comparer. Its result sets the insertion
			// order of sorted collections and decides what binary search can find.
			return EntityPairComparer<FullTextIndex>.Compare(_leftEntity,_rightEntity,cPair.LeftEntity,cPair.RightEntity);

		}
		#endregion

		public override string ToString()
		{
			// The display name comes from the base class, built from both entities, either of
			// which may be null.
			return this.GetName(this._leftEntity,this._rightEntity);
		}

	}
}
