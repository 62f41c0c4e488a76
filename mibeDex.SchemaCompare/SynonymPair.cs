/*
 * Pairs a synonym from the left schema with its right counterpart and turns the pair into
 * synchronization text for either direction. Each script starts with a description from the schema
 * parent. Under the IncludeSetVariables option it then adds set-options and a header, followed by
 * the shared helper's body with the extended property and permission pairs, and then a footer.
 * Ordering and equality come from EntityPairComparer, which looks only at the first non-null
 * synonym of each pair.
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
	public class SynonymPair : EntityPairBase, System.IComparable, IExtendedPropertyPair
	{
		#region "Members"

		/// <summary>
		/// Synonym on the left side; null when only the right schema has it.
		/// </summary>
		private Synonym _leftEntity;
		private Synonym _rightEntity;

		/// <summary>
		/// Child pairs are created empty in the constructor and exposed through read-only
		/// properties, so the script methods always receive the same instances.
		/// </summary>
		private EntityPairCollection _permissionPairs;
		private EntityPairCollection _extendedPropertyPairs;

		#endregion

		#region "Construction"

		/// <exclude/>
		public SynonymPair(Synonym leftSynonym, Synonym rightSynonym)
            : base(ObjectType.Synonym)
		{
			_leftEntity = leftSynonym;
			_rightEntity = rightSynonym;
			_permissionPairs = new EntityPairCollection();
			_extendedPropertyPairs = new EntityPairCollection();
		}

		#endregion

		#region "Public Properties"

		/// <exclude/>
		public Synonym LeftEntity
		{
			get { return _leftEntity; }
			set { _leftEntity = value; }
		}

		/// <exclude/>
		public Synonym RightEntity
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

			// An equal pair returns an empty string before any text is appended.
			if (ObjectRelation == ObjectRelation.Equal)
			{
				return string.Empty;
			}

			if (schemaParent != null)
			{
				sb.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, _leftEntity, _rightEntity, (int)SyncScriptTransformType.LeftToRight));

				// The same option test guards the footer below, so the header and footer appear
				// together or not at all.
				if ((schemaParent.SchemaOptions & SyncSchemaOptions.IncludeSetVariables) != 0)
				{
					sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, (int)SyncScriptTransformType.LeftToRight));
					sb.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, (int)SyncScriptTransformType.LeftToRight));
				}
			}

			// The builder goes by ref, so the helper's body text lands between the header and the
			// footer.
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

			// Same steps as the left-as-right method, with the right-as-left drop and add text and
			// RightToLeft passed to every call.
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
			return (this.CompareTo(obj) == 0);
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(object obj)
		{
			try
			{
				// A non-SynonymPair argument makes the cast throw, and it is reported as 1, so
				// Equals returns false.
				return this.CompareTo((SynonymPair)obj);
			}
			catch (Exception)
			{
				return 1;
			}
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(SynonymPair cPair)
		{
			if (cPair == null)
				return 1;

			// Compares only the first non-null synonym of each pair: (S, null) against (S, T)
			// gives 0 because both reduce to S. Each pair needs at least one side set.
			return EntityPairComparer<Synonym>.Compare(_leftEntity, _rightEntity, cPair.LeftEntity, cPair.RightEntity);
		}

		/// <exclude/>
		public override string ToString()
		{
			// The display name is built by the base class from both sides.
			return GetName(_leftEntity, _rightEntity);
		}
	
		#endregion
	}
}
