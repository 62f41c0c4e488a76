using System;
using System.Data;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Inherits from mibeDexSysQuery class for querying rule bound user defined types.
	/// </summary>
	/// 
	internal sealed class mibeDexSysQueryRuleBUDDT : mibeDexSysQuery
	{
		/// <summary>
		/// Initializes a system query corresponding to rule bound user defined types.
		/// </summary>
		/// 
		public mibeDexSysQueryRuleBUDDT ( int Version ) :
			base (  mibeDexSysQuerySel.GetSystemQuery ( mibeDexSysQueryEnum.RuleBoundUDDT, Version ),
					new string [] { "ObjOwner", "ObjName" } )
		{
		}

		/// <summary>
		/// Returns system ruleUDDT for the input data row.
		/// </summary>
		/// 
		public override Entity InitObject ( DataRow ObjDataRow, object[] ObjProperties )
		{
			// A null row yields a null entity rather than an empty container.
			if ( ObjDataRow == null )
			{
				return null;
			}
			else
			{
				// Slot 0 holds the owner and slot 1 holds the name, in the same order as the key
				// columns passed to the base constructor.
				PropertyContainer objRuleUDDT = new PropertyContainer ( 2 );
				
				// The direct cast throws if either column is DBNull.
				objRuleUDDT[0] = (string)ObjDataRow["ObjOwner"];
				objRuleUDDT[1] = (string)ObjDataRow["ObjName"];
			
				return objRuleUDDT;
			}
		}
	}
}
