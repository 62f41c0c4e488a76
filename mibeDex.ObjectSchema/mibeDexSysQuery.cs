using System;
using System.Data;
using System.Data.SqlClient;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// The class is used to read objects that are not in sys.objects, e.g. default constriants.
	/// </summary>
	internal class mibeDexSysQuery
	{
		protected string sSystemQuery;
		protected string[] SystemQueryPKFields;
		protected SysQueryParam[] SysParameters;

		public mibeDexSysQuery() : this(string.Empty)
		{
		}

		public mibeDexSysQuery(string SystemQuery)
		{
			sSystemQuery = SystemQuery;
			SystemQueryPKFields = null;
			SysParameters = null;

		}	
		
		public mibeDexSysQuery(string SystemQuery, string[] PKFields)
		{
			sSystemQuery = SystemQuery;
			if (PKFields == null)
			{
				SystemQueryPKFields = null;
			}
			else
			{
				// Copies into a new array of the same length, so later changes to the caller's
				// array do not change the key columns.
				SystemQueryPKFields = new string[PKFields.GetUpperBound(0) + 1]; 
				System.Array.Copy(PKFields, PKFields.GetLowerBound(0),
					SystemQueryPKFields, SystemQueryPKFields.GetLowerBound(0), 
					SystemQueryPKFields.Length);
			}
			SysParameters = null;
		}

		public mibeDexSysQuery(string SystemQuery, SysQueryParam[] SysQueryParameters)
		{
			sSystemQuery = SystemQuery;
			SystemQueryPKFields = null;
			SysParameters = SysQueryParameters;
		}

		public mibeDexSysQuery(string SystemQuery, string[] PKFields, SysQueryParam[] SysQueryParameters)
		{
			// Only this overload turns a null query into an empty string; the other overloads
			// store it as given.
			if (SystemQuery == null)
			{
				sSystemQuery = "";
			}
			else
			{
				sSystemQuery = SystemQuery;
			}
			
			if (PKFields == null)
			{
				SystemQueryPKFields = null;
			}
			else
			{
				SystemQueryPKFields = new string[PKFields.GetUpperBound(0) + 1]; 
				System.Array.Copy(PKFields, PKFields.GetLowerBound(0),
					SystemQueryPKFields, SystemQueryPKFields.GetLowerBound(0), 
					SystemQueryPKFields.Length);
			}

			SysParameters = SysQueryParameters;

		}

		/// <summary>
		/// Runs the query on an already open connection and returns the filled table "SysQueryObj",
		/// keyed on the primary key fields when they are set.
		/// </summary>
		public DataTable ReadSystemQuery(SqlConnection oConn, int CommandTimeout)
		{
			DataSet DataSetObj = null;
			SqlDataAdapter SqlDataAdapterObj = null;
			SqlCommand SqlCommandObj = null;
			
			try
			{
				// A null or closed connection raises errNoConnection, but the catch below wraps it
				// in errReadObject, so callers see the outer error.
				if (oConn == null)
				{
					SchemaDataException e = new SchemaDataException("errNoConnection");
					throw e;
				}
				if (oConn.State != ConnectionState.Open)
				{
					SchemaDataException e = new SchemaDataException("errNoConnection");
					throw e;
				} 
				
				DataSetObj = new DataSet("SystemQuery");
				DataSetObj.Tables.Add("SysQueryObj");

				SqlCommandObj = new SqlCommand(this.sSystemQuery, oConn);
				SqlCommandObj.CommandTimeout = CommandTimeout;
				SqlCommandObj.CommandType = CommandType.Text;

				if (SysParameters != null)
				{
					foreach (SysQueryParam Para in SysParameters)
					{
						// A null parameter value is sent as DBNull.Value, because ADO.NET does not
						// send a parameter whose Value is null.
						if (Para.ParaValue != null)
						{
							SqlCommandObj.Parameters.Add(Para.ParaName, Para.ParaType, Para.ParaLength).Value 
								= Para.ParaValue;
						}
						else
						{
							SqlCommandObj.Parameters.Add(Para.ParaName, Para.ParaType, Para.ParaLength).Value 
								= DBNull.Value;
						}
					}		
				}

				SqlDataAdapterObj = new SqlDataAdapter(SqlCommandObj);
				SqlDataAdapterObj.Fill(DataSetObj, "SysQueryObj");

				if (this.SystemQueryPKFields != null)
				{
					// Each key name must match a result column; an unknown name gives a null
					// column, and setting PrimaryKey then throws, which surfaces as errReadObject.
					DataColumn[] pk = new DataColumn[this.SystemQueryPKFields.GetUpperBound(0) + 1];
					for (int i = 0; i <= this.SystemQueryPKFields.GetUpperBound(0); i++)
					{
						pk[i] = DataSetObj.Tables["SysQueryObj"].Columns[this.SystemQueryPKFields[i]];
					}
					// Setting the primary key makes duplicate key rows throw and lets callers use
					// Rows.Find.
					DataSetObj.Tables["SysQueryObj"].PrimaryKey = pk; 
				}
				
				return DataSetObj.Tables["SysQueryObj"];
			}
			catch (Exception e)
			{
				SchemaDataException s = new SchemaDataException("errReadObject", e);
				throw s;
			}
		
		}	
	
		/// <summary>
		/// Virtual function to be overridden by derived classes. It is called for every object in the
		/// datatable that is returned by ReadSystemQuery(). The function reads the properties from the
		/// datatable and the array ObjProperties is initialized.
		/// </summary>
		/// <param name="ObjDataRow">Datarow from the table returned by ReadSystemQuery.</param>
		public virtual Entity InitObject(DataRow ObjDataRow, object[] ObjProperties)
		{
			return null;
		}		
		
		public virtual void InitObject(DataRow oObjDataRow, Entity entity)
		{
		}
	}


	internal sealed class mibeDexSysQueryDefaultBColumn : mibeDexSysQuery
	{
		public mibeDexSysQueryDefaultBColumn(int Version)
			: base(mibeDexSysQuerySel.GetSystemQuery(mibeDexSysQueryEnum.ColumnBoundDefault, Version), 
			new string[] {"ObjOwner", "ObjName", "ColName"}) 
		{
		}

		/// <summary>
		/// This function overrides the virtual InitObject function of the base class.
		/// The function reads the properties from the datatable and the entity object is initialized.
		/// </summary>
		/// <param name="ObjDataRow">Datarow from the table returned by ReadSystemQuery.</param>
		public override Entity InitObject(DataRow ObjDataRow, object[] ObjProperties)
		{
			if (ObjDataRow == null)
				return null;
			try
			{
				// Holds owner, object name and column name in slots 0 to 2; ObjProperties is not
				// used.
				PropertyContainer Container = new PropertyContainer(3);

				// A DBNull in any of these columns fails the string cast and is rethrown as
				// errReadDefaultBCol.
				Container[0] = (string)ObjDataRow["ObjOwner"];
				Container[1] = (string)ObjDataRow["ObjName"];
				Container[2] = (string)ObjDataRow["ColName"];

				return Container;

			}
			catch (Exception e)
			{
				SchemaDataException s = new SchemaDataException("errReadDefaultBCol", e);
				throw s;
			}
		}
	}


	
}
