using System;
using System.Text;
using System.ComponentModel;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using SchemaElement = mibeDex.telneLio.ObjectType;
using SchemaOptions = mibeDex.SchemaCompare.mibeDexSchemaOptions;
using ScriptDirection = mibeDex.SchemaCompare.SyncDirection;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Defines a pair of the views.
	/// </summary>
	public class ViewPair : EntityPairBase, IComparable, IExtendedPropertyPair
	{
		#region Internal Variables
		private View _leftEntity;
		private View _rightEntity;
		private EntityPairCollection _indexPairs;
		private EntityPairCollection _triggerPairs;
		private EntityPairCollection _schemaBoundPairs;
		private EntityPairCollection _permissionPairs;
        private EntityPairCollection _extendedPropertyPairs;
		#endregion

		#region Private Functions

		/// <summary>
		/// Check whether encrypted trigger should be compared.
		/// Some database objects, such as stored procedures, views, or triggers, that were created with the WITH ENCRYPTION option 
		/// cannot be examined by a comparison tool.
		/// In mibeDex these objects may be included in comparison process if one explicitly clicks 
		/// the "Compare encrypted database objects with the same definition 
		/// length (valid only if all encrypted objects have the same definition length)" check box (Compare Options tab).
		/// </summary>
		/// <param name="trigger">Trigger object being considered for comparison.</param>
		/// <param name="compareOptions">Options that affect comparison. 
		/// For details see ISchemaParent.AddComparableObjects method.
		/// Only option 
		/// CompareEncryptedByLength (0x80000000) 
		/// is considered by this function.
		/// </param>
		/// <returns>Returns true if trigger should be compared.</returns>
		private bool CreatePair(Trigger trigger, long compareOptions)
		{
			bool createPair = true;
			// An encrypted trigger is paired only when the CompareEncryptedByLength bit is set in
			// compareOptions. Otherwise its definition cannot be compared, so it is left out.
			if(trigger.IsEncrypted && ((compareOptions & (long)SchemaOptions.CompareEncryptedByLength) == 0))
			{
				// We do not need encrypted trigger
				createPair = false;
			}
			return createPair;
		}

		#endregion

		#region Internal Functions

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal void InitComparableObjects(long compareObjects, long compareOptions)
		{
			try
			{
				// The fields are read once into locals. Every null check and collection access
				// below then works on the same pair of views.
				View leftEntity = _leftEntity;
				View rightEntity = _rightEntity;

				if((compareObjects & (long)SchemaElement.IndexType) != 0)
				{
					// Init indexes
					InitDependantObjects(leftEntity == null ? 
						(EntityCollection)null 
						: 
						leftEntity.Indexes
						, 
						rightEntity == null ? 
						(EntityCollection)null 
						: 
						rightEntity.Indexes
						, 
						_indexPairs);

					// Adjust file group mapping
					if(_indexPairs != null)
					{
						// Index pairs can be one-sided, so the mapping may receive null for the
						// absent side. The cast of a null LeftEntity or RightEntity still
						// succeeds.
						foreach (EntityPair pair in _indexPairs)
						{
							SchemaParent.FileGroupMappingSchema.AddMapping((Index)pair.LeftEntity, (Index)pair.RightEntity);
						}
					}
				}

				// Trigger pairing takes compareOptions because encrypted triggers may be filtered
				// out. Index pairing has no such filter.
				if((compareObjects & (long)SchemaElement.TriggerType) != 0)
				{
					// Init triggers
					InitTriggers(leftEntity == null ? 
                        (TriggerCollection)null 
						: 
						leftEntity.Triggers
						, 
						rightEntity == null ? 
                        (TriggerCollection)null 
						: 
						rightEntity.Triggers
						, 
						_triggerPairs, compareOptions);
				}

				// Schema-bound references are paired on every call, whatever bits compareObjects
				// carries.
				InitSchemaBound();

                // Extended properties of the view's indexes and triggers are gathered here even
                // when IndexType or TriggerType is not set.
                if((compareObjects & (long)SchemaElement.ExtendedPropertyType) != 0)
                {
                    // Init extended properties
                    InitExtendedProperties();
                }
			}
			catch(Exception exc)
			{
				// Any failure while pairing is rethrown under one message id, with the first
				// exception kept as the inner one.
				SchemaDataException e = new SchemaDataException("errSCViewPairInit", exc);
				throw e;
			}
		}

		/// <summary>
		/// Creates collection of pairs of dependant objects.
		/// </summary>
		/// <param name="ColObjects1">Collection of left objects.</param>
		/// <param name="ColObjects2">Collection of right objects.</param>
		/// <param name="entityPairs">[OUT] Collection of pairs.</param>
		private void InitDependantObjects(EntityCollection ColObjects1, EntityCollection ColObjects2, EntityPairCollection entityPairs)
		{
			// With no collection on either side, no pairs are added and entityPairs is left
			// untouched.
			if(ColObjects1 == null && ColObjects2 == null)
			{
				return;
			}

			EntityPair pair;
			if(ColObjects1 != null)
			{
				// If collection one exists, we need to pick all objects in collection two
				foreach(Entity entity1 in ColObjects1)
				{
					if(ColObjects2 == null)
					{
						pair = new EntityPair(entity1, null);
					}
					else
					{
						// If GetItem finds no match, entity2 is null and the pair records an
						// object that exists on the left only.
						Entity entity2 = ColObjects2.GetItem(entity1);
						pair = new EntityPair(entity1, entity2);
					}
					pair.SchemaParent = SchemaParent;
					entityPairs.Add(pair);
				}
			}
			if(ColObjects2 != null)
			{
				foreach(Entity entity2 in ColObjects2)
				{
					if(ColObjects1 == null)
					{
						pair = new EntityPair(null, entity2);
						pair.SchemaParent = SchemaParent;
						entityPairs.Add(pair);
						continue;
					}
					// Right objects that have a left match were already paired in the first loop.
					// Only right-only objects are added here, so no object appears in two pairs.
					if(!ColObjects1.Contains(entity2))
					{
						pair = new EntityPair(null, entity2);
						pair.SchemaParent = SchemaParent;
						entityPairs.Add(pair);
					}
				}
			}
		}

		/// <summary>
		/// This works like InitDependantObjects, but matches by owner and name and can drop
		/// encrypted triggers on either side.
		/// </summary>
		private void InitTriggers(TriggerCollection ColObjects1, TriggerCollection ColObjects2, EntityPairCollection entityPairs, long compareOptions)
		{
			if(ColObjects1 == null && ColObjects2 == null)
			{
				return;
			}

			EntityPair pair;
			if(ColObjects1 != null)
			{
				// If collection one exists, we need to pick all objects in collection two
				foreach (Trigger entity1 in ColObjects1)
				{
					// A left trigger that is filtered out gets no pair. Its right namesake also
					// gets none, because the second loop finds the name in ColObjects1 and skips
					// it.
					if(!CreatePair(entity1, compareOptions))
					{
						continue;
					}

					Trigger entity2;
					if(ColObjects2 == null)
					{
						entity2 = null;
					}
					else
					{
						// Owner or name may not be applicable for DML trigger
						entity2 = ColObjects2.GetItem(entity1.Owner, entity1.Name);
					}

					// If the right match is an encrypted trigger that is filtered out, neither
					// side is paired. The second loop skips that right trigger through CreatePair
					// as well.
					if(entity2 == null || (entity2 != null && CreatePair(entity2, compareOptions)))
					{
						// Differences are possible only if we create pair
						pair = new EntityPair(entity1, entity2);
						pair.SchemaParent = SchemaParent;
						entityPairs.Add(pair);
					}
				}
			}
			if(ColObjects2 != null)
			{
				foreach(Trigger entity2 in ColObjects2)
				{
					// Encrypted right triggers that are filtered out are never paired, even when
					// they have no counterpart on the left.
					if(!CreatePair(entity2, compareOptions))
					{
						continue;
					}

					if(ColObjects1 == null)
					{
						pair = new EntityPair(null, entity2);
						pair.SchemaParent = SchemaParent;
						entityPairs.Add(pair);
						continue;
					}
					// Check pair of object that has relation "not exist in left database" does not already exist.
					// We use Owner and name to check this, because DML references may
					// have different owner.
					if(!ColObjects1.Contains(entity2.Owner, entity2.Name))
					{
						pair = new EntityPair(null, entity2);
						pair.SchemaParent = SchemaParent;
						entityPairs.Add(pair);
					}
				}
			}
		}

		/// <summary>
		/// Each referenced DBObject is wrapped in a new SchemaBound, so a pair holds wrappers and
		/// not the collection items themselves.
		/// </summary>
		private void InitSchemaBound()
		{
			EntityPair pair;
			
			SchemaBound entity1;
			SchemaBound entity2;

			// DBObject does not expose coparison options for DBObjectCollection.GetItem function, 
			// so in this case together with items that
			// have the same type, but different case will be returned.
			// However, in the context of SCHEMABINDING clause this is not a problem,
			// because SQL Server does not give us a choice -
			// We can only reference an object using definition from database.

			DBObjectCollection ColObjects1 = null;
			DBObjectCollection ColObjects2 = null;

			if(_leftEntity != null)
			{
				ColObjects1 = _leftEntity.SchemaBoundObjects;
			}
			if(_rightEntity != null)
			{
				ColObjects2 = _rightEntity.SchemaBoundObjects;
			}

			if(ColObjects1 == null && ColObjects2 == null)
			{
				return;
			}

			if(ColObjects1 != null)
			{
				DBObject entity2Db;
				// If collection one exists, we need to pick all objects in collection two
				foreach(DBObject entity1Db in ColObjects1)
				{
					entity1 = new SchemaBound(entity1Db);
					entity2 = null;
					if(ColObjects2 == null)
					{
						pair = new EntityPair(entity1, entity2);
					}
					else
					{
						// Matching uses owner, name and SQL object type. Two objects with the same
						// name but different types stay in separate one-sided pairs.
						entity2Db = ColObjects2.GetItem(entity1Db.Owner, entity1Db.Name, entity1Db.SqlObjectType);
						if(entity2Db != null)
						{
							entity2 = new SchemaBound(entity2Db);
						}
						pair = new EntityPair(entity1, entity2);
					}
					pair.SchemaParent = SchemaParent;
					_schemaBoundPairs.Add(pair);
				}
			}
			if(ColObjects2 != null)
			{
				foreach(DBObject entity2Db in ColObjects2)
				{
					entity2 = new SchemaBound(entity2Db);
					if(ColObjects1 == null)
					{
						pair = new EntityPair(null, entity2);
						pair.SchemaParent = SchemaParent;
						_schemaBoundPairs.Add(pair);
						continue;
					}
					// Check pair of object that has relation "not exist in left database" does not already exist.
					// We use owner, name and object type to check this.
					if(!ColObjects1.Contains(entity2Db.Owner, entity2Db.Name, entity2Db.SqlObjectType))
					{
						pair = new EntityPair(null, entity2);
						pair.SchemaParent = SchemaParent;
						_schemaBoundPairs.Add(pair);
					}
				}
			}
		}

        /// <summary>
        /// Extended properties are collected from the view, its indexes and its triggers into one
        /// flat collection. Index and trigger properties are matched by the parent's name only.
        /// </summary>
        private void InitExtendedProperties()
        {

            // Init extended properties
            if(_leftEntity != null && _rightEntity == null)
            {
                // Creating view pair from left.
                // Create pair on left.

                // Init indexes' extended properties
                if(_leftEntity.Indexes != null)
                {
                    foreach(Index leftIndex in _leftEntity.Indexes)
                    {
                        InitDependantObjects(
                            leftIndex.ExtendedProperties
                            ,
                            null
                            ,
                            _extendedPropertyPairs);
                    }
                }

                // Init triggers' extended properties
                if(_leftEntity.Triggers != null)
                {
                    foreach(Trigger leftTrigger in _leftEntity.Triggers)
                    {
                        InitDependantObjects(
                            leftTrigger.ExtendedProperties
                            ,
                            null
                            ,
                            _extendedPropertyPairs);
                    }
                }

                InitDependantObjects(
                    _leftEntity.ExtendedProperties
                    ,
                    null
                    ,
                    _extendedPropertyPairs);

            }
            else if(_leftEntity == null && _rightEntity != null)
            {
                // Creating view pair from right.
                // Create pair on right.

                // Init indexes' extended properties
                if(_rightEntity.Indexes != null)
                {
                    foreach(Index rightIndex in _rightEntity.Indexes)
                    {
                        InitDependantObjects(
                            null
                            ,
                            rightIndex.ExtendedProperties
                            ,
                            _extendedPropertyPairs);
                    }
                }

                // Init triggers' extended properties
                if(_rightEntity.Triggers != null)
                {
                    foreach(Trigger rightTrigger in _rightEntity.Triggers)
                    {
                        InitDependantObjects(
                            null
                            ,
                            rightTrigger.ExtendedProperties
                            ,
                            _extendedPropertyPairs);
                    }
                }

                InitDependantObjects(
                    null
                    ,
                    _rightEntity.ExtendedProperties
                    ,
                    _extendedPropertyPairs);
            }
            else
            {
                // The view pair has left and right objects.

                // Init indexes' extended properties
                if(_leftEntity.Indexes != null && _rightEntity.Indexes != null)
                {
                    foreach(Index leftIndex in _leftEntity.Indexes)
                    {
                        // A left index without a right namesake gets left-only property pairs.
                        Index rightIndex = _rightEntity.Indexes.GetItem(leftIndex.Name);
                        if(rightIndex == null)
                        {
                            InitDependantObjects(
                                leftIndex.ExtendedProperties
                                ,
                                null
                                ,
                                _extendedPropertyPairs);
                        }
                        else
                        {
                            InitDependantObjects(
                                leftIndex.ExtendedProperties
                                ,
                                rightIndex.ExtendedProperties
                                ,
                                _extendedPropertyPairs);
                        }
                    }

                    // This pass handles only right indexes with no left namesake. Matched indexes
                    // were already covered in the loop above.
                    foreach(Index rightIndex in _rightEntity.Indexes)
                    {
                        Index leftIndex = _leftEntity.Indexes.GetItem(rightIndex.Name);
                        if(leftIndex == null)
                        {
                            InitDependantObjects(
                                null
                                ,
                                rightIndex.ExtendedProperties
                                ,
                                _extendedPropertyPairs);
                        }
                    }
                }
                else if(_leftEntity.Indexes != null)
                {
                    foreach(Index leftIndex in _leftEntity.Indexes)
                    {
                        InitDependantObjects(
                            leftIndex.ExtendedProperties
                            ,
                            null
                            ,
                            _extendedPropertyPairs);
                    }
                }
                else if(_rightEntity.Indexes != null)
                {
                    foreach(Index rightIndex in _rightEntity.Indexes)
                    {
                        InitDependantObjects(
                            null
                            ,
                            rightIndex.ExtendedProperties
                            ,
                            _extendedPropertyPairs);
                    }
                }

                // Init triggers' extended properties
                if(_leftEntity.Triggers != null && _rightEntity.Triggers != null)
                {
                    foreach(Trigger leftTrigger in _leftEntity.Triggers)
                    {
                        // Triggers are matched by name here, while InitTriggers matches them by
                        // owner and name.
                        Trigger rightTrigger = _rightEntity.Triggers.GetItem(leftTrigger.Name);
                        if(rightTrigger == null)
                        {
                            InitDependantObjects(
                                leftTrigger.ExtendedProperties
                                ,
                                null
                                ,
                                _extendedPropertyPairs);
                        }
                        else
                        {
                            InitDependantObjects(
                                leftTrigger.ExtendedProperties
                                ,
                                rightTrigger.ExtendedProperties
                                ,
                                _extendedPropertyPairs);
                        }
                    }

                    // Only right triggers with no left namesake are handled in this pass, which
                    // avoids duplicate property pairs.
                    foreach(Trigger rightTrigger in _rightEntity.Triggers)
                    {
                        Trigger leftTrigger = _leftEntity.Triggers.GetItem(rightTrigger.Name);
                        if(leftTrigger == null)
                        {
                            InitDependantObjects(
                                null
                                ,
                                rightTrigger.ExtendedProperties
                                ,
                                _extendedPropertyPairs);
                        }
                    }
                }
                else if(_leftEntity.Triggers != null)
                {
                    foreach(Trigger leftTrigger in _leftEntity.Triggers)
                    {
                        InitDependantObjects(
                            leftTrigger.ExtendedProperties
                            ,
                            null
                            ,
                            _extendedPropertyPairs);
                    }
                }
                else if(_rightEntity.Triggers != null)
                {
                    foreach(Trigger rightTrigger in _rightEntity.Triggers)
                    {
                        InitDependantObjects(
                            null
                            ,
                            rightTrigger.ExtendedProperties
                            ,
                            _extendedPropertyPairs);
                    }
                }

                // The view's own properties are paired last, after index and trigger properties.
                InitDependantObjects(
                    _leftEntity.ExtendedProperties
                    ,
                    _rightEntity.ExtendedProperties
                    ,
                    _extendedPropertyPairs);


            }
        }
		#endregion

		#region Construction

		/// <summary>
		/// Constructs new ViewPair object.
		/// </summary>
		/// <param name="leftView">
		/// View that comes from left database.
		/// </param>
		/// <param name="rightView">
		/// View that comes from right database.
		/// </param>
		public ViewPair(View leftView, View rightView)
			:base(ObjectType.View)
		{
			// The child pair collections are created empty here and filled only by
			// InitComparableObjects.
			_leftEntity = leftView;
			_rightEntity = rightView;
			_indexPairs = new EntityPairCollection();
			_triggerPairs = new EntityPairCollection();
			_schemaBoundPairs = new EntityPairCollection();
			// Permission pairs are never filled in this class, but the script methods still
			// iterate them.
			_permissionPairs = new EntityPairCollection();
			_extendedPropertyPairs = new EntityPairCollection();
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the view that comes from left database.
		/// </summary>
		public View LeftEntity
		{
			get{return _leftEntity;}
			set{_leftEntity = value;}
		}

		/// <summary>
		/// Gets or sets the view that comes from right database.
		/// </summary>
		public View RightEntity
		{
			get{return _rightEntity;}
			set{_rightEntity = value;}
		}

		/// <summary>
		/// Gets the collection of index pairs.
		/// </summary>
		public EntityPairCollection IndexPairs
		{
			get{return _indexPairs;}
		}

		/// <summary>
		/// Gets the collection of trigger pairs.
		/// </summary>
		public EntityPairCollection TriggerPairs
		{
			get{return _triggerPairs;}
		}

        /// <summary>
        /// Gets the collection of extended property pairs.
        /// </summary>
        public EntityPairCollection ExtendedPropertyPairs
        {
            get{return _extendedPropertyPairs;}
        }
		#endregion

		#region Internal Properties

		/// <summary>
		/// Gets the collection of SchemaBound pairs.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal EntityPairCollection SchemaBoundPairs
		{
			get{return _schemaBoundPairs;}
		}

		/// <summary>
		/// Gets the collection of permission pairs.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal EntityPairCollection PermissionPairs
		{
			get{return _permissionPairs;}
		}

		#endregion

		#region IEntityPair Members

		/// <summary>
		/// Gets the script to make database under "left" side the same  as the database under "right" side.
		/// </summary>
		/// <returns>
		/// Returns string that contains single batch SQL script.
		/// </returns>
		public override string GetLeftAsRightScript()
		{
			// The script keeps a fixed order. Dependants are dropped first: properties, then
			// permissions, indexes and triggers. The view itself is dropped and added next.
			// Dependants are then added in reverse order. Reordering can make a drop fail on the
			// view or an add fail on a missing view.
			StringBuilder scriptText = new StringBuilder();

			// Equal pairs produce an empty string, without even the description header.
			if(this.ObjectRelation == ObjectRelation.Equal)
			{
				// No synchronization is required
				return string.Empty;
			}

			if(schemaParent != null)
			{
				scriptText.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, LeftEntity, RightEntity, (int)ScriptDirection.LeftToRight));
			}

			// The option and header block is written only when the DatabaseOptionSet bit is set.
			// The footer at the end uses the same condition, so the two stay balanced.
			if(schemaParent != null && ((schemaParent.SchemaOptions & (long)SchemaOptions.DatabaseOptionSet) != 0))
			{
				scriptText.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, (int)ScriptDirection.LeftToRight));
				scriptText.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, (int)ScriptDirection.LeftToRight));
			}

			EntityPairCollection permissionPairs = PermissionPairs;

            // Drop all extended property pairs
            if(_extendedPropertyPairs != null)
            {
                foreach(EntityPair pair in _extendedPropertyPairs)
                {
                    scriptText.Append(pair.LeftAsRightDrop);
                }
            }

			// Drop all permissions
			if(permissionPairs != null)
			{
				foreach(EntityPair pair in permissionPairs)
				{
					scriptText.Append(pair.LeftAsRightDrop);
				}
			}
			
			if(_indexPairs != null)
			{
				// Drop all not absent indexes
				foreach(EntityPair pair in _indexPairs)
				{
					scriptText.Append(pair.LeftAsRightDrop);
				}
			}

			if(_triggerPairs != null)
			{
				// Drop all not absent triggers
				foreach(EntityPair pair in _triggerPairs)
				{
					scriptText.Append(pair.LeftAsRightDrop);
				}
			}
			
			// The view's own drop and add come after all dependant drops and before all dependant
			// adds.
			scriptText.Append(LeftAsRightDrop);

			scriptText.Append(LeftAsRightAdd);
			
			if(_indexPairs != null)
			{
				// Add all absent indexes that exist in right
				foreach(EntityPair pair in _indexPairs)
				{
					scriptText.Append(pair.LeftAsRightAdd);
				}
			}

			if(_triggerPairs != null)
			{
				// Add all absent triggers that exist in right
				foreach(EntityPair pair in _triggerPairs)
				{
					scriptText.Append(pair.LeftAsRightAdd);
				}
			}

			// Add all permissions
			if(permissionPairs != null)
			{
				foreach(EntityPair pair in permissionPairs)
				{
					scriptText.Append(pair.LeftAsRightAdd);
				}
			}

            // Add all extended properties
            if(_extendedPropertyPairs != null)
            {
                foreach(EntityPair pair in _extendedPropertyPairs)
                {
                    scriptText.Append(pair.LeftAsRightAdd);
                }
            }

			// This footer must keep the same condition as the header block above.
			if(schemaParent != null && ((schemaParent.SchemaOptions & (long)SchemaOptions.DatabaseOptionSet) != 0))
			{
				scriptText.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, (int)ScriptDirection.LeftToRight) + mibeDexSyncSetting.SyncScriptVeryEnd());
			}
			return scriptText.ToString();
		}

		/// <summary>
		/// Gets the script to make database under "right" side the same  as the database under "left" side.
		/// </summary>
		/// <returns>
		/// Returns string that contains single batch SQL script.
		/// </returns>
		public override string GetRightAsLeftScript()
		{
			// This mirrors GetLeftAsRightScript with the direction reversed. Keep both step orders
			// identical.
			StringBuilder scriptText = new StringBuilder();

			if(this.ObjectRelation == ObjectRelation.Equal)
			{
				// No synchronization is required
				return string.Empty;
			}
			
			if(schemaParent != null)
			{
				scriptText.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, LeftEntity, RightEntity, (int)ScriptDirection.RightToLeft));
			}

			if(schemaParent != null && ((schemaParent.SchemaOptions & (long)SchemaOptions.DatabaseOptionSet) != 0))
			{
				scriptText.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, (int)ScriptDirection.RightToLeft));
				scriptText.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, (int)ScriptDirection.RightToLeft));
			}

			EntityPairCollection permissionPairs = PermissionPairs;

			// Drop all extended property pairs
			if(_extendedPropertyPairs != null)
			{
				foreach(EntityPair pair in _extendedPropertyPairs)
				{
					scriptText.Append(pair.RightAsLeftDrop);
				}
			}

			// Drop all permissions
			if(permissionPairs != null)
			{
				foreach(EntityPair pair in permissionPairs)
				{
					scriptText.Append(pair.RightAsLeftDrop);
				}
			}

			if(_indexPairs != null)
			{
				// Drop all not absent indexes
				foreach(EntityPair pair in _indexPairs)
				{
					scriptText.Append(pair.RightAsLeftDrop);
				}
			}

			if(_triggerPairs != null)
			{
				// Drop all not absent triggers
				foreach(EntityPair pair in _triggerPairs)
				{
					scriptText.Append(pair.RightAsLeftDrop);
				}
			}
		
			// The view's own drop and add sit between the dependant drops and the dependant adds.
			scriptText.Append(RightAsLeftDrop);

			scriptText.Append(RightAsLeftAdd);
			
			if(_indexPairs != null)
			{
				// Add all absent indexes
				foreach(EntityPair pair in _indexPairs)
				{
					scriptText.Append(pair.RightAsLeftAdd);
				}
			}

			if(_triggerPairs != null)
			{
				// Add all absent triggers
				foreach(EntityPair pair in _triggerPairs)
				{
					scriptText.Append(pair.RightAsLeftAdd);
				}
			}

			// Add all permissions
			if(permissionPairs != null)
			{
				foreach(EntityPair pair in permissionPairs)
				{
					scriptText.Append(pair.RightAsLeftAdd);
				}
			}

            // Add all extended properties
            if(_extendedPropertyPairs != null)
            {
                foreach(EntityPair pair in _extendedPropertyPairs)
                {
                    scriptText.Append(pair.RightAsLeftAdd);
                }
            }

			// The footer pairs with the header block above and uses the same condition.
			if(schemaParent != null && ((schemaParent.SchemaOptions & (long)SchemaOptions.DatabaseOptionSet) != 0))
			{
				scriptText.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, (int)ScriptDirection.RightToLeft) + mibeDexSyncSetting.SyncScriptVeryEnd());
			}
			return scriptText.ToString();
		}
	
		#endregion

		#region IComparable Members

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Equals(Object obj)
		{
			// Equality is defined through CompareTo, so it agrees with the sort order used by the
			// pair collections.
			return this.CompareTo(obj) == 0;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(Object obj)
		{
			try
			{
				// A null or non-ViewPair argument makes the cast or comparison throw. That is
				// caught and reported as 1, so such objects never compare equal.
				return CompareTo((ViewPair)obj);
			}
			catch(Exception)
			{
				return 1;
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(ViewPair cPair)
		{
			if(cPair == null)
			{
				return 1;
			}
			// Ordering is decided by both sides of each pair, so one-sided pairs sort by whichever
			// view is present.
			return EntityPairComparer<View>.Compare(_leftEntity, _rightEntity, cPair.LeftEntity, cPair.RightEntity);
		}


		/// <summary>
		/// Flags the pair not to be included in synchronization.
		/// </summary>
		/// <param name="excludeChildren">
		/// Indicator that controls whether children pairs should also be flagged not to be included.
		/// </param>
		public void Exclude(bool excludeChildren)
		{
			// Schema-bound and permission pairs are not flagged here, even when excludeChildren is
			// true.
			included = false;
			if(excludeChildren)
			{
				// Exclude indexes
				if(_indexPairs != null)
				{
					foreach(EntityPair pair in _indexPairs)
					{
						pair.IncludeInSynchronization = false;
					}
				}

				// Exclude triggers
				if(_triggerPairs != null)
				{
					foreach(EntityPair pair in _triggerPairs)
					{
						pair.IncludeInSynchronization = false;
					}
				}

                // Exclude extended properties
                if(_extendedPropertyPairs != null)
                {
                    foreach(EntityPair pair in _extendedPropertyPairs)
                    {
                        pair.IncludeInSynchronization = false;
                    }
                }
			}
		}
		#endregion

		#region Object overrides

		/// <summary>
		/// Returns a string that represents the entity pair.
		/// </summary>
		/// <returns>
		/// Returns friendly object name.
		/// </returns>
		public override string ToString()
		{
			return GetName(_leftEntity, _rightEntity);
		}
		#endregion
	}
}
