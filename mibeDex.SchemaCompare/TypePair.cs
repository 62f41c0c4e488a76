namespace mibeDex.SchemaCompare
{
	using System;
	using System.ComponentModel;
	using System.Text;
	using mibeDex.ObjectSchema;
	using mibeDex.telneLio;

	/// <summary>
	/// Used to pair user defined types together. Read-only.
	/// </summary>
	/// <remarks>
	/// Used to pair user defined types together. Produced by the <see cref='mibeDexSchemaCompare' /> objects.
	/// </remarks>
	public class TypePair : EntityPairBase, IComparable, IExtendedPropertyPair
	{
		UserDefinedType _leftEntity;
		UserDefinedType _rightEntity;
		EntityPairCollection _permissionPairs;
		EntityPairCollection _extendedPropertyPairs;

		/// <summary>
		/// Creates a new TypePair.
		/// </summary>
		/// <param name="leftType">The left user defined type.</param>
		/// <param name="rightType">The right user defined type.</param>
		public TypePair(UserDefinedType leftType, UserDefinedType rightType) 
			: base(ObjectType.Udt)
		{
			_leftEntity = leftType;
			_rightEntity = rightType;
			_permissionPairs = new EntityPairCollection();
			_extendedPropertyPairs = new EntityPairCollection();
		}

		/// <summary>
		/// The left user defined type.
		/// </summary>
		public UserDefinedType LeftEntity
		{
			get { return _leftEntity; }
			set { _leftEntity = value; }
		}

		/// <summary>
		/// The right user defined type.
		/// </summary>
		public UserDefinedType RightEntity
		{
			get { return _rightEntity; }
			set { _rightEntity = value; }
		}

		/// <summary>
		/// Permission pairs assigned to this user defined type. For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal EntityPairCollection PermissionPairs
		{
			get { return _permissionPairs; }
		}

		/// <summary>
		/// Extended property pairs assigned to this user defined type.
		/// </summary>
		public EntityPairCollection ExtendedPropertyPairs
		{
			get { return _extendedPropertyPairs; }
		}

		/// <summary>
		/// Gets the sql file that would synchronize the left user defined type to that of the right.
		/// </summary>
		/// <returns></returns>
		public override string GetLeftAsRightScript()
		{
			// Returns an empty string when the pair is equal, so no header or footer is written
			// for unchanged types.
			StringBuilder sb = new StringBuilder();

			if (this.ObjectRelation == ObjectRelation.Equal)
				return String.Empty;

			// Without a parent schema there is no description, header or footer, only the raw
			// object script.
			if (schemaParent != null)
			{
				sb.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, _leftEntity, _rightEntity, 1));
				// Options, header and footer are added only when the no-commands-out flag bit is
				// set. The footer check further down must test the same bit so the output is
				// balanced.
				if ((schemaParent.SchemaOptions & (long)mibeDexSchemaOptions.NoCommandsOut) != 0)
				{
					sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, 1));
					sb.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, 1));
				}
			}

			// Direction 1 writes the left-as-right drop and add text, then the extended property
			// and permission pairs.
			mibeDexCollectionHelper.GetObjectSyncScript(ref sb, this.LeftAsRightDrop, this.LeftAsRightAdd,
				_extendedPropertyPairs, _permissionPairs, 1);

			if (schemaParent != null)
				if ((schemaParent.SchemaOptions & (long)mibeDexSchemaOptions.NoCommandsOut) != 0)
					sb.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, 1) + mibeDexSyncSetting.SyncScriptVeryEnd());

			return sb.ToString();
		}

		/// <summary>
		/// Gets the sql file that would synchronize the right user defined type to that of the left.
		/// </summary>
		/// <returns></returns>
		public override string GetRightAsLeftScript()
		{
			StringBuilder sb = new StringBuilder();

			if (this.ObjectRelation == ObjectRelation.Equal)
				return String.Empty;

			if (schemaParent != null)
			{
				sb.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, _leftEntity, _rightEntity, 2));
				if ((schemaParent.SchemaOptions & (long)mibeDexSchemaOptions.NoCommandsOut) != 0)
				{
					sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, 2));
					sb.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, 2));
				}
			}

			// Direction 2 mirrors the method above, using the right-as-left scripts and direction
			// code 2.
			mibeDexCollectionHelper.GetObjectSyncScript(ref sb, this.RightAsLeftDrop, this.RightAsLeftAdd,
				_extendedPropertyPairs, _permissionPairs, 2);

			if (schemaParent != null)
				if ((schemaParent.SchemaOptions & (long)mibeDexSchemaOptions.NoCommandsOut) != 0)
					sb.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, 2) + mibeDexSyncSetting.SyncScriptVeryEnd());

			return sb.ToString();
		}

		#region Interface implementation IComparable

		/// <summary>
		/// This method should not be used unless absolutely needed. It is for internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Equals(object obj) { return CompareTo(obj) == 0; }

		/// <summary>
		/// This method should not be used unless absolutely needed. It is for internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(object obj)
		{
			// Any cast failure, such as a different type or null, is reported as greater than the
			// other object rather than thrown. This keeps sorting and binary search from failing.
			try { return CompareTo((TypePair)obj); }
			catch (Exception) { return 1; }
		}

		/// <summary>
		/// This method should not be used unless absolutely needed. It is for internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(TypePair cPair)
		{
			if (cPair == null)
				return 1;
			// The order is defined over both sides of the pair, so pairs with null sides can still
			// be compared.
			return EntityPairComparer<UserDefinedType>.Compare(_leftEntity, _rightEntity, cPair.LeftEntity, cPair.RightEntity);
		}


		#endregion


		#region Overrides
		/// <summary>
		/// Outputs the name of the left and right user defined type as a string.
		/// </summary>
		/// <returns></returns>
		public override string ToString() { return GetName(_leftEntity, _rightEntity); }
		#endregion

	}
}
