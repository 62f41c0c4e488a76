/*
 * Generates SQL Server 2008 T-SQL for copying trace files into tables and reading them back, and
 * deletes trace files on a server through its stored procedures. The two script methods form a
 * pair: the first copies a trace file's rows into a TRACEDATA table named by a suffix, and the
 * second selects the same columns back from that table. Both delete methods follow one sequence:
 * open a connection from the SqlServer credentials, call CommonScriptProvider helpers whose
 * boolean results record which server options they changed, run the delete, then open a new
 * connection and reset only the options flagged as changed, on failure as well as on success.
 */
using System;
using System.Text;
using Ixrovia.Business;
using System.Data.SqlClient;

namespace mibeDex.Profiler.SDK
{
    /// <summary>
    /// Holds no state of its own; every call builds its own script text or its own connection
    /// string and connections.
    /// </summary>
    public class SqlServer2008ScriptProvider : BaseScriptProvider
    {
        /// <summary>
        /// Only returns script text and runs nothing. A null filename becomes an empty string, and
        /// each single quote in it is doubled so the path stays one T-SQL literal, e.g. C:\a'b.trc
        /// becomes 'C:\a''b.trc'.
        /// </summary>
        public override string GenerateLoadDataLocallyScript(string filename, string tableLastPart, EntityCollection<TraceFilter> filters, TraceSqlServer traceSqlServer)
        {
            StringBuilder sb = new StringBuilder();
            // The table is dropped only if an object of that name exists and is a user table (type
            // U), because SELECT ... INTO creates the table and fails if it already exists.
            sb.Append("IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tracedata" + tableLastPart + "]') AND type in (N'U'))\r\n                            DROP TABLE [dbo].[tracedata" + tableLastPart + "]");
            // The newline separates the DROP statement from the SELECT ... INTO so both run as one
            // batch.
            sb.Append(Environment.NewLine);
            // This column list must stay identical to the one in
            // GenerateLoadDataToProfilerDbScript, which reads these columns back from the same
            // table. The second argument to fn_trace_gettable is the number of trace files to
            // read, starting with the named one.
            sb.Append("SELECT \r\n                                [TextData],\r\n                                [BinaryData],\r\n                                [DatabaseID],\r\n                                [TransactionID],\r\n                                [LineNumber],\r\n                                [NTUserName],\r\n                                [NTDomainName],\r\n                                [HostName],\r\n                                [ClientProcessID],\r\n                                [ApplicationName],\r\n                                [LoginName],\r\n                                [SPID],\r\n                                [Duration],\r\n                                [StartTime],\r\n                                [EndTime],\r\n                                [Reads],\r\n                                [Writes],\r\n                                [CPU],\r\n                                [Permissions],\r\n                                [Severity],\r\n                                [EventSubClass], \r\n                                [ObjectID],\r\n                                [Success],\r\n                                [IndexID],\r\n                                [IntegerData],\r\n                                [ServerName],\r\n                                [EventClass],\r\n                                [ObjectType],\r\n                                [NestLevel],\r\n                                [State],\r\n                                [Error],\r\n                                [Mode],\r\n                                [Handle],\r\n                                [ObjectName],\r\n                                [DatabaseName],\r\n                                [FileName],\r\n                                [OwnerName],\r\n                                [RoleName],\r\n                                [TargetUserName],\r\n                                [DBUserName],\r\n                                [LoginSid],\r\n                                [TargetLoginName],\r\n                                [TargetLoginSid],\r\n                                [ColumnPermissions],\r\n                                [LinkedServerName],\r\n                                [ProviderName],\r\n                                [MethodName],\r\n                                [RowCounts],\r\n                                [RequestID],\r\n                                [XactSequence],\r\n                                [EventSequence],\r\n                                [BigintData1],\r\n                                [BigintData2],\r\n                                [GUID],\r\n                                [IntegerData2],\r\n                                [ObjectID2],\r\n                                [Type],\r\n                                [OwnerID],\r\n                                [ParentName],\r\n                                [IsSystem],\r\n                                [Offset],\r\n                                [SourceDatabaseID],\r\n                                [SqlHandle],\r\n                                [SessionLoginName],\r\n                                [PlanHandle]\r\n                                INTO [TRACEDATA" + tableLastPart + "] FROM fn_trace_gettable('" + (filename ?? string.Empty).Replace("'", "''") + "', 1)");
            // The filter clause is appended directly after the closing parenthesis with no
            // separator, so the text GetWhereClause builds from the filters and server follows as
            // it is.
            sb.Append(CommonScriptProvider.GetWhereClause(filters, traceSqlServer));

            return sb.ToString();
        }

