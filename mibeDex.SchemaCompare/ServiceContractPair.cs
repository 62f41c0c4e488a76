/*
 * Pairs a left and a right ServiceContract, builds child pairs for their message mappings, and
 * generates synchronization scripts in both directions. InitComparableObjects matches each left
 * mapping against the right collection, then adds right mappings missing on the left, copying this
 * pair's SchemaParent into each child. The schema parent should be set before that call, because
 * children copy it only at creation. Script methods pass both extended property pairs and
 * permission pairs to the collection helper. CompareTo orders pairs first by which sides are
 * present, then by the left contract, then by the right contract.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using CompareSchemaOptions = mibeDex.SchemaCompare.mibeDexSchemaOptions;
using SyncFlipDirection = mibeDex.SchemaCompare.SyncDirection;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// Summary description for ServiceContractPair.
	/// </summary>
	public class ServiceContractPair : EntityPairBase, IComparable, IExtendedPropertyPair
	{
		private ServiceContract		_leftEntity;
		private ServiceContract		_rightEntity;
		private EntityPairCollection	_messageMappingPairs;
		private EntityPairCollection	_permissionPairs;
		private EntityPairCollection	_extendedPropertyPairs;

		/// <summary>
		/// The two long parameters are not read. Only the contracts' message mappings are paired,
		/// and a null contract side is passed on as a null collection.
		/// </summary>
		internal void InitComparableObjects(long CompareObjects, long CompareOptions)
		{
			ServiceContract leftContract=_leftEntity;
			ServiceContract rightContract=_rightEntity;
			InitDependantObjects(leftContract==null?null:leftContract.ContractMessageMappings, rightContract==null?null:rightContract.ContractMessageMappings,this._messageMappingPairs);
		}

		/// <summary>
		/// With left {A,B} and right {B,C}, the first loop makes pairs for A and B, each joined to
		/// whatever the right collection's GetItem returns. The second loop adds (null,C), because
		/// only C fails the left Contains check.
		/// </summary>
		private void InitDependantObjects(ServiceContractMappingCollection ColObjects1,ServiceContractMappingCollection ColObjects2,EntityPairCollection entityPairs)
		{
			// With both sides absent there is nothing to pair, and the target collection stays
			// unchanged.
			if (ColObjects1==null&&ColObjects2==null)
				return ;

			EntityPair entityPair;
			// First look at left objects
			if (ColObjects1!=null)
			{
				Entity compareWithEntity;

				foreach (Entity entity in ColObjects1)
				{
					// With no right collection, every left mapping becomes a left-only pair.
					if (ColObjects2==null)
						entityPair=new EntityPair(entity,null);
					else
					{
						compareWithEntity=ColObjects2.GetItem(entity);
						entityPair=new EntityPair(entity,compareWithEntity);
					}
					// The parent is copied now. A SchemaParent assigned to this pair later does
					// not reach pairs already created.
					entityPair.SchemaParent=this.SchemaParent;
					entityPairs.Add(entityPair);
				}			
			}
			// Then loop on Right Objects not in Left.
			if (ColObjects2!=null)
			{
				// This loop adds only right-only pairs. Right mappings also present on the left
				// were already paired by the first loop.
				foreach (Entity entity in ColObjects2)
				{
					// With no left collection, every right mapping is unmatched, so Contains is
					// skipped.
					if (ColObjects1==null)
					{
						entityPair=new EntityPair(null,entity);
						entityPair.SchemaParent=this.SchemaParent;
						entityPairs.Add(entityPair);
					}
					else if (!ColObjects1.Contains(entity))
					{
						entityPair=new EntityPair(null,entity);
						entityPair.SchemaParent=this.SchemaParent;
						entityPairs.Add(entityPair);
					}
				}			
			}
		}

		#region Methods

		/// <summary>
		/// Instantiates a new instance of ServiceContractPair
		/// </summary>
		/// <param name="leftContract"></param>
		/// <param name="rightContract"></param>
		public ServiceContractPair(ServiceContract  leftContract,ServiceContract rightContract):base(ObjectType.ServiceContract)
		{
			_leftEntity=leftContract;
			_rightEntity=rightContract;
			_messageMappingPairs=new EntityPairCollection();
			_permissionPairs=new EntityPairCollection();
			// All three child collections start empty. Only message mapping pairs are filled
			// within this class, by InitComparableObjects.
			_extendedPropertyPairs=new EntityPairCollection();
		}
		#endregion

		#region Properties

		/// <summary>
		/// Get/Sets the left service contract
		/// </summary>
		public ServiceContract LeftEntity
		{
			get { return this._leftEntity; }
			set { this._leftEntity = value; }
		}

		/// <summary>
		/// Get/Sets the right service contract
		/// </summary>
		public ServiceContract RightEntity
		{
			get { return this._rightEntity; }
			set { this._rightEntity = value; }
		}

		/// <summary>
		/// These are internal and hidden from the editor, yet permission pairs still feed both
		/// script methods.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal EntityPairCollection PermissionPairs
		{
			get { return this._permissionPairs; }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal EntityPairCollection MessageMappingPairs
		{
			get { return this._messageMappingPairs; }
		}

		

		public EntityPairCollection ExtendedPropertyPairs
		{
			get{return this._extendedPropertyPairs;}
		}
		#endregion

		#region Script generation methods

		public override string GetLeftAsRightScript()
		{
				
			StringBuilder scriptOutput=new StringBuilder();
			// An Equal relation yields an empty script before any header, so unchanged contracts
			// add no text.
			if (this.ObjectRelation==ObjectRelation.Equal)
				return string.Empty;
			// Set Comment Header for CHANGES 
			if (schemaParent!=null)
			{
				scriptOutput.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent,this.LeftEntity,this.RightEntity,(int)SyncFlipDirection.LeftAsRight));
				// script execution settings for remote 
				if ((schemaParent.SchemaOptions & (long)CompareSchemaOptions.GenerateForRemote)!=0)
				{
					scriptOutput.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent,(int)SyncFlipDirection.LeftAsRight));
					scriptOutput.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent,(int)SyncFlipDirection.LeftAsRight));
				}
			}
			// Unlike the FullTextIndexPair call, this passes both extended property pairs and
			// permission pairs, so both kinds of change go to the helper with the drop and add
			// values.
			mibeDexCollectionHelper.GetObjectSyncScript(ref scriptOutput,this.LeftAsRightDrop,this.LeftAsRightAdd,this._extendedPropertyPairs,this._permissionPairs,(int)SyncFlipDirection.LeftAsRight);

			// The footer condition matches the header block, keeping the remote header and footer
			// paired.
			if (schemaParent!=null && (schemaParent.SchemaOptions & (long)CompareSchemaOptions.GenerateForRemote)!=0)
			{
				scriptOutput.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent,(int)SyncFlipDirection.LeftAsRight)+ mibeDexSyncSetting.SyncScriptVeryEnd());
			}

			return scriptOutput.ToString();
		}

		public override string GetRightAsLeftScript()
		{
			StringBuilder scriptOutput=new StringBuilder();
			if (this.ObjectRelation==ObjectRelation.Equal)
				return string.Empty;
			// Set Comment Header for CHANGES 
			if (schemaParent!=null)
			{
				scriptOutput.Append(mibeDexSyncSetting.SyncObjectScriptDescription(schemaParent,this.LeftEntity,this.RightEntity,(int)SyncFlipDirection.RightAsLeft));
				// script execution settings for remote 
				if ((schemaParent.SchemaOptions & (long)CompareSchemaOptions.GenerateForRemote)!=0)
				{
					scriptOutput.Append(mibeDexSyncSetting.SyncSetOptions(schemaParent,(int)SyncFlipDirection.RightAsLeft));
					scriptOutput.Append(mibeDexSyncSetting.SyncScriptHeader(schemaParent,(int)SyncFlipDirection.RightAsLeft));
				}
			}
			// Mirrors LeftAsRight with the RightAsLeft drop and add values, the same two child
			// collections and the RightAsLeft direction.
			mibeDexCollectionHelper.GetObjectSyncScript(ref scriptOutput,this.RightAsLeftDrop,this.RightAsLeftAdd,this._extendedPropertyPairs,this._permissionPairs,(int)SyncFlipDirection.RightAsLeft);
			if (schemaParent!=null && (schemaParent.SchemaOptions & (long)CompareSchemaOptions.GenerateForRemote)!=0)
			{
				scriptOutput.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent,(int)SyncFlipDirection.RightAsLeft)+ mibeDexSyncSetting.SyncScriptVeryEnd());
			}

			return scriptOutput.ToString();
		}


		#endregion

		#region IComparable Members

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Equals(object obj)
		{
			// Equality is whatever the ordering below calls 0, which is how collection searches
			// decide a match.
			return (this.CompareTo(obj)==0);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(object obj)
		{
			try
			{
				// A null argument reaches the typed overload and returns 1. An object of another
				// type fails the cast and the catch also returns 1.
				return this.CompareTo((ServiceContractPair)obj);
			}
			catch(Exception)
			{
				return 1;
			}			
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(ServiceContractPair cPair)
		{
			if (cPair==null)
				return 1;

			// Presence is compared before values: a pair with a left contract sorts after one
			// without. For example, (A,B) against (null,B) gives 1.
			if (this._leftEntity!=null && cPair.LeftEntity==null )
				return 1;
			
			if (this._leftEntity==null && cPair.LeftEntity!=null )
				return -1;

			// The same rule is then applied to the right side. For example, (A,null) against (A,B)
			// gives -1.
			if (this._rightEntity!=null && cPair.RightEntity==null)
				return 1;
			
			if (this._rightEntity==null&& cPair.RightEntity!=null)
				return -1;

			int comparisonValue;
			// By this point both left sides are null or both are set. When both are null, the
			// lefts count as equal and the right side decides.
			if (this._leftEntity==null)
				comparisonValue=0;
			else
				comparisonValue=this._leftEntity.CompareTo(cPair.LeftEntity);
			
			// A tie on the left falls through to the right contracts. For example, (A,B) against
			// (A,C) returns B.CompareTo(C). If the right is null here, the other's right is null
			// too, and the result stays 0.
			if (comparisonValue==0 && this._rightEntity!=null)
				comparisonValue=this._rightEntity.CompareTo(cPair.RightEntity);
			
			return comparisonValue;
		}
		#endregion
	}
}
