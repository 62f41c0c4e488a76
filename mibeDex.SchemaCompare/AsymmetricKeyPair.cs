/*
 * Pairs a left and a right AsymmetricKey and builds the synchronization script for either
 * direction. Each script method returns an empty string when the pair's relation is Equal.
 * Otherwise it writes a description taken from the parent schema, adds set-options and header text
 * when the UseTransactions option bit is set, and fills the body through mibeDexCollectionHelper
 * from the direction's drop and add flags and the permission pairs. It then closes with footer
 * text under the same check. Equality and ordering go through EntityPairComparer over both sides
 * of each pair.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;

using mibeDex.telneLio;
using mibeDex.ObjectSchema;
using ComparisonDirection = mibeDex.SchemaCompare.SyncDirection;
using SchemaCompareOptions = mibeDex.SchemaCompare.mibeDexSchemaOptions;

namespace mibeDex.SchemaCompare
{
	public class AsymmetricKeyPair : EntityPairBase, IComparable
	{
		/// <summary>
		/// The setters replace either side after construction, which changes what CompareTo and
		/// ToString report for the pair.
		/// </summary>
		private AsymmetricKey _leftEntity, _rightEntity;
		/// <summary>
		/// Starts empty and is passed into both script methods, so permission changes are scripted
		/// together with the key.
		/// </summary>
		private EntityPairCollection permissionPairs;

		public AsymmetricKeyPair(AsymmetricKey leftAsymmetricKey, AsymmetricKey rightAsymmetricKey) : base(ObjectType.AsymmetricKey)
		{
			_leftEntity = leftAsymmetricKey;
			_rightEntity = rightAsymmetricKey;
			permissionPairs = new EntityPairCollection();
		}

		
		public AsymmetricKey LeftEntity
		{
			get{ return _leftEntity;}
			set{_leftEntity = value;}
		}

		public AsymmetricKey RightEntity
		{
			get{return _rightEntity;}
			set{_rightEntity = value;}
		}

		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		internal EntityPairCollection PermissionPairs
		{
			get{return permissionPairs;}
		}
	
		public override string GetLeftAsRightScript()
		{			
			System.Text.StringBuilder outputScript = new System.Text.StringBuilder();

			// An Equal relation returns before any description or header is written, so identical
			// keys give an empty string and not a framed script with nothing in it.
			if(ObjectRelation == ObjectRelation.Equal)
			{
				return String.Empty;
			}

			// Without a schema parent no description, options, header or footer are written; only
			// the object script from the helper comes out.
			if(schemaParent != null)
			{
				outputScript.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, _leftEntity, _rightEntity, (int)ComparisonDirection.LeftAsRight));
				// UseTransactions is tested as one bit of the long option mask; any nonzero result
				// of the AND turns on the framing.
				if ((schemaParent.SchemaOptions & (long)SchemaCompareOptions.UseTransactions) > 0)
				{
					outputScript.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, (int)ComparisonDirection.LeftAsRight));
					outputScript.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, (int)ComparisonDirection.LeftAsRight));
				}
			}

			// The left-to-right drop and add flags decide which statements the helper appends to
			// the shared builder, which is passed by ref.
			mibeDexCollectionHelper.GetObjectSyncScript(ref outputScript, this.LeftAsRightDrop, this.LeftAsRightAdd, permissionPairs, (int)ComparisonDirection.LeftAsRight);

			if(schemaParent != null)
			if((schemaParent.SchemaOptions & (long)SchemaCompareOptions.UseTransactions) > 0)
			{
				// The footer and closing text use the same parent and option check as the header,
				// so the framing is always written in matching pairs.
				outputScript.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, (int)ComparisonDirection.LeftAsRight) + mibeDexSyncSetting.SyncScriptVeryEnd());
			}
			
			return outputScript.ToString();	

		}
		
		/// <summary>
		/// Works like GetLeftAsRightScript but uses the RightAsLeft flags and direction value.
		/// </summary>
		public override string GetRightAsLeftScript()
		{
			System.Text.StringBuilder outputScript = new System.Text.StringBuilder();

			if(ObjectRelation == ObjectRelation.Equal)
			{
				return String.Empty;
			}

			if(schemaParent != null)
			{
				outputScript.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, _leftEntity, _rightEntity, (int)ComparisonDirection.RightAsLeft));
				if ((schemaParent.SchemaOptions & (long)SchemaCompareOptions.UseTransactions) > 0)
				{
					outputScript.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, (int)ComparisonDirection.RightAsLeft));
					outputScript.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, (int)ComparisonDirection.RightAsLeft));
				}
			}

			mibeDexCollectionHelper.GetObjectSyncScript(ref outputScript, this.RightAsLeftDrop, this.RightAsLeftAdd, permissionPairs, (int)ComparisonDirection.RightAsLeft);

			if(schemaParent != null)
			if((schemaParent.SchemaOptions & (long)SchemaCompareOptions.UseTransactions) > 0)
			{
				outputScript.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, (int)ComparisonDirection.RightAsLeft) + mibeDexSyncSetting.SyncScriptVeryEnd());
			}

			return outputScript.ToString();	
		}

		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Equals(object obj)
		{
			return (this.CompareTo(obj) == 0);
		}

		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(object obj)
		{
			// A cast failure for an object that is not a pair is caught and reported as 1, so
			// Equals returns false for other types. A null object casts cleanly and also gets 1
			// from the typed overload.
			try
			{				
				return CompareTo((AsymmetricKeyPair)obj);			
			}
			catch(Exception)
			{
				return 1;
			}
		} 

		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(AsymmetricKeyPair cPair)
		{
			if (cPair == null)
			{
				return 1;
			}
			// Orders this pair against the other by both of their sides through the generic
			// comparer.
			return(EntityPairComparer<AsymmetricKey>.Compare(_leftEntity, _rightEntity, cPair.LeftEntity, cPair.RightEntity));
		}
		
		public override string ToString()
		{
			return GetName(_leftEntity, _rightEntity);
		}		
	}
}