        /// <summary>
        /// Reads back the table that GenerateLoadDataToProfilerDbScript's partner script created,
        /// so both must be given the same tableLastPart to address the same TRACEDATA table.
        /// </summary>
        public override string GenerateLoadDataToProfilerDbScript(SessionManager session, string tableLastPart)
        {

            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT \r\n\t                            [TextData],\r\n\t                            [BinaryData],\r\n\t                            [DatabaseID],\r\n\t                            [TransactionID],\r\n\t                            [LineNumber],\r\n\t                            [NTUserName],\r\n\t                            [NTDomainName],\r\n\t                            [HostName],\r\n\t                            [ClientProcessID],\r\n\t                            [ApplicationName],\r\n\t                            [LoginName],\r\n\t                            [SPID],\r\n\t                            [Duration],\r\n\t                            [StartTime],\r\n\t                            [EndTime],\r\n\t                            [Reads],\r\n\t                            [Writes],\r\n\t                            [CPU],\r\n\t                            [Permissions],\r\n\t                            [Severity],\r\n\t                            [EventSubClass], \r\n\t                            [ObjectID],\r\n\t                            [Success],\r\n\t                            [IndexID],\r\n\t                            [IntegerData],\r\n\t                            [ServerName],\r\n\t                            [EventClass],\r\n\t                            [ObjectType],\r\n\t                            [NestLevel],\r\n\t                            [State],\r\n\t                            [Error],\r\n\t                            [Mode],\r\n\t                            [Handle],\r\n\t                            [ObjectName],\r\n\t                            [DatabaseName],\r\n\t                            [FileName],\r\n\t                            [OwnerName],\r\n\t                            [RoleName],\r\n\t                            [TargetUserName],\r\n\t                            [DBUserName],\r\n\t                            [LoginSid],\r\n\t                            [TargetLoginName],\r\n\t                            [TargetLoginSid],\r\n\t                            [ColumnPermissions],\r\n\t                            [LinkedServerName],\r\n\t                            [ProviderName],\r\n\t                            [MethodName],\r\n\t                            [RowCounts],\r\n\t                            [RequestID],\r\n\t                            [XactSequence],\r\n\t                            [EventSequence],\r\n\t                            [BigintData1],\r\n\t                            [BigintData2],\r\n\t                            [GUID],\r\n\t                            [IntegerData2],\r\n\t                            [ObjectID2],\r\n\t                            [Type],\r\n\t                            [OwnerID],\r\n\t                            [ParentName],\r\n\t                            [IsSystem],\r\n\t                            [Offset],\r\n\t                            [SourceDatabaseID],\r\n\t                            [SqlHandle],\r\n\t                            [SessionLoginName],\r\n\t                            [PlanHandle]\r\n                            FROM [TRACEDATA" + tableLastPart + "]");

            return sb.ToString();
        }

