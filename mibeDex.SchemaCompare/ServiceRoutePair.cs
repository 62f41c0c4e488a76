/*
 * Pairs a left and a right service route, either possibly null, and builds the script that syncs
 * one side to the other, carrying the permission and extended property pairs along. Script
 * building follows the same wrapping as the other pair types. That means an optional description,
 * an option-bit header, the drop and add texts with the child texts, and a footer. Unlike the
 * others, the ordering is written out here: a missing side sorts before a present one, then left
 * routes and right routes are compared in turn.
 */
using SchemaOption = mibeDex.SchemaCompare.mibeDexSchemaOptions;
 using System;
 using mibeDex.ObjectSchema;
 using mibeDex.telneLio;
 
 using System.Text;
 using System.ComponentModel;
 
 namespace mibeDex.SchemaCompare
 {
 	public class ServiceRoutePair : EntityPairBase, IComparable,IExtendedPropertyPair
 	{
 		#region "Members"
 		private ServiceRoute _leftEntity;
 		private ServiceRoute _rightEntity;
 		private EntityPairCollection _permissionPairs;
 		private EntityPairCollection _extendedPropertyPairs;
 		#endregion
 
 		#region "Constructor"
 		public ServiceRoutePair(ServiceRoute leftRoute,ServiceRoute rightRoute):base(ObjectType.ServiceRoute)
 		{
 			_leftEntity=leftRoute;
 			_rightEntity=rightRoute;
 			// Both child collections are created here and have no setters, so they stay non-null.
 			_permissionPairs=new EntityPairCollection();
			 _extendedPropertyPairs=new EntityPairCollection();
		}
		#endregion
		#region "Properties"
		public ServiceRoute LeftEntity
		{
			get{return _leftEntity;}
			set{_leftEntity=value;}
		}

		public ServiceRoute RightEntity
		{
			get{return _rightEntity;}
			set{_rightEntity=value;}
		}
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		internal EntityPairCollection PermissionPairs
		{
			get{return _permissionPairs;}
		}
		public EntityPairCollection ExtendedPropertyPairs
		{
			get{return _extendedPropertyPairs;}
		}

		#endregion
		#region "PublicMethods"
		public override string GetLeftAsRightScript()
		{
			StringBuilder scriptBuilder=new StringBuilder();

			// Equal pairs give an empty script, with no description, header or footer.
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

			// Passes both extended property and permission pairs, whereas the trigger pair passes
			// only extended properties.
			mibeDexCollectionHelper.GetObjectSyncScript(ref scriptBuilder,LeftAsRightDrop ,LeftAsRightAdd,_extendedPropertyPairs,_permissionPairs,SyncDirection.LeftAsRight);
	

			if(schemaParent!=null && (schemaParent.SchemaOptions & SchemaOption.UseOptionsSetStatements)!=0)
			{
				scriptBuilder.Append(mibeDexSyncSetting.SyncScriptFooter(schemaParent,SyncDirection.LeftAsRight)+mibeDexSyncSetting.SyncScriptVeryEnd());
			}

			return scriptBuilder.ToString();
		}
		public override string GetRightAsLeftScript()
		{
			StringBuilder scriptBuilder=new StringBuilder();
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
			// Same as the left-as-right body, using the right-as-left drop and add texts.
			mibeDexCollectionHelper.GetObjectSyncScript(ref scriptBuilder,RightAsLeftDrop ,RightAsLeftAdd,_extendedPropertyPairs,_permissionPairs,SyncDirection.RightAsLeft);
	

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
				return CompareTo((ServiceRoutePair)obj);
			}
			catch(Exception)
			{
				return 1;
			}
		}
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public int CompareTo(ServiceRoutePair cPair)
		{
			// After the four null tests below, both pairs have the same sides null. Example: (r1,
			// null) against (r1, r2) returns -1 at the right-side test, so the one-sided pair
			// sorts first.
			if(cPair==null)
				return 1;

			if(_leftEntity!=null && cPair.LeftEntity==null)
				return 1;

			if(_leftEntity==null && cPair.LeftEntity!=null)
				return -1;

			if(_rightEntity!=null && cPair.RightEntity==null)
				return 1;

			if(_rightEntity==null && cPair.RightEntity!=null)
				return -1;
				
			// Compare left entities
			int result;
			// Since the null tests already matched the sides, a null left here means the other
			// left is null too, which counts as equal.
			if(_leftEntity==null)
				result=0;
			else
				result=(_leftEntity).CompareTo(cPair.LeftEntity);

			// Rights are compared only when the lefts tie. cPair.RightEntity is non-null here
			// because the null tests above matched it to this side. Two pairs whose sides are all
			// null compare as 0.
			if(result==0 && _rightEntity!=null)
				result=_rightEntity.CompareTo(cPair.RightEntity);

			return result;
		}
		#endregion
	}
 }
