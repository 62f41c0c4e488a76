/*
 * Pairs a left and a right database role, either possibly null, and pairs their members so that a
 * role's script carries its membership changes. InitComparableObjects fills the member pairs from
 * both roles' Members collections. It must run after SchemaParent is set, because each member pair
 * copies it. The scripts write the member drops, then the role's own drop and add, then the member
 * adds. The optional description, option header and footer wrap all of this.
 */
using System;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using System.Text;
using System.ComponentModel;
using SchemaOption = mibeDex.SchemaCompare.mibeDexSchemaOptions;
namespace mibeDex.SchemaCompare
{
	public class RolePair:EntityPairBase, IComparable
	{
		#region "Members"
		private Role _leftEntity;
		private Role _rightEntity;
		private EntityPairCollection _roleMemberPairs;
		
		#endregion

		#region "Constructor and Initializer"
		/// <summary>
		/// Builds member pairs from both roles every time, whatever the compare flags; a missing
		/// role contributes a null member collection.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		internal void InitComparableObjects(long CompareObjects, long CompareOptions)
		{
			// We are always comparing children for this one.
			InitDependantObjects(_leftEntity==null?null:(mibeDexCollection)_leftEntity.Members,_rightEntity==null?null:(mibeDexCollection)_rightEntity.Members,_roleMemberPairs);				
		}	
 
		/// <summary>
		/// Works in two passes. First, each left member is paired with whatever the right
		/// collection's GetItem returns for it. Then each right member missing from the left gets a
		/// right-only pair. For left {a, b} and right {b, c}, the first pass pairs a and b with
		/// their right lookups, and the second adds (null, c), since b is already covered.
		/// </summary>
		private void  InitDependantObjects(mibeDexCollection ColObjects1,mibeDexCollection ColObjects2, EntityPairCollection entityPairs)
		{
			// When both collections are null, no pairs are added.
			if(ColObjects1 == null & ColObjects2== null)
				return;
				
			EntityPair entityPair;
			if(ColObjects1!=null)
			{
				foreach(Entity entity1 in ColObjects1)
				{
					// With no right collection, every left member becomes a left-only pair.
					if(ColObjects2==null)
					{
						entityPair = new EntityPair((Entity)entity1 , null);								
					}
					else
					{
						Entity entity2 = (Entity)ColObjects2.GetItem(entity1);
						entityPair = new EntityPair((Entity)entity1 , (Entity)entity2);								
					}
					entityPair.SchemaParent  = this.SchemaParent;
					entityPairs.Add(entityPair);
				}
			}
			if(ColObjects2!=null)
			{
				foreach(Entity entity2 in ColObjects2)
				{
					// With no left collection, every right member becomes a right-only pair.
					if(ColObjects1==null)
					{
						entityPair = new EntityPair(null , (Entity)entity2);								
						entityPair.SchemaParent =  this.SchemaParent;
						entityPairs.Add(entityPair);
					}
					else 
					{						
						// The Contains test keeps members present on both sides from being paired
						// a second time.
						if(!ColObjects1.Contains((Entity)entity2))
						{
							entityPair = new EntityPair(null , (Entity)entity2);
							entityPair.SchemaParent =  this.SchemaParent;
							entityPairs.Add(entityPair);
						}		
					}
				}
			}	
		}
		public RolePair(Role leftRole, Role rightRole):base(ObjectType.Role)
		{
			_leftEntity=leftRole;
			_rightEntity=rightRole;
			// Created here and never replaced, so it is non-null once the pair is constructed.
			_roleMemberPairs=new EntityPairCollection();
		}
		#endregion

		#region "Properties"
		public Role LeftEntity
		{
			get{return _leftEntity;}
			set{_leftEntity=value;}
		}

		public Role RightEntity
		{
			get{return _rightEntity;}
			set{_rightEntity=value;}
		}
		public EntityPairCollection RoleMemberPairs
		{
			get{return _roleMemberPairs;}
		}
		#endregion

