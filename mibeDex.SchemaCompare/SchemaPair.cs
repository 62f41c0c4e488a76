using System;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Summary description for SchemaPair.
	/// </summary>
	public class SchemaPair : EntityPairBase, IComparable, IExtendedPropertyPair 
	{
		#region Member Variables...
		/// <summary>
		/// Left and right schema of the pair; either may be null when the schema exists on one side
		/// only, and the script and compare methods pass both through as they are.
		/// </summary>
		private Schema _leftEntity;
		private Schema _rightEntity;

        /// <summary>
        /// Child pairs are created empty here and filled by other code; the script methods below
        /// hand them to the helper along with the pair's own drop and add scripts.
        /// </summary>
        private EntityPairCollection permissionPairs;
        private EntityPairCollection extendedPropertyPairs;
		#endregion 

		#region Constructors...
		public SchemaPair(Schema leftSchema, Schema rightSchema) : base(ObjectType.Schema)
		{
			_leftEntity  = leftSchema;
			_rightEntity = rightSchema;

            permissionPairs = new EntityPairCollection();
            extendedPropertyPairs = new EntityPairCollection();
		}
					
		#endregion
	
		#region Interface implementation...
		#region Public Properties...
		public Schema LeftEntity
		{
			get
			{
				return _leftEntity;
			}
			set
			{
				_leftEntity = value;
			}
		}

		public Schema RightEntity
		{
			get
			{
				return _rightEntity;
			}
			set
			{
				_rightEntity = value;
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal EntityPairCollection PermissionPairs
        {
            get
            {
                return this.permissionPairs;
            }
        }

        public EntityPairCollection ExtendedPropertyPairs
        {
            get
            {
                return this.extendedPropertyPairs;
            }
        }

		#endregion

		#region Public Methods...
		/// <summary>
		/// Builds the script that turns the left schema into the right one. Direction code 1 is
		/// passed to every helper call so header, body and footer all agree on the direction.
		/// </summary>
		public override string GetLeftAsRightScript()
		{
			// Stringbuilder for the result.
			StringBuilder sbLeftAsRightInsert = new StringBuilder();	

			// In a Equal object the 2 options return a string.empty.
			if (this.ObjectRelation == ObjectRelation.Equal)
				return string.Empty; 

			// Without a parent compare there are no options to read, so only the object body is
			// emitted, with no description, header or footer.
			if( schemaParent != null )
			{
				// Insert the Object description into the Script Result Stringbuilder.
				sbLeftAsRightInsert.Append(mibeDexSyncSetting.SyncObjectScriptDescription ( this.schemaParent, this._leftEntity, this._rightEntity, 1));

				// Check if we need to include Database Context Script
				if ((schemaParent.SchemaOptions & 67108864L) != 0L)	// Check this Option
				{
					// Insert the Database Script Header. 
					sbLeftAsRightInsert.Append(mibeDexSyncSetting.SyncSetOptions(this.schemaParent, 1 ));	// Put the STATE Changes if needed... etc...
					sbLeftAsRightInsert.Append(mibeDexSyncSetting.SyncScriptHeader( this.schemaParent, 1 ) );
				}
			}

			// Insert the Objects script into the result string.
            mibeDexCollectionHelper.GetObjectSyncScript(ref sbLeftAsRightInsert, LeftAsRightDrop, LeftAsRightAdd, this.extendedPropertyPairs, this.permissionPairs, 1);

			// Footer is gated by the same option bit as the header, so a header is never emitted
			// without its matching footer or the reverse.
			if( schemaParent != null )
			{
				if ((schemaParent.SchemaOptions & 67108864L) != 0L)	// Check this Option
				{
					// Insert the Database Script Footer. 
					sbLeftAsRightInsert.Append(mibeDexSyncSetting.SyncScriptFooter(this.schemaParent, 1) + mibeDexSyncSetting.SyncScriptVeryEnd());
				}
			}

			// Return the result.
			return sbLeftAsRightInsert.ToString();
		}
		
		/// <summary>
		/// Mirror of GetLeftAsRightScript with direction code 2 and the right-as-left drop and add
		/// scripts; keep the two in step when either changes.
		/// </summary>
		public override string GetRightAsLeftScript()
		{
			// Stringbuilder for the result.
			StringBuilder sbRightAsLeftInsert = new StringBuilder();	

			// In a Equal object the 2 options return a string.empty.
			if (this.ObjectRelation == ObjectRelation.Equal)
				return string.Empty; 

			if( schemaParent != null )
			{
				// Insert the Object description into the Script Result Stringbuilder.
				sbRightAsLeftInsert.Append(  mibeDexSyncSetting.SyncObjectScriptDescription ( this.schemaParent, this._leftEntity, this._rightEntity, 2));

				// Check if we need to include Database Context Script
				if ((schemaParent.SchemaOptions & 67108864L) != 0L)	// Check this Option
				{
					// Insert the Database Script Header. 
					sbRightAsLeftInsert.Append(mibeDexSyncSetting.SyncSetOptions(this.schemaParent, 2 ));	// Put the STATE Changes if needed... etc...
					sbRightAsLeftInsert.Append(mibeDexSyncSetting.SyncScriptHeader( this.schemaParent, 2 ));
				}
			}
			
			// Insert the Objects script into the result string.
            mibeDexCollectionHelper.GetObjectSyncScript(ref sbRightAsLeftInsert, RightAsLeftDrop, RightAsLeftAdd, this.extendedPropertyPairs, this.permissionPairs, 2);
			
			if( schemaParent != null )
			{
				if ((schemaParent.SchemaOptions & 67108864L) != 0L)	// Check this Option
				{
					// Insert the Database Script Footer. 
					sbRightAsLeftInsert.Append(mibeDexSyncSetting.SyncScriptFooter(this.schemaParent, 2) + mibeDexSyncSetting.SyncScriptVeryEnd());
				}
			}

			// Return the result.
			return sbRightAsLeftInsert.ToString();	
		}
		#endregion				
		#endregion

        #region Interface Implementations
        #region IComparable Members
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object obj)
        {
            // Equality is defined by CompareTo, so two pairs holding the same left and right
            // schemas count as equal even when they are separate instances.
            return (this.CompareTo(obj) == 0);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(object obj)
        {
            // Any object that is not a SchemaPair makes the cast throw, and the catch turns that
            // into 1, so foreign objects always sort after this pair.
            try
            {
                return this.CompareTo((SchemaPair)obj);
            }
            catch (Exception)
            {
                return 1; // Could not convert message so returning that 1 (this) is GREATER.
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(SchemaPair cPair)
        {
            // A null pair sorts before this one, in line with the usual IComparable rule.
            if (cPair == null)
                return 1;

            return EntityPairComparer<Schema>.Compare(this._leftEntity, this._rightEntity, cPair.LeftEntity, cPair.RightEntity);
        }
        #endregion
        #endregion
        /// <summary>
		/// Generates a string usable as a caption or name
		/// </summary>
		/// <returns>a decscription of the items compared in this maping</returns>
		public override string ToString()
		{
            return GetName(this._leftEntity, this._rightEntity);
		}
    }
}