        /// <summary>
        /// Deletes a file on the server's side through OLE Automation stored procedures. It returns
        /// true when every step ran without an exception and false otherwise; it does not report
        /// whether the file existed.
        /// </summary>
        public override bool DeleteTraceFile(string fileName, SqlServer sqlServer)
        {
            SqlCommand cmd = new SqlCommand();
            var builder = new SqlConnectionStringBuilder();
            // Each flag records whether the matching helper changed a server option, and the flags
            // alone decide which resets run later, including in the catch block.
            bool changedOptions = false;
            bool changedOleAutomationProceduresChanged = false;
            try
            {
                cmd.CommandType = System.Data.CommandType.Text;
                // The connection string comes from the SqlServer entity, and null username or
                // password become empty strings so the builder is never given null.
                builder.DataSource = sqlServer.ServerName;
                builder.IntegratedSecurity = sqlServer.UseWindowsAuthentication;
                builder.Password = sqlServer.Password ?? string.Empty;
                builder.UserID = sqlServer.Username ?? string.Empty;
                cmd.Connection = new SqlConnection();
                cmd.Connection.ConnectionString = builder.ConnectionString;
                cmd.Connection.Open();
                // The advanced-options check runs before the OLE Automation check; the resets
                // later run in the reverse order, so the advanced-options setting is put back
                // last.
                changedOptions = CommonScriptProvider.AdvancedOptionsChanged(cmd);
                changedOleAutomationProceduresChanged = CommonScriptProvider.OleAutomationProceduresChanged(cmd);

                // The file name travels as a VarChar parameter rather than being pasted into the
                // command text, so quotes in the path need no escaping here.
                cmd.Parameters.Add("@fileName", System.Data.SqlDbType.VarChar);
                cmd.Parameters["@fileName"].Value = fileName;
                // Creates a Scripting.FileSystemObject, calls its DeleteFile method with
                // @fileName, then destroys the object, all in one batch.
                cmd.CommandText = "DECLARE @hr \t\tint\r\n                                        DECLARE @ole_FileSystem\t\tint\r\n\r\n                                        EXEC @hr = sp_OACreate 'Scripting.FileSystemObject', @ole_FileSystem OUT\r\n\r\n                                        EXEC @hr = sp_OAMethod @ole_FileSystem, 'DeleteFile', NULL, @fileName\r\n\r\n                                        EXEC @hr = sp_OADestroy @ole_FileSystem";
                cmd.ExecuteNonQuery();
                // The delete connection is closed and a new command on a new connection, built
                // from the same builder, carries out the resets.
                cmd.Connection.Close();
                cmd = new SqlCommand();
                cmd.Connection = new SqlConnection();
                cmd.Connection.ConnectionString = builder.ConnectionString;
                cmd.Connection.Open();
                // Only options this call changed are reset, so settings that were already in place
                // before the call stay as they were.
                if (changedOleAutomationProceduresChanged)
                    CommonScriptProvider.ResetOleAutomationProceduresChanged(cmd);
                if (changedOptions)
                    CommonScriptProvider.ResetAdvancedOptions(cmd);
                return true;
            }
            catch (Exception e)
            {
                // If the exception came before either helper returned true, nothing was changed
                // and no reset is tried.
                if (changedOleAutomationProceduresChanged || changedOptions)
                {
                    // The reset is best effort: a failure while reconnecting or resetting is
                    // swallowed so the method still returns false instead of throwing.
                    try
                    {
                        if (cmd.Connection != null)
                            cmd.Connection.Close();
                        cmd = new SqlCommand();
                        cmd.Connection = new SqlConnection();
                        cmd.Connection.ConnectionString = builder.ConnectionString;
                        cmd.Connection.Open();
                        if (changedOleAutomationProceduresChanged)
                            CommonScriptProvider.ResetOleAutomationProceduresChanged(cmd);
                        if (changedOptions)
                            CommonScriptProvider.ResetAdvancedOptions(cmd);
                    }
                    catch (Exception)
                    {
                    }
                }
                return false;
            }
            finally
            {
                // Closes whichever connection cmd holds at the end: on success this is the reset
                // connection, and earlier connections were already closed explicitly.
                if (cmd.Connection != null)
                    cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Same sequence as DeleteTraceFile, but the delete runs as an operating-system del command
        /// through xp_cmdshell, with the cmd shell setting taking the place of the OLE Automation
        /// setting.
        /// </summary>
        public override bool DeleteFileWithCmdShell(string fileName, SqlServer sqlServer)
        {
            SqlCommand cmd = new SqlCommand();
            var builder = new SqlConnectionStringBuilder();
            bool changedOptions = false;
            // Set from CmdShellConfigureChanged; only when it is true does ResetShellConfigure run
            // afterwards.
            bool changedCmdShell = false;
            try
            {
                cmd.CommandType = System.Data.CommandType.Text;
                builder.DataSource = sqlServer.ServerName;
                builder.IntegratedSecurity = sqlServer.UseWindowsAuthentication;
                builder.Password = sqlServer.Password ?? string.Empty;
                builder.UserID = sqlServer.Username ?? string.Empty;
                cmd.Connection = new SqlConnection();
                cmd.Connection.ConnectionString = builder.ConnectionString;
                cmd.Connection.Open();
                changedOptions = CommonScriptProvider.AdvancedOptionsChanged(cmd);
                changedCmdShell = CommonScriptProvider.CmdShellConfigureChanged(cmd);
                cmd.Parameters.Add("@command", System.Data.SqlDbType.VarChar);
                // Double quotes are removed from the name so it cannot close the quoted argument
                // early, e.g. a"b.trc gives del "ab.trc"; a null name gives del "".
                cmd.Parameters["@command"].Value = "del \"" + (fileName ?? string.Empty).Replace("\"", string.Empty) + "\"";
                // The whole shell command is passed as the @command parameter, so no part of the
                // file name is spliced into the SQL text.
                cmd.CommandText = "exec xp_cmdshell @command";
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd = new SqlCommand();
                cmd.Connection = new SqlConnection();
                cmd.Connection.ConnectionString = builder.ConnectionString;
                cmd.Connection.Open();
                // As in DeleteTraceFile, the shell setting is reset before the advanced options,
                // the reverse of the order in which they were checked.
                if (changedCmdShell)
                    CommonScriptProvider.ResetShellConfigure(cmd);
                if (changedOptions)
                    CommonScriptProvider.ResetAdvancedOptions(cmd);
                return true;
            }
            catch (Exception e)
            {
                // Mirrors the recovery path of DeleteTraceFile: a best-effort reset on a new
                // connection, and only for the options flagged as changed.
                if (changedCmdShell || changedOptions)
                {
                    try
                    {
                        if (cmd.Connection != null)
                            cmd.Connection.Close();
                        cmd = new SqlCommand();
                        cmd.Connection = new SqlConnection();
                        cmd.Connection.ConnectionString = builder.ConnectionString;
                        cmd.Connection.Open();
                        if (changedCmdShell)
                            CommonScriptProvider.ResetShellConfigure(cmd);
                        if (changedOptions)
                            CommonScriptProvider.ResetAdvancedOptions(cmd);
                    }
                    catch (Exception)
                    {
                    }
                }
                return false;
            }
            finally
            {
                if (cmd.Connection != null)
                    cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Builds the sp_trace_create call by appending a SQL null as one more argument after
        /// commonPart, e.g. "x" becomes "x, null".
        /// </summary>
        public override string GetSpTraceCreateScript(string commonPart, string supplement)
        {
            return commonPart + ", null";
        }
    }
}
