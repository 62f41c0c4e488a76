/*
 * Pairs a left and a right StoredProcedure and turns their difference into a sync script for
 * either direction. Both script methods return an empty string for a pair marked Equal. Otherwise
 * they wrap the drop and add text from mibeDexCollectionHelper, together with the extended
 * property and permission pairs, in optional description, header and footer text read from
 * schemaParent. Equality and ordering come from EntityPairComparer over the two entities, which
 * lets pair collections sort and search by them.
 */
using System;
using System.Text;
using System.ComponentModel;

using mibeDex.telneLio;
using mibeDex.ObjectSchema;
using SyncSchemaOptions = mibeDex.SchemaCompare.mibeDexSchemaOptions;
using SyncScriptTransformType = mibeDex.SchemaCompare.SyncDirection;

namespace mibeDex.SchemaCompare
{
	/// <exclude/>
	public class ProcedurePair : EntityPairBase, System.IComparable, IExtendedPropertyPair
	{
		#region "Members"

		private StoredProcedure _leftEntity;
		private StoredProcedure _rightEntity;

		/// <summary>
		/// Both start empty and are filled by callers. GetObjectSyncScript receives both, so their
		/// scripts come out with the object's own drop and add.
		/// </summary>
		private EntityPairCollection _permissionPairs;
		private EntityPairCollection _extendedPropertyPairs;

		#endregion

		#region "Construction"

		/// <exclude/>
		public ProcedurePair(StoredProcedure leftProcedure, StoredProcedure rightProcedure)
            : base(ObjectType.StoredProcedure)
		{
			_leftEntity = leftProcedure;
			_rightEntity = rightProcedure;
			_permissionPairs = new EntityPairCollection();
			_extendedPropertyPairs = new EntityPairCollection();
		}

		#endregion

		#region "Public Properties"

		/// <exclude/>
		public StoredProcedure LeftEntity
		{
			get { return _leftEntity; }
			set { _leftEntity = value; }
		}

		/// <exclude/>
		public StoredProcedure RightEntity
		{
			get { return _rightEntity; }
			set { _rightEntity = value; }
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal EntityPairCollection PermissionPairs
		{
			get { return _permissionPairs; }
		}

		/// <exclude/>
		public EntityPairCollection ExtendedPropertyPairs
		{
			get { return _extendedPropertyPairs; }
		}

		#endregion

		#region "Public Methods"

		/// <exclude/>
		public override string GetLeftAsRightScript()
		{
			StringBuilder sb = new StringBuilder();

			// An Equal pair yields nothing at all, not even the description or header.
			if (ObjectRelation == ObjectRelation.Equal)
			{
				return string.Empty;
			}

			// Without a schemaParent there are no options to read, so only the helper output below
			// is returned.
			if (schemaParent != null)
			{
				sb.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, _leftEntity, _rightEntity, (int)SyncScriptTransformType.LeftToRight));

				// The footer at the end checks this same flag, so header and footer appear
				// together or not at all.
				if ((schemaParent.SchemaOptions & SyncSchemaOptions.IncludeSetVariables) != 0)
				{
					sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, (int)SyncScriptTransformType.LeftToRight));
					sb.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, (int)SyncScriptTransformType.LeftToRight));
				}

			}

			// Writes into the same builder through ref, between header and footer. The drop and
			// add text come from the base class.
			mibeDexCollectionHelper.GetObjectSyncScript(ref sb, LeftAsRightDrop, LeftAsRightAdd, _extendedPropertyPairs, _permissionPairs, (int)SyncScriptTransformType.LeftToRight);

			if (schemaParent != null && (schemaParent.SchemaOptions & SyncSchemaOptions.IncludeSetVariables) != 0)
			{
				sb.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, (int)SyncScriptTransformType.LeftToRight) + mibeDexSyncSetting.SyncScriptVeryEnd());
			}

			return sb.ToString();
		}

		/// <exclude/>
		public override string GetRightAsLeftScript()
		{
			StringBuilder sb = new StringBuilder();

			// Mirrors GetLeftAsRightScript, using RightToLeft and the RightAsLeft texts, so a
			// change to one usually belongs in both.
			if (ObjectRelation == ObjectRelation.Equal)
			{
				return string.Empty;
			}

			if (schemaParent != null)
			{
				sb.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, _leftEntity, _rightEntity, (int)SyncScriptTransformType.RightToLeft));

				if ((schemaParent.SchemaOptions & SyncSchemaOptions.IncludeSetVariables) != 0)
				{
					sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, (int)SyncScriptTransformType.RightToLeft));
					sb.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, (int)SyncScriptTransformType.RightToLeft));
				}
			}

			mibeDexCollectionHelper.GetObjectSyncScript(ref sb, RightAsLeftDrop, RightAsLeftAdd, _extendedPropertyPairs, _permissionPairs, (int)SyncScriptTransformType.RightToLeft);

			if (schemaParent != null && (schemaParent.SchemaOptions & SyncSchemaOptions.IncludeSetVariables) != 0)
			{
				sb.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, (int)SyncScriptTransformType.RightToLeft) + mibeDexSyncSetting.SyncScriptVeryEnd());
			}

			return sb.ToString();
		}

		#endregion

		#region "Public Interfaces"

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Equals(object obj)
		{
			// Two distinct pair objects over the same entities are equal here, because only the
			// comparison result counts.
			return (this.CompareTo(obj) == 0);
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(object obj)
		{
			// A null argument casts to a null ProcedurePair and gets 1 from the typed overload. An
			// argument of another type throws on the cast and also gets 1, so it is never equal.
			try
			{
				return this.CompareTo((ProcedurePair)obj);
			}
			catch (Exception)
			{
				return 1;
			}
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(ProcedurePair cPair)
		{
			if (cPair == null)
				return 1;

			return EntityPairComparer<StoredProcedure>.Compare(_leftEntity, _rightEntity, cPair.LeftEntity, cPair.RightEntity);
		}

		/// <exclude/>
		public override string ToString()
		{
			return GetName(_leftEntity, _rightEntity);
		}
	
		#endregion
	}
}
