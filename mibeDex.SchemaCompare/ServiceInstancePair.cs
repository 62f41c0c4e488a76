/*
 * Pairs a service from the left schema with the one on the right and builds the child pairs a
 * service owns, namely its mapped contracts and its queue. The constructor leaves these child
 * collections empty, so InitComparableObjects has to run before they hold anything, and it gives
 * every child pair this pair's schema parent. The script methods wrap the base drop and add text
 * with description text. Under the batch-file option they also add set-options, a header and a
 * footer, and they pass the extended property and permission pairs to the shared helper. CompareTo
 * ranks pairs by which sides are present and then by the services, and Equals is CompareTo == 0.
 */
using System;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using LeftRightCompareType = mibeDex.SchemaCompare.SyncDirection;
using SchemaOptionType = mibeDex.SchemaCompare.mibeDexSchemaOptions;

namespace mibeDex.SchemaCompare
{
    /// <summary>
    /// Service before and after instance
    /// </summary>
    public class ServiceInstancePair : EntityPairBase, IComparable, IExtendedPropertyPair
    {
        private ServiceInstance _leftEntity;
        private ServiceInstance _rightEntity;

        /// <summary>
        /// Contract pairs, filled by InitDependantObjects from the two services' contract
        /// collections.
        /// </summary>
        private ServiceContractPairCollection _contractsMappedService;
        /// <summary>
        /// Queue pairs, which end up empty, as a single pair, or as two one-sided pairs when the
        /// two queues differ.
        /// </summary>
        private ServiceQueuePairCollection _queueService;

        private EntityPairCollection _permissionPairs;
        private EntityPairCollection _extendedPropertyPairs;

        internal void InitComparableObjects(long CompareObjects, long CompareOptions)
        {
            // Either service may be null, and a null side is treated as having no contracts and no
            // queue.
            ServiceInstance s1 = _leftEntity;
            ServiceInstance s2 = _rightEntity;

            //mapped contract
            InitDependantObjects((s1 == null) ? (null) : (s1.Contracts),
                                     (s2 == null) ? (null) : (s2.Contracts),
                                     _contractsMappedService);

            // compare two queues
            if (s1 != null && s2 != null)
            {
                // Covers every mix of present and missing queues: equal queues form one pair, and
                // different queues form a drop pair and a create pair.
                if (s1.Queue != null && s2.Queue != null)
                {
                    // Equals decides whether the queues share one pair; when it is false, (left,
                    // null) is added first and (null, right) second.
                    if(s1.Queue.Equals(s2.Queue))
                    {
                        _queueService.Add(new ServiceQueuePair(s1.Queue, s2.Queue));
                        // Index 0 addresses the pair just added only because the queue collection
                        // is empty on entry, so this method must run only once per service pair.
                        _queueService[0].SchemaParent = this.SchemaParent;
                    }
                    else // left queue drop then right queue create
                    {
                        _queueService.Add(new ServiceQueuePair(s1.Queue, null));
                        _queueService[0].SchemaParent = this.SchemaParent;

                        _queueService.Add(new ServiceQueuePair(null, s2.Queue));
                        // Setting both index 0 and index 1 covers both added pairs whatever order
                        // the collection keeps them in.
                        _queueService[1].SchemaParent = this.SchemaParent;
                    }
                }
                else if(s1.Queue != null)
                {
                    _queueService.Add(new ServiceQueuePair(s1.Queue, null));
                    _queueService[0].SchemaParent = this.SchemaParent;
                }
                else if(s2.Queue != null)
                {
                    _queueService.Add(new ServiceQueuePair(null, s2.Queue));
                    _queueService[0].SchemaParent = this.SchemaParent;
                }
            }
            else if(s1 != null)
            {
                if(s1.Queue != null)
                {
                    _queueService.Add(new ServiceQueuePair(s1.Queue, null));
                    _queueService[0].SchemaParent = this.SchemaParent;
                }
            }
            else if( s2 != null && (s2.Queue !=null) )
            {
                _queueService.Add(new ServiceQueuePair(null, s2.Queue));
                _queueService[0].SchemaParent = this.SchemaParent;
            }
        }

