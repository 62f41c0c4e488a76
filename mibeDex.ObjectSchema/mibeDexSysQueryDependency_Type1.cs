using System;
using System.Data;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// System query that reads the objects a given object depends on.
	/// </summary>
	internal sealed class mibeDexSysQueryDependency_Type1 : mibeDexSysQuery
	{
		/// <summary>
		/// The query text is chosen by server version; the object's full name goes in as an
		/// NVarChar(255) parameter.
		/// </summary>
		public mibeDexSysQueryDependency_Type1(string ObjectFullName, int Version) 
			: base(mibeDexSysQuerySel.GetSystemQuery(mibeDexSysQueryEnum.ObjDependencyType1, Version), 
				new SysQueryParam[] {new SysQueryParam("@ObjectFullName", SqlDbType.NVarChar, 255, ObjectFullName)} )
		{
		}
		/// <summary>
		/// mibeDexSysQuery Abstract overrided method InitObject
		/// </summary>
		/// <param name="ObjDataRow"></param>
		/// <param name="ObjProperties"></param>
		/// <returns>DependensyEntity</returns>
		public override Entity InitObject(DataRow ObjDataRow, object[] ObjProperties)
		{
			DependencyEntity oResult = null;
			// No row yields null. A DBNull in ObjOwner, ObjName or type makes the cast throw
			// InvalidCastException.
			if (ObjDataRow == null)
				return null;

			oResult = new DependencyEntity();
			oResult.Owner = (string) ObjDataRow["ObjOwner"];
			oResult.Name = (string) ObjDataRow["ObjName"];
			oResult.SqlObjectType = mibeDexObjectConst.GetxSQLCode((string) ObjDataRow["type"], true);

			return oResult;
		}	
	}
}
