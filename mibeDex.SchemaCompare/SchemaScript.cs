/*
 * Holds a generated schema synchronization script as three ordered groups of sync entities
 * (before, within a transaction, after) plus a warnings group, and can render it as T-SQL text,
 * run it against a database, or move it to a temporary file. SerializeObject writes the warnings
 * text, the log text and each group to the temp file reserved by the constructor, then drops the
 * in-memory groups. ToString and the internal ExecuteScript call DeSerializeObject to reload the
 * groups and null them again once they finish without an exception; GetWarnings and GetLog read
 * only the leading strings from the file. Execution runs the before group, then the within group
 * inside one serializable transaction, then the after group, and can log each statement with a
 * timestamp. Dispose deletes the temp file.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Data.SqlClient;
using System.ComponentModel;
using mibeDex.telneLio;
using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
    /// <summary>
    /// Represents a T-SQL schema sychronization script.  
    /// </summary>
    public class SchemaScript : IDisposable, IScriptContainer
    {
        /// <summary>
        /// Set in the constructor only when a temp file name could be obtained; when false,
        /// SerializeObject returns at once and the groups stay in memory.
        /// </summary>
        bool bCanCreateTmpFile;
        /// <summary>
        /// True once SerializeObject has written the file and nulled the collections; from then on
        /// readers must load from sFileName instead of the fields.
        /// </summary>
        bool bIsSerialized;
        /// <summary>
        /// Temp file path shared by SerializeObject, DeSerializeObject, GetWarnings and GetLog, and
        /// deleted in Dispose.
        /// </summary>
        string sFileName;
        /// <summary>
        /// Each method that uses these opens them itself and closes them and resets them to null in
        /// its finally block; Dispose closes any that are still non-null.
        /// </summary>
        System.IO.FileStream fs;
        mibeDexBinaryReader br;
        mibeDexBinaryWriter bw; 

        /// <summary>
        /// Bit flags tested in ToString: one bit enables the build-progress event, another adds
        /// SyncSetOptions and the header and footer around the within group.
        /// </summary>
        private long iCmpOptions;
        /// <summary>
        /// Raised only from ToString, and only when the matching option bit is set.
        /// </summary>
        private ObjectEventHandler SchemaCompareEvent;
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal Database defaultDatabase;

        /// <summary>
        /// Statements run with no transaction ahead of the within group; null and empty both mean
        /// nothing to run.
        /// </summary>
        private mibeDexCollection colSyncObj_Before;
        /// <summary>
        /// Statements run inside a single serializable transaction; a non-empty group also makes
        /// ToString add the SET options, header and footer when their option bit is set.
        /// </summary>
        private mibeDexCollection colSyncObj_Within;
        private mibeDexCollection colSyncObj_After;
        /// <summary>
        /// Warning entities; the file stores each one's ToString() text, while in-memory
        /// GetWarnings joins their SyncText.
        /// </summary>
        private mibeDexCollection colSyncColWrn;

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void ExecuteScript(string sLogFile)
        {
            // Runs against defaultDatabase with the log path passed through unchanged.
            ExecuteScript(this.defaultDatabase, sLogFile);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void ExecuteScript(Database database, string sLogFile)
        {
            // Declared outside the try so the SqlException handler can pair each SqlError with the
            // text of the last command created.
            SqlConnection Connection = null;
            SqlCommand Command = null;
            SqlTransaction Transaction = null;
            mibeDexCollection col; 
            ScriptExecutionException EE;
            ScriptError SE;
            string sDb = "";
            string sOwner = "";
            Connection conn;
            System.IO.StreamWriter sw=null;
            try
            {
                // A null database or a null connection wrapper returns silently, with nothing run
                // or logged.
                if (database == null) return;

                conn = database.DBConnection;
                if (conn == null) return;

                sDb  = database.Name;
                // The parent's name is joined with the database name in the log header and passed
                // to ScriptExecutionException.
                sOwner = database.Parent.Name;

                if(sLogFile!=null)
                {
                    // A log is written only when the path is non-empty and has an extension, e.g.
                    // "sync.log" is created or overwritten (append is false) in UTF-8, while
                    // "sync" with no extension gives no log.
                    if (sLogFile!=string.Empty && sLogFile!="" && System.IO.Path.HasExtension(sLogFile))
                    {
                        sw = new System.IO.StreamWriter(sLogFile,false,System.Text.Encoding.UTF8);
                        sw.WriteLine(mibeDexGlobalConstants.mibeDexFrameworkDescription);
                        sw.WriteLine("Log File:        "+ sLogFile);
                        sw.WriteLine("DateTime:        "+ System.DateTime.Now.ToString("MMM dd, yyyy hh:mm:ss"));
                        sw.WriteLine("Target Database: "+ sOwner + "." + sDb); 
                        sw.WriteLine("----------------------------------------------------------------------------");
                        sw.WriteLine("");
                    }
                }

                // A null connection raises errNoConnection, which the SchemaDataException handler
                // below rethrows without wrapping.
                Connection = conn.OpenConnection(sDb);

                if (Connection == null)
                {
                    SchemaDataException E = new SchemaDataException("errNoConnection");
                    throw E;
                }

                // Reload the groups from the temp file; they are nulled again at the end of a run
                // that finishes without an exception.
                if (bIsSerialized)
                {
                    this.DeSerializeObject();
                }
                //- execute sync before events
                if (this.colSyncObj_Before != null)
                {
                    // Entities with null ScriptBlocks are skipped; each chunk is split into
                    // portions and each portion is sent as its own command.
                    foreach (mibeDexSyncEntityExt SE1 in this.colSyncObj_Before)
                    {
                        if (SE1.ScriptBlocks == null) continue;
                        foreach (mibeDexScriptChunk SC in SE1.ScriptBlocks)
                        {
                            col = SC.GetScriptPortions();
                            foreach (string sScriptPortion in col)
                            {
                                // The statement is logged before it runs, so when one fails it is
                                // the last entry in the log.
                                if (sw != null)
                                {
                                    sw.WriteLine(System.DateTime.Now.ToString("hh:mm:ss.ff"));
                                    sw.WriteLine(sScriptPortion);
                                }
                                Command = Connection.CreateCommand();
                                Command.CommandText = sScriptPortion;
                                // Every command uses the wrapper connection's timeout.
                                Command.CommandTimeout = conn.CommandTimeout;
                                Command.ExecuteNonQuery();
                            }
                        }
                    }
                }
                //- execute sync within events
                if (this.colSyncObj_Within != null)
                {
                    // All within-group statements share one Serializable transaction; if any
                    // fails, Transaction is still non-null and the finally block rolls it back.
                    Transaction = Connection.BeginTransaction(IsolationLevel.Serializable);
                    foreach (mibeDexSyncEntityExt SE1 in this.colSyncObj_Within)
                    {
                        if (SE1.ScriptBlocks == null) continue;
                        foreach (mibeDexScriptChunk SC in SE1.ScriptBlocks)
                        {
                            col = SC.GetScriptPortions();
                            foreach (string sScriptPortion in col)
                            {
                                if (sw != null)
                                {
                                    sw.WriteLine(System.DateTime.Now.ToString("hh:mm:ss.ff"));
                                    sw.WriteLine(sScriptPortion);
                                }
                                Command = Connection.CreateCommand();
                                Command.CommandText = sScriptPortion;
                                Command.Connection = Connection;
                                // SqlClient refuses to run a command on a connection with a
                                // pending local transaction unless the command's Transaction is
                                // set, so both assignments are needed here.
                                Command.Transaction = Transaction;
                                Command.CommandTimeout = conn.CommandTimeout;
                                Command.ExecuteNonQuery();
                            }
                        }
                    }
                    Transaction.Commit();
                    // Reset after the commit so the finally block does not try to roll back a
                    // committed transaction.
                    Transaction = null;
                }
                //- execute sync after events
                if (this.colSyncObj_After != null)
                {
                    // Runs after the commit and without a transaction, so a failure here does not
                    // undo the within group, and before-group statements already run stay in
                    // place.
                    foreach (mibeDexSyncEntityExt SE1 in this.colSyncObj_After)
                    {
                        if (SE1.ScriptBlocks == null) continue;
                        foreach (mibeDexScriptChunk SC in SE1.ScriptBlocks)
                        {
                            col = SC.GetScriptPortions();
                            foreach (string sScriptPortion in col)
                            {
                                if (sw != null)
                                {
                                    sw.WriteLine(System.DateTime.Now.ToString("hh:mm:ss.ff"));
                                    sw.WriteLine(sScriptPortion);
                                }
                                Command = Connection.CreateCommand();
                                Command.CommandText = sScriptPortion;
                                Command.CommandTimeout = conn.CommandTimeout;
                                Command.ExecuteNonQuery();
                            }
                        }
                    }
                }

                // Drop the reloaded groups to free memory again; this is reached only when no
                // exception occurred, otherwise they stay loaded until the next DeSerializeObject
                // replaces them.
                if (bIsSerialized)
                {
                    colSyncObj_Before = null;
                    colSyncObj_Within = null;
                    colSyncObj_After = null;
                    colSyncColWrn = null;
                }
            }
            catch (SqlException E)
            {
                // SQL errors become one ScriptExecutionException with one ScriptError per
                // SqlError, each paired with the text of the command that was running.
                EE = new ScriptExecutionException(sOwner, sDb);
                foreach (SqlError SqlE in E.Errors)
                {
                    SE = new ScriptError(SqlE, Command.CommandText);
                    EE.ScriptErrors.Add(SE);
                }
                throw EE;
            }
            catch (SchemaDataException E1)
            {
                // Rethrown as is, so errNoConnection and load errors are not wrapped a second
                // time.
                throw E1;
            }
            catch (Exception E2)
            {
                // Any other failure is wrapped under errSCSyncScriptExecute.
                SchemaDataException EEE = new SchemaDataException("errSCSyncScriptExecute", E2);
                throw EEE;
            }
            finally
            {
                try
                {
                    // Transaction is non-null here only when the within group failed before its
                    // commit; the rollback is tried only while the connection is still usable, and
                    // its errors are swallowed.
                    if (Transaction != null)
                    {
                        if (Connection != null && Connection.State != ConnectionState.Broken && Connection.State != ConnectionState.Closed)
                            Transaction.Rollback();

                        Transaction = null;
                    }
                }
                catch (Exception) { }
                // A separate try, so a failed rollback cannot skip closing the connection; the log
                // is flushed even after an error, so it shows every statement up to the failure.
                try
                {
                    if (Connection != null) Connection.Close();

                    if (sw!= null)
                    {
                        sw.Flush();
                        sw.Close();
                    }
                }
                catch (Exception) { }
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void SerializeObject()
        {
            StringBuilder sb = new StringBuilder("");
            StringBuilder sbWarn = new StringBuilder("");

            // Without a temp file the script stays in memory and bIsSerialized stays false.
            if(!bCanCreateTmpFile) return;

            try
            {
                fs = new System.IO.FileStream(this.sFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                bw = new mibeDexBinaryWriter(fs);

                if (this.colSyncObj_Before != null)
                {
                    foreach (mibeDexSyncEntityExt E in this.colSyncObj_Before)
                    {
                        sb.Append(E.SyncLog);
                    }
                }
                if (this.colSyncObj_Within != null)
                {
                    foreach (mibeDexSyncEntityExt E in this.colSyncObj_Within)
                    {
                        sb.Append(E.SyncLog);
                    }
                }
                if (this.colSyncObj_After != null)
                {
                    foreach (mibeDexSyncEntityExt E in this.colSyncObj_After)
                    {
                        sb.Append(E.SyncLog);
                    }
                }
                if (this.colSyncColWrn != null)
                {
                    foreach (mibeDexSyncEntity E in this.colSyncColWrn)
                    {
                        // Warnings are written as their ToString() text, one after another with no
                        // separator.
                        sbWarn.Append ( E.ToString());
                    }
                }


                // File layout: warnings string, log string, then for each of before, within and
                // after a marker (null when the group is absent, "" when present) followed by an
                // Int32 count and that many entities; DeSerializeObject, GetWarnings and GetLog
                // read in this order.
                bw.Write(sbWarn.ToString());
                bw.Write(sb.ToString());


                if (this.colSyncObj_Before == null)
                {
                    bw.Write((string)null);
                }
                else
                { 
                    bw.Write("");
                    bw.Write( this.colSyncObj_Before.Count);
                    foreach (mibeDexSyncEntityExt E in this.colSyncObj_Before)
                    {
                        E.SerializeEntity(bw, 0, null);
                    }
                }

                if (this.colSyncObj_Within == null)
                {
                    bw.Write((string)null);
                }
                else
                { 
                    bw.Write("");
                    bw.Write( this.colSyncObj_Within.Count);
                    foreach (mibeDexSyncEntityExt E in this.colSyncObj_Within)
                    {
                        E.SerializeEntity(bw, 0, null);
                    }
                }

                if (this.colSyncObj_After == null)
                {
                    bw.Write((string)null);
                }
                else
                { 
                    bw.Write("");
                    bw.Write( this.colSyncObj_After.Count);
                    foreach (mibeDexSyncEntityExt E in this.colSyncObj_After)
                    {
                        E.SerializeEntity(bw, 0, null);
                    }
                }
                // The collections are nulled only after every write has succeeded; the cntCol
                // counts are kept, so IsEmpty still answers correctly.
                colSyncObj_Before = null;
                colSyncObj_Within = null;
                colSyncObj_After = null;
                colSyncColWrn = null;

                bIsSerialized = true;
            }
            catch (Exception) { bIsSerialized = false; }
            finally
            {
                if (bw != null)
                {
                    bw.Flush();
                    bw.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
                bw=null;
                fs=null;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void DeSerializeObject()
        {
            // Does nothing unless SerializeObject succeeded earlier.
            if(!bIsSerialized)return;

            try
            {
                // A null, empty or missing path gives errSCSyncScriptLoad, which the first catch
                // rethrows unwrapped.
                if(sFileName==null)
                {
                    SchemaDataException EX = new SchemaDataException("errSCSyncScriptLoad");
                    throw EX;
                }
                if(sFileName=="")
                {
                    SchemaDataException EX = new SchemaDataException("errSCSyncScriptLoad");
                    throw EX;
                }

                if (!System.IO.File.Exists(sFileName))
                {
                    SchemaDataException EX = new SchemaDataException("errSCSyncScriptLoad");
                    throw EX;
                }

                fs = new System.IO.FileStream(sFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                br = new mibeDexBinaryReader(fs);
                // Skip the warnings and log strings to reach the group sections.
                br.ReadString();
                br.ReadString();

                // A null marker means the group was absent when written; otherwise read the count
                // and rebuild each entity with the reader-based constructor that matches
                // SerializeEntity(bw, 0, null). Warnings are not rebuilt into colSyncColWrn;
                // GetWarnings reads their text straight from the file.
                if (br.ReadString() == null)
                {
                    this.colSyncObj_Before = null;
                }
                else
                {
                    int c = br.ReadInt32();

                    this.colSyncObj_Before = new mibeDexCollection();

                    for (int i = 0; i < c; i++)
                    {
                        mibeDexSyncEntityExt E = new mibeDexSyncEntityExt(br, 0);
                        this.colSyncObj_Before.Add(E);
                    }
                }

                if (br.ReadString() == null)
                {
                    this.colSyncObj_Within = null;
                }
                else
                {
                    int c = br.ReadInt32();

                    this.colSyncObj_Within = new mibeDexCollection();

                    for (int i = 0; i < c; i++)
                    {
                        mibeDexSyncEntityExt E = new mibeDexSyncEntityExt(br, 0);
                        this.colSyncObj_Within.Add(E);
                    }
                }

                if (br.ReadString() == null)
                {
                    this.colSyncObj_After = null;
                }
                else
                {
                    int c = br.ReadInt32();

                    this.colSyncObj_After = new mibeDexCollection();

                    for (int i = 0; i < c; i++)
                    {
                        mibeDexSyncEntityExt E = new mibeDexSyncEntityExt(br, 0);
                        this.colSyncObj_After.Add(E);
                    }
                }
            }
            catch (SchemaDataException E1)
            {
                throw E1;
            }
            catch (Exception E)
            {
                // Any I/O or format error while reading is wrapped as errSCSyncScriptLoad.
                SchemaDataException E2 = new SchemaDataException("errSCSyncScriptLoad", E);
                throw E2;
            }
            finally
            {
                if (br != null)
                {
                    br.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
                br=null;
                fs=null;
            }
        }

        
        /// <summary>
        /// Set to "" in the constructor; ToString adds the header and footer around the within
        /// group only when their option bit is set and that group is non-empty.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal string SyncHeader;
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal string SyncFooter;
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal string SyncDescription;
        /// <summary>
        /// Not set in the constructor; ToString adds it ahead of the before group only when the
        /// option bit is set and the within group is non-empty.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal string SyncSetOptions;

        /// <summary>
        /// Write-only; besides storing the collection it records its count at assignment for
        /// IsEmpty, e.g. a collection of 3 entities sets cntColBefore to 3, and items added later
        /// are not counted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal mibeDexCollection SyncObjects_Before
        {
            set
            {
                this.colSyncObj_Before = value;
                this.cntColBefore = 0;
                if(this.colSyncObj_Before!=null)
                {
                    this.cntColBefore = this.colSyncObj_Before.Count;
                }
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal mibeDexCollection SyncObjects_Within
        {
            set
            {
                this.colSyncObj_Within = value;
                this.cntColWithin = 0;
                if(this.colSyncObj_Within!=null)
                {
                    this.cntColWithin = this.colSyncObj_Within.Count;
                }
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal mibeDexCollection SyncObjects_After
        {
            set
            {
                this.colSyncObj_After = value;
                this.cntColAfter = 0;
                if(this.colSyncObj_After!=null)
                {
                    this.cntColAfter = this.colSyncObj_After.Count;
                }
            }
        }
        /// <summary>
        /// Unlike the group setters, this records no count, so warnings alone never make IsEmpty
        /// false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal mibeDexCollection SyncWarnings
        {
            set
            {
                this.colSyncColWrn = value;
            }
        }

        /// <summary>
        /// Use this constructor to create an instance of the SchemaScript class.
        /// </summary>
        /// <param name="database">A target <see cref="mibeDex.ObjectSchema.Database">Database</see> object.</param>
        /// <param name="schemaCompareOptions">Specifies the schema compare options, <see cref="mibeDex.SchemaCompare.SchemaCompareOptions">SchemaCompareOptions</see>.</param>
        /// <param name="eventHandler">An event handler object for receiving schema compare events within your current application context.</param>
        public SchemaScript(Database database, Int64 schemaCompareOptions, ObjectEventHandler eventHandler)
        {
            this.bDisposed = false;
            this.colSyncObj_Within = null;
            this.colSyncObj_Before = null;
            this.colSyncObj_After = null;
            this.colSyncColWrn = null;
            
            this.SyncHeader = "";
            this.SyncDescription = "";
            this.SyncFooter = "";

            // Options and handler are only read later by ToString; defaultDatabase serves the
            // ExecuteScript overloads that take no database.
            this.defaultDatabase = database;
            this.iCmpOptions = schemaCompareOptions;
            this.SchemaCompareEvent = eventHandler;

            this.cntColAfter = 0;
            this.cntColBefore = 0;
            this.cntColWithin = 0;

            try
            {
                // GetTempFileName creates an empty file and returns its path; if it throws,
                // serialization is turned off for this instance.
                sFileName = System.IO.Path.GetTempFileName();
                fs = null; bw = null; br = null;
                bCanCreateTmpFile = true;
            }
            catch (Exception)
            {
                bCanCreateTmpFile = false;
            }
        }

        /// <summary>
        /// Gets the default <see cref="mibeDex.ObjectSchema.Database">Database</see> instance.
        /// </summary>
        /// <returns><see cref="mibeDex.ObjectSchema.Database">Database</see> object.</returns>
        public Database DefaultDatabase
        {
            get { return this.defaultDatabase; }
        }

        /// <summary>
        /// Gets non-blocking warnings about the schema upgrade operation.
        /// </summary>
        /// <returns>A string that contains warning information.</returns>
        public string GetWarnings()
        {
            StringBuilder sb = new StringBuilder("");
            try
            {
                // In memory, joins each warning's SyncText; once serialized, the first string in
                // the file is the warnings text.
                if(!this.bIsSerialized)
                {
                    if (this.colSyncColWrn != null)
                    {
                        foreach (mibeDexSyncEntity E in this.colSyncColWrn)
                        {
                            sb.Append(E.SyncText);
                        }
                    }
                    return sb.ToString();
                }

                fs = new System.IO.FileStream(sFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                br = new mibeDexBinaryReader(fs);
                return br.ReadString();
            }
            catch (Exception E)
            {
                // Every failure, including a deleted temp file after Dispose, is wrapped as
                // errSCSyncScriptLoad.
                SchemaDataException EX = new SchemaDataException("errSCSyncScriptLoad", E);
                throw EX;                
            }
            finally
            {
                if (br != null)
                {
                    br.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
                br=null;
                fs=null;
            }
        }




        /// <summary>
        /// Gets the T-SQL schema synchronization script text.
        /// </summary>
        /// <returns>A string that contains T-SQL schema synchronization script.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("");
            StringBuilder sbw = new StringBuilder("");

            try
            {

                // Read the warnings before DeSerializeObject, because both use the shared fs and
                // br fields and GetWarnings must close them first.
                sbw.Append(this.GetWarnings());

                if (this.bIsSerialized)
                {
                    this.DeSerializeObject();
                }

                // Raise the build-progress event only when this option bit is set and a handler
                // was supplied.
                if((this.iCmpOptions & 268435456L) != 0)
                {
                    if (null != SchemaCompareEvent)
                    {
                        ObjectEventArgs eC = new ObjectEventArgs(mibeDexSchemaCompareEventMessages.GetMessage("SchemaSyncBuildScript"));
                        SchemaCompareEvent(this, eC);
                    }
                }

                // Output order: description, warnings comment block, SET options, before group,
                // header, within group, footer, after group.
                sb.Append(SyncDescription);

                if (sbw.Length != 0)
                {
                    sb.Append(mibeDexFormat.FormatLineBreak(1));
                    // Warnings go inside a T-SQL block comment framed by 73 asterisks, followed by
                    // three line breaks.
                    sb.Append(@"/*"+mibeDexFormat.RepeatChar('*',73) + mibeDexFormat.FormatLineBreak(1));
                    sb.Append("Warnings:" + mibeDexFormat.FormatLineBreak(1));
                    sb.Append(sbw.ToString());
                    sb.Append(mibeDexFormat.RepeatChar('*',73) +"*/" + mibeDexFormat.FormatLineBreak(3)); 
                }

                // SET options are added only when the option bit is set and the within group has
                // at least one entity.
                if ((this.iCmpOptions & 67108864L) != 0 && this.colSyncObj_Within != null && this.colSyncObj_Within.Count != 0)
                    sb.Append(SyncSetOptions);

                if (this.colSyncObj_Before != null)
                {
                    foreach (mibeDexSyncEntityExt E in this.colSyncObj_Before)
                    {
                        sb.Append(E.ToString());
                    }
                }

                if (this.colSyncObj_Within != null && this.colSyncObj_Within.Count != 0)
                {
                    if ((this.iCmpOptions & 67108864L) != 0)
                        sb.Append(SyncHeader.ToString());
                
                    foreach (mibeDexSyncEntityExt E in this.colSyncObj_Within)
                    {
                        sb.Append(E.ToString());
                    }

                    if ((this.iCmpOptions & 67108864L) != 0)
                        sb.Append(SyncFooter.ToString());
                }

                if (this.colSyncObj_After != null)
                {
                    foreach (mibeDexSyncEntityExt E in this.colSyncObj_After)
                    {
                        sb.Append(E.ToString());
                    }
                }

                // Drop the reloaded groups so the script again lives only in the temp file.
                if (bIsSerialized)
                {
                    colSyncObj_Before = null;
                    colSyncObj_Within = null;
                    colSyncObj_After = null;
                    colSyncColWrn = null;
                }
                return sb.ToString();
            }
            catch (SchemaDataException E1)
            {
                throw E1;
            }
            catch (Exception E)
            {
                SchemaDataException EE = new SchemaDataException("errSCSyncScriptLoad", E);
                throw EE;
            }

        }

        /// <summary>
        /// This method executes the schema synchronization script on the target database.
        /// </summary>
        public void ExecuteScript()
        {
            // An empty log path means no log file is written.
            ExecuteScript(this.defaultDatabase, string.Empty);
        }
        /// <summary>
        /// This method executes the schema synchronization script on the target database.
        /// </summary>
        /// <param name="server">SQL Server name</param>
        /// <param name="database">SQL Server database name</param>
        /// <param name="userName">SQL Server login userName for SQL Server authentication</param>
        /// <param name="password">SQL Server login password for SQL Server authentication</param>
        /// <param name="trustedConnection">Sets the SQL Server authentication mode for this execution.</param>
        public void ExecuteScript(string server, string database, string userName, string password, bool trustedConnection)
        {

            // Builds a server object from the credentials and fetches the named database; if the
            // result is null, the internal overload returns without running anything.
            SQLServer sql = new SQLServer(server, userName, password, trustedConnection);
            Database db = sql.GetDatabase(database);
            this.ExecuteScript(db, string.Empty);

        }
        /// <summary>
        /// This method executes the schema synchronization script on the target database.
        /// </summary>
        public void ExecuteScript(Connection connection, string database)
        {

            // Same as the credential overload but reuses an existing connection wrapper to find
            // the database.
            SQLServer sql = new SQLServer(connection);
            Database db = sql.GetDatabase(database);
            this.ExecuteScript(db, string.Empty);

        }
        /// <summary>
        /// This method executes the schema synchronization script on the target database.
        /// </summary>
        /// <param name="database">A <see cref="mibeDex.ObjectSchema.Database">Database</see> reference is the target database</param>
        public void ExecuteScript(Database database)
        {
            // Runs against the given database with no log file.
            ExecuteScript(database, string.Empty);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region Dispose
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected void Dispose(bool disposing)
        {
            // Closes any stream still open and deletes the temp file, once only; errors are
            // swallowed. Afterwards a serialized script can no longer be reloaded, and reads fail
            // with errSCSyncScriptLoad.
            if (!this.bDisposed)
            {
                try
                {
                    if (br != null) br.Close();
                    if (bw != null) bw.Close();
                    if (fs != null) fs.Close();

                    if (System.IO.File.Exists(sFileName)) System.IO.File.Delete(sFileName);
                }
                catch (Exception) {}
            }
            this.bDisposed = true;
        }
        #endregion

        #region Desctructor
        [EditorBrowsable(EditorBrowsableState.Never)]
        ~SchemaScript()
        {
            // Finalizer path, so the temp file is still removed when Dispose was never called.
            Dispose(false);
        }
        #endregion


        bool bDisposed;
        private DateTime SyncDateTimeStart;
        private DateTime SyncDateTimeEnd;

        /// <summary>
        /// Set by callers; this class only reads these values in GetElapsedTime.
        /// </summary>
        public DateTime TimeStarted
        {
            get { return SyncDateTimeStart; }
            set { SyncDateTimeStart = value; }
        }
        public DateTime TimeEnded
        {
            get { return SyncDateTimeEnd; }
            set { SyncDateTimeEnd = value; }
        }

        private int cntColBefore;
        private int cntColWithin;
        private int cntColAfter;

        /// <summary>
        /// Gets an indication whether the synchronization script is empty.
        /// </summary>
        /// <remarks>
        /// This property will return True if a syncrhonization script is empty, False - otherwise.  
        /// Please note the empty syncrhonization script doesn't mean the script text is empty.  
        /// Any comments or warnings are considered to be part of the synchronization script. 
        /// </remarks>
        public bool IsEmpty
        {
            get
            {
                // Uses the counts captured by the setters, so the answer survives serialization
                // nulling the collections, e.g. 0 before, 2 within and 0 after gives false.
                int Count = cntColBefore + cntColWithin + cntColAfter;
                if (Count == 0) return true;
                return false;
            }
        }
        /// <summary>
        /// Alias for ToString method.  
        /// </summary>
        public string GetScript()
        {
            return this.ToString();
        }

        /// <summary>
        /// Gets the synchronization script execution log.
        /// </summary>
        /// <returns>A string that contains synchronization script execution log</returns>
        public string GetLog()
        {
            StringBuilder sbLog = new StringBuilder();

            try
            {
                // In memory, joins each entity's SyncLog in group order; once serialized, skip the
                // warnings string and return the log string, which is the second one in the file.
                if (!this.bIsSerialized)
                {
                    if (this.colSyncObj_Before != null)
                    {
                        foreach (mibeDexSyncEntityExt SE in colSyncObj_Before)
                        {
                            sbLog.Append(SE.SyncLog);
                        }
                    }
                    if (this.colSyncObj_Within != null)
                    {
                        foreach (mibeDexSyncEntityExt SE in colSyncObj_Within)
                        {
                            sbLog.Append(SE.SyncLog);
                        }
                    }
                    if (this.colSyncObj_After != null)
                    {
                        foreach (mibeDexSyncEntityExt SE in colSyncObj_After)
                        {
                            sbLog.Append(SE.SyncLog);
                        }
                    }
                    return sbLog.ToString();
                }

                fs = new System.IO.FileStream(sFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                br = new mibeDexBinaryReader(fs);
                br.ReadString();
                return br.ReadString();                
            }
            catch (Exception E)
            {
                SchemaDataException EX = new SchemaDataException("errSCSyncScriptLoad", E);
                throw EX;
            }
            finally
            {
                if (br != null)
                {
                    br.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
                br = null;
                fs = null;
            }
        }

        /// <summary>
        /// Gets elapsed time property of schema synchronization script execution.
        /// </summary>
        public string GetElapsedTime
        {
            get 
            { 
                // Parts are not zero-padded and days are left out, e.g. 1 minute 5 seconds 30 ms
                // gives "0:1:5.30", and 25 hours shows as hour 1.
                TimeSpan ts = SyncDateTimeEnd - SyncDateTimeStart;

                return ts.Hours.ToString() + ":" + 
                    ts.Minutes.ToString() + ":" + 
                    ts.Seconds.ToString() + "." + 
                    ts.Milliseconds.ToString();
            }
        }
    }
}
