using System;
using System.Data.SqlTypes;
using System.ComponentModel;

using mibeDex.telneLio;
using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Pairs a Service Broker message type from the left database with its counterpart on the
	/// right; either side may be null when the object exists on only one side.
	/// </summary>
	public class ServiceMessagePair:EntityPairBase,IComparable,IExtendedPropertyPair
	{
		private ServiceMessageType _leftEntity;
		private ServiceMessageType _rightEntity;
		private EntityPairCollection _permissionPairs;
		private EntityPairCollection _extendedPropertyPairs;

		#region Constructors
		public ServiceMessagePair(ServiceMessageType leftMessage,ServiceMessageType rightMessage):base(ObjectType.ServiceMessageType)
		{
			this._leftEntity=leftMessage;
			this._rightEntity=rightMessage;
			this._permissionPairs=new EntityPairCollection();
			this._extendedPropertyPairs=new EntityPairCollection();
		}
		#endregion

		#region Properties
		public ServiceMessageType LeftEntity
		{
			get { return this._leftEntity;}
			set{ this._leftEntity=value;}
		}
		public ServiceMessageType RightEntity
		{
			get { return this._rightEntity;}
			set{ this._rightEntity=value;}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal EntityPairCollection PermissionPairs
		{
			get{return _permissionPairs;}
		}
	
		public EntityPairCollection ExtendedPropertyPairs
		{
			get{return _extendedPropertyPairs;}
		}
		#endregion

		#region internal methods
		/// <summary>
		/// Script direction 1 makes the left database match the right. An Equal pair yields an
		/// empty script, and description, options, header and footer are written only when a
		/// schemaParent is set.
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
				// With SingleScript set, the SET options and header go before the body and the
				// footer after it, so each pair's script can be run on its own.
				if((schemaParent.SchemaOptions&mibeDex.SchemaCompare.mibeDexSchemaOptions.SingleScript)!=0)
				{
					sbScript.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent,1));
					sbScript.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent,1));
				}
			}

			// Drop and add statements, extended properties and permissions are written in the
			// order GetObjectSyncScript chooses for direction 1.
			mibeDexCollectionHelper.GetObjectSyncScript(ref sbScript , LeftAsRightDrop , LeftAsRightAdd , _extendedPropertyPairs , _permissionPairs , 1);

			if(schemaParent!=null && (schemaParent.SchemaOptions & mibeDex.SchemaCompare.mibeDexSchemaOptions.SingleScript)!=0)
			{
				sbScript.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent,1)+mibeDexSyncSetting.SyncScriptVeryEnd());
			}
			return sbScript.ToString();
		}

		/// <summary>
		/// Mirror of GetLeftAsRightScript with direction 2, making the right database match the
		/// left.
		/// </summary>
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

			mibeDexCollectionHelper.GetObjectSyncScript(ref sbScript , RightAsLeftDrop , RightAsLeftAdd , _extendedPropertyPairs , _permissionPairs , 2);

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
				// A cast failure, including a different pair type, is caught and reported as 1
				// (not equal).
				return(this.CompareTo((ServiceMessagePair)obj));
			}
			catch(Exception)
			{
				return(1);
			}
		}

		/// <summary>
		/// This function determines the difference between current object and cPair
		/// </summary>
		/// <param name="cPair">ServiceMessagePair object to compare with</param>
		/// <returns>
		/// An integer 1 if no enough arguments to compare, an integer -1
		/// if not equal. An integer 0 if cPair is equal to this object.
		/// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(ServiceMessagePair cPair)
		{
			if(cPair==null)
			{
				return(1);
			}
			// A pair that has a side the other pair lacks sorts after it, the left side deciding
			// first; the reverse case sorts before it. This gives a consistent order for sorted collections and BinarySearch.
			if((this._leftEntity != null && cPair.LeftEntity==null) || (this._rightEntity != null && cPair.RightEntity==null && (this._leftEntity==null)==(cPair.LeftEntity==null)))
			{
				return(1);
			}
			if((this._leftEntity == null && cPair.LeftEntity!=null) || (this._rightEntity == null && cPair.RightEntity!=null && (this._leftEntity==null)==(cPair.LeftEntity==null)))
			{
				return(-1);
			}
			int iRet;
			if(_leftEntity==null)
			{
				iRet=0;
			}
			else
			{
				iRet=this._leftEntity.CompareTo(cPair.LeftEntity);
			}
			// The right entities are compared only when the left sides tie; two pairs with both
			// sides null compare equal.
			if( iRet==0 && this._rightEntity!=null)
			{
				iRet=this._rightEntity.CompareTo(cPair.RightEntity);
			}
			return(iRet);
		}
		#endregion
	}
}
