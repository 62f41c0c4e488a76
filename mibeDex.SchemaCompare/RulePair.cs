/*
 * Pairs a rule from the left schema with one from the right, either of which may be null, and
 * produces synchronization script text for each direction. Each script wraps the base class's drop
 * and add text for its direction with description text. When the schema parent's batch-file option
 * is set, set-options, a header and a footer are added as well. The shared helper includes the
 * extended property pair scripts. Comparison and equality go through EntityPairComparer, which
 * compares only the first non-null rule of each pair.
 */
using System;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using LeftRightCompareType = mibeDex.SchemaCompare.SyncDirection;
using SchemaOptionType = mibeDex.SchemaCompare.mibeDexSchemaOptions;

namespace mibeDex.SchemaCompare
{
    /// <summary>
    /// Rule - column or table definition
    /// </summary>
    public class RulePair : EntityPairBase, IComparable, IExtendedPropertyPair
    {
        /// <summary>
        /// Rule on the left side; null when only the right schema has it.
        /// </summary>
        private Rule _leftEntity;
        private Rule _rightEntity;
        /// <summary>
        /// Extended property child pairs are created empty and exposed read-only, so other code
        /// fills and flags them through the property.
        /// </summary>
        private EntityPairCollection _extendedPropertyPairs;

        public RulePair(Rule leftRule, Rule rightRule)
            : base(ObjectType.Rule)
        {
            _leftEntity = leftRule;
            _rightEntity = rightRule;
            _extendedPropertyPairs = new EntityPairCollection();
        }

        #region Properties

        public Rule LeftEntity
        {
            get { return _leftEntity; }
            set { _leftEntity = value; }
        }

        public Rule RightEntity
        {
            get { return _rightEntity; }
            set { _rightEntity = value; }
        }

        public EntityPairCollection ExtendedPropertyPairs
        {
            get { return _extendedPropertyPairs; }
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
            // An equal pair returns an empty string before any text is built, including the
            // description.
            if (ObjectRelation == ObjectRelation.Equal) return string.Empty;
            if (schemaParent != null)
            {
                syncScript.Append(mibeDexSyncSetting.SyncObjectScriptDescription(this.schemaParent, _leftEntity, _rightEntity, LeftRightCompareType.LeftAsRight));
                // The batch-file option gates the set-options and header here and the footer
                // below, so both halves of the wrapper appear together or not at all.
                if ((this.schemaParent.SchemaOptions & SchemaOptionType.GenerateBatchFile) != 0)
                {
                    syncScript.Append(mibeDexSyncSetting.SyncSetOptions(this.schemaParent, LeftRightCompareType.LeftAsRight));
                    syncScript.Append(mibeDexSyncSetting.SyncScriptHeader(this.schemaParent, LeftRightCompareType.LeftAsRight));
                }
            }

            // Only extended property pairs are passed with the builder, so no permission pairs are
            // included in rule scripts.
            mibeDexCollectionHelper.GetObjectSyncScript(ref syncScript, LeftAsRightDrop, LeftAsRightAdd, this._extendedPropertyPairs, LeftRightCompareType.LeftAsRight);

            if (schemaParent != null && (this.schemaParent.SchemaOptions & SchemaOptionType.GenerateBatchFile) != 0)
            {
                syncScript.Append(mibeDexSyncSetting.SyncScriptFooter(this.schemaParent, LeftRightCompareType.LeftAsRight) + mibeDexSyncSetting.SyncScriptVeryEnd());
            }
            return syncScript.ToString();
        }

        public override string GetRightAsLeftScript()
        {
            System.Text.StringBuilder syncScript = new System.Text.StringBuilder();
            // Same steps as the left-as-right method, with the right-as-left drop and add text and
            // RightAsLeft passed to every call.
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
            mibeDexCollectionHelper.GetObjectSyncScript(ref syncScript, RightAsLeftDrop, RightAsLeftAdd, this._extendedPropertyPairs, LeftRightCompareType.RightAsLeft);
            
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
            // Because Equals is CompareTo == 0, two pairs are equal when their first present rules
            // compare equal, even if one pair is left-only and the other right-only.
            return (this.CompareTo(obj) == 0);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public int CompareTo(object obj)
        {
            // An argument that is not a RulePair makes the cast throw; the exception is caught and
            // reported as 1, so Equals returns false.
            try
            {
                return this.CompareTo((RulePair)obj);
            }
            catch (Exception)
            {
                return 1;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public int CompareTo(RulePair cPair)
        {
            if (cPair == null) return 1;

            // Only the first non-null rule of each pair is compared. For example, (R, null) and
            // (null, R) both reduce to R and compare 0, and (R, S) against (R, T) also compares 0
            // because the right sides are never reached. Each pair needs at least one side set,
            // since the first non-null rule is dereferenced.
            return EntityPairComparer<Rule>.Compare(_leftEntity, _rightEntity, cPair.LeftEntity, cPair.RightEntity);
        }


        #endregion

        public override string ToString()
        {
            // The display name comes from the base class's GetName applied to both sides.
            return GetName(_leftEntity, _rightEntity);
        }

    }


}
