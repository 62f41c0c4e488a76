/*
 * Builds T-SQL text for SQL Server 2000 trace data and deletes trace files on a server.
 * GenerateLoadDataLocallyScript copies a trace file into a tracedata table, and
 * GenerateLoadDataToProfilerDbScript reads that table back, so the load must run first and both
 * calls need the same suffix. The two delete methods each open their own SqlClient connection from
 * the SqlServer entity. DeleteTraceFile uses CommonScriptProvider helpers to enable server
 * options, deletes the file, and then restores only the options it changed, on a second
 * connection. No state is kept between calls.
 */
using System;
using System.Text;
using Ixrovia.Business;
using System.Data.SqlClient;
using System.Data;

namespace mibeDex.Profiler.SDK {
    /// <summary>
    /// This class generates scripts for SqlServer2000.
    /// </summary>
    public class SqlServer2000ScriptProvider : BaseScriptProvider {

        /// <summary>
        /// Builds a script that drops any existing tracedata table for this suffix and copies the
        /// trace file into a fresh one, with the columns read on SQL Server 2000.
        /// </summary>
        public override string GenerateLoadDataLocallyScript( string filename, string tableLastPart, EntityCollection<TraceFilter> filters, TraceSqlServer traceSqlServer )
        {
            // The builder collects the drop statement, a newline and the SELECT INTO, which are
            // returned as one batch.
            StringBuilder sb = new StringBuilder();
            #region SELECT COMMAND

            // Uses sysobjects and OBJECTPROPERTY for the existence check; the drop has to come
            // first because SELECT INTO fails when the table exists.
            sb.Append(@"IF  EXISTS (SELECT * FROM dbo.sysobjects WHERE id = OBJECT_ID(N'[dbo].[tracedata" + tableLastPart + @"]') AND OBJECTPROPERTY(id, N'IsUserTable') = 1)
                            DROP TABLE [dbo].[tracedata" + tableLastPart + @"]" );

            // The newline keeps the DROP and the SELECT apart as separate statements in the batch
            // text.
            sb.Append( Environment.NewLine );

            // The 2000 column list ends at ColumnPermissions and must match
            // GenerateLoadDataToProfilerDbScript; the function is called with the :: prefix.
            sb.Append( @"SELECT 
                                [TextData],
                                [BinaryData],
                                [DatabaseID],
                                [TransactionID],
                                [NTUserName],
                                [NTDomainName],
                                [HostName],
                                [ClientProcessID],
                                [ApplicationName],
                                [LoginName],
                                [SPID],
                                [Duration],
                                [StartTime],
                                [EndTime],
                                [Reads],
                                [Writes],
                                [CPU],
                                [Permissions],
                                [Severity],
                                [EventSubClass], 
                                [ObjectID],
                                [Success],
                                [IndexID],
                                [IntegerData],
                                [ServerName],
                                [EventClass],
                                [ObjectType],
                                [NestLevel],
                                [State],
                                [Error],
                                [Mode],
                                [Handle],
                                [ObjectName],
                                [DatabaseName],
                                [FileName],
                                [OwnerName],
                                [RoleName],
                                [TargetUserName],
                                [DBUserName],
                                [LoginSid],
                                [TargetLoginName],
                                [TargetLoginSid],
                                [ColumnPermissions]
                                INTO [TRACEDATA" + tableLastPart + "] FROM ::fn_trace_gettable('" + (filename ?? string.Empty).Replace("'", "''") + "', 1)" );

            // The WHERE clause is appended straight after the closing parenthesis of the FROM.
            sb.Append( CommonScriptProvider.GetWhereClause( filters, traceSqlServer ) );


            #endregion


            // Example: suffix _7 and file a'b.trc give a batch that drops [dbo].[tracedata_7] if
            // it exists, then selects from ::fn_trace_gettable('a''b.trc', 1) into [TRACEDATA_7],
            // followed by the GetWhereClause text. A null file name becomes the literal ''.
            return sb.ToString();
        }

        /// <summary>
        /// Reads back the table made by GenerateLoadDataLocallyScript for the same tableLastPart;
        /// session is not used here.
        /// </summary>
        public override string GenerateLoadDataToProfilerDbScript( SessionManager session, string tableLastPart )
        {
            // The table name is built the same way as in the load script, so the suffix must match
            // the one used there.
            StringBuilder sb = new StringBuilder();

            // The columns are the same ones, in the same order, as the SELECT INTO above, so
            // callers see the layout the load script created.
            sb.Append(@"SELECT 
                            [TextData],
                            [BinaryData],
                            [DatabaseID],
                            [TransactionID],
                            [NTUserName],
                            [NTDomainName],
                            [HostName],
                            [ClientProcessID],
                            [ApplicationName],
                            [LoginName],
                            [SPID],
                            [Duration],
                            [StartTime],
                            [EndTime],
                            [Reads],
                            [Writes],
                            [CPU],
                            [Permissions],
                            [Severity],
                            [EventSubClass], 
                            [ObjectID],
                            [Success],
                            [IndexID],
                            [IntegerData],
                            [ServerName],
                            [EventClass],
                            [ObjectType],
                            [NestLevel],
                            [State],
                            [Error],
                            [Mode],
                            [Handle],
                            [ObjectName],
                            [DatabaseName],
                            [FileName],
                            [OwnerName],
                            [RoleName],
                            [TargetUserName],
                            [DBUserName],
                            [LoginSid],
                            [TargetLoginName],
                            [TargetLoginSid],
                            [ColumnPermissions]
                        FROM [TRACEDATA" + tableLastPart + "]" );

            // There is no WHERE clause here because the filters were applied when the table was
            // filled.
            return sb.ToString();
        }

        /// <summary>
        /// Same steps as the 2005 provider: enable options if needed, delete through OLE
        /// Automation, then undo only the options this call changed.
        /// </summary>
        public override bool DeleteTraceFile(string fileName,SqlServer sqlServer)
        {
            // The command is created before the try so the outer finally can close its connection.
            // It is replaced later, and the finally closes whichever command it holds by then.
            SqlCommand cmQueryChanged = new SqlCommand();

            try
            {
                cmQueryChanged.CommandType = CommandType.Text;

                // Null credentials become empty strings, so the builder never receives null.
                SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
                csb.DataSource = sqlServer.ServerName;
                csb.IntegratedSecurity = sqlServer.UseWindowsAuthentication;
                csb.Password = sqlServer.Password ?? string.Empty;
                csb.UserID = sqlServer.Username ?? string.Empty;

                cmQueryChanged.Connection = new SqlConnection();
                cmQueryChanged.Connection.ConnectionString = csb.ConnectionString;
                // If Open throws on a bad server name or login, the outer catch turns that into
                // false.
                cmQueryChanged.Connection.Open();

                // The advanced-options check runs before the OLE Automation check on the same
                // connection. The two flags decide which resets run in the inner finally.
                bool advancedOptionsChanged = CommonScriptProvider.AdvancedOptionsChanged(cmQueryChanged);

                bool oleChanged = CommonScriptProvider.OleAutomationProceduresChanged(cmQueryChanged);

                // The path is bound as a parameter rather than spliced into the batch, so quotes
                // in it do not change the T-SQL.
                cmQueryChanged.Parameters.Add("@fileName", SqlDbType.VarChar);
                cmQueryChanged.Parameters["@fileName"].Value = fileName;

                // The batch creates a Scripting.FileSystemObject, calls DeleteFile with the path
                // and then destroys the object. @hr takes each return code, and the batch does not
                // read it.
                cmQueryChanged.CommandText = @"DECLARE @hr 		int
                                        DECLARE @ole_FileSystem		int

                                        EXEC @hr = sp_OACreate 'Scripting.FileSystemObject', @ole_FileSystem OUT

                                        EXEC @hr = sp_OAMethod @ole_FileSystem, 'DeleteFile', NULL, @fileName

                                        EXEC @hr = sp_OADestroy @ole_FileSystem";

                // The inner try/finally restores the options even when the delete batch throws.
                // Such an exception still reaches the outer catch afterwards and gives false.
                try
                {
                    cmQueryChanged.ExecuteNonQuery();
                }
                finally
                {
                    // The first connection is closed and a new command and connection are made, so
                    // the resets run without the @fileName parameter attached.
                    cmQueryChanged.Connection.Close();

                    cmQueryChanged = new SqlCommand();
                    cmQueryChanged.Connection = new SqlConnection();
                    cmQueryChanged.Connection.ConnectionString = csb.ConnectionString;
                    cmQueryChanged.Connection.Open();

                    // OLE Automation is turned back off before advanced options, reversing the
                    // order in which they were enabled.
                    if (oleChanged)
                    {
                        CommonScriptProvider.ResetOleAutomationProceduresChanged(cmQueryChanged);
                    }

                    if (advancedOptionsChanged)
                    {
                        CommonScriptProvider.ResetAdvancedOptions(cmQueryChanged);
                    }
                }

                // True means the batch ran and the resets finished; the @hr codes play no part in
                // it.
                return true;

            }
            catch (Exception)
            {
                // Any exception, from the connection, the option checks, the delete or the resets,
                // becomes false, and the exception itself is discarded.
                return false;
            }
            finally
            {
                // This closes whichever connection the command holds at this point, which is the
                // reset connection if the inner finally got that far.
                cmQueryChanged.Connection.Close();
            }

        }

        /// <summary>
        /// Unlike the 2005 version, this never checks or changes server options before calling
        /// xp_cmdshell, so it depends on their current settings.
        /// </summary>
        public override bool DeleteFileWithCmdShell(string fileName, SqlServer sqlServer)
        {
            // The command is created outside the try so the finally can reach its connection.
            SqlCommand cmQueryChanged = new SqlCommand();

            try
            {
                cmQueryChanged.CommandType = CommandType.Text;

                // These are the same connection settings as in DeleteTraceFile, built from the
                // SqlServer entity with null credentials turned into empty strings.
                SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
                csb.DataSource = sqlServer.ServerName;
                csb.IntegratedSecurity = sqlServer.UseWindowsAuthentication;
                csb.Password = sqlServer.Password ?? string.Empty;
                csb.UserID = sqlServer.Username ?? string.Empty;

                cmQueryChanged.Connection = new SqlConnection();
                cmQueryChanged.Connection.ConnectionString = csb.ConnectionString;
                cmQueryChanged.Connection.Open();

                // 8000 is the largest fixed varchar length, and the whole del command goes in as
                // this one parameter.
                cmQueryChanged.Parameters.Add("@command", SqlDbType.VarChar, 8000);
                // Double quotes are removed so the path cannot break out of the quoted argument to
                // del.
                cmQueryChanged.Parameters["@command"].Value = "del \"" + (fileName ?? string.Empty).Replace("\"", string.Empty) + "\"";
                // xp_cmdshell runs the del in a shell on the server, so the path is resolved on
                // the server's file system, not the client's.
                cmQueryChanged.CommandText = "exec xp_cmdshell @command";

                // The shell's output rows are not read.
                cmQueryChanged.ExecuteNonQuery();
                cmQueryChanged.Connection.Close();

                // A second connection is opened with nothing run on it before the return of true.
                cmQueryChanged = new SqlCommand();
                cmQueryChanged.Connection = new SqlConnection();
                cmQueryChanged.Connection.ConnectionString = csb.ConnectionString;
                cmQueryChanged.Connection.Open();

                // True means the command and the second Open completed without an exception.
                return true;

            }
            catch (Exception)
            {
                // Any failure, including either Open, returns false and discards the exception.
                return false;
            }
            finally
            {
                // This closes the second connection on success, or whichever connection was
                // current when the exception was thrown.
                cmQueryChanged.Connection.Close();
            }
        }

        /// <summary>
        /// On 2000 the common part is returned unchanged; supplement is not used.
        /// </summary>
        public override string GetSpTraceCreateScript(string commonPart, string supplement)
        {
            // SQL Server 2000 gets the shared sp_trace_create text with nothing added, whereas the
            // 2005 provider appends a trailing null argument.
            return commonPart;
        }
    }
}
