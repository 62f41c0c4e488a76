/*
 * Builds SQL Server scripts that rebuild a table through an intermediate table. A new table with
 * the target structure is created under a temporary name, existing rows are copied into it, and it
 * is renamed to the table's real name. SyncWithRebuild picks source and target from the TablePair
 * by direction. It assembles the CREATE TABLE, default, identity and rename pieces as strings and
 * mibeDexScriptChunk values, then stores up to three complete scripts with log and warning text on
 * the mibeDexSyncResult. DataScriptForRebuild supplies the row copy used inside each script. Later
 * script variants write to the same result fields as earlier ones, so the order of the blocks
 * decides what the result finally holds.
 */
using System;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;
using ManageActionsEnum = mibeDex.SchemaCompare.mibeDexSynchronizeAction;
using mibeDexSyncOptionEnum = mibeDex.SchemaCompare.mibeDexSchemaOptions;

namespace mibeDex.SchemaCompare
{
    sealed internal partial class mibeDexSyncSingleObject
    {
        #region Sync with rebuild

        /// <summary>
        /// Direction 1 treats the left entity as tbl1 and the right as tbl2; any other value swaps
        /// them and uses the second set of sync actions and result fields. tbl1 supplies the owner
        /// and name the script works on, and tbl2 supplies the definition the rebuilt table takes.
        /// The add script (ScriptAdd1/2) is always written. A DROP_CREATE action adds a drop script
        /// built from tbl1's own columns. DROP_CREATE_DIFFERENT_FILEGROUP writes a drop script that
        /// creates the table ON [DEFAULT], replacing the DROP_CREATE one when both bits are set.
        /// </summary>
        internal static void SyncWithRebuild(TablePair tablePair, mibeDexSyncResult result, int direction, long options, string batch, string errorDrop, string errorAdd, string errorAlter, SqlServerCompatibility compatibility)
        {
            string setIdentityInsertOn, setIdentityInsertOff, orgTableName, tmpColumns, createTable, createTableDefault, tmpTableName, script, script1, script2, setuser, setuserreset;
            EntityPair columnPair;
            mibeDexScriptChunk createDefaultConstraints, createDefaultConstraints1, createDefaultConstraints2, alterDefaultConstraints, bindDefaultToColumn, addonChunk;            
            mibeDexScriptChunk modifiedscript;
            bool isFilestream = false;
            bool replaceComputedColumns;
            int action;
            int columnAction;
            string warningMessage = "";
            string logMessage = "";
            string tmpName;
            int sqlserverVersion;
            string ansiNulls = "";
            string quotedIdentifier = "";
            string fileStreamName;

            // OPTION_REPLACE_COMPUTED_COLUMNS_USER_DEFINED is one bit of options: a nonzero AND
            // gives true. The flag is passed on to the column, unbind and table scripting calls
            // below.
            if ((options & (long)mibeDexSyncOptionEnum.OPTION_REPLACE_COMPUTED_COLUMNS_USER_DEFINED) != 0)
                replaceComputedColumns = true;
            else
                replaceComputedColumns = false;

            Table tbl1, tbl2;
            if (direction == 1)
            {
                tbl1 = tablePair.LeftEntity;
                tbl2 = tablePair.RightEntity;
                action = tablePair.SyncAction1;
                // The major version is read from tbl2's grandparent cast to SQLServer. A value of
                // 8, like V2000 compatibility, selects the older script form below.
                sqlserverVersion = Convert.ToInt32(((SQLServer)tbl2.Parent.Parent).Version.MajorVersion);
            }
            else
            {
                tbl1 = tablePair.RightEntity;
                tbl2 = tablePair.LeftEntity;
                action = tablePair.SyncAction2;
                sqlserverVersion = Convert.ToInt32(((SQLServer)tbl2.Parent.Parent).Version.MajorVersion);
            }

            // SET ANSI_NULLS and SET QUOTED_IDENTIFIER follow tbl2's recorded settings. They are
            // emitted only when compatibility is not V2000 and the target version is not 8;
            // otherwise both stay empty and the scripts omit them.
            if (compatibility != SqlServerCompatibility.V2000 && sqlserverVersion != 8)
            {
                if (tbl2.AnsiNullsOn)
                    ansiNulls = "SET ANSI_NULLS ON";
                else
                    ansiNulls = "SET ANSI_NULLS OFF";

                if (tbl2.QuotedIdentifierOn)
                    quotedIdentifier = "SET QUOTED_IDENTIFIER ON";
                else
                    quotedIdentifier = "SET QUOTED_IDENTIFIER OFF";
            }

            // FILESTREAM handling is switched on only for V2012 compatibility with a non-blank
            // FileStream definition on tbl2. Every later use of tbl2.FileStream is guarded by this
            // flag.
            if (compatibility == SqlServerCompatibility.V2012)
            {
                if (tbl2.FileStream != null && !tbl2.FileStream.IsBlank)
                    isFilestream = true;
            }

            // The intermediate table keeps tbl1's owner but uses the generated temporary name.
            // orgTableName holds that bracketed name, which every CREATE, ALTER, IDENTITY_INSERT,
            // sp_bindefault and INSERT statement targets until the final sp_rename.
            tmpTableName = mibeDexFormat.GetTempTableName((Database)tbl1.Parent, tbl1);
            orgTableName = "[" + tbl1.Owner + "].[" + tmpTableName + "]";

            fileStreamName = "";
            // A fresh GUID in N format (32 hex digits, no hyphens) names the FILESTREAM key or
            // unique constraint on the intermediate table. The sp_rename near the end renames it
            // back to tbl2's constraint name.
            if (isFilestream)
                fileStreamName = "UQ_" + Guid.NewGuid().ToString("N");

            // On version 8 or V2000 compatibility, a non-dbo owner gets SETUSER with that owner
            // before the ALTER TABLE defaults and a bare SETUSER after them to reset. For dbo, or
            // for newer targets, both strings are empty and nothing is emitted.
            if (sqlserverVersion == 8 || compatibility == SqlServerCompatibility.V2000)
            {
                if (tbl1.Owner != "dbo")
                {
                    setuser = "SETUSER '" + mibeDexFormat.FormatForOutputScript(tbl1.Owner) + "'";
                    setuserreset = "SETUSER ";
                }
                else
                {
                    setuser = "";
                    setuserreset = "";
                }
            }
            else
            {
                setuser = "";
                setuserreset = "";
            }

            // The IDENTITY_INSERT ON/OFF pair is built only when tbl2 has an identity column. It
            // brackets the data copy in every script, so copied rows can carry explicit identity
            // values.
            if (tbl2.HasIdentityColumn)
            {
                setIdentityInsertOn = "SET IDENTITY_INSERT " + orgTableName + " ON" + mibeDexFormat.FormatLineBreak(1);
                setIdentityInsertOff = "SET IDENTITY_INSERT " + orgTableName + " OFF" + mibeDexFormat.FormatLineBreak(1);
            }
            else
            {
                setIdentityInsertOn = "";
                setIdentityInsertOff = "";
            }

            // Three default chunks are built here. createDefaultConstraints scripts tbl1's
            // defaults and createDefaultConstraints1 scripts tbl2's, both with mode 1L and flag
            // true. createDefaultConstraints2 scripts tbl2's defaults in mode 2L, each prefixed
            // with ALTER TABLE ... ADD against the intermediate table. A null collection leaves
            // its chunk empty.
            createDefaultConstraints = new mibeDexScriptChunk();
            if (tbl1.DefaultConstraints != null)
            {
                foreach (DefaultConstraint df1 in tbl1.DefaultConstraints)
                {
                    createDefaultConstraints += mibeDexScriptObject.Script(df1, 1L, "", true, compatibility, false) + mibeDexFormat.FormatLineBreak(1);
                }
            }

            createDefaultConstraints1 = new mibeDexScriptChunk();
            if (tbl2.DefaultConstraints != null)
            {
                foreach (DefaultConstraint df1 in tbl2.DefaultConstraints)
                {
                    createDefaultConstraints1 += mibeDexScriptObject.Script(df1, 1L, "", true, compatibility, false) + mibeDexFormat.FormatLineBreak(1);
                }
            }

            createDefaultConstraints2 = new mibeDexScriptChunk();
            if (tbl2.DefaultConstraints != null)
            {
                foreach (DefaultConstraint df1 in tbl2.DefaultConstraints)
                {
                    createDefaultConstraints2 += "ALTER TABLE " + orgTableName + " ADD " + mibeDexScriptObject.Script(df1, 2L, "", false, compatibility, false) + mibeDexFormat.FormatLineBreak(1);
                }
            }

            bindDefaultToColumn = new mibeDexScriptChunk();

            if (tbl2.DefaultBoundToColumns != null)
            {
                foreach (DefaultBoundColumn dbl in tbl2.DefaultBoundToColumns)
                {
                    // Each default bound on tbl2 is rebound with sp_bindefault to the column of
                    // the same name on the intermediate table.
                    bindDefaultToColumn += "EXEC sp_bindefault '" + mibeDexFormat.FormatForOutputScript(mibeDexFormat.FullNameB(dbl.BoundDefault)) + "', '" + orgTableName + ".[" + mibeDexFormat.FormatForOutputScript(dbl.Name) + "]'" + mibeDexFormat.FormatLineBreak(1);
                }
            }

            alterDefaultConstraints = new mibeDexScriptChunk();

            // The ALTER TABLE defaults and the bindings are gathered only when at least one of
            // them has text. SETUSER and its reset are appended with FormatBatchSep1LB and
            // FormatBatchSep2LB of batch around them. With both source chunks blank,
            // alterDefaultConstraints stays empty.
            if (createDefaultConstraints2.IsBlank == false || bindDefaultToColumn.IsBlank == false)
            {
                if (setuser != "")
                    alterDefaultConstraints.AppendChunk(setuser, mibeDexFormat.FormatBatchSep1LB(batch));

                alterDefaultConstraints += createDefaultConstraints2;
                alterDefaultConstraints += bindDefaultToColumn;

                if (setuserreset != "")
                    alterDefaultConstraints.AppendChunk(setuserreset, mibeDexFormat.FormatBatchSep2LB(batch));
            }

            tmpColumns = "";
            // Each tbl2 column is scripted in mode 2L on its own tab-indented line ending with a
            // comma; line breaks go only between columns.
            foreach (Column cl1 in tbl2.Columns)
            {
                if (tmpColumns != "")
                    tmpColumns += mibeDexFormat.FormatLineBreak(1);

                tmpColumns += mibeDexFormat.FormatTabs(1) + mibeDexScriptObject.Script(cl1, 2L, "", compatibility, replaceComputedColumns).ToString() + ",";
            }

            // Drops the final comma, so "[a] int, [b] int," becomes "[a] int, [b] int". This needs
            // at least one column: an empty list has length 0, and Substring(0, -1) throws
            // ArgumentOutOfRangeException.
            tmpColumns = tmpColumns.Substring(0, tmpColumns.Length - 1);

            string filestreamDef = string.Empty;
            string partition;
            // For FILESTREAM tables, the primary key, or else the unique constraint, is appended
            // after the columns as a table constraint. Its Name is set to fileStreamName only
            // while it is scripted and then restored, so tbl2's model keeps its real name. If
            // neither exists, only the FILESTREAM clause is added.
            if (isFilestream)
            {
                if (tbl2.FileStream.PrimaryKey != null)
                {
                    tmpName = tbl2.FileStream.PrimaryKey.Name;
                    tbl2.FileStream.PrimaryKey.Name = fileStreamName;
                    tmpColumns += mibeDexFormat.FormatLineBreak(1) + mibeDexScriptObject.ScriptPK_2005(tbl2.FileStream.PrimaryKey, 2L, "", false, "", false).ToString();
                    tbl2.FileStream.PrimaryKey.Name = tmpName;
                }
                else if (tbl2.FileStream.UniqueConstraint != null)
                {
                    tmpName = tbl2.FileStream.UniqueConstraint.Name;
                    tbl2.FileStream.UniqueConstraint.Name = fileStreamName;
                    tmpColumns += mibeDexFormat.FormatLineBreak(1) + mibeDexScriptObject.ScriptUQ_2005(tbl2.FileStream.UniqueConstraint, 2L, "", "", false).ToString();
                    tbl2.FileStream.UniqueConstraint.Name = tmpName;
                }

                filestreamDef = " " + tbl2.FileStream.GetDefinition();
            }

            partition = "";
            // Storage clause for the add script. A partitioned table goes on its scheme: scheme ps
            // and column d give " ON [ps]([d])", and V2000 compatibility gives " ON [DEFAULT]". A
            // non-partitioned table goes on tbl2's filegroup.
            if (tbl2.IsPartitioned)
            {
                if (compatibility != SqlServerCompatibility.V2000)
                {
                    partition = " ON [" + tbl2.PartitionScheme + "]";
                    if (tbl2.PartitionColumn != null)
                        partition += "([" + tbl2.PartitionColumn.Name + "])"; 
                }
                else
                {
                    partition = " ON [DEFAULT]";
                }
            }
            else
                partition = " ON [" + tbl2.TableFileGroup + "]";

            // An empty TextFileGroup omits the clause; "TX" gives " TEXTIMAGE_ON [TX]".
            string textfg = tbl2.TextFileGroup != "" ? " TEXTIMAGE_ON [" + tbl2.TextFileGroup + "]" : "";

            // Both CREATE TABLE texts share the same column list. createTableDefault always uses
            // ON [DEFAULT] without TEXTIMAGE_ON and feeds the different-filegroup script.
            // createTable keeps tbl2's partition or filegroup and text filegroup and feeds the add
            // script.
            createTableDefault = "CREATE TABLE " + orgTableName + " (" + mibeDexFormat.FormatLineBreak(1) + tmpColumns + mibeDexFormat.FormatLineBreak(1) + ") ON [DEFAULT]" + filestreamDef + mibeDexFormat.FormatLineBreak(1);
            createTable = "CREATE TABLE " + orgTableName + " (" + mibeDexFormat.FormatLineBreak(1) + tmpColumns + mibeDexFormat.FormatLineBreak(1) + ")" + partition + textfg + filestreamDef + mibeDexFormat.FormatLineBreak(1);

            script1 = "";
            logMessage = "";
            warningMessage = "";

            // For DROP_CREATE, script1 becomes a second CREATE TABLE for the intermediate table,
            // built from tbl1's columns. Columns whose pair carries DROP_CREATE_COMPUTED_COLUMN or
            // DROP_CREATE_UDDT_COLUMN are scripted with ScriptUnbindColumn and reported in
            // logMessage and warningMessage. All other columns use the normal column script.
            if ((action & (int)ManageActionsEnum.DROP_CREATE) != 0)
            {
                foreach (Column cl1 in tbl1.Columns)
                {
                    // Each tbl1 column is looked up by name among the pair's column pairs. Its
                    // action bits come from the same direction as the table action.
                    columnPair = tablePair.ColumnPairs.GetItem("", cl1.Name);

                    if (direction == 1)
                        columnAction = columnPair.SyncAction1;
                    else
                        columnAction = columnPair.SyncAction2;

                    if (script1 != "")
                        script1 += mibeDexFormat.FormatLineBreak(1);

                    if ((columnAction & (int)ManageActionsEnum.DROP_CREATE_COMPUTED_COLUMN) != 0)
                    {
                        script1 += mibeDexFormat.FormatTabs(1) + mibeDexScriptObject.ScriptUnbindColumn(cl1, "", false, ColumnActionEnum.ADD_COLUMN, replaceComputedColumns).ToString() + ",";
                        logMessage += string.Format(mibeDexSyncScriptLogConst.REBUILD_TABLE_UNBIND_COMPUTEDCOLUMNS, tbl1.FullName, cl1.Name) + mibeDexFormat.FormatLineBreak(1);
                        warningMessage += "Computed column " + tbl1.FullName + "." + cl1.Name + " will be modified to use a Sql Server native data type." + mibeDexFormat.FormatLineBreak(1);
                    }
                    else if ((columnAction & (int)ManageActionsEnum.DROP_CREATE_UDDT_COLUMN) != 0)
                    {
                        script1 += mibeDexFormat.FormatTabs(1) + mibeDexScriptObject.ScriptUnbindColumn(cl1, "", false, ColumnActionEnum.ADD_COLUMN, replaceComputedColumns).ToString() + ",";
                        logMessage += string.Format(mibeDexSyncScriptLogConst.REBUILD_TABLE_UNBIND_UDDTCOLUMNS, tbl1.FullName, cl1.Name, "[" + cl1.DataType.Owner + "].[" + cl1.DataType.Name + "]") + mibeDexFormat.FormatLineBreak(1);
                        warningMessage += "Column " + tbl1.FullName + "." + cl1.Name + " will be modified to use a Sql Server native type in order to update the data type [" + cl1.DataType.Owner + "].[" + cl1.DataType.Name + "]." + mibeDexFormat.FormatLineBreak(1);
                    }
                    else
                    {
                        script1 += mibeDexFormat.FormatTabs(1) + mibeDexScriptObject.Script(cl1, 2L, batch, compatibility, replaceComputedColumns).ToString() + ",";
                    }
                }
                // Removes the trailing comma as with tmpColumns above, so tbl1 must have at least
                // one column.
                script1 = script1.Substring(0, script1.Length - 1);

                // From here tmpColumns holds tbl1's FILESTREAM clause, which goes after the
                // storage clauses in script1.
                tmpColumns = "";

                // Applies the same temporary renaming to tbl1's FILESTREAM key or unique
                // constraint, using the same fileStreamName, then restores the real name.
                if (tbl1.FileStream != null)
                {
                    if (!tbl1.FileStream.IsBlank)
                    {
                        if (tbl1.FileStream.PrimaryKey != null)
                        {
                            tmpName = tbl1.FileStream.PrimaryKey.Name;
                            tbl1.FileStream.PrimaryKey.Name = fileStreamName;
                            script1 += mibeDexFormat.FormatLineBreak(1) + mibeDexScriptObject.ScriptPK_2005(tbl1.FileStream.PrimaryKey, 2L, "", false, "", false).ToString();
                            tbl1.FileStream.PrimaryKey.Name = tmpName;
                        }
                        else if (tbl1.FileStream.UniqueConstraint != null)
                        {
                            tmpName = tbl1.FileStream.UniqueConstraint.Name;
                            tbl1.FileStream.UniqueConstraint.Name = fileStreamName;
                            script1 += mibeDexFormat.FormatLineBreak(1) + mibeDexScriptObject.ScriptUQ_2005(tbl1.FileStream.UniqueConstraint, 2L, "", "", false).ToString();
                            tbl1.FileStream.UniqueConstraint.Name = tmpName;
                        }

                        tmpColumns = " " + tbl1.FileStream.GetDefinition();
                    }
                }

                // partition and textfg are recomputed from tbl1, overwriting tbl2's values.
                // createTable and createTableDefault were already built, so they keep tbl2's
                // storage.
                partition = "";
                if (tbl1.IsPartitioned)
                {
                    if (compatibility != SqlServerCompatibility.V2000)
                    {
                        partition = " ON [" + tbl1.PartitionScheme + "]";
                        if (tbl1.PartitionColumn != null)
                            partition += "([" + tbl1.PartitionColumn.Name + "])";
                    }
                    else
                    {
                        partition = " ON [DEFAULT]";
                    }
                }
                else
                    partition = " ON [" + tbl1.TableFileGroup + "]";

                textfg = tbl1.TextFileGroup != "" ? " TEXTIMAGE_ON [" + tbl1.TextFileGroup + "]" : "";

                script1 = "CREATE TABLE " + orgTableName + " (" + mibeDexFormat.FormatLineBreak(1) + script1 + mibeDexFormat.FormatLineBreak(1) + ")" + partition + textfg + tmpColumns + mibeDexFormat.FormatLineBreak(1);
            }

            // This row copy passes convertToNativeType false and serves the add script. The
            // DROP_CREATE block reassigns script with true.
            script = DataScriptForRebuild(orgTableName, tablePair, direction, compatibility, false);
            // addonChunk is tbl1 scripted in mode 1L with batch and errorAlter. Every variant
            // places it after the data copy and before the renames.
            addonChunk = mibeDexScriptObject.Script(tbl1, 1L, batch, errorAlter, replaceComputedColumns, "", "");
            // The first rename gives the intermediate table tbl1's name. With FILESTREAM on, the
            // key or unique constraint named fileStreamName is then renamed as an INDEX, under
            // tbl1's full name, to tbl2's constraint name.
            script2 = "EXECUTE sp_rename N'" + mibeDexFormat.FormatForOutputScript(orgTableName) + "', N'" + mibeDexFormat.FormatForOutputScript(tbl1.Name) + "', 'OBJECT'" + mibeDexFormat.FormatLineBreak(1);

            if (isFilestream)
            {
                if (tbl2.FileStream.PrimaryKey != null)
                {
                    script2 = script2 + "EXECUTE sp_rename N'" + mibeDexFormat.FormatForOutputScript(mibeDexFormat.FullNameB(tbl1) + ".[" + fileStreamName) + "]', N'" + mibeDexFormat.FormatForOutputScript(tbl2.FileStream.PrimaryKey.Name) + "', 'INDEX'" + mibeDexFormat.FormatLineBreak(1);
                }
                else
                {
                    if (tbl2.FileStream.UniqueConstraint != null)
                        script2 = script2 + "EXECUTE sp_rename N'" + mibeDexFormat.FormatForOutputScript(mibeDexFormat.FullNameB(tbl1) + ".[" + fileStreamName) + "]', N'" + mibeDexFormat.FormatForOutputScript(tbl2.FileStream.UniqueConstraint.Name) + "', 'INDEX'" + mibeDexFormat.FormatLineBreak(1);
                }
            }

            // The add script runs in this order: SET options, each followed by a batch separator;
            // default objects; CREATE TABLE; ALTER TABLE defaults and bindings; IDENTITY_INSERT
            // ON; data copy; IDENTITY_INSERT OFF; addonChunk; and the renames.
            modifiedscript = new mibeDexScriptChunk();

            if (ansiNulls != "")
                modifiedscript.AppendChunk(ansiNulls, mibeDexFormat.FormatBatchSep1LB(batch));
            if (quotedIdentifier != "")
                modifiedscript.AppendChunk(quotedIdentifier, mibeDexFormat.FormatBatchSep1LB(batch));

            // With DROP_CREATE the add script uses tbl2's default objects, otherwise tbl1's.
            if ((action & (int)ManageActionsEnum.DROP_CREATE) != 0)
                modifiedscript += createDefaultConstraints1;
            else
                modifiedscript += createDefaultConstraints;

            modifiedscript += mibeDexFormat.FormatLineBreak(1);
            modifiedscript += createTable + mibeDexFormat.FormatLineBreak(1);
            // An empty chunk carrying errorAlter follows CREATE TABLE. The data copy and the
            // renames are appended with the same errorAlter.
            modifiedscript.AppendChunk("", "", errorAlter);
            modifiedscript += alterDefaultConstraints;
            modifiedscript += setIdentityInsertOn;
            modifiedscript.AppendChunk(script, "", errorAlter);
            modifiedscript += setIdentityInsertOff + mibeDexFormat.FormatLineBreak(1);
            modifiedscript += addonChunk;
            modifiedscript.AppendChunk(script2 + mibeDexFormat.FormatLineBreak(1), "", errorAlter);

            // A PARTITION_SCHEME_MODIFIED action logs the partition-scheme message with tbl1's
            // scheme and sets no warning. Without it, the intermediate-table log and warning are
            // written.
            if (direction == 1)
            {
                result.ScriptAdd1 = modifiedscript;

                if ((action & (int)ManageActionsEnum.PARTITION_SCHEME_MODIFIED) == 0)

                {
                    result.LogAdd1 = String.Format(@mibeDexSyncScriptLogConst.REBUILD_TABLE, tbl1.FullName) + mibeDexFormat.FormatLineBreak(1);
                    result.Warning1 = "Table " + tbl1.FullName + " will be altered with an intermediate table." + mibeDexFormat.FormatLineBreak(1);
                }
                else
                {
                    result.LogAdd1 = String.Format(mibeDexSyncScriptLogConst.REBUILD_TABLE_PARTITION_SCHEME, tbl1.FullName, tbl1.PartitionScheme) + mibeDexFormat.FormatLineBreak(1);
                }
            }
            else
            {
                result.ScriptAdd2 = modifiedscript;

                if ((action & (int)ManageActionsEnum.PARTITION_SCHEME_MODIFIED) == 0)
                {
                    result.LogAdd2 = String.Format(@mibeDexSyncScriptLogConst.REBUILD_TABLE, tbl1.FullName) + mibeDexFormat.FormatLineBreak(1);
                    result.Warning2 = "Table " + tbl1.FullName + " will be altered with an intermediate table." + mibeDexFormat.FormatLineBreak(1);
                }
                else
                {
                    result.LogAdd2 = String.Format(mibeDexSyncScriptLogConst.REBUILD_TABLE_PARTITION_SCHEME, tbl1.FullName, tbl1.PartitionScheme) + mibeDexFormat.FormatLineBreak(1);
                }
            }

            // The DROP_CREATE script repeats the add sequence with three changes: tbl1's default
            // objects, script1 in place of createTable, and a native-type row copy. It then
            // overwrites the warning set above with warningMessage. That text is empty when no
            // column needed unbinding.
            if ((action & (int)ManageActionsEnum.DROP_CREATE) != 0)
            {
                // Passing true makes target columns with an empty native type cast to
                // [nvarchar](4000) rather than to their declared data type.
                script = DataScriptForRebuild(orgTableName, tablePair, direction, compatibility, true);
                modifiedscript = new mibeDexScriptChunk();

                if (ansiNulls != "")
                    modifiedscript.AppendChunk(ansiNulls, mibeDexFormat.FormatBatchSep1LB(batch));
                if (quotedIdentifier != "")
                    modifiedscript.AppendChunk(quotedIdentifier, mibeDexFormat.FormatBatchSep1LB(batch));

                modifiedscript += createDefaultConstraints;
                modifiedscript += mibeDexFormat.FormatLineBreak(1);
                modifiedscript += script1 + mibeDexFormat.FormatLineBreak(1);
                modifiedscript.AppendChunk("", "", errorAlter);
                modifiedscript += alterDefaultConstraints;
                modifiedscript += setIdentityInsertOn;
                modifiedscript.AppendChunk(script, "", errorAlter);
                modifiedscript += setIdentityInsertOff + mibeDexFormat.FormatLineBreak(1);
                modifiedscript += addonChunk;
                modifiedscript.AppendChunk(script2 + mibeDexFormat.FormatLineBreak(1), "", errorAlter);

                if (direction == 1)
                {
                    result.ScriptDrop1 = modifiedscript;
                    result.LogDrop1 = logMessage;
                    result.Warning1 = warningMessage;
                }
                else
                {
                    result.ScriptDrop2 = modifiedscript;
                    result.LogDrop2 = logMessage;
                    result.Warning2 = warningMessage;
                }
            }

            // This variant builds the same sequence around createTableDefault with tbl1's default
            // objects. It reuses whatever row copy script holds, which is the convertToNativeType
            // true one when DROP_CREATE also ran. It writes the same drop, log and warning fields,
            // so it overrides the DROP_CREATE results when both bits are set.
            if ((action & (int)ManageActionsEnum.DROP_CREATE_DIFFERENT_FILEGROUP) != 0)
            {
                modifiedscript = new mibeDexScriptChunk();

                if (ansiNulls != "")
                    modifiedscript.AppendChunk(ansiNulls, mibeDexFormat.FormatBatchSep1LB(batch));
                if (quotedIdentifier != "")
                    modifiedscript.AppendChunk(quotedIdentifier, mibeDexFormat.FormatBatchSep1LB(batch));

                modifiedscript += createDefaultConstraints;
                modifiedscript += mibeDexFormat.FormatLineBreak(1);
                modifiedscript += createTableDefault + mibeDexFormat.FormatLineBreak(1);
                modifiedscript.AppendChunk("", "", errorAlter);
                modifiedscript += alterDefaultConstraints;
                modifiedscript += setIdentityInsertOn;
                modifiedscript.AppendChunk(script, "", errorAlter);
                modifiedscript += setIdentityInsertOff + mibeDexFormat.FormatLineBreak(1);
                modifiedscript += addonChunk;
                modifiedscript.AppendChunk(script2 + mibeDexFormat.FormatLineBreak(1), "", errorAlter);

                if (direction == 1)
                {
                    result.ScriptDrop1 = modifiedscript;
                    result.LogDrop1 = String.Format(@mibeDexSyncScriptLogConst.REBUILD_TABLE_DEFAULT_FILEGROUP, tbl1.FullName) + mibeDexFormat.FormatLineBreak(1);
                    result.Warning1 = "The filegroup or partition scheme of the table " + tbl1.FullName + " has changed, table will be rebuilt." + mibeDexFormat.FormatLineBreak(1);
                }
                else
                {
                    result.ScriptDrop2 = modifiedscript;
                    result.LogDrop2 = String.Format(@mibeDexSyncScriptLogConst.REBUILD_TABLE_DEFAULT_FILEGROUP, tbl1.FullName) + mibeDexFormat.FormatLineBreak(1);
                    result.Warning2 = "The filegroup or partition scheme of the table " + tbl1.FullName + " has changed, table will be rebuilt." + mibeDexFormat.FormatLineBreak(1);
                }
            }
        }

