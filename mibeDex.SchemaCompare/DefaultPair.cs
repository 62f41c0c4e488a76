using System;
using System.Text;
using System.ComponentModel;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using Options = mibeDex.SchemaCompare.mibeDexSchemaOptions;

namespace mibeDex.SchemaCompare
{
    /// <summary>
    /// Stores a pair of default in two schema bundles, provides methods to get scripts and AsLeft scripts
    /// </summary>
    public class DefaultPair : EntityPairBase, IComparable, IExtendedPropertyPair
    {
        private Default _leftEntity;
        /// <summary>
        /// Default at the left schema
        /// </summary>
        public Default LeftEntity
        {
            get { return _leftEntity; } 
            set { _leftEntity = value; }
        }
        
        private Default _rightEntity;
        /// <summary>
        /// Default at the right schema
        /// </summary>
        public Default RightEntity
        {
            get { return _rightEntity; }
            set { _rightEntity = value; }
        }
        
        /// <summary>
        /// Set only in the constructor and never replaced, so callers fill this collection in place
        /// rather than assigning a new one.
        /// </summary>
        private EntityPairCollection _extendedPropertyPairs;
        /// <summary>
        /// Pair collection of extended properties applied on current pair
        /// </summary>
        public EntityPairCollection ExtendedPropertyPairs
        {
            get { return _extendedPropertyPairs; }
        }

        /// <summary>
        /// DefaultPair constructor
        /// </summary>
        /// <param name="leftDefault">Default at left schema</param>
        /// <param name="rightDefault">Default at right schema</param>
        public DefaultPair(Default leftDefault, Default rightDefault)
            : base(ObjectType.Default)
        {
            _leftEntity = leftDefault;
            _rightEntity = rightDefault;
            // Created up front so the script methods can pass it on without a null check, even
            // when no extended properties are paired.
            _extendedPropertyPairs = new EntityPairCollection();
        }

        /// <summary>
        /// Gets script for pair from Left to Right
        /// </summary>
        public override string GetLeftAsRightScript()
        {
            StringBuilder sb = new StringBuilder();
            // Equal pairs give an empty script, with no description, header or footer, so callers
            // can skip them.
            if (ObjectRelation == ObjectRelation.Equal) { return string.Empty; }
            // Without a parent schema there are no options to read, so only the drop/add body is
            // produced.
            if (schemaParent != null)
            {
                sb.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, _leftEntity, _rightEntity, 1));
                // The batch header and footer are only written when the GenerateBatchScript bit is
                // set in the parent's options. Both checks must read the same bit so headers and
                // footers always come as a pair.
                if ((schemaParent.SchemaOptions & (long)Options.GenerateBatchScript) != 0)
                {
                    sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, 1));
                    sb.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, 1));
                }
            }
            // The final argument 1 picks the left-to-right direction. It must match the 1 passed
            // to the description, options, header and footer calls.
            mibeDexCollectionHelper.GetObjectSyncScript(ref sb, LeftAsRightDrop, LeftAsRightAdd, _extendedPropertyPairs, 1);
            if (schemaParent != null)
            {
                if ((schemaParent.SchemaOptions & (long)Options.GenerateBatchScript) != 0)
                {
                    // The footer is followed by the end-of-script text, and only inside the batch
                    // branch.
                    sb.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, 1) + mibeDexSyncSetting.SyncScriptVeryEnd());
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Gets script for pair from Right to Left
        /// </summary>
        public override string GetRightAsLeftScript()
        {
            StringBuilder sb = new StringBuilder();
            if (ObjectRelation == ObjectRelation.Equal) { return string.Empty; }
            if (schemaParent != null)
            {
                // Direction 2 mirrors the left-to-right method. The order of the entities stays
                // left then right, and only the direction flag changes.
                sb.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent, _leftEntity, _rightEntity, 2));
                if ((schemaParent.SchemaOptions & (long)Options.GenerateBatchScript) != 0)
                {
                    sb.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent, 2));
                    sb.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent, 2));
                }
            }
            // The right-to-left drop and add scripts are used here. The extended property pairs
            // are shared with the other direction.
            mibeDexCollectionHelper.GetObjectSyncScript(ref sb, RightAsLeftDrop, RightAsLeftAdd, _extendedPropertyPairs, 2);
            if (schemaParent != null)
            {
                if ((schemaParent.SchemaOptions & (long)Options.GenerateBatchScript) != 0)
                {
                    sb.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent, 2) + mibeDexSyncSetting.SyncScriptVeryEnd());
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Equality based on the pair comparison
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object obj) { return (CompareTo(obj) == 0); }

        /// <summary>
        /// IComparable Interface implementation
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(object obj)
        {
            // A failed cast, or any other exception from the comparison, gives 1 instead of
            // throwing. Non-DefaultPair objects therefore always sort after this one.
            try { return CompareTo((DefaultPair)obj); }
            catch (Exception) { return 1; }
        }

        /// <summary>
        /// Compares with another default pair
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(DefaultPair cPair)
        {
            // A null pair always sorts before this one.
            if (cPair == null) { return 1; }
            return EntityPairComparer<Default>.Compare(_leftEntity, _rightEntity, cPair.LeftEntity, cPair.RightEntity);
            
        }

        /// <summary>
        /// Gets name of the pair, maybe a Name or a Name pair like "NameLeft -> NameRight"
        /// </summary>
        public override string ToString()
        {
            // The name comes from both entities, so a pair with only one side present still has a
            // name.
            return GetName(_leftEntity, _rightEntity);
        }
    }
}
