using System;
using System.ComponentModel;

using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Generic pair for any Entity; its SqlObjectType is taken from the left entity, or else from
	/// the right one when the left is null.
	/// </summary>
	public class EntityPair:EntityPairBase,IComparable
	{
		private Entity _leftEntity;
		private Entity _rightEntity;

		#region Constructors
		public EntityPair(Entity leftEntity, Entity rightEntity)
		{
			this._leftEntity=leftEntity;
			this._rightEntity=rightEntity;
			// When both entities are null, sqlObjectType keeps whatever value the base class gives
			// it.
			if(leftEntity!=null)
			{
				this.sqlObjectType=leftEntity.SqlObjectType;
			}
			else if(rightEntity!=null)
			{
				this.sqlObjectType=rightEntity.SqlObjectType;
			}
		}
		#endregion

		#region Properties
		public Entity LeftEntity
		{
			get { return this._leftEntity;}
			set{ this._leftEntity=value;}
		}
		public Entity RightEntity
		{
			get { return this._rightEntity;}
			set{ this._rightEntity=value;}
		}		
		#endregion

		#region IComparable Members

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Equals(object obj)
		{
			return(this.CompareTo(obj)==0?true:false);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int LeftSyncFlag
		{
			get{return this.syncAction1;}
			set{syncAction1=value;}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int RightSyncFlag
		{
			get{return this.syncAction2;}
			set{syncAction2=value;}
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
				// A non-EntityPair argument makes the cast throw, and the catch turns that into 1
				// (unequal).
				return(this.CompareTo((EntityPair)obj));
			}
			catch(Exception)
			{
				return(1);
			}
		}

		/// <summary>
		/// This function determines the difference between current object and cPair
		/// </summary>
		/// <param name="cPair">EntityPair object to compare with</param>
		/// <returns>
		/// An integer 1 if no enough arguments to compare, an integer -1
		/// if not equal. An integer 0 if cPair is equal to this object.
		/// </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(EntityPair cPair)
		{
			if(cPair==null)
			{
				return(1);
			}
			return(EntityPairComparer<Entity>.Compare(
				this._leftEntity,this._rightEntity,cPair.LeftEntity,cPair.RightEntity));
		}
		#endregion

		public override string ToString()
		{
			return(GetName(_leftEntity,_rightEntity));
		}
	}
}