        #endregion

        #region Script helper

        /// <summary>
        /// Returns the row copy from tbl1 into tmpTable as an INSERT ... SELECT under an IF EXISTS
        /// check, or an empty string when no column qualifies. A tbl1 column is copied only under
        /// three conditions: its native type passes SyncWithTmpTable; tbl2 has a column of that
        /// name whose type also passes; and that tbl2 column is not computed. Values are read from
        /// tbl1 and converted towards the tbl2 column's type.
        /// </summary>
        internal static string DataScriptForRebuild(string tmpTable, TablePair tablePair, int direction, SqlServerCompatibility compatibility, bool convertToNativeType)
        {
            string script;
            string catColumns, inserCat;
            Column col;
            Table tbl1, tbl2;

            if (direction == 1)
            {
                tbl1 = tablePair.LeftEntity;
                tbl2 = tablePair.RightEntity;
            }
            else
            {
                tbl1 = tablePair.RightEntity;
                tbl2 = tablePair.LeftEntity;
            }

            catColumns = "";
            inserCat = "";

            foreach (Column cl1 in tbl1.Columns)
            {
                if (SqlDataTypeHelper.SyncWithTmpTable(cl1.DataType.NativeType))
                {
                    col = tbl2.Columns.GetItem(cl1.Name);

                    if (col != null && SqlDataTypeHelper.SyncWithTmpTable(col.DataType.NativeType))
                    {
                        if (col.IsComputed == false)
                        {
                            catColumns += mibeDexFormat.FormatForOutputScript(mibeDexFormat.FullNameB(cl1)) + ",";

                            // When the target column has a native type, both types are mapped to
                            // SqlDataTypeEnum and GetDataTypeCasting decides the conversion.
                            // Anything but IMPLICIT wraps the source column in CAST(... AS target
                            // data type); an implicit conversion selects the column as it is.
                            if (col.DataType.NativeType != "")
                            {
                                SqlDataTypeEnum tmpType1 = SqlDataTypeEnum.Unknown;
                                if (col.DataType.NativeType != String.Empty)
                                    tmpType1 = SqlDataTypeHelper.GetSqlDataType(col.DataType.NativeType);
                                else if (col.DataType.DataTypeDefinition == SqlDataTypeDefinition.Xml)
                                    tmpType1 = SqlDataTypeEnum.Xml;

                                SqlDataTypeEnum tmpType2 = SqlDataTypeEnum.Unknown;
                                if (cl1.DataType.NativeType != String.Empty)
                                    tmpType2 = SqlDataTypeHelper.GetSqlDataType(cl1.DataType.NativeType);
                                else if (cl1.DataType.DataTypeDefinition == SqlDataTypeDefinition.Xml)
                                    tmpType2 = SqlDataTypeEnum.Xml;

                                SqlDataTypeCastingEnum cast = SqlDataTypeHelper.GetDataTypeCasting(tmpType1, tmpType2);

                                if (cast != SqlDataTypeCastingEnum.IMPLICIT)
                                {
                                    inserCat += " CAST(" + mibeDexFormat.FormatForOutputScript(mibeDexFormat.FullNameB(cl1)) + " AS " + col.DataType.ToString() + "),";
                                }
                                else
                                {
                                    inserCat += mibeDexFormat.FormatForOutputScript(mibeDexFormat.FullNameB(cl1)) + ",";
                                }
                            }
                            else if (convertToNativeType)
                            {
                                // With no native type on the target column, convertToNativeType
                                // true casts to [nvarchar](4000), while false casts to the target
                                // column's declared data type.
                                inserCat += " CAST(" + mibeDexFormat.FormatForOutputScript(mibeDexFormat.FullNameB(cl1)) + " AS " + "[nvarchar](4000)" + "),";
                            }
                            else
                            {
                                inserCat += " CAST(" + mibeDexFormat.FormatForOutputScript(mibeDexFormat.FullNameB(cl1)) + " AS " + col.DataType.ToString() + "),";
                            }
                        }
                    }
                }
            }

            script = "";

            // catColumns and inserCat gain one comma-terminated entry per copied column, so both
            // are non-empty together and both lose their final comma here.
            if (catColumns != "")
            {
                catColumns = catColumns.Substring(0, catColumns.Length - 1);
                inserCat = inserCat.Substring(0, inserCat.Length - 1);
                // The copy is wrapped in EXEC('...'), so its text is compiled only when the IF
                // EXISTS check finds a row in tbl1. An empty source table produces no insert.
                script = "IF EXISTS (SELECT * FROM " + mibeDexFormat.FullNameB(tbl1) + ")" + mibeDexFormat.FormatLineBreak(1) +
                    mibeDexFormat.FormatTabs(1) + "EXEC" + mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatTabs(1) + "('" + mibeDexFormat.FormatLineBreak(1) +
                    mibeDexFormat.FormatTabs(2) + "INSERT INTO " + tmpTable + " (" + catColumns + ")" + mibeDexFormat.FormatLineBreak(1) +
                    mibeDexFormat.FormatTabs(2) + "SELECT " + inserCat + " FROM " + mibeDexFormat.FormatForOutputScript(mibeDexFormat.FullNameB(tbl1)) + " TABLOCKX" + mibeDexFormat.FormatLineBreak(1) +
                    mibeDexFormat.FormatTabs(1) + "')" + mibeDexFormat.FormatLineBreak(1);
            }

            // The result is empty when no column qualified; callers append it as a chunk either
            // way.
            return script;
        }

        #endregion
    }
}