		#region "PublicMethods"
		public override string GetLeftAsRightScript()
		{
			StringBuilder scriptBuilder=new StringBuilder();

			if(this.ObjectRelation==ObjectRelation.Equal) return string.Empty;
			
			if(schemaParent!=null)
			{
				scriptBuilder.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent,_leftEntity,_rightEntity,SyncDirection.LeftAsRight));

				if((schemaParent.SchemaOptions & SchemaOption.UseOptionsSetStatements)!=0)
				{
					scriptBuilder.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent,SyncDirection.LeftAsRight));
					scriptBuilder.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent,SyncDirection.LeftAsRight));
				}
			}
			// All member drops come first, so membership is removed in the script before the role
			// itself is dropped and recreated.
			if(this._roleMemberPairs!=null)
			{
				foreach(EntityPair roleMemberPair in this._roleMemberPairs)
				{
					scriptBuilder.Append(roleMemberPair.LeftAsRightDrop);
				}
			}
			scriptBuilder.Append(LeftAsRightDrop);
			scriptBuilder.Append(LeftAsRightAdd);
			// Member adds follow the role's add, so in the script they come after the role is
			// recreated.
			if(this._roleMemberPairs!=null)
			{
				foreach(EntityPair roleMemberPair in this._roleMemberPairs)
				{
					scriptBuilder.Append(roleMemberPair.LeftAsRightAdd);
				}
			}
			

			if(schemaParent!=null && (schemaParent.SchemaOptions & SchemaOption.UseOptionsSetStatements)!=0)
			{
				scriptBuilder.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent,SyncDirection.LeftAsRight)+mibeDexSyncSetting.SyncScriptVeryEnd());
			}

			return scriptBuilder.ToString();
		}
		public override string GetRightAsLeftScript()
		{
			StringBuilder scriptBuilder=new StringBuilder();
			// Mirrors the left-as-right order, using the right-as-left texts.
			if(this.ObjectRelation==ObjectRelation.Equal) return string.Empty;
			
			if(schemaParent!=null)
			{
				scriptBuilder.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent,_leftEntity,_rightEntity,SyncDirection.RightAsLeft));

				if((schemaParent.SchemaOptions & SchemaOption.UseOptionsSetStatements)!=0)
				{
					scriptBuilder.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent,SyncDirection.RightAsLeft));
					scriptBuilder.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent,SyncDirection.RightAsLeft));
				}
			}
			if(this._roleMemberPairs!=null)
			{
				foreach(EntityPair roleMemberPair in this._roleMemberPairs)
				{
					scriptBuilder.Append(roleMemberPair.RightAsLeftDrop);
				}
			}
			scriptBuilder.Append(RightAsLeftDrop);
			scriptBuilder.Append(RightAsLeftAdd);
			if(this._roleMemberPairs!=null)
			{
				foreach(EntityPair roleMemberPair in this._roleMemberPairs)
				{
					scriptBuilder.Append(roleMemberPair.RightAsLeftAdd);
				}
			}
			if(schemaParent!=null && (schemaParent.SchemaOptions & SchemaOption.UseOptionsSetStatements)!=0)
			{
				scriptBuilder.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent,SyncDirection.RightAsLeft)+mibeDexSyncSetting.SyncScriptVeryEnd());
			}
			
			return scriptBuilder.ToString();
		}

		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Equals(object obj)
		{
			return CompareTo(obj)==0;
		}
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(object obj)
		{
			// A null argument gives 1 from the typed overload; any other type fails the cast,
			// which is caught and also gives 1.
			try
			{
				return CompareTo((RolePair)obj);
			}
			catch(Exception)
			{
				return 1;
			}
		}
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(RolePair cPair)
		{
			if(cPair==null)
				return 1;

			// Both sides of each pair go to the comparer, nulls included.
			return EntityPairComparer<Role>.Compare(_leftEntity,_rightEntity,cPair.LeftEntity,cPair.RightEntity);
		}
		
		public override string ToString()
		{
			return this.GetName(_leftEntity,_rightEntity);
		}
		#endregion
	}


}
