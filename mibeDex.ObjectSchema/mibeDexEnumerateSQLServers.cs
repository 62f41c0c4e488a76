/*
 * Lists the SQL Server instances visible on the network as a DBObjectCollection of Server entries
 * with an empty owner. EnumerateSqlServer first asks the .NET SqlDataSourceEnumerator and falls
 * back to an ODBC browse connect through odbc32.dll only if that throws. The ODBC path allocates
 * an environment handle, sets ODBC 3 behaviour and allocates a connection handle. It then browses
 * with a driver-only connection string and parses the server names out of the reply, releasing
 * both handles in its finally block.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Text;
using System.Runtime.InteropServices;

using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
  /// <summary>
  /// Enumerates the SQL Server instances available on the network.
  /// </summary>
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public sealed class mibeDexEnumerateSQLServers 
  {
    /// <summary>
    /// These are ODBC return codes, handle kinds and the version attribute, passed to the odbc32
    /// functions below or compared with what they return.
    /// </summary>
    static short SQL_SUCCESS = 0;
    static short SQL_SUCCESS_WITH_INFO = 1;
    static short SQL_NEED_DATA = 99;
    static short SQL_HANDLE_ENV = 1;
    static short SQL_HANDLE_DBC = 2;
    static int SQL_ATTR_ODBC_VERSION = 200;
    static int SQL_OV_ODBC3 = 3;
    static int SQL_NULL_HANDLE = 0;

    /// <summary>
    /// These public overloads carry handles as int; the ODBC enumeration calls only the private
    /// IntPtr overloads that follow.
    /// </summary>
    [DllImport("odbc32.dll", SetLastError = true)]
    public static extern short SQLAllocHandle(short HandleType, int InputHandle, ref int OutputHandlePtr);

    [DllImport("odbc32.dll", SetLastError = true)]
    public static extern short SQLFreeHandle(short HandleType, int Handle);

    [DllImport("odbc32.dll", SetLastError = true)]
    public static extern short SQLSetEnvAttr(
      int InputHandle,
      int Attribute,
      int AttrValue,
      int StringLength);

    [DllImport("odbc32.dll", SetLastError = true)]
    public static extern short SQLBrowseConnect(
      int ConnectionHandle,
      string InConnectionString,
      short StringLength1,
      StringBuilder OutConnectionString,
      short BufferLength,
      ref short StringLength2Ptr);

    [DllImport("odbc32.dll", SetLastError = true)]
    private static extern short SQLAllocHandle(short HandleType, IntPtr InputHandle, ref IntPtr OutputHandlePtr);

    [DllImport("odbc32.dll", SetLastError = true)]
    private static extern short SQLFreeHandle(short HandleType, IntPtr Handle);

    [DllImport("odbc32.dll", SetLastError = true)]
    private static extern short SQLSetEnvAttr(
      IntPtr InputHandle,
      int Attribute,
      IntPtr AttrValue,
      int StringLength);

    [DllImport("odbc32.dll", SetLastError = true)]
    private static extern short SQLBrowseConnect(
      IntPtr ConnectionHandle,
      string InConnectionString,
      short StringLength1,
      StringBuilder OutConnectionString,
      short BufferLength,
      ref short StringLength2Ptr);

    private mibeDexEnumerateSQLServers() 
    {
    }

    
    /// <summary>
    /// Enumerates the SQL Server instances through the ODBC browse connect.
    /// </summary>
    /// <returns></returns>
    private static DBObjectCollection EnumerateSqlServersViaOdbc() 
    {
      short sqlResult = 0;
      IntPtr envhandle = IntPtr.Zero;
      IntPtr dbchandle = IntPtr.Zero;
      StringBuilder outString = new StringBuilder(4000); 
      String out2String = "";
      String [] serverList;
      // ODBC: Do not Localize
      String proToken = "DRIVER={SQL Server}";
      short out2Length = 0;
      int currPos;
      int nextPos;
      DBObjectCollection serverCollection = null;
      int i;

      try 
      {
        // ODBC: Do not Localize
        sqlResult = SQLAllocHandle(SQL_HANDLE_ENV, IntPtr.Zero, ref envhandle);
        // Each step runs only if the one before returned success or success with info. If any step
        // fails, serverCollection stays null, and null is returned rather than an empty
        // collection.
        if (sqlResult == SQL_SUCCESS || sqlResult == SQL_SUCCESS_WITH_INFO) 
        {
          sqlResult = SQLSetEnvAttr(envhandle, SQL_ATTR_ODBC_VERSION,
            new IntPtr(SQL_OV_ODBC3), 0);

          if (sqlResult == SQL_SUCCESS || sqlResult == SQL_SUCCESS_WITH_INFO) 
          {
            sqlResult = SQLAllocHandle(SQL_HANDLE_DBC, 
              envhandle,
              ref dbchandle);

            if (sqlResult == SQL_SUCCESS || sqlResult == SQL_SUCCESS_WITH_INFO) 
            {
              sqlResult = SQLBrowseConnect(dbchandle, proToken,
                (short)proToken.Length, outString, (short)(outString.Capacity + 1),
                ref out2Length);
              // SQL_NEED_DATA also counts as a usable reply, and outString is then parsed for its
              // SERVER={...} list.
              if (sqlResult == SQL_SUCCESS || 
                  sqlResult == SQL_SUCCESS_WITH_INFO || 
                  sqlResult == SQL_NEED_DATA) 
              {

                // Positions are found in an upper-cased copy so the key matches regardless of
                // case, but names are cut from the original string to keep their case. Example:
                // for SERVER={A,B} the key is at 0, currPos is 7 (the brace) and nextPos is 11, so
                // Substring(8, 3) gives A,B, which splits into A and B.
                out2String = outString.ToString().ToUpper();
                currPos = out2String.IndexOf("SERVER={") + 7;
                nextPos = out2String.IndexOf("}", (currPos + 1));
                // With no closing brace, the list runs to the end of the reply, less its final
                // character.
                if (nextPos != -1)
                  serverList = (outString.ToString().Substring(currPos + 1, nextPos - currPos - 1)).Split(new char[] {','});
                else
                  serverList = (outString.ToString().Substring(currPos + 1, outString.ToString().Length - 1 - currPos - 1)).Split(new char[] {','});

                serverCollection = new DBObjectCollection();
                for (i=0; i <= serverList.GetUpperBound(0); i++) 
                {
                  // Names already present are skipped, so a server reported twice appears once.
                  if (!serverCollection.Contains(string.Empty, serverList[i], ObjectType.Server)) 
                  {
                    serverCollection.Add(new DBObject(string.Empty, serverList[i], ObjectType.Server));
                  }
                }
              }
            }
          }
        }
        return serverCollection;
      }
      catch (Exception) 
      {
        // Any exception during the ODBC calls or the parsing yields an empty collection.
        return new DBObjectCollection();
      }
      finally 
      {
        // close connection
        if (dbchandle != IntPtr.Zero)
        {
          // The connection handle is freed before the environment handle it was allocated from.
          SQLFreeHandle(SQL_HANDLE_DBC, dbchandle);
        }
              
        if (envhandle != IntPtr.Zero)
        {
          SQLFreeHandle(SQL_HANDLE_ENV, envhandle);
        }
      }
    }

    /// <summary>
    /// Enumerates the SQL Server instances through the .NET data source enumerator.
    /// </summary>
    /// <returns></returns>
    private static DBObjectCollection EnumerateSqlServersViaNet() {
      DBObjectCollection enumeratorCollection = null;
      SqlDataSourceEnumerator dataSourceCollection = SqlDataSourceEnumerator.Instance;
      DataTable systemDataTable = null;

      enumeratorCollection = new DBObjectCollection();
      dataSourceCollection = SqlDataSourceEnumerator.Instance;
      systemDataTable = dataSourceCollection.GetDataSources();
      if (systemDataTable != null) 
      {
        string serverName, instanceName;
        string sqlName;
        foreach (DataRow dataRow in systemDataTable.Rows) 
        {
          // A DBNull ServerName makes this cast throw, and EnumerateSqlServer answers that by
          // switching to ODBC.
          serverName = (string)dataRow["ServerName"];
          instanceName = dataRow["InstanceName"] as string ?? string.Empty;
          // Example: server DB1 with instance SQLEXPRESS gives DB1\SQLEXPRESS, and with no
          // instance the name is just DB1. Unlike the ODBC path, this loop makes no duplicate
          // check.
          sqlName = (instanceName == string.Empty) ? serverName : serverName + "\\" + instanceName;
          enumeratorCollection.Add(new DBObject(string.Empty, sqlName, ObjectType.Server));
        }
      }
      return enumeratorCollection;
    }


    /// <summary>
    /// Only an exception from the .NET enumerator triggers the ODBC fallback; an empty table comes
    /// back as an empty collection.
    /// </summary>
    public static DBObjectCollection EnumerateSqlServer() 
    {
      try 
      {
        return EnumerateSqlServersViaNet();
      } 
      catch (Exception) 
      {
        return EnumerateSqlServersViaOdbc();
      }
    }
  }
}
