using System;
using System.ComponentModel;

using mibeDex.telneLio;
using mibeDex.ObjectSchema;
using System.Text;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Pairs a server-level trigger from each database. Either side may be null.
	/// </summary>
	public class ServerTriggerPair:EntityPairBase,IComparable
	{
		private ServerTrigger _leftEntity;
		private ServerTrigger _rightEntity;

		#region Constructors
		public ServerTriggerPair(ServerTrigger leftTrigger, ServerTrigger rightTrigger):base(ObjectType.ServerTrigger)
		{
			this._leftEntity=leftTrigger;
			this._rightEntity=rightTrigger;
		}
		#endregion

		#region Properties
		public ServerTrigger LeftEntity
		{
			get { return this._leftEntity;}
			set{ this._leftEntity=value;}
		}
		public ServerTrigger RightEntity
		{
			get { return this._rightEntity;}
			set{ this._rightEntity=value;}
		}		
		#endregion

		#region internal methods
		/// <summary>
		/// Only description, options, header and footer are emitted here; no trigger body is added
		/// between header and footer.
		/// </summary>
		public override string GetLeftAsRightScript()
		{
			System.Text.StringBuilder sbScript=new System.Text.StringBuilder();
			if( ObjectRelation==mibeDex.SchemaCompare.ObjectRelation.Equal)
			{
				return string.Empty;
			}
			if(schemaParent!=null)
			{
				sbScript.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent,_leftEntity,_rightEntity,1));
				if((schemaParent.SchemaOptions&mibeDex.SchemaCompare.mibeDexSchemaOptions.SingleScript)!=0)
				{
					sbScript.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent,1));
					sbScript.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent,1));
				}
			}
			if(schemaParent!=null && (schemaParent.SchemaOptions & mibeDex.SchemaCompare.mibeDexSchemaOptions.SingleScript)!=0)
			{
				sbScript.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent,1)+mibeDexSyncSetting.SyncScriptVeryEnd());
			}
			return sbScript.ToString();
		}

		public override string GetRightAsLeftScript()
		{
			System.Text.StringBuilder sbScript=new System.Text.StringBuilder();
			if(this.ObjectRelation==mibeDex.SchemaCompare.ObjectRelation.Equal)
			{
				return string.Empty;
			}
			if(schemaParent!=null)
			{
				sbScript.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent,_leftEntity,_rightEntity,2));
				if((schemaParent.SchemaOptions&mibeDex.SchemaCompare.mibeDexSchemaOptions.SingleScript)!=0)
				{
					sbScript.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent,2));
					sbScript.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent,2));
				}
			}
			if(schemaParent!=null && (schemaParent.SchemaOptions & mibeDex.SchemaCompare.mibeDexSchemaOptions.SingleScript)!=0)
			{
				sbScript.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent,2)+mibeDexSyncSetting.SyncScriptVeryEnd());
			}
			return sbScript.ToString();
		}
		#endregion

		#region IComparable Members

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Equals(object obj)
		{
			return(this.CompareTo(obj)==0?true:false);
		}

		/// <summary>
		/// This function determines the difference between current object and cPair
		/// </summary>
		/// <param name="obj">the object to compare with</param>
		/// <returns>
		/// An integer 1 if no enough arguments to compare, an integer -1
		/// if not equal. An integer 0 if cPair is equal to this object.
		/// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo( object obj)
		{
			try
			{
				// A wrong type or failed cast returns 1, so Equals is false for any
				// non-ServerTriggerPair.
				return(this.CompareTo((ServerTriggerPair)obj));
			}
			catch(Exception)
			{
				return(1);
			}
		}

		/// <summary>
		/// This function determines the difference between current object and cPair
		/// </summary>
		/// <param name="cPair">ServerTriggerPair object to compare with</param>
		/// <returns>
		/// An integer 1 if no enough arguments to compare, an integer -1
		/// if not equal. An integer 0 if cPair is equal to this object.
		/// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(ServerTriggerPair cPair)
		{
			if(cPair==null)
			{
				return(1);
			}
			// Ordering of the two pairs, including null sides, is decided by EntityPairComparer.
			return(EntityPairComparer<ServerTrigger>.Compare
				(this._leftEntity,this._rightEntity,cPair.LeftEntity,cPair.RightEntity));
		}
		#endregion
		public override string ToString()
		{
			return(GetName(_leftEntity,_rightEntity));
		}
	}
}
