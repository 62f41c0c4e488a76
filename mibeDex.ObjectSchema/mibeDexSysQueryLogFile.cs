/*
 * Turns one row of a version-selected system query into a DatabaseLogFile, copying name, file id
 * and physical name and rescaling the size and growth columns; any read or cast failure is
 * rethrown as a SchemaDataException.
 */
using System;
using mibeDex.telneLio;
using System.Data ;

namespace mibeDex.ObjectSchema
{
	/// <summary>Defines the mibeDexSysQueryLogFile class. This class defines how a DatabaseLogFile object is initialized.</summary>
	internal sealed class mibeDexSysQueryLogFile:mibeDexSysQuery
	{
		public mibeDexSysQueryLogFile( int Version )
			:base( mibeDexSysQuerySel.GetSystemQuery(mibeDexSysQueryEnum.DBLogFiles,Version), new string[] {"name"} )  
		{}

		public override Entity InitObject( DataRow ObjDataRow, object[] ObjProperties ) 
		{	DatabaseLogFile objLog = null ;
			// A null row yields null rather than an object.
			if( ObjDataRow == null )
				return null ;


			try
			{	objLog = new DatabaseLogFile(  ((string) ObjDataRow["name"]).Trim()  ) ;
				// Unboxing casts need the column's exact type; a mismatch throws and is wrapped
				// below.
				objLog.FileID			= (System.Int16) ObjDataRow["fileid"];

				// autogrow properties
				if( (int) ObjDataRow["g_percent"] == 1 )
				{	objLog.FileGrowthType = DatabaseFileGrowthType.FileGrowthPercent ;
					objLog.FileGrowth		= (int) ObjDataRow["growth"] ;
				}
				else 
				{	objLog.FileGrowthType = DatabaseFileGrowthType.FileGrowthMB ;
					// Integer arithmetic truncates: growth 1280 gives 1280*8/1024 = 10, while
					// growth 100 gives 800/1024 = 0.
					objLog.FileGrowth		= (int) ObjDataRow["growth"]  * 8 / 1024 ;
				}

				// size properties
				objLog.Size			= (int) ObjDataRow["size"]  * 8 / 1024 ;

				// -1 is kept as is, because scaling it would give -8/1024 = 0.
				if( (int) ObjDataRow["maxsize"] == -1 )
					objLog.MaxSize		= -1 ;
				else
					objLog.MaxSize		= (int) ObjDataRow["maxsize"]   * 8 / 1024 ;
				objLog.PhysicalName	= ((string) ObjDataRow["filename"]).Trim() ; 

				return objLog ;

			}
			catch(Exception ex)
			{	SchemaDataException mibeDexEx = new SchemaDataException("errReadDBLogFile",ex);
				throw mibeDexEx;
			}
		}
	}
}
