/*
 * Pairs a remote service binding from the left schema with its counterpart on the right, and
 * either side is null when the binding exists on only one side. The two script methods each turn
 * the pair into synchronization text for one direction. They wrap the base class's drop and add
 * text for that direction with description, set-option, header and footer text drawn from the
 * schema parent's settings. They also hand the pair's extended property and permission child pairs
 * to a shared helper. Equality and ordering both go through CompareTo, which ranks pairs by which
 * sides are present and then by the bindings themselves, so collections can search the pairs and
 * keep them in order.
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
	public class RemoteServiceBindingPair : EntityPairBase, System.IComparable, IExtendedPropertyPair
	{
		#region "Members"

		/// <summary>
		/// Binding on the left side; null when the binding exists only on the right.
		/// </summary>
		private RemoteServiceBinding _leftEntity;
        private RemoteServiceBinding _rightEntity;

		/// <summary>
		/// Child pairs for permissions and extended properties are created empty in the constructor
		/// and have no setter, so callers fill them through the properties and every script call
		/// sees the same instances.
		/// </summary>
		private EntityPairCollection _permissionPairs;
        private EntityPairCollection _extendedPropertyPairs;

		#endregion

		#region "Construction"

		/// <exclude/>
        public RemoteServiceBindingPair(RemoteServiceBinding leftBinding, RemoteServiceBinding rightBinding)
            : base(ObjectType.RemoteServiceBinding)
		{
			_leftEntity = leftBinding;
			_rightEntity = rightBinding;
			_permissionPairs = new EntityPairCollection();
            _extendedPropertyPairs = new EntityPairCollection();
		}

		#endregion

		#region "Public Properties"

		/// <exclude/>
        public RemoteServiceBinding LeftEntity
		{
			get { return _leftEntity; }
			set { _leftEntity = value; }
		}

		/// <exclude/>
        public RemoteServiceBinding RightEntity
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

			// An equal pair returns an empty string before anything is appended, so not even the
			// description header is emitted for it.
			if (ObjectRelation == ObjectRelation.Equal)
			{
				return string.Empty;
			}

			// Without a schema parent there are no settings to read, so the result is only the
			// body text produced by the helper.
			if (schemaParent != null)
			{
				sb.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, _leftEntity, _rightEntity, (int)SyncScriptTransformType.LeftToRight));

                // Set-options and header go before the body, and the footer below is guarded by
                // the same option test, so the wrapper appears whole or not at all.
                if ((schemaParent.SchemaOptions & SyncSchemaOptions.IncludeSetVariables) != 0)
                {
                    sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, (int)SyncScriptTransformType.LeftToRight));
                    sb.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, (int)SyncScriptTransformType.LeftToRight));
                }
            }

            // The builder is passed by ref so the helper appends the drop and add text for this
            // direction and the child pair scripts directly between the header and the footer.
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

			// Mirrors the left-as-right method step for step; only the drop and add text and the
			// direction value passed to each call differ.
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
			// Equality means CompareTo returns 0, so it follows the ordering rules rather than
			// reference identity.
			return (this.CompareTo(obj) == 0);
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(object obj)
		{
			// Any exception, including the invalid cast when obj is of another type, is reported
			// as 1, so Equals returns false instead of throwing.
			try
			{
                return this.CompareTo((RemoteServiceBindingPair)obj);
			}
			catch (Exception)
			{
				return 1;
			}
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(RemoteServiceBindingPair cPair)
		{
			int iCheck;

			// Presence is checked before content: a pair missing its left side sorts before one
			// that has it, and then the same holds for the right side. For example, (null, B)
			// against (A, null) returns -1 at the left check without comparing names.
			if (cPair == null)
				return 1;
			if (_leftEntity != null && cPair.LeftEntity == null)
				return 1;
			if (_leftEntity == null && cPair.LeftEntity != null)
				return -1;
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

			// Reached only when both pairs have the same sides present; the left bindings decide
			// first and the right ones break ties, and when both left sides are null the right
			// bindings alone decide.
			return iCheck;
		}

		#endregion
	}
}