        /// <summary>
        /// Builds contract pairs into entityPairs from the two sides' collections. For example,
        /// left {A, B} and right {B, C} give (A, right's match for A) and (B, B) in the first loop,
        /// then (null, C) in the second because the left collection does not contain C.
        /// </summary>
        private void InitDependantObjects(ServiceContractCollection ColObjects1,
                                   ServiceContractCollection ColObjects2,
                                   ServiceContractPairCollection entityPairs)
        {
            // Both services lacking contract collections leaves entityPairs unchanged.
            if (ColObjects1 == null && ColObjects2 == null) return;

            ServiceContractPair ePair;

            // pair the left ones with their right counterparts
            if (ColObjects1 != null)
            {
                ServiceContract c2;
                
                foreach (ServiceContract c1 in ColObjects1)
                {
                    if (ColObjects2 == null)
                    {
                        ePair = new ServiceContractPair(c1, null);
                    }
                    else
                    {
                        // The right counterpart is found by owner and name, and the pair is built
                        // with whatever the lookup returns.
                        c2 = ColObjects2.GetItem(c1.Owner, c1.Name);
                        ePair = new ServiceContractPair(c1, c2);
                    }

                    // Each child pair gets this pair's schema parent, so its scripts read the same
                    // settings.
                    ePair.SchemaParent = this.SchemaParent;

                    entityPairs.Add(ePair);
                }
            }

            // mark the new ones
            if (ColObjects2 != null)
            {
                // This second pass adds only right-side contracts; a contract that the left
                // collection already contains was paired in the first loop and is skipped.
                foreach (ServiceContract c2 in ColObjects2)
                {
                    // if left empty then all new
                    if (ColObjects1 == null)
                    {
                        ePair = new ServiceContractPair(null, c2);
                        ePair.SchemaParent = this.SchemaParent;
                        entityPairs.Add(ePair);
                    }
                    else if (!ColObjects1.Contains(c2))
                    {
                        ePair = new ServiceContractPair(null, c2);
                        ePair.SchemaParent = this.SchemaParent;
                        entityPairs.Add(ePair);
                    }
                }
            }
        }


        public ServiceInstancePair(ServiceInstance leftService, ServiceInstance rightService) : base(ObjectType.ServiceInstance)
        {
            _leftEntity = leftService;
            _rightEntity = rightService;

            // Child collections start empty and are filled only by InitComparableObjects.
            _contractsMappedService = new ServiceContractPairCollection();
            _queueService = new ServiceQueuePairCollection();

            _permissionPairs = new EntityPairCollection();
            _extendedPropertyPairs = new EntityPairCollection();
        }


        #region Properties

        public ServiceInstance LeftEntity
        {
            get { return _leftEntity; }
            set { _leftEntity = value; }
        }

