using System;
using System.Data;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// System query that reads the defaults bound to user-defined data types.
	/// </summary>
	internal sealed class mibeDexSysQueryDefaultBUDDT : mibeDexSysQuery
	{
		public mibeDexSysQueryDefaultBUDDT(int Version) 
			: base(mibeDexSysQuerySel.GetSystemQuery(mibeDexSysQueryEnum.DefaultBoundUDDT, Version), 
			new string[] {"ObjOwner", "ObjName"})
		{
		}
		/// <summary>
		/// mibeDexSysQuery Abstract overrided method InitObject
		/// </summary>
		/// <param name="ObjDataRow"></param>
		/// <param name="ObjProperties"></param>
		/// <returns>PropertyContainer</returns>
		public override Entity InitObject(DataRow ObjDataRow, object[] ObjProperties)
		{
			PropertyContainer oResult = null;
			if (ObjDataRow == null)
				return null;
			try 
			{
				// Position 0 holds the owner and 1 the name, in the same order as the column list
				// given to the base.
				oResult = new PropertyContainer(2);

				oResult[0] = (string) ObjDataRow["ObjOwner"];
				oResult[1] = (string) ObjDataRow["ObjName"];
				return oResult;
			}
			catch(Exception e) 
			{
				// Any failure, including a DBNull cast, surfaces as errReadDefaultBType with the
				// original as inner exception.
				SchemaDataException oDAException;
				oDAException = new SchemaDataException("errReadDefaultBType", e);
				throw oDAException;
			}
		}
	}
}
