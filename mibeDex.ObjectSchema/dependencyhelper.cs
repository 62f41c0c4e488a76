/*
 * Collects dependency lists for objects of a database model, then prunes them level by level.
 * BuildDependencies is the entry point: it resets the warnings and the shared header collection,
 * then runs the InitDependencies overload for each object kind whose bit is set in the type mask.
 * Each overload appends DependencyHList entries, each headed by one object and holding the
 * entities it depends on, read from SQL Server system queries or matched within the model. After
 * sorting, RemoveFromDependencyList is looped until nothing changes, everything is a leaf, or 150
 * passes are done. Read failures for views, functions and procedures become text in the warnings
 * string, and progress goes to an optional event handler.
 */
using System.ComponentModel;
using System.Data.SqlClient;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
    ///<exclude/>
	/// <summary>
	/// interne Klasse für die Auflösung der Abhängigkeiten
	/// </summary>
	//*******************************************************
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class DependencyHelper
	{
        private Database				oDatabase;			//Refercence Data model
        private	DependencyHListCollection	depHeaders;			//Listing of dependencies
        private ObjectEventHandler		DepObjectEvent;		//Eventhandler
        /// <summary>
        /// Bit mask of ObjectType values; BuildDependencies tests each bit to decide which object
        /// kinds to read.
        /// </summary>
        private	long					iObjectType;		//Type of objects, to read dependencies
        /// <summary>
        /// Accumulated warning lines, each ended with FormatLineBreak(1); BuildDependencies resets
        /// it to empty at the start.
        /// </summary>
        private string					sWarnings;			//Warnings
        //***********************************************************************
        internal string DependecyWarnings
        {
            get{return this.sWarnings;}
        }
        //***********************************************************************
		private void RaiseObjectEvent(string messageID, string sReplaceValue)
		{
			ObjectEventArgs args;
			string				message				= "";
           
			if(this.DepObjectEvent != null)
			{
				message = mibeDexSchemaEventMessages.GetMessage(messageID);
				args	= new ObjectEventArgs(message.Replace("%s", sReplaceValue));
				this.DepObjectEvent(this, args);
			}
		} 
		//***********************************************************************
		private void RaiseObjectEvent(string messageID, string sReplaceValue, string sObjectName)
		{
			ObjectEventArgs args;
			string				message				= "";

			if(this.DepObjectEvent != null)
			{
				message = mibeDexSchemaEventMessages.GetMessage(messageID);
				args	= new ObjectEventArgs(message.Replace("%s", sReplaceValue), sObjectName);
				this.DepObjectEvent(this, args);
			}
		} 
		//*********************************************************************************
		private void InitDependencies(ViewCollection views, SqlConnection DBConn, int iCommandTimeout, int Version)
		{
			//walk through all views and read dependencies
			if(DBConn == null)
				return;
			if(this.oDatabase == null)
				return;
			if(views == null)
				return;
			
			RaiseObjectEvent(@"SchemaReadDependency", @"views");
			mibeDexSysQueryDependency_Type1	query;
			DependencyEntity				dep;
			DependencyEntity				objEntity;
			DependencyHList					depList;
			System.Data.DataTable			resultTable;
			SqlCommand						command;
			View							obj;
			System.Data.DataRow				row;
			foreach(View tempLoopVar_view in views)
			{
				obj = tempLoopVar_view;

				objEntity	= new DependencyEntity(obj);
				depList		= new DependencyHList(objEntity);

				command		= new SqlCommand();
				command.Connection	= DBConn;
				command.CommandType = System.Data.CommandType.Text;

				// Schema-bound views skip the refresh and keep whatever DependencyInvalid value
				// they already have. Other views are refreshed with sp_refreshview, using the
				// bracketed full name as an NVarChar(776) parameter.
				if(!obj.IsSchemaBound)
				{
					//if view is invalid then no dependencies
					try
					{
						command.CommandText = @"EXEC sp_refreshview @ViewName";
						command.Parameters.Add(new SqlParameter(@"@ViewName", System.Data.SqlDbType.NVarChar, 776)).Value = mibeDexFormat.FullNameB(obj);
						command.ExecuteNonQuery();

                        // A successful refresh clears any earlier invalid mark, so this view's
                        // dependencies are read below.
                        obj.DependencyInvalid = false;
                    }
					catch(System.Exception e)
					{
						// A failed refresh marks the view invalid, which skips the dependency
						// query for it, and adds a warning built from the "SchemaDependencyFailed"
						// message.
						obj.DependencyInvalid	= true;
                        this.sWarnings			= this.sWarnings + mibeDexSchemaEventMessages.GetMessage(@"SchemaDependencyFailed").Replace("%s", mibeDexFormat.FullNameB(obj)) + mibeDexFormat.FormatLineBreak(1);
                    }
                }

				try
				{
					if(!obj.DependencyInvalid)
					{
						// The query is built from the script-formatted full name and the server
						// version number. Each result row becomes one DependencyEntity through
						// InitObject with no extra parameters.
						query		= new mibeDexSysQueryDependency_Type1(mibeDexFormat.FormatForOutputScript(obj.FullName), Version);
						resultTable = query.ReadSystemQuery(DBConn, iCommandTimeout);
                        
						if(resultTable != null)
						{
							foreach(System.Data.DataRow tempLoopVar_row in resultTable.Rows)
							{
                                row	= tempLoopVar_row;

								dep = (DependencyEntity)query.InitObject(row, (object[])null);
								depList.Dependencies.Add(dep);
							}
						}
						//Add dependency information
						if(depList.Dependencies.Count != 0)
						{
							if(this.depHeaders == null)
								this.depHeaders	= new DependencyHListCollection();
							this.depHeaders.Add(depList);
						}
						else
							this.sWarnings	= this.sWarnings + mibeDexSchemaEventMessages.GetMessage(@"SchemaNoDependency").Replace("%s", mibeDexFormat.FullNameB(obj)) + mibeDexFormat.FormatLineBreak(1);
					}
				}
				catch(System.Exception e)
				{
					// Any failure while querying marks the view invalid and records the same
					// failure warning as a failed refresh.
					obj.DependencyInvalid	= true;
                    this.sWarnings			= this.sWarnings + mibeDexSchemaEventMessages.GetMessage(@"SchemaDependencyFailed").Replace("%s", mibeDexFormat.FullNameB(obj)) + mibeDexFormat.FormatLineBreak(1);
				}
			}
		}
		//*********************************************************************************
		private void InitDependencies(StoredProcedureCollection procedures, SqlConnection DBConn, int iCommandTimeout, int Version)
		{
			//walk through all stored procedures and read dependencies
			mibeDexSysQueryDependency_Type1	query;
			DependencyEntity				dep;
			DependencyEntity				objEntity;
			DependencyHList					depList;
			System.Data.DataTable			resultTable;
			// Four-slot array of nulls passed to InitObject for every stored procedure row, unlike
			// the views and functions overloads, which pass null.
			object[]						parameter	= new object[4];
			StoredProcedure					obj;
			System.Data.DataRow				row;
			
			if(DBConn == null)
				return;
			if(this.oDatabase == null)
				return;
			// Procedures are not refreshed first, and a procedure with no dependency rows is
			// silently left out without a warning.
			if(procedures != null)
			{
				RaiseObjectEvent(@"SchemaReadDependency", @"stored procedures");
				foreach(StoredProcedure tempLoopVar_obj in procedures)
				{
					obj = tempLoopVar_obj;

					objEntity = new DependencyEntity(obj);
					depList	  = new DependencyHList(objEntity);

					//read dependencies
					try
					{
						query		= new mibeDexSysQueryDependency_Type1(mibeDexFormat.FormatForOutputScript(obj.FullName), Version);
						resultTable = query.ReadSystemQuery(DBConn, iCommandTimeout);

						if(resultTable != null)
						{
							foreach(System.Data.DataRow tempLoopVar_row in resultTable.Rows)
							{
                                row	= tempLoopVar_row;
								dep = (DependencyEntity)query.InitObject(row, parameter);

								depList.Dependencies.Add(dep);
							}
						}

						//Add dependency information
						if(depList.Dependencies.Count != 0)
						{
							if(this.depHeaders == null)
								this.depHeaders	= new DependencyHListCollection();
							this.depHeaders.Add(depList);
						}
					}
					catch(mibeDex.telneLio.SchemaDataException e)
					{
						obj.DependencyInvalid	= true;
						this.sWarnings			= this.sWarnings + @"Failed to read dependecies of: " + mibeDexFormat.FullNameB(obj) + mibeDexFormat.FormatLineBreak(1);
					}
					catch(System.Exception e)
					{
						obj.DependencyInvalid	= true;
						this.sWarnings			= this.sWarnings + @"Failed to read dependecies of: " + mibeDexFormat.FullNameB(obj) + mibeDexFormat.FormatLineBreak(1);
					}
				}
			}
		}
		//*********************************************************************************
		private void InitDependencies(UserDefinedFunctionCollection functions, SqlConnection DBConn, int iCommandTimeout, int Version)
		{
			//walk through all user defined functions and read dependencies
			if(DBConn == null)
				return;
			if(this.oDatabase == null)
				return;
			// Follows the same pattern as the stored procedure overload, except that InitObject
			// receives a null parameter array.
			if(functions == null)
				return;
			
			RaiseObjectEvent(@"SchemaReadDependency", @"user defined functions");
			mibeDexSysQueryDependency_Type1	query;
			DependencyEntity				dep;
			DependencyEntity				objEntity;
			DependencyHList					depList;
			System.Data.DataTable			resultTable;
			UserDefinedFunction				func;
			System.Data.DataRow				row;
			foreach(UserDefinedFunction tempLoopVar_func in functions)
			{
				func = tempLoopVar_func;

				objEntity	= new DependencyEntity(func);
				depList		= new DependencyHList(objEntity);

				//read dependencies
				try
				{
					query		= new mibeDexSysQueryDependency_Type1(mibeDexFormat.FormatForOutputScript(func.FullName), Version);
					resultTable = query.ReadSystemQuery(DBConn, iCommandTimeout);
					
					if(resultTable != null)
					{
						foreach(System.Data.DataRow tempLoopVar_row in resultTable.Rows)
						{
                            row	= tempLoopVar_row;
							dep = (DependencyEntity)query.InitObject(row, (object[])null);
							depList.Dependencies.Add(dep);
						}
					}
					//Add dependency information
					if(depList.Dependencies.Count != 0)
					{
						if(this.depHeaders == null)
							this.depHeaders	= new DependencyHListCollection();
						this.depHeaders.Add(depList);
					}
				}
				catch(System.Exception e)
				{
					func.DependencyInvalid	= true;
					this.sWarnings			= this.sWarnings + @"Failed to read dependecies of: " + mibeDexFormat.FullNameB(func) + mibeDexFormat.FormatLineBreak(1);
				}
			}
		}
		//*********************************************************************************
		private void InitDependencies(TableCollection tables, SqlConnection DBConn, int iCommandTimeout, int Version)
		{
			//walk through all tables and read dependencies
			if(DBConn == null)
				return;
			if(this.oDatabase == null)
				return;
			if(tables != null)
			{
				RaiseObjectEvent(@"SchemaReadDependency", @"tables");
				DependencyEntity		dep;
				DependencyEntity		objEntity;
				DependencyHList			depList;
				DependencyEntity		colEntity;
				DependencyEntity		tabEntity;
				DependencyHList			colDepList;
				DependencyHList			tabDepList;
				SqlCommand				command;
				SqlParameter			param;
				SqlDataReader			reader		= null;
				Table					tab;
				Column					col;
				
				// For each table this registers lists for its check constraints, its default
				// constraints and its computed columns. Query failures here are not caught per
				// object, so they reach BuildDependencies and abort the whole build there.
				foreach(Table tempLoopVar_tab in tables)
				{
					tab = tempLoopVar_tab;
					
					//check constraints
					if(tab.CheckConstraints != null)
					{
						foreach(CheckConstraint tempLoopVar_cc in tab.CheckConstraints)
						{
                            CheckConstraint cc	= tempLoopVar_cc;

                            objEntity = new DependencyEntity(cc);
							depList			= new DependencyHList(objEntity);
							// A constraint that depends on other objects gets its rows from the
							// check-constraint system query, looked up by constraint name as a
							// VarChar(127) parameter.
							if(cc.DependOnOtherObject)
							{
								//check constraints must be first level structure
								//and only depend on one table, otherwise no where clause
								reader			= null;
								try
								{
									command		= new SqlCommand();
									command.Connection	= DBConn;
									command.CommandType = System.Data.CommandType.Text;
									command.CommandText = mibeDexSysQuerySel.GetSystemQuery(mibeDexSysQueryEnum.ObjDependencyCheckConst, Version);
									param		= new SqlParameter(@"@ObjName", System.Data.SqlDbType.VarChar, 127);
									param.Value = cc.Name;
									command.Parameters.Add(param);
									
									reader = command.ExecuteReader();
									while(reader.Read())
									{
										dep = new DependencyEntity();
										dep.Owner	 = reader.GetString(reader.GetOrdinal(@"depOwner"));
										dep.Name	 = reader.GetString(reader.GetOrdinal(@"depName"));
										dep.SqlObjectType	= mibeDexObjectConst.GetxSQLCode(reader.GetString(reader.GetOrdinal(@"type")), true);
										depList.Dependencies.Add(dep);
										// When a row refers to a table and carries a column name,
										// an extra entity is added with an empty owner, that
										// column name and type ColumnUndefined, alongside the
										// table entry.
										if(dep.SqlObjectType == ObjectType.Table && (reader.IsDBNull(reader.GetOrdinal(@"ColName")) == false))
										{
											//sctipting order of tables
											//when check constraint depends on computed column, dependecy
											//to the table must be added, since we not compute the exact
											//depdenceny level of the computed column, just add a dependency
											//to the table where the computed column is placed
											dep	= new DependencyEntity();
											dep.Owner		= @"";
											dep.Name		= reader.GetString(reader.GetOrdinal(@"ColName"));
											dep.SqlObjectType= ObjectType.ColumnUndefined;
											depList.Dependencies.Add(dep);                                            
                                        }
									}
									// The owning table is always appended last, so every check
									// constraint list has at least one entry and is always
									// registered.
									dep = new DependencyEntity(tab);
									depList.Dependencies.Add(dep);
									
									if(this.depHeaders == null)
										this.depHeaders	= new DependencyHListCollection();
									this.depHeaders.Add(depList);
								}
								finally
								{
									// The reader is closed and cleared even when the query throws,
									// so the next iteration starts with no open reader.
									if(reader != null)
										reader.Close();
									reader = null;
								}
							}
							else
							{
								// A constraint that does not depend on other objects only depends
								// on its own table.
								dep = new DependencyEntity(tab);
								depList.Dependencies.Add(dep);
								if(this.depHeaders == null)
									this.depHeaders	= new DependencyHListCollection();
								this.depHeaders.Add(depList);
							}
						}
					}

					//default constraints
					if(tab.DefaultConstraints != null)
					{
						foreach(DefaultConstraint tempLoopVar_cc in tab.DefaultConstraints)
						{
                            DefaultConstraint cc	= tempLoopVar_cc;
                            // A dependent default constraint produces three lists: the constraint,
                            // its column, and the table. All three share the same entity objects
                            // read from each row.
                            if(cc.DependOnOtherObject)
							{
								//check constraints must be first level structure
								//and only depend on one table, otherwise no where clause
                                objEntity		= new DependencyEntity(cc);
								depList			= new DependencyHList(objEntity);
								colEntity		= new DependencyEntity(tab.Columns.GetItem(cc.ConstraintColumn));
								colDepList		= new DependencyHList(colEntity);
								tabEntity		= new DependencyEntity(tab);
								tabDepList		= new DependencyHList(tabEntity);

								reader			= null;
								try
								{
									command		= new SqlCommand();
									command.Connection	= DBConn;
									command.CommandType = System.Data.CommandType.Text;
									command.CommandText = mibeDexSysQuerySel.GetSystemQuery(mibeDexSysQueryEnum.ObjDependencyDefaultConst, Version);
									param		= new SqlParameter(@"@ObjName", System.Data.SqlDbType.VarChar, 127);
									param.Value = cc.Name;
									command.Parameters.Add(param);
									
									reader = command.ExecuteReader();
									while(reader.Read())
									{
										dep = new DependencyEntity();
										dep.Owner			= reader.GetString(reader.GetOrdinal(@"depOwner"));
										dep.Name			= reader.GetString(reader.GetOrdinal(@"depName"));
										dep.SqlObjectType	= mibeDexObjectConst.GetxSQLCode(reader.GetString(reader.GetOrdinal(@"type")), true);
										
										depList.Dependencies.Add(dep);
										colDepList.Dependencies.Add(dep);
										tabDepList.Dependencies.Add(dep);
									}
									// After the rows, the constraint list and the table list each
									// get their own new entity for the constrained column. The
									// column list does not, because it is headed by that column.
									dep = new DependencyEntity(tab.Columns.GetItem(cc.ConstraintColumn));
									depList.Dependencies.Add(dep);
									dep = new DependencyEntity(tab.Columns.GetItem(cc.ConstraintColumn));
									tabDepList.Dependencies.Add(dep);
									
									if(this.depHeaders == null)
										this.depHeaders	= new DependencyHListCollection();
									
									// The lists are added in the order column, constraint, table,
									// and all three are added even when the query returned no
									// rows.
									this.depHeaders.Add(colDepList);
									this.depHeaders.Add(depList);
									this.depHeaders.Add(tabDepList);
								}
								finally
								{
									if(reader != null)
										reader.Close();
									reader = null;
								}
							}
							else
							{
								// Without outside dependencies the default constraint depends only
								// on its table.
								dep = new DependencyEntity(cc);
								depList = new DependencyHList(dep);
								dep = new DependencyEntity(tab);
								depList.Dependencies.Add(dep);
								if(this.depHeaders == null)
									this.depHeaders	= new DependencyHListCollection();
								this.depHeaders.Add(depList);
							}
						}
					}

					//Computed columns
					if(tab.Columns != null)
					{
						foreach(Column tempLoopVar_col in tab.Columns)
						{
                            col	= tempLoopVar_col;

                            if(col.IsComputed)
							{
								//read dependencies
								objEntity		= new DependencyEntity(col);
								colDepList		= new DependencyHList(objEntity);
								tabEntity		= new DependencyEntity(tab);
								tabDepList		= new DependencyHList(tabEntity);
								reader			= null;
								
								try
								{
									command		= new SqlCommand();
									command.Connection	= DBConn;
									command.CommandType = System.Data.CommandType.Text;
									// The computed-column query is looked up by table owner, table
									// name and column name, each passed as a VarChar(127)
									// parameter.
									command.CommandText = mibeDexSysQuerySel.GetSystemQuery(mibeDexSysQueryEnum.ObjDependencyComputedCol, Version);
									param		= new SqlParameter(@"@ObjOwner", System.Data.SqlDbType.VarChar, 127);
									param.Value = tab.Owner;
									command.Parameters.Add(param);
									param		= new SqlParameter(@"@ObjName", System.Data.SqlDbType.VarChar, 127);
									param.Value = tab.Name;
									command.Parameters.Add(param);
									param		= new SqlParameter(@"@ColName", System.Data.SqlDbType.VarChar, 127);
									param.Value = col.Name;
									command.Parameters.Add(param);
									reader = command.ExecuteReader();
									
									while(reader.Read())
									{
										dep = new DependencyEntity();
										dep.Owner			= reader.GetString(reader.GetOrdinal(@"depOwner"));
										dep.Name			= reader.GetString(reader.GetOrdinal(@"depName"));
										dep.SqlObjectType	= mibeDexObjectConst.GetxSQLCode(reader.GetString(reader.GetOrdinal(@"type")), true);
										
										colDepList.Dependencies.Add(dep);
										tabDepList.Dependencies.Add(dep);
									}
									
									// The column list and the matching table list are registered
									// only when at least one row came back. Both hold the same row
									// entities.
									if(colDepList.Dependencies.Count > 0)
									{
										if(this.depHeaders == null)
											this.depHeaders	= new DependencyHListCollection();
										
										this.depHeaders.Add(colDepList);
										this.depHeaders.Add(tabDepList);
									}
								}
								finally
								{
									if(reader != null)
										reader.Close();
									reader = null;
								}
							}
						}
					}
				}
			}
		}
		//*********************************************************************************
		private void InitDependencies(UserCollection users, CertificateCollection certificates, AsymmetricKeyCollection asymmetricKeys)
		{
			//walk through all users and find certificate
			//and asymmetric keys, because certificates and
			//asymmetric keys must be scripted first and then
			//security stuff
			if(users != null)
			{
				RaiseObjectEvent(@"SchemaReadDependency", @"users");
				DependencyEntity		dep;
				DependencyEntity		objEntity;
				DependencyHList			depList;
				// Only users with certificate or asymmetric-key logins are examined, and other
				// login types add nothing.
				foreach(User user in users)
				{
					if(user.LoginType == UserLoginType.Certificate)
					{
						objEntity = new DependencyEntity(user);
						depList = new DependencyHList(objEntity);
						
						if(certificates != null)
						{
						// The first certificate whose name matches the user's CertificateName
						// becomes the single dependency. With no match, no list is stored for the
						// user.
						foreach(Certificate cert in certificates)
						{
							if(mibeDexFormat.StrCmpCultureIns(user.CertificateName, cert.Name, true) == 0)
							{
									dep = new DependencyEntity();
									dep.Owner			= cert.Owner;
									dep.Name			= cert.Name;
									dep.SqlObjectType	= ObjectType.Certificate;
									depList.Dependencies.Add(dep);
									break;
								}
							}
						}

						if(depList.Dependencies.Count != 0)
						{
							if(this.depHeaders == null)
								this.depHeaders	= new DependencyHListCollection();
							this.depHeaders.Add(depList);
						}
					}
					else if(user.LoginType == UserLoginType.AsymmetricKey)
					{
						objEntity = new DependencyEntity(user);
						depList = new DependencyHList(objEntity);
						
						if(asymmetricKeys != null)
						{
							// The first asymmetric key matching AsymmetricKeyName becomes the
							// single dependency. With no match, no list is stored.
							foreach(AsymmetricKey key in asymmetricKeys)
							{
                                if(mibeDexFormat.StrCmpCultureIns(user.AsymmetricKeyName, key.Name, true) == 0)
								{
									dep = new DependencyEntity();
									dep.Owner			= key.Owner;
									dep.Name			= key.Name;
									dep.SqlObjectType	= ObjectType.AsymmetricKey;
									depList.Dependencies.Add(dep);
									break;
								}
							}
						}

						if(depList.Dependencies.Count != 0)
						{
							if(this.depHeaders == null)
								this.depHeaders	= new DependencyHListCollection();
							this.depHeaders.Add(depList);
						}
					}
				}
			}
		}
		//*********************************************************************************
		private void InitDependencies(SymmetricKeyCollection symmetricKeys, CertificateCollection certificates, AsymmetricKeyCollection asymmetricKeys)
		{
			//walk through all symmetric keys and find certificate
			//and asymmetric keys, because certificates and
			//asymmetric keys must be scripted first and then
			//security stuff
			if(symmetricKeys != null)
			{
				RaiseObjectEvent(@"SchemaReadDependency", @"symmetric keys");
				DependencyEntity		dep;
				DependencyEntity		objEntity;
				DependencyHList			depList;
				// Each key depends on the object that encrypts it, chosen by KeyEncryptionType: a
				// certificate, an asymmetric key, or another symmetric key. Other encryption types
				// add nothing.
				foreach(SymmetricKey symmetricKey in symmetricKeys)
				{
					if(symmetricKey.KeyEncryptionType == SymmetricKeyEncryptionType.Certificate)
					{
						objEntity	= new DependencyEntity(symmetricKey);
						depList = new DependencyHList(objEntity);
						
						if(certificates != null)
						{
							foreach(Certificate tempLoopVar_cert in certificates)
							{
                                Certificate cert	= tempLoopVar_cert;
                                if(mibeDexFormat.StrCmpCultureIns(symmetricKey.EncryptedByKey, cert.Name, true) == 0)
								{
									dep = new DependencyEntity();
									dep.Owner			= cert.Owner;
									dep.Name			= cert.Name;
									dep.SqlObjectType	= ObjectType.Certificate;
									depList.Dependencies.Add(dep);
									break;
								}
							}
						}

						if(depList.Dependencies.Count != 0)
						{
							if(this.depHeaders == null)
								this.depHeaders	= new DependencyHListCollection();
							this.depHeaders.Add(depList);
						}
					}
					else if(symmetricKey.KeyEncryptionType == SymmetricKeyEncryptionType.AsymmetricKey)
					{
						objEntity = new DependencyEntity(symmetricKey);
						depList	= new DependencyHList(objEntity);
						
						if(asymmetricKeys != null)
						{
							foreach(AsymmetricKey tempLoopVar_key in asymmetricKeys)
							{
								AsymmetricKey key	= tempLoopVar_key;
								if(mibeDexFormat.StrCmpCultureIns(symmetricKey.EncryptedByKey, key.Name, true) == 0)
								{
									dep = new DependencyEntity();
									dep.Owner			= key.Owner;
									dep.Name			= key.Name;
									dep.SqlObjectType	= ObjectType.AsymmetricKey;
									depList.Dependencies.Add(dep);
									break;
								}
							}
						}

						if(depList.Dependencies.Count != 0)
						{
							if(this.depHeaders == null)
								this.depHeaders	= new DependencyHListCollection();
							this.depHeaders.Add(depList);
						}
					}
					else if(symmetricKey.KeyEncryptionType == SymmetricKeyEncryptionType.SymmetricKey)
					{
						objEntity = new DependencyEntity(symmetricKey);
						depList	= new DependencyHList(objEntity);
						
						// The encrypting symmetric key is searched in the same collection being
						// walked, and the first name match is taken.
						foreach(SymmetricKey tempLoopVar_symKey in symmetricKeys)
						{
							SymmetricKey symKey	= tempLoopVar_symKey;
							if(mibeDexFormat.StrCmpCultureIns(symmetricKey.EncryptedByKey, symKey.Name, true) == 0)
							{
								dep = new DependencyEntity();
								dep.Owner			= symKey.Owner;
								dep.Name			= symKey.Name;
								dep.SqlObjectType	= ObjectType.SymmetricKey;
								depList.Dependencies.Add(dep);
								break;
							}
						}
						if(depList.Dependencies.Count != 0)
						{
							if(this.depHeaders == null)
								this.depHeaders	= new DependencyHListCollection();
							this.depHeaders.Add(depList);
						}
					}
				}
			}
		}
		//*********************************************************************************
		internal DependencyHelper(Database dataBase, long objectType, ObjectEventHandler objectEvent)
		{
			this.iObjectType	= objectType;
			// The header collection stays null until BuildDependencies creates it, and the
			// warnings start empty.
			this.depHeaders		= null;
			this.oDatabase		= dataBase;
			this.sWarnings		= "";
			this.DepObjectEvent	= objectEvent;
		}
		//*********************************************************************************
        internal void BuildDependencies(SqlConnection DBConn, int iCommandTimeout, int Version)
		{
			int				iDepLevel		= 0;
			// Hard cap of 150 passes for the pruning loop, so it ends even if each pass keeps
			// reporting changes.
			const int		iStackOverflow	= 150;
			int				reDone;
			bool			bDone;
			bool			bLoopDone;
			bool			bLeaf; //Is last layer in dependency tree
			try
			{
				RaiseObjectEvent(@"SchemaBuildDependencyStarted", @"");
                
                // Warnings and headers are reset on every call, so results from an earlier build
                // are discarded.
                this.sWarnings		= @"";
				this.depHeaders		= new DependencyHListCollection();
				this.depHeaders.BeginUpdate();

				// Overloads run in a fixed order: views, functions, procedures, tables, users,
				// then symmetric keys. Each runs only when its ObjectType bit is set in the mask.
				if((this.iObjectType & (long)ObjectType.View) != 0)
					InitDependencies(this.oDatabase.Views, DBConn, iCommandTimeout, Version);
				if((this.iObjectType & (long)ObjectType.UserDefinedFunction) != 0)
					InitDependencies(this.oDatabase.UserDefinedFunctions, DBConn, iCommandTimeout, Version);
				if((this.iObjectType & (long)ObjectType.StoredProcedure) != 0)
					InitDependencies(this.oDatabase.StoredProcedures, DBConn, iCommandTimeout, Version);
				if((this.iObjectType & (long)ObjectType.Table) != 0)
					InitDependencies(this.oDatabase.Tables, DBConn, iCommandTimeout, Version);
				if((this.iObjectType & (long)ObjectType.User) != 0)
					InitDependencies(this.oDatabase.Users, this.oDatabase.Certificates, this.oDatabase.AsymmetricKeys);
				if((this.iObjectType & (long)ObjectType.SymmetricKey) != 0)
					InitDependencies(this.oDatabase.SymmetricKeys, this.oDatabase.Certificates, this.oDatabase.AsymmetricKeys);
					
				if(this.depHeaders == null)
					return;
				// With no lists collected the method returns here, so neither the sort, the
				// pruning loop nor the finished event runs.
				if(this.depHeaders.Count == 0)
					return;
				
				//call EndUpdate for sorting
				this.depHeaders.EndUpdate();
				this.depHeaders.Sort();
                
                RaiseObjectEvent("SchemaBuildDependencyTree", "");
				
				//remove dependencies without depth
				iDepLevel	= 0;
				reDone		= 0;
				bDone		= true;
				bLeaf		= false;
				// Each pass raises the level by one; iDepLevel and reDone always move together.
				// Headers whose parent is not yet a leaf are asked to prune at that level. A
				// header that reports a change and ends up empty has its parent marked as a leaf.
				// The loop stops when no header reported a change, when 150 passes are reached, or
				// when every header checked in the pass is a leaf. For example, in pass 1 header A
				// empties and becomes a leaf while header B reports nothing. The loop goes on,
				// because A reported a change and B is not a leaf, and pass 2 then runs at level
				// 2.
				while(bDone)
				{
					bLoopDone	= false;
					reDone++;
					iDepLevel++;
					// Reset to true each pass and ANDed only over headers still being checked. A
					// pass that skips every header therefore leaves it true and ends the loop.
					bLeaf		= true;
					foreach(DependencyHList h in this.depHeaders)
					{
						if(!h.Parent.IsLeaf)
						{
							bool bAnyElement	= h.RemoveFromDependencyList(this.depHeaders, iDepLevel, true);
							if(bAnyElement && h.Dependencies.Count == 0)
								h.Parent.IsLeaf	= true;
							bLoopDone		|= bAnyElement;
							bLeaf			&= h.Parent.IsLeaf;
						}
					}
					if(!bLoopDone || reDone >= iStackOverflow || bLeaf)
						bDone = false;
				}
                
                RaiseObjectEvent(@"SchemaBuildDependencyFinished", @"");
			}
			catch(mibeDex.telneLio.SchemaDataException e)
			{
				// A SchemaDataException passes through unchanged, while any other failure,
				// including unhandled query errors from the table overload, is wrapped under
				// "errReadDependency".
				throw e;
			}
			catch(System.Exception e1)
			{
				mibeDex.telneLio.SchemaDataException ex = new mibeDex.telneLio.SchemaDataException("errReadDependency", e1);
                throw ex;
			}
		}
	}
}