        public ServiceInstance RightEntity
        {
            get { return _rightEntity; }
            set { _rightEntity = value; }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal EntityPairCollection PermissionPairs
        {
            get { return _permissionPairs; }
        }

        public EntityPairCollection ExtendedPropertyPairs
        {
            get { return _extendedPropertyPairs; }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal ServiceQueuePairCollection ServiceQueuePairs
        {
            get { return _queueService; }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        internal ServiceContractPairCollection ServiceContractMappingPairs
        {
            get { return _contractsMappedService; }
        }

        #endregion

        //*******************************************************************************
        //
        //	Generate Diff Sql text for the left as right, or vice versa
        //
        //*******************************************************************************
        #region Diff Script
        public override string GetLeftAsRightScript()
        {
            System.Text.StringBuilder syncScript = new System.Text.StringBuilder();
            // An equal pair returns an empty string before the description or any other text is
            // built.
            if (ObjectRelation == ObjectRelation.Equal) return string.Empty;
            if (schemaParent != null)
            {
                syncScript.Append(mibeDexSyncSetting.SyncObjectScriptDescription(this.schemaParent, _leftEntity, _rightEntity, LeftRightCompareType.LeftAsRight));
                // The batch-file option gates the set-options and header here and the footer after
                // the body.
                if ((this.schemaParent.SchemaOptions & SchemaOptionType.GenerateBatchFile) != 0)
                {
                    syncScript.Append(mibeDexSyncSetting.SyncSetOptions(this.schemaParent, LeftRightCompareType.LeftAsRight));
                    syncScript.Append(mibeDexSyncSetting.SyncScriptHeader(this.schemaParent, LeftRightCompareType.LeftAsRight));
                }
            }

            // Extended property and permission pairs go to the helper; the contract and queue
            // pairs are not passed in this call.
            mibeDexCollectionHelper.GetObjectSyncScript(ref syncScript, LeftAsRightDrop, LeftAsRightAdd, this._extendedPropertyPairs, this._permissionPairs, LeftRightCompareType.LeftAsRight);

            if (schemaParent != null && (this.schemaParent.SchemaOptions & SchemaOptionType.GenerateBatchFile) != 0)
            {
                syncScript.Append(mibeDexSyncSetting.SyncScriptFooter(this.schemaParent, LeftRightCompareType.LeftAsRight) + mibeDexSyncSetting.SyncScriptVeryEnd());
            }
            return syncScript.ToString();
        }

        public override string GetRightAsLeftScript()
        {
            System.Text.StringBuilder syncScript = new System.Text.StringBuilder();
            // Same steps as the left-as-right method, using the right-as-left drop and add text
            // and RightAsLeft everywhere.
            if (ObjectRelation == ObjectRelation.Equal) return string.Empty;

            if (schemaParent != null)
            {
                syncScript.Append(mibeDexSyncSetting.SyncObjectScriptDescription(this.schemaParent, _leftEntity, _rightEntity, LeftRightCompareType.RightAsLeft));

                if ((this.schemaParent.SchemaOptions & SchemaOptionType.GenerateBatchFile) != 0)
                {
                    syncScript.Append(mibeDexSyncSetting.SyncSetOptions(this.schemaParent, LeftRightCompareType.RightAsLeft));
                    syncScript.Append(mibeDexSyncSetting.SyncScriptHeader(this.schemaParent, LeftRightCompareType.RightAsLeft));
                }
            }
            mibeDexCollectionHelper.GetObjectSyncScript(ref syncScript, RightAsLeftDrop, RightAsLeftAdd, this._extendedPropertyPairs, this._permissionPairs, LeftRightCompareType.RightAsLeft);
            
            if (schemaParent != null && (this.schemaParent.SchemaOptions & SchemaOptionType.GenerateBatchFile) != 0)
            {
                syncScript.Append(mibeDexSyncSetting.SyncScriptFooter(this.schemaParent, LeftRightCompareType.RightAsLeft) + mibeDexSyncSetting.SyncScriptVeryEnd());
            }
            return syncScript.ToString();

        }

        #endregion

        //--------------------------------------------
        //
        // IComparable & overrides
        //
        //-------------------------------------------
        #region Comparable and Equals

        /// <summary>
        /// Equals is true if not greater than. 0 means equal 1 means greater than.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public override bool Equals(object obj)
        {
            // Equality follows CompareTo, so it depends on which sides are present and on the
            // services themselves, not on identity.
            return (this.CompareTo(obj) == 0);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public int CompareTo(object obj)
        {
            try
            {
                // A failed cast or any other exception is reported as 1, so Equals returns false.
                return this.CompareTo((ServiceInstancePair)obj);
            }
            catch (Exception)
            {
                return 1;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public int CompareTo(ServiceInstancePair cPair)
        {
            if (cPair == null) return 1;

            // Presence comes first: a pair missing a side sorts before one that has it, with the
            // left side checked before the right. For example, (S, null) against (S, T) returns -1
            // at the right-side check.
            if (_leftEntity != null && cPair.LeftEntity == null)
                return 1;
            if (_leftEntity == null && cPair.LeftEntity != null)
                return -1;
            if (_rightEntity != null && cPair.RightEntity == null)
                return 1;
            if (_rightEntity == null && cPair.RightEntity != null)
                return -1;


            // With matching presence the left services decide and the right ones break ties; when
            // both left sides are null, cmp starts at 0 and the right services alone decide.
            int cmp = ((_leftEntity == null) ? 0 : _leftEntity.CompareTo(cPair.LeftEntity));
            if (cmp == 0 && _rightEntity != null)
                cmp = _rightEntity.CompareTo(cPair.RightEntity);

            return cmp;
        }
        #endregion
    }
}
