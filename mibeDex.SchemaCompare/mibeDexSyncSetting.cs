/*
 * Builds the T-SQL text of a schema synchronization script: per-object transaction start and
 * error-check blocks, plus the static header, SET-option, error-log, footer and closing-label
 * text. Each instance is built for one object type and caches, at construction, the transaction,
 * hierarchy, ordering and batch facts for that type; TransactionStart and TransactionEnd use these
 * to decide whether to emit anything. The error blocks insert rows into a #ErrorLog temp table
 * that SyncScriptHeader creates. SyncScriptFooter reads that table to roll back or commit, then
 * jumps to the label written by SyncScriptVeryEnd. Direction 1 picks the first (left) batch
 * delimiter and treats the left database as the target; any other value picks the second delimiter
 * and swaps the sides.
 */
using System;
using System.Data.SqlClient;
using System.ComponentModel;

using mibeDex.telneLio;
using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
    /// <summary>
    /// Sealed and hidden from editor completion. Instance members are internal, so only this
    /// assembly builds and queries settings, while the public static setters let outside code
    /// replace two of the shared header templates.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class mibeDexSyncSetting
    {
        /// <summary>
        /// The object type that every per-type lookup and error-message template is keyed on; it is
        /// fixed once the constructor has run.
        /// </summary>
        private mibeDex.telneLio.ObjectType iObjType;
        /// <summary>
        /// Batch separators: sBatch1 is appended when direction is 1 and sBatch2 for any other
        /// direction, except in the single-argument TransactionEnd, which uses sBatch1 every time.
        /// </summary>
        private string sBatch1;
        private string sBatch2;
        /// <summary>
        /// Raw compare-option bit mask; in this class it is read only once, in the constructor, to
        /// derive bTranMode.
        /// </summary>
        private Int64 iCmpOptions;

        /// <summary>
        /// When false, TransactionStart and both TransactionEnd overloads return empty strings no
        /// matter what else is set.
        /// </summary>
        private bool    bTranMode;
        private bool    bInMainTran;
        /// <summary>
        /// Selects how the error message names the object: below 2 it uses the entity's own
        /// FullName, and at 2 or above it uses the parent's FullName, a dot, and the entity's Name.
        /// </summary>
        private int     iObjHLevel;
        /// <summary>
        /// When true, the script for this type closes its transaction itself, so the entity
        /// overload of TransactionEnd emits nothing unless the caller asks it to ignore this
        /// setting.
        /// </summary>
        private bool bTranInclInScript;

        /// <summary>
        /// Ordering positions for this type's drop and add statements; they can be overwritten
        /// after construction through DropSequence and AddSequence.
        /// </summary>
        private int     iDropSeq;
        private int     iAddSeq;

        /// <summary>
        /// Batch-separator requirements for drop and add statements, looked up once and exposed
        /// read-only.
        /// </summary>
        private mibeDex.telneLio.mibeDexSyncScriptBatch iDropBatch;
        private mibeDex.telneLio.mibeDexSyncScriptBatch iAddBatch;

        private string SyncScriptTranStart(int direction)
        {
            string tran = "";
            string sbatch = mibeDexFormat.FormatBatchSep1LB(direction == 1 ? sBatch1 : sBatch2);

            tran = "IF @@TRANCOUNT=0 BEGIN TRANSACTION" + sbatch;

            return tran;
        }

        private string SyncScriptTranEnd(int direction, string objectName, string parentName, mibeDexSynchronizeScriptType actionType, bool ignoreTranInScriptSetting)
        {
            string scripterr = "";
            string tran = "";

            if (!bTranMode)
            {
                return "";
            }

            if (!bInMainTran)
            {
                return "";
            }

            if (!ignoreTranInScriptSetting && bTranInclInScript)
            {
                return "";
            }

            scripterr = mibeDexSyncScriptError.GetScriptError(this.iObjType, actionType);

            tran = "IF @@ERROR<>0 " + mibeDexFormat.FormatLineBreak(1) +
                        "Begin" + mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatTabs(1) + 
                        "IF @@TRANCOUNT>0 ROLLBACK TRANSACTION" + mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatTabs(1) + 
                        "INSERT INTO #ErrorLog (errno,errdescr) values(@@ERROR,'" + scripterr + "')" + 
                        mibeDexFormat.FormatLineBreak(1) + "END" + mibeDexFormat.FormatBatchSep1LB(direction == 1 ? sBatch1 : sBatch2);

            if (this.iObjHLevel < 2)
            {
                tran = tran.Replace("%s", mibeDexFormat.FormatForOutputScript(objectName));
            }
            else
            {
                tran = tran.Replace("%s", mibeDexFormat.FormatForOutputScript(objectName))
                           .Replace("%po", mibeDexFormat.FormatForOutputScript(parentName));
            }

            return tran;
        }

        /// <summary>
        /// All per-type facts come from mibeDexObjectConst when the object is built. These are
        /// whether the type joins the main transaction, its hierarchy level, whether its script
        /// ends the transaction itself, its drop and add order, and its batch needs. The 2005 flag
        /// picks a second table for the transaction and sequence rules only. Batch requirements use
        /// a single table.
        /// </summary>
        internal mibeDexSyncSetting(mibeDex.telneLio.ObjectType objType, string batchDelimiter1, string batchDelimiter2, Int64 cmpOptions, bool useSQL2005Compatibility)
        {
            this.iObjType = objType;
            this.iCmpOptions = cmpOptions;
            this.sBatch1 = batchDelimiter1;
            this.sBatch2 = batchDelimiter2;

            // Any nonzero result of masking the options with this constant turns transaction mode
            // on; no other bit of the mask affects this class.
            this.bTranMode = (0 != (iCmpOptions & 67108864L)) ? true : false;

            if (!useSQL2005Compatibility)
            {
                this.bInMainTran = mibeDexObjectConst.SyncInMainTransaction(this.iObjType);
            }
            else
            {
                this.bInMainTran = mibeDexObjectConst.SyncInMainTransaction_2005(this.iObjType);
            }
            this.iObjHLevel = mibeDexObjectConst.ObjectHLevel(this.iObjType);

            this.bTranInclInScript = mibeDexObjectConst.TranEndInScript(iObjType);

            if (!useSQL2005Compatibility)
            {
                this.iDropSeq = mibeDexObjectConst.GetSeqNumber(this.iObjType, mibeDexSynchronizeScriptType.Drop);
                this.iAddSeq = mibeDexObjectConst.GetSeqNumber(this.iObjType, mibeDexSynchronizeScriptType.Add);
            }
            else
            {
                this.iDropSeq = mibeDexObjectConst.GetSeqNumber_2005(this.iObjType, mibeDexSynchronizeScriptType.Drop);
                this.iAddSeq = mibeDexObjectConst.GetSeqNumber_2005(this.iObjType, mibeDexSynchronizeScriptType.Add);
            }

            this.iDropBatch = mibeDexObjectConst.GetRequiredBatchDelimiter(this.iObjType, mibeDexSynchronizeScriptType.Drop);
            this.iAddBatch = mibeDexObjectConst.GetRequiredBatchDelimiter(this.iObjType, mibeDexSynchronizeScriptType.Add);
        }

        /// <summary>
        /// The setter takes any int with no range or duplicate check, so callers that reorder types
        /// must keep the sequence values consistent themselves.
        /// </summary>
        internal int DropSequence
        {
            get
            {
                return iDropSeq;
            }
            set
            {
                iDropSeq = value;
            }
        }

        /// <summary>
        /// Works like DropSequence, but for add statements; the stored value is replaced as is.
        /// </summary>
        internal int AddSequence
        {
            get
            {
                return iAddSeq;
            }
            set
            {
                iAddSeq = value;
            }
        }

        internal mibeDex.telneLio.mibeDexSyncScriptBatch DropBatch
        {
            get
            {
                return iDropBatch;
            }
        }

        internal mibeDex.telneLio.mibeDexSyncScriptBatch AddBatch
        {
            get
            {
                return iAddBatch;
            }
        }

        /// <summary>
        /// Exposes the same per-type flag that gates TransactionStart and both TransactionEnd
        /// overloads.
        /// </summary>
        internal bool InMainTransaction
        {
            get
            {
                return bInMainTran;
            }
        }

        /// <summary>
        /// Returns an error-check block that follows one object's statement, with the object name
        /// put into this type's error message. The checks run in a fixed order: no entity,
        /// transaction mode off, type outside the main transaction, or type that ends its own
        /// transaction. Any of these gives an empty string.
        /// </summary>
        internal string TransactionEnd(Entity leftEntity, Entity rightEntity, mibeDexSynchronizeScriptType actionType, bool ignoreTransactionInScriptSetting, int direction)
        {
            string        spname = string.Empty;
            string        dbname = string.Empty;
            string        scripterr = string.Empty;
            string        tranend = string.Empty;

            // With neither entity there is no name for the message, so nothing is emitted; this
            // test comes before the mode checks.
            if (null == leftEntity && null == rightEntity)
            {
                return string.Empty;
            }

            if (!bTranMode)
            {
                return string.Empty;
            }

            if (!bInMainTran)
            {
                return string.Empty;
            }

            // Passing true for ignoreTransactionInScriptSetting forces the block even for types
            // whose script ends the transaction itself.
            if (!ignoreTransactionInScriptSetting && bTranInclInScript)
            {
                return string.Empty;
            }

            // The message template for this type and action may contain %s, which is replaced
            // below by the formatted object name; a template without %s is used unchanged.
            scripterr = mibeDexSyncScriptError.GetScriptError(iObjType, actionType);

            // Example: level 1, left entity null, right entity FullName "dbo.Orders" gives the
            // right side's name, so %s becomes the formatted "dbo.Orders".
            if (iObjHLevel < 2)
            {
                if (null != leftEntity)
                {
                    spname = leftEntity.FullName;
                }
                else
                {
                    spname = rightEntity.FullName;
                }

                scripterr = scripterr.Replace("%s", mibeDexFormat.FormatForOutputScript(spname));
            }
            else
            {
                // The left entity wins when both are given. A missing parent leaves dbname empty,
                // so a child named Col yields ".Col" in the message.
                if(null != leftEntity) 
                {
                    spname = leftEntity.Name;

                    if(null != leftEntity.Parent)
                    {
                        dbname = leftEntity.Parent.FullName;
                    }
                }
                else
                {
                    spname = rightEntity.Name;

                    if(null != rightEntity.Parent)
                    {
                        dbname = rightEntity.Parent.FullName;
                    }
                }

                scripterr = scripterr.Replace("%s", mibeDexFormat.FormatForOutputScript(dbname + "." + spname));
            }
            
            // The generated T-SQL tests @@ERROR right after the preceding statement. On error it
            // rolls back any open transaction and logs a row in #ErrorLog, which
            // SyncScriptHeader's output must already have created. The message goes inside a
            // single-quoted SQL literal.
            tranend = "IF @@ERROR<>0 " + mibeDexFormat.FormatLineBreak(1) +
                        "Begin" + mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatTabs(1) + 
                        "IF @@TRANCOUNT>0 ROLLBACK TRANSACTION" + mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatTabs(1) + 
                        "INSERT INTO #ErrorLog (errno,errdescr) values(@@ERROR,'" + scripterr + "')" + 
                        mibeDexFormat.FormatLineBreak(1) + "END" + mibeDexFormat.FormatBatchSep1LB(direction == 1 ? sBatch1 : sBatch2);

            return tranend;
        }

        /// <summary>
        /// Variant with no entity: it skips the in-script transaction check, leaves any %s in the
        /// message untouched, and always appends sBatch1 whatever side the script targets.
        /// </summary>
        internal string TransactionEnd(mibeDexSynchronizeScriptType actionType)
        {
            string          tran = "";
            string          scripterr = "";

            if (!bTranMode)
            {
                return "";
            }

            if (!bInMainTran)
            {
                return "";
            }
            
            scripterr = mibeDexSyncScriptError.GetScriptError(iObjType, actionType);
            
            tran = "IF @@ERROR<>0 " + mibeDexFormat.FormatLineBreak(1) +
                        "Begin" + mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatTabs(1) + 
                        "IF @@TRANCOUNT>0 ROLLBACK TRANSACTION" + mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatTabs(1) + 
                        "INSERT INTO #ErrorLog (errno,errdescr) values(@@ERROR,'" + scripterr + "')" + 
                        mibeDexFormat.FormatLineBreak(1) + "END" + mibeDexFormat.FormatBatchSep1LB(sBatch1);

            return tran;
        }

        /// <summary>
        /// Emits BEGIN TRANSACTION only when no transaction is open at run time. Consecutive object
        /// blocks therefore join the transaction that is already open instead of nesting a new one,
        /// until the footer commits or rolls back.
        /// </summary>
        internal string TransactionStart(int direction)
        {
            string          tran = string.Empty; 

            if(bTranMode && bInMainTran)
            {
                tran = "IF @@TRANCOUNT=0 BEGIN TRANSACTION" + mibeDexFormat.FormatBatchSep1LB(direction == 1 ? sBatch1 : sBatch2);
            }

            return tran;
        }

        /// <summary>
        /// Number of asterisks in each border line of the header comment blocks.
        /// </summary>
        private static Int32    iCharsPerRow;
    
        /// <summary>
        /// Builds the three default header templates once per process and copies each into its
        /// _Default field so the reset methods can restore it. The %Name% tokens stay literal here
        /// and are filled by string.Replace when a description is requested.
        /// </summary>
        static mibeDexSyncSetting()
        {
            iCharsPerRow = 73;

            sSyncDBScriptHeader = "/*" +  mibeDexFormat.RepeatChar('*', iCharsPerRow) + mibeDexFormat.FormatLineBreak(1) +
                               "-- -Generated by %ScriptAPI%" + mibeDexFormat.FormatLineBreak(1) +
                               "-- -Date/Time: %ScriptDateTime%" + mibeDexFormat.FormatLineBreak(2) +
                               "-- -Summary:" + mibeDexFormat.FormatLineBreak(1)+
                               "    Contains the T-SQL script that makes the database " + mibeDexFormat.FormatLineBreak(1)+
                               "    %TargetDatabase% the same as the database %SourceDatabase%" + mibeDexFormat.FormatLineBreak(2)+
                               "-- -Action:" + mibeDexFormat.FormatLineBreak(1)+
                               "    Execute this script on %TargetDatabase%" + mibeDexFormat.FormatLineBreak(2)+
                               "-- -SQL Server version: %TargetServerVersion%" + mibeDexFormat.FormatLineBreak(1)+
                               mibeDexFormat.RepeatChar('*', iCharsPerRow) + "*/" + mibeDexFormat.FormatLineBreak(2);
            sSyncDBScriptHeader_Default = sSyncDBScriptHeader;

            sCreateDBScriptHeader = "/*" +  mibeDexFormat.RepeatChar('*', iCharsPerRow) + mibeDexFormat.FormatLineBreak(1) +
                               "-- -Generated by %ScriptAPI%" + mibeDexFormat.FormatLineBreak(1) +
                               "-- -Date/Time: %ScriptDateTime%" + mibeDexFormat.FormatLineBreak(2) +
                               "-- -Summary:" + mibeDexFormat.FormatLineBreak(1)+
                               "    Contains the T-SQL script that creates the database %TargetDatabase%" + mibeDexFormat.FormatLineBreak(2)+
                               "-- -Action:" + mibeDexFormat.FormatLineBreak(1)+
                               "    Execute this script to create the database %TargetDatabase%" + mibeDexFormat.FormatLineBreak(2)+
                               "-- -SQL Server version: %TargetServerVersion%" + mibeDexFormat.FormatLineBreak(1)+
                               mibeDexFormat.RepeatChar('*', iCharsPerRow) + "*/" + mibeDexFormat.FormatLineBreak(2);
            sCreateDBScriptHeader_Default = sCreateDBScriptHeader;

            // This object-level template has %TargetDatabase% as its only token and no setter, so
            // it always holds this default text.
            sCreateObjectScriptHeader = "/*" +  mibeDexFormat.RepeatChar('*', iCharsPerRow) + mibeDexFormat.FormatLineBreak(1) +
                                        "-- -Summary: Transact-SQL script that synchronizes database objects." + mibeDexFormat.FormatLineBreak(1) +
                                        "-- -Action:  Execute this script on %TargetDatabase%" + mibeDexFormat.FormatLineBreak(2) +
                                        mibeDexFormat.RepeatChar('*', iCharsPerRow) + "*/" + mibeDexFormat.FormatLineBreak(1);
            sCreateObjectScriptHeader_Default = sCreateObjectScriptHeader;
        }

        /// <summary>
        /// Current templates and their defaults. The synchronization and database-creation
        /// templates can be swapped by the public setters, and the _Default copies keep the
        /// static-constructor text. All of them are shared by every caller in the process.
        /// </summary>
        private static string           sSyncDBScriptHeader;
        private static string           sSyncDBScriptHeader_Default;
        private static string           sCreateDBScriptHeader;
        private static string           sCreateDBScriptHeader_Default;
        private static string           sCreateObjectScriptHeader;
        private static string           sCreateObjectScriptHeader_Default;

        /// <summary>
        /// Produces the comment header for a whole-database script. When both databases exist it
        /// fills the synchronization template; when one or both are missing it fills the creation
        /// template instead. A null schemaCompare gives an empty string.
        /// </summary>
        internal static string SyncScriptDescription(SchemaCompare schemaCompare, int direction)
        {
            string              header;
            string              dbLeft;
            string              dbRight;
            string              srvRight = string.Empty;
            string              dbLeftName = string.Empty;
            string              srvVersion = string.Empty;

            if (null == schemaCompare)
            {
                return "";
            }

            // Direction 1 treats the left database as target and the right as source; any other
            // value swaps them.
            if (direction == 1)
            {
                if (null != schemaCompare.LeftDatabase) 
                {
                    // Each name is the server's FullName, a dot, then the database's FullName. The
                    // Parent cast to SQLServer throws InvalidCastException for any other parent
                    // type, and a null Parent throws NullReferenceException.
                    dbLeft = schemaCompare.LeftDatabase.Parent.FullName + "." + schemaCompare.LeftDatabase.FullName;
                    srvVersion = ((SQLServer)(schemaCompare.LeftDatabase.Parent)).Version.ToString();
                    // dbLeftName and srvRight may be overwritten by the source-side branch below,
                    // so they end up describing whichever side was assigned last.
                    dbLeftName = schemaCompare.LeftDatabase.Parent.FullName + "." + schemaCompare.LeftDatabase.FullName;
                    srvRight = ((SQLServer)(schemaCompare.LeftDatabase.Parent)).Version.ToString();
                }
                else
                {
                    // Placeholder text used in the header when a side has no database.
                    dbLeft = "(blank database)";
                    srvVersion = string.Empty;
                }

                if (null != schemaCompare.RightDatabase)
                {
                    dbRight = schemaCompare.RightDatabase.Parent.FullName + "." + schemaCompare.RightDatabase.FullName;
                    dbLeftName = schemaCompare.RightDatabase.Parent.FullName + "." + schemaCompare.RightDatabase.FullName;
                    srvRight = ((SQLServer)(schemaCompare.RightDatabase.Parent)).Version.ToString();
                }
                else
                {
                    dbRight = "(blank database)";
                }
            }
            else
            {
                if (null != schemaCompare.RightDatabase)
                {
                    dbLeft = schemaCompare.RightDatabase.Parent.FullName + "." + schemaCompare.RightDatabase.FullName;
                    srvVersion = ((SQLServer)(schemaCompare.RightDatabase.Parent)).Version.ToString();
                    dbLeftName = schemaCompare.RightDatabase.Parent.FullName + "." + schemaCompare.RightDatabase.FullName;
                    srvRight = ((SQLServer)(schemaCompare.RightDatabase.Parent)).Version.ToString();
                }
                else
                {
                    dbLeft = "(blank database)";
                    srvVersion = string.Empty;
                }

                if (null != schemaCompare.LeftDatabase)
                {
                    dbRight = schemaCompare.LeftDatabase.Parent.FullName + "." + schemaCompare.LeftDatabase.FullName;
                    dbLeftName = schemaCompare.LeftDatabase.Parent.FullName + "." + schemaCompare.LeftDatabase.FullName;
                    srvRight = ((SQLServer)(schemaCompare.LeftDatabase.Parent)).Version.ToString();
                }
                else
                {
                    dbRight = "(blank database)";
                }
            }

            // Only when both databases exist does the header name a source; otherwise there is
            // nothing to compare against, and the creation template is used.
            if (null != schemaCompare.LeftDatabase && null != schemaCompare.RightDatabase)
            {
                header = sSyncDBScriptHeader;

                header = header.Replace("%ScriptAPI%", mibeDexGlobalConstants.mibeDexSchemaDescription);
                // DateTime.Now is local time; the format spells out the full month name and uses a
                // 24-hour clock.
                header = header.Replace("%ScriptDateTime%", DateTime.Now.ToString("MMMM dd, yyyy HH:mm:ss"));
                header = header.Replace("%TargetDatabase%", dbLeft);
                header = header.Replace("%SourceDatabase%", dbRight);
                header = header.Replace("%TargetServerVersion%", srvVersion);
            }
            else
            {
                // Example: direction 1, left null, right database Db on server Srv. Then
                // dbLeftName is "Srv.Db" and srvRight is Srv's version, so the creation header
                // names the side that exists.
                header = sCreateDBScriptHeader;

                header = header.Replace("%ScriptAPI%", mibeDexGlobalConstants.mibeDexSchemaDescription);
                header = header.Replace("%ScriptDateTime%", DateTime.Now.ToString("MMMM dd, yyyy HH:mm:ss"));
                header = header.Replace("%TargetDatabase%", dbLeftName);
                header = header.Replace("%TargetServerVersion%", srvRight);
            }

            return header;
        }

        /// <summary>
        /// Convenience overload: with no entities both object names stay empty.
        /// </summary>
        internal static string SyncObjectScriptDescription(SchemaCompare schemaCompare, int direction)
        {
            return SyncObjectScriptDescription(schemaCompare, null, null, direction);
        }

        /// <summary>
        /// Produces the comment header for an object-level script, using the same side selection as
        /// SyncScriptDescription. The entity names are also swapped by direction, so objLeftName
        /// always belongs to the target side.
        /// </summary>
        internal static string SyncObjectScriptDescription(SchemaCompare schemaCompare, Entity entityLeft, Entity entityRight,int direction)
        {
            string              header;
            string              dbLeft;
            string              dbRight;
            string              srvRight = string.Empty;
            string              dbLeftName = string.Empty;
            string              srvVersion = string.Empty;
            string              objLeftName = string.Empty;
            string              objRightName = string.Empty;

            if (null == schemaCompare)
            {
                return "";
            }

            if (direction == 1)
            {
                if (null != schemaCompare.LeftDatabase)
                {
                    dbLeft = schemaCompare.LeftDatabase.Parent.FullName + "." + schemaCompare.LeftDatabase.FullName;
                    srvVersion = ((SQLServer)(schemaCompare.LeftDatabase.Parent)).Version.ToString();
                    dbLeftName = schemaCompare.LeftDatabase.Parent.FullName + "." + schemaCompare.LeftDatabase.FullName;
                    srvRight = ((SQLServer)(schemaCompare.LeftDatabase.Parent)).Version.ToString();
                }
                else
                {
                    dbLeft = "(blank database)";
                    srvVersion = string.Empty;
                }

                if (null != schemaCompare.RightDatabase)
                {
                    dbRight = schemaCompare.RightDatabase.Parent.FullName + "." + schemaCompare.RightDatabase.FullName;
                    dbLeftName = schemaCompare.RightDatabase.Parent.FullName + "." + schemaCompare.RightDatabase.FullName;
                    srvRight = ((SQLServer)(schemaCompare.RightDatabase.Parent)).Version.ToString();
                }
                else
                {
                    dbRight = "(blank database)";
                }


                // For direction 1 the left entity is the target object and the right entity is the
                // source; a null entity leaves its name empty.
                if (null != entityLeft)
                {
                    objLeftName = entityLeft.FullName;
                }
                if (null != entityRight)
                {
                    objRightName = entityRight.FullName;
                }
            }
            else
            {
                if (null != schemaCompare.RightDatabase)
                {
                    dbLeft = schemaCompare.RightDatabase.Parent.FullName + "." + schemaCompare.RightDatabase.FullName;
                    srvVersion = ((SQLServer)(schemaCompare.RightDatabase.Parent)).Version.ToString();
                    dbLeftName = schemaCompare.RightDatabase.Parent.FullName + "." + schemaCompare.RightDatabase.FullName;
                    srvRight = ((SQLServer)(schemaCompare.RightDatabase.Parent)).Version.ToString();
                }
                else
                {
                    dbLeft = "(blank database)";
                    srvVersion = string.Empty;
                }

                if (null != schemaCompare.LeftDatabase)
                {
                    dbRight = schemaCompare.LeftDatabase.Parent.FullName + "." + schemaCompare.LeftDatabase.FullName;
                    dbLeftName = schemaCompare.LeftDatabase.Parent.FullName + "." + schemaCompare.LeftDatabase.FullName;
                    srvRight = ((SQLServer)(schemaCompare.LeftDatabase.Parent)).Version.ToString();
                }
                else
                {
                    dbRight = "(blank database)";
                }

                // Mirror of the direction-1 branch: the right entity is the target object here.
                if (null != entityRight)
                {
                    objLeftName = entityRight.FullName;
                }
                if (null != entityLeft)
                {
                    objRightName = entityLeft.FullName;
                }
            }

            // Both branches fill the same object template: the first with the target database, the
            // second with dbLeftName and srvRight from whichever side exists.
            if (null != schemaCompare.LeftDatabase && null != schemaCompare.RightDatabase)
            {
                header = sCreateObjectScriptHeader;

                header = header.Replace("%ScriptAPI%", mibeDexGlobalConstants.mibeDexSchemaDescription);
                header = header.Replace("%ScriptDateTime%", DateTime.Now.ToString("MMMM dd, yyyy HH:mm:ss"));
                header = header.Replace("%TargetDatabase%", dbLeft);
                header = header.Replace("%SourceDatabase%", dbRight);
                header = header.Replace("%TargetServerVersion%", srvVersion);
                header = header.Replace("%SourceObject%", dbRight + "." + objRightName);
                header = header.Replace("%TargetObject%", dbLeft + "." + objLeftName);
            }
            else
            {
                header = sCreateObjectScriptHeader;

                header = header.Replace("%ScriptAPI%", mibeDexGlobalConstants.mibeDexSchemaDescription);
                header = header.Replace("%ScriptDateTime%", DateTime.Now.ToString("MMMM dd, yyyy HH:mm:ss"));
                header = header.Replace("%TargetDatabase%", dbLeftName);
                header = header.Replace("%TargetServerVersion%", srvRight);
                header = header.Replace("%TargetObject%", dbLeftName + "." + objLeftName);
            }

            return header;
        }

        /// <summary>
        /// Produces the SET-option preamble, ending with the chosen side's batch separator.
        /// schemaCompare is dereferenced without a null check, so null throws
        /// NullReferenceException.
        /// </summary>
        internal static string SyncSetOptions(SchemaCompare schemaCompare, int direction)
        {
            string              setopt;
            string              sbatch;

            if(direction == 1)
            {
                sbatch = mibeDexFormat.FormatBatchSep1LB(schemaCompare.LeftBatchDelimiter);
            }
            else
            {
                sbatch = mibeDexFormat.FormatBatchSep1LB(schemaCompare.RightBatchDelimiter);
            }

            // These SET options apply to the session, so they stay in force after the COMMIT for
            // every later batch. XACT_ABORT ON makes a run-time error abort the batch and roll
            // back the open transaction.
            setopt = "BEGIN TRANSACTION" + mibeDexFormat.FormatLineBreak(1)
                + mibeDexFormat.FormatTabs(1) + "SET TRANSACTION ISOLATION LEVEL SERIALIZABLE" + mibeDexFormat.FormatLineBreak(1)
                + mibeDexFormat.FormatTabs(1) +"SET QUOTED_IDENTIFIER ON" + mibeDexFormat.FormatLineBreak(1)
				+ mibeDexFormat.FormatTabs(1) +"SET ANSI_NULLS ON" + mibeDexFormat.FormatLineBreak(1)
                + mibeDexFormat.FormatTabs(1) +"SET ANSI_PADDING ON" + mibeDexFormat.FormatLineBreak(1)
				+ mibeDexFormat.FormatTabs(1) +"SET ANSI_WARNINGS ON" + mibeDexFormat.FormatLineBreak(1)
				+ mibeDexFormat.FormatTabs(1) +"SET ARITHABORT ON" + mibeDexFormat.FormatLineBreak(1)
                + mibeDexFormat.FormatTabs(1) +"SET NUMERIC_ROUNDABORT OFF" + mibeDexFormat.FormatLineBreak(1)
				+ mibeDexFormat.FormatTabs(1) +"SET CONCAT_NULL_YIELDS_NULL ON" + mibeDexFormat.FormatLineBreak(1)
				+ mibeDexFormat.FormatTabs(1) +"SET XACT_ABORT ON"  + mibeDexFormat.FormatLineBreak(1)
                +"COMMIT TRANSACTION"
				+ sbatch + mibeDexFormat.FormatLineBreak(1);

            return setopt;
        }
        
        /// <summary>
        /// Produces the batch that recreates the #ErrorLog table, which every error block and the
        /// footer write to or read from. It must run before any of them.
        /// </summary>
        internal static string SyncScriptHeader(SchemaCompare schemaCompare, int direction)
        {
            string              header;
            string              sbatch = mibeDexFormat.FormatBatchSep1LB(direction == 1 ? schemaCompare.LeftBatchDelimiter : schemaCompare.RightBatchDelimiter);

            // The existence test looks in tempdb because local temp tables live there. A #ErrorLog
            // left in the same session by an earlier run is dropped, so each run starts with an
            // empty log.
            header = "IF EXISTS (select * from tempdb..sysobjects where id = OBJECT_ID('tempdb..#ErrorLog')) " + mibeDexFormat.FormatLineBreak(1) 
                            + mibeDexFormat.FormatTabs(1) + "DROP TABLE #ErrorLog " + mibeDexFormat.FormatLineBreak(1)
                            + "CREATE TABLE #ErrorLog " + mibeDexFormat.FormatLineBreak(1)
                            + "( pkid [int] IDENTITY(1,1) NOT NULL, errno [int] NOT NULL, errdescr [varchar](100) NULL )" + sbatch + mibeDexFormat.FormatLineBreak(1);

            return header;
        }

        /// <summary>
        /// Produces the closing logic: rollback and a failure message if #ErrorLog has any row,
        /// otherwise commit and a success message. Neither argument is read.
        /// </summary>
        internal static string SyncScriptFooter(SchemaCompare schemaCompare, int direction)
        {
            string              footer;

            // The log is checked twice: first to choose between ROLLBACK and COMMIT, then to
            // choose which message to print. A failing run jumps to QuitWithErrors.
            footer = "IF EXISTS (Select * from #ErrorLog)" + mibeDexFormat.FormatLineBreak(1) 
                        + "BEGIN" + mibeDexFormat.FormatLineBreak(1)
                        + mibeDexFormat.FormatTabs(1) + "IF @@TRANCOUNT>0 ROLLBACK TRANSACTION" + mibeDexFormat.FormatLineBreak(1)
                        + "END" + mibeDexFormat.FormatLineBreak(1) 
                        + "ELSE" + mibeDexFormat.FormatLineBreak(1) 
                        + "BEGIN" + mibeDexFormat.FormatLineBreak(1) 
                        + mibeDexFormat.FormatTabs(1) + "IF @@TRANCOUNT>0 COMMIT TRANSACTION" + mibeDexFormat.FormatLineBreak(1) 
                        + "END" + mibeDexFormat.FormatLineBreak(1) 
                        + "IF EXISTS (Select * from #ErrorLog)" + mibeDexFormat.FormatLineBreak(1) 
                        + "BEGIN" + mibeDexFormat.FormatLineBreak(1) 
                        + mibeDexFormat.FormatTabs(1) + "Print 'Database synchronization script failed'" + mibeDexFormat.FormatLineBreak(1) 
                        + mibeDexFormat.FormatTabs(1) + "GOTO QuitWithErrors" + mibeDexFormat.FormatLineBreak(1) 
                        + "END" + mibeDexFormat.FormatLineBreak(1) 
                        + "ELSE" + mibeDexFormat.FormatLineBreak(1) 
                        + "BEGIN" + mibeDexFormat.FormatLineBreak(1) 
                        + mibeDexFormat.FormatTabs(1) + "Print 'Database synchronization completed successfully'" + mibeDexFormat.FormatLineBreak(1) 
                        + "END"+ mibeDexFormat.FormatLineBreak(2) ;

            return footer;
        }

        /// <summary>
        /// Emits the QuitWithErrors label targeted by the footer's GOTO. T-SQL GOTO reaches only
        /// labels in the same batch, so no batch separator may come between the footer and this
        /// text.
        /// </summary>
        internal static string SyncScriptVeryEnd()
        {
            return mibeDexFormat.FormatLineBreak(2) + "QuitWithErrors:" + mibeDexFormat.FormatLineBreak(3);
        }

        /// <summary>
        /// Replaces the shared synchronization template for every later call until it is reset. The
        /// %Name% tokens left in the new text are the only parts filled in, and a null header makes
        /// SyncScriptDescription throw at its first Replace.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void SetSynchronizationScriptHeader(string newHeader)
        {
            sSyncDBScriptHeader = newHeader;
        }

        /// <summary>
        /// Restores the synchronization template captured by the static constructor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void SetSynchronizationScriptHeaderToDefault()
        {
            sSyncDBScriptHeader = sSyncDBScriptHeader_Default;
        }

        /// <summary>
        /// Replaces the shared database-creation template, with the same token and null rules as
        /// SetSynchronizationScriptHeader.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void SetDBCreationScriptHeader(string newHeader)
        {
            sCreateDBScriptHeader = newHeader;
        }


        /// <summary>
        /// Restores the database-creation template captured by the static constructor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void SetDBCreationScriptHeaderToDefault()
        {
            sCreateDBScriptHeader = sCreateDBScriptHeader_Default;
        }
    }
}
