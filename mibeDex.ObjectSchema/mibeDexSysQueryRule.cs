using System;
using System.Data ;

namespace mibeDex.ObjectSchema
{
	/// <summary>Defines the mibeDexSysQueryRule class. This class defines how a Rule object is initialized.</summary>
	internal sealed class mibeDexSysQueryRule:mibeDexSysQuery
	{
		public mibeDexSysQueryRule( int Version )
			:base( mibeDexSysQuerySel.GetSystemQuery(mibeDexSysQueryEnum.RuleProperties,Version), new string[] {"ObjOwner","ObjName"} )  
		{}

		public override Entity InitObject( DataRow ObjDataRow, object[] ObjProperties ) 
		{	Rule objRule = null ;
			// A null row gives a null entity rather than an exception.
			if( ObjDataRow == null )
				return null ;
			// A DBNull owner or name fails this cast with InvalidCastException.
			objRule  = new Rule( ((string) ObjDataRow["ObjOwner"]) , ((string)ObjDataRow["ObjName"]) ) ;
			return objRule ;
		}
	}
}
