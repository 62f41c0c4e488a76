/*
 * Builds SQL Server 2005 T-SQL text for moving trace rows, and deletes trace files on the server
 * through server-side procedures. GenerateLoadDataLocallyScript yields a batch that drops any
 * existing tracedata table with the given suffix and fills a new one from fn_trace_gettable,
 * filtered by a WHERE clause from CommonScriptProvider. GenerateLoadDataToProfilerDbScript then
 * selects the same column list back from that table. The two delete methods open their own
 * connections, let CommonScriptProvider helpers change server options, run OLE Automation or
 * xp_cmdshell, and then reset whichever options those helpers reported as changed, using a second
 * connection.
 */
using System;
using System.Text;
using Ixrovia.Business;
using System.Data.SqlClient;
using System.Data;

using Ixrovia.Common.Security;
using Ixrovia.Common;

namespace mibeDex.Profiler.SDK
{
    /// <summary>
    /// This class generates scripts for SqlServer2005.
    /// </summary>
    public class SqlServer2005ScriptProvider : BaseScriptProvider
    {
        /// <summary>
        /// Only builds text; nothing is executed here. tableLastPart is spliced into the bracketed
        /// table name as given. In filename, each single quote is doubled, so C:\a'b.trc becomes
        /// the literal 'C:\a''b.trc', and a null filename becomes an empty literal.
        /// </summary>
        public override string GenerateLoadDataLocallyScript(string filename,string tableLastPart, EntityCollection<TraceFilter> filters, TraceSqlServer traceSqlServer)
        {
            StringBuilder sb = new StringBuilder();
            #region SELECT COMMAND

            // The OBJECT_ID check with type 'U' drops the table only when a user table of that
            // name exists. Without this, the SELECT INTO below would fail on a second load using
            // the same suffix.
            sb.Append(@"IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tracedata" + tableLastPart + @"]') AND type in (N'U'))
                            DROP TABLE [dbo].[tracedata" + tableLastPart + @"]");

            // Puts the DROP and SELECT INTO statements on separate lines of the batch.
            sb.Append(Environment.NewLine);

            // SELECT INTO creates the target table, with column types taken from
            // fn_trace_gettable's result. The second argument, 1, limits the read to the named
            // file.
            sb.Append(@"SELECT 
                                [TextData],
                                [BinaryData],
                                [DatabaseID],
                                [TransactionID],
                                [LineNumber],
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
                                [ColumnPermissions],
                                [LinkedServerName],
                                [ProviderName],
                                [MethodName],
                                [RowCounts],
                                [RequestID],
                                [XactSequence],
                                [EventSequence],
                                [BigintData1],
                                [BigintData2],
                                [GUID],
                                [IntegerData2],
                                [ObjectID2],
                                [Type],
                                [OwnerID],
                                [ParentName],
                                [IsSystem],
                                [Offset],
                                [SourceDatabaseID],
                                [SqlHandle],
                                [SessionLoginName],
                                [PlanHandle]
                                INTO [TRACEDATA" + tableLastPart + "] FROM fn_trace_gettable('" + (filename ?? string.Empty).Replace("'", "''") + "',1)");

            // The clause is appended directly after the closing parenthesis with no separator, so
            // its text must supply any leading whitespace. An empty result leaves every row of the
            // file loaded.
            sb.Append(CommonScriptProvider.GetWhereClause(filters, traceSqlServer));

            #endregion

            return sb.ToString();
        }

        /// <summary>
        /// Reads back the table created by GenerateLoadDataLocallyScript for the same
        /// tableLastPart. The column list and order match that script's list, so the two result
        /// shapes line up.
        /// </summary>
        public override string GenerateLoadDataToProfilerDbScript(SessionManager session, string tableLastPart)
        {
            StringBuilder sb=new StringBuilder();

            sb.Append(@"SELECT 
	                            [TextData],
	                            [BinaryData],
	                            [DatabaseID],
	                            [TransactionID],
	                            [LineNumber],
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
	                            [ColumnPermissions],
	                            [LinkedServerName],
	                            [ProviderName],
	                            [MethodName],
	                            [RowCounts],
	                            [RequestID],
	                            [XactSequence],
	                            [EventSequence],
	                            [BigintData1],
	                            [BigintData2],
	                            [GUID],
	                            [IntegerData2],
	                            [ObjectID2],
	                            [Type],
	                            [OwnerID],
	                            [ParentName],
	                            [IsSystem],
	                            [Offset],
	                            [SourceDatabaseID],
	                            [SqlHandle],
	                            [SessionLoginName],
	                            [PlanHandle]
                            FROM [TRACEDATA" + tableLastPart + "]");

            return sb.ToString();
        }

        public override bool DeleteTraceFile(string fileName, SqlServer sqlServer)
        {
            SqlCommand cmQueryChanged = new SqlCommand();
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
            // Set from the helpers' results. They decide which options get reset afterwards, on
            // both the success path and the failure path.
            bool advancedOptionsChanged = false;
            bool oleChanged = false;

            try{
                cmQueryChanged.CommandType = CommandType.Text;

                // Null username or password becomes an empty string. IntegratedSecurity follows
                // the server's UseWindowsAuthentication setting.
                csb.DataSource = sqlServer.ServerName;
                csb.IntegratedSecurity = sqlServer.UseWindowsAuthentication;
                csb.Password = sqlServer.Password ?? string.Empty;
                csb.UserID = sqlServer.Username ?? string.Empty;

                cmQueryChanged.Connection=new SqlConnection();
                cmQueryChanged.Connection.ConnectionString = csb.ConnectionString;
                cmQueryChanged.Connection.Open();

                // Advanced options are handled before OLE Automation, and the resets below run in
                // the reverse order.
                advancedOptionsChanged = CommonScriptProvider.AdvancedOptionsChanged(cmQueryChanged);

                oleChanged = CommonScriptProvider.OleAutomationProceduresChanged(cmQueryChanged);

                // The path goes in as a VarChar parameter, so it reaches sp_OAMethod as a value
                // and is not spliced into the batch text.
                cmQueryChanged.Parameters.Add("@fileName", SqlDbType.VarChar);
                cmQueryChanged.Parameters["@fileName"].Value = fileName;

                // Creates a FileSystemObject, calls its DeleteFile method with @fileName, then
                // destroys the object.
                cmQueryChanged.CommandText = @"DECLARE @hr 		int
                                        DECLARE @ole_FileSystem		int

                                        EXEC @hr = sp_OACreate 'Scripting.FileSystemObject', @ole_FileSystem OUT

                                        EXEC @hr = sp_OAMethod @ole_FileSystem, 'DeleteFile', NULL, @fileName

                                        EXEC @hr = sp_OADestroy @ole_FileSystem";

                cmQueryChanged.ExecuteNonQuery();
                cmQueryChanged.Connection.Close();

                // The resets run on a fresh command and connection. This new command carries no
                // @fileName parameter.
                cmQueryChanged = new SqlCommand();
                cmQueryChanged.Connection = new SqlConnection();
                cmQueryChanged.Connection.ConnectionString = csb.ConnectionString;
                cmQueryChanged.Connection.Open();

                if (oleChanged)
                {
                    CommonScriptProvider.ResetOleAutomationProceduresChanged(cmQueryChanged);
                }

                if (advancedOptionsChanged)
                {
                    CommonScriptProvider.ResetAdvancedOptions(cmQueryChanged);
                }

                return true;

            }
            catch(Exception){
                // Reconnects only when some option was recorded as changed. An error while
                // resetting is swallowed, so the method still returns false.
                if (oleChanged || advancedOptionsChanged)
                {
                    try
                    {
                        cmQueryChanged.Connection.Close();
                        cmQueryChanged = new SqlCommand();
                        cmQueryChanged.Connection = new SqlConnection();
                        cmQueryChanged.Connection.ConnectionString = csb.ConnectionString;
                        cmQueryChanged.Connection.Open();

                        if (oleChanged)
                        {
                            CommonScriptProvider.ResetOleAutomationProceduresChanged(cmQueryChanged);
                        }

                        if (advancedOptionsChanged)
                        {
                            CommonScriptProvider.ResetAdvancedOptions(cmQueryChanged);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return false;
            }
            finally
            {
                // Connection stays null if an exception happens before it is assigned (for
                // example, a null sqlServer), and this check skips Close in that case.
                if (cmQueryChanged.Connection != null)
                {
                    cmQueryChanged.Connection.Close();
                }
            }

        }

        /// <summary>
        /// Same connect, change, run and reset pattern as DeleteTraceFile, but the delete is done
        /// through xp_cmdshell, and the flag tracks the cmd-shell option instead of OLE Automation.
        /// </summary>
        public override bool DeleteFileWithCmdShell(string fileName, SqlServer sqlServer)
        {
            SqlCommand cmQueryChanged = new SqlCommand();
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
            bool advancedOptionsChanged = false;
            bool xpChanged = false;

            try
            {
                cmQueryChanged.CommandType = CommandType.Text;

                csb.DataSource = sqlServer.ServerName;
                csb.IntegratedSecurity = sqlServer.UseWindowsAuthentication;
                csb.Password = sqlServer.Password ?? string.Empty;
                csb.UserID = sqlServer.Username ?? string.Empty;

                cmQueryChanged.Connection = new SqlConnection();
                cmQueryChanged.Connection.ConnectionString = csb.ConnectionString;
                cmQueryChanged.Connection.Open();

                advancedOptionsChanged = CommonScriptProvider.AdvancedOptionsChanged(cmQueryChanged);

                xpChanged = CommonScriptProvider.CmdShellConfigureChanged(cmQueryChanged);

                cmQueryChanged.Parameters.Add("@command", SqlDbType.VarChar, 8000);
                // Double quotes are stripped from the path before it is wrapped in quotes. For
                // example, C:\t\"x".trc gives del "C:\t\x.trc", and null gives del "". The text is
                // capped at the 8000-character parameter size.
                cmQueryChanged.Parameters["@command"].Value = "del \"" + (fileName ?? string.Empty).Replace("\"", string.Empty) + "\"";
                cmQueryChanged.CommandText = "exec xp_cmdshell @command";

                cmQueryChanged.ExecuteNonQuery();
                cmQueryChanged.Connection.Close();

                cmQueryChanged = new SqlCommand();
                cmQueryChanged.Connection = new SqlConnection();
                cmQueryChanged.Connection.ConnectionString = csb.ConnectionString;
                cmQueryChanged.Connection.Open();

                // Cmd-shell is reset before advanced options, the reverse of the order in which
                // they were changed.
                if (xpChanged)
                {
                    CommonScriptProvider.ResetShellConfigure(cmQueryChanged);
                }

                if (advancedOptionsChanged)
                {
                    CommonScriptProvider.ResetAdvancedOptions(cmQueryChanged);
                }

                return true;

            }
            catch (Exception)
            {
                // Reconnects only when some option was recorded as changed, and ignores any error
                // during the resets before returning false.
                if (xpChanged || advancedOptionsChanged)
                {
                    try
                    {
                        cmQueryChanged.Connection.Close();
                        cmQueryChanged = new SqlCommand();
                        cmQueryChanged.Connection = new SqlConnection();
                        cmQueryChanged.Connection.ConnectionString = csb.ConnectionString;
                        cmQueryChanged.Connection.Open();

                        if (xpChanged)
                        {
                            CommonScriptProvider.ResetShellConfigure(cmQueryChanged);
                        }

                        if (advancedOptionsChanged)
                        {
                            CommonScriptProvider.ResetAdvancedOptions(cmQueryChanged);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return false;
            }
            finally
            {
                cmQueryChanged.Connection.Close();
            }
        }

        /// <summary>
        /// Appends a null final argument to the caller-built fragment, so "X" becomes "X, null".
        /// </summary>
        public override string GetSpTraceCreateScript(string commonPart, string supplement)
        {
            return commonPart + ", null";
        }
    }
}
