/*
 * Pairs a left and a right ServiceQueue and builds sync scripts for either direction. An Equal
 * pair yields an empty string. Otherwise the script is a description, an optional header, the
 * helper-built drop and add with extended property and permission scripts, and an optional footer.
 * Ordering is done here rather than by a shared comparer: first by which sides are present, then
 * by the left entity, then by the right. Equals is defined through that ordering.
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
	public class ServiceQueuePair : EntityPairBase, System.IComparable, IExtendedPropertyPair
	{
		#region "Members"

		private ServiceQueue _leftEntity;
        private ServiceQueue _rightEntity;

		private EntityPairCollection _permissionPairs;
        private EntityPairCollection _extendedPropertyPairs;

		#endregion

		#region "Construction"

		/// <exclude/>
		public ServiceQueuePair(ServiceQueue leftQueue, ServiceQueue rightQueue)
            : base(ObjectType.ServiceQueue)
		{
			_leftEntity = leftQueue;
			_rightEntity = rightQueue;
			// Both start empty. The script methods hand both to the helper, so permission and
			// extended property changes are scripted with the queue itself.
			_permissionPairs = new EntityPairCollection();
            _extendedPropertyPairs = new EntityPairCollection();
		}

		#endregion

		#region "Public Properties"

		/// <exclude/>
		public ServiceQueue LeftEntity
		{
			get { return _leftEntity; }
			set { _leftEntity = value; }
		}

		/// <exclude/>
		public ServiceQueue RightEntity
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

			// No script, description or header is produced for a pair whose relation is Equal.
			if (ObjectRelation == ObjectRelation.Equal)
			{
				return string.Empty;
			}

			if (schemaParent != null)
			{
				sb.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, _leftEntity, _rightEntity, (int)SyncScriptTransformType.LeftToRight));

                // Guarded by the same flag as the footer, so the set options, header and footer
                // are written together or not at all.
                if ((schemaParent.SchemaOptions & SyncSchemaOptions.IncludeSetVariables) != 0)
                {
                    sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, (int)SyncScriptTransformType.LeftToRight));
                    sb.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, (int)SyncScriptTransformType.LeftToRight));
                }
            }

            // Appends through ref into the builder that already holds the description and header.
            // The drop and add text come from the base class.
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

			// Mirrors GetLeftAsRightScript with RightToLeft and the RightAsLeft texts.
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
			// True only when CompareTo gives 0, which includes two pairs whose sides are both
			// null.
			return (this.CompareTo(obj) == 0);
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(object obj)
		{
			// A null argument reaches the typed overload as null and returns 1. A non-matching
			// type throws on the cast and also returns 1.
			try
			{
				return this.CompareTo((ServiceQueuePair)obj);
			}
			catch (Exception)
			{
				return 1;
			}
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(ServiceQueuePair cPair)
		{
			int iCheck;

			if (cPair == null)
				return 1;
			// Presence is checked before any value. A pair that has a left entity sorts after one
			// that lacks it, whatever the names.
			if (_leftEntity != null && cPair.LeftEntity == null)
				return 1;
			if (_leftEntity == null && cPair.LeftEntity != null)
				return -1;
			// The right side's presence is also checked before the lefts are compared by value. So
			// (A, null) against (B, B) returns -1 without comparing A with B.
			if (_rightEntity != null && cPair.RightEntity == null)
				return 1;
			if (_rightEntity == null && cPair.RightEntity != null)
				return -1;

			//Left side compare, left may or may not have value
			if (_leftEntity == null)
				iCheck = 0;
			else
				iCheck = _leftEntity.CompareTo(cPair.LeftEntity);

			//Left and right match, do right side
			//Pairs are unique on right side if left is same
			if (iCheck == 0 && _rightEntity != null)
				iCheck = _rightEntity.CompareTo(cPair.RightEntity);

			// When both lefts are null, the rights decide. When both rights are null too, the
			// result is 0, and the pairs count as equal.
			return iCheck;
		}

		#endregion
	}
}
