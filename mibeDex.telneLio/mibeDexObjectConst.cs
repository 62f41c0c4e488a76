/*
 * Provides static lookups that turn a schema object kind into the values a compare and
 * synchronization run needs: short SQL Server type codes, singular and plural display names, batch
 * splitting, transaction placement, script ordering keys, tree depth and whether a script ends its
 * own transaction. Every method is a stateless switch, so results depend only on the arguments and
 * calls may come in any order. GetSeqNumber and SyncInMainTransaction each exist in a plain and a
 * _2005 form that differ in a few cases only. The constants re-express ObjectType and
 * SchemaCompareOption values as long bits for the object and option masks, plus shorter ObjectType
 * aliases and index ranks.
 */
#pragma warning disable 1591
namespace mibeDex.telneLio {
using System;

/// <summary>
/// The attribute hides the class from editor member lists, but it stays public and usable; it is
/// sealed and has only constants and static methods, so no instance is ever needed.
/// </summary>
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
public sealed class mibeDexObjectConst
{
	#region Object and option bits under their short names

	// Object kinds as long bits of the schemaObjects mask (the ObjectType values).
	public const long V_TABLE = (long)ObjectType.Table, V_VIEW = (long)ObjectType.View, V_PROCEDURE = (long)ObjectType.StoredProcedure,
		V_UDF = (long)ObjectType.UserDefinedFunction, V_UDDT = (long)ObjectType.UserDefinedDataType, V_DEFAULT = (long)ObjectType.Default,
		V_RULE = (long)ObjectType.Rule, V_ROLE = (long)ObjectType.Role, V_USER = (long)ObjectType.User, V_PERMISSION = (long)ObjectType.Permission,
		V_EXTENDED_PROP = (long)ObjectType.ExtendedProperty, V_FT_CATALOG = (long)ObjectType.FullTextCatalog, V_FT_INDEX = (long)ObjectType.FullTextIndex,
		V_PK = (long)ObjectType.PrimaryKey, V_UQ = (long)ObjectType.UniqueConstraint, V_FK = (long)ObjectType.ForeignKey, V_INDEX = (long)ObjectType.Index,
		V_CHECK = (long)ObjectType.CheckConstraint, V_DEF = (long)ObjectType.DefaultConstraint, V_TRIGGER = (long)ObjectType.Trigger,
		V_DEFAULTBOUND_COLUMN = (long)ObjectType.DefaultBoundColumn, V_DEFAULTBOUND_USERDEFINEDDATATYPE = (long)ObjectType.DefaultBoundUDDT,
		V_RULEBOUND_COLUMN = (long)ObjectType.RuleBoundColumn, V_RULEBOUND_USERDEFINEDDATATYPE = (long)ObjectType.RuleBoundUDDT,
		V_CERTIFICATE = (long)ObjectType.Certificate, V_SYMMETRICKEY = (long)ObjectType.SymmetricKey, V_ASYMMETRICKEY = (long)ObjectType.AsymmetricKey;

	// Options of the schemaOptions mask (the SchemaCompareOption values).
	public const long O_REPORT_PROGRESS = (long)SchemaCompareOption.RaiseObjectsEvents,
		O_SYNC_DEFAULTBOUNDCOL = (long)SchemaCompareOption.BindDefaultsColumns, O_SYNC_DEFAULTBOUNDUDDT = (long)SchemaCompareOption.BindDefaultsDataTypes,
		O_SYNC_RULEBOUNDCOL = (long)SchemaCompareOption.BindRulesColumns, O_SYNC_RULEBOUNDUDDT = (long)SchemaCompareOption.BindRulesDataTypes;

	// Object kinds of the synchronization steps.
	public const ObjectType INDEX = ObjectType.Index, TRIGGER = ObjectType.Trigger, PRIMARY_KEY = ObjectType.PrimaryKey,
		FOREIGN_KEY = ObjectType.ForeignKey, UNIQUE_CONSTRAINT = ObjectType.UniqueConstraint;

	// Dependency ranks that keep plain, XML and spatial indexes of one table apart.
	public const int I_INDEX = 1, I_XML_INDEX = 2, I_SPATIAL_INDEX = 3;

	#endregion

	#region Public Methods

	/// <summary>
	/// Maps a kind to the short type code SQL Server keeps for objects in sys.objects. option
	/// matters only for UserDefinedFunction, where 1, 2 and 3 select FN, IF and TF. Default and
	/// DefaultConstraint share "D", so the code alone cannot tell them apart, and
	/// GetxSQLCode(string, bool) needs isDefault to undo it. Kinds with no code, Index among them,
	/// give an empty string.
	/// </summary>
	static public string GetSQLNativeCode(ObjectType objectType, int option)
	{
        string sStr;

        switch (objectType)
        {
            case ObjectType.CheckConstraint:
                sStr = "C";
                break;

            case ObjectType.DefaultConstraint:
            case ObjectType.Default:
                sStr = "D";
                break;

            case ObjectType.ForeignKey:
                sStr = "F";
                break;

            case ObjectType.UserDefinedFunction:
                // Any other option, 0 included, gives an empty string, the same result as an
                // unlisted kind.
                if (option == 1)
                    sStr = "FN";
                else if (option == 2)
                    sStr = "IF";
                else if (option == 3)
                    sStr = "TF";
                else
                    sStr = "";
                break;

            case ObjectType.StoredProcedure:
                sStr = "P";
                break;

            case ObjectType.PrimaryKey:
                sStr = "PK";
                break;

            case ObjectType.Rule:
                sStr = "R";
                break;

            case ObjectType.Synonym:
                sStr = "SN";
                break;

            case ObjectType.ServiceQueue:
                sStr = "SQ";
                break;

            case ObjectType.Trigger:
                sStr = "TR";
                break;

            case ObjectType.Table:
                sStr = "U";
                break;

            case ObjectType.UniqueConstraint:
                sStr = "UQ";
                break;

            case ObjectType.View:
                sStr = "V";
                break;

            case ObjectType.UserDefinedAggregate:
                sStr = "AF";
                break;

            default:
                sStr = "";
                break;
        }


        return sStr;
	}


	/// <summary>
	/// Undoes GetSQLNativeCode only for U, V, P, FN, IF, TF, C, D, TR and R. The codes PK, UQ, F,
	/// SN, SQ and AF are produced there but come back as Unknown here, so those kinds do not
	/// round-trip.
	/// </summary>
	static public ObjectType GetxSQLCode(string sqlCode, bool isDefault)
	{
        ObjectType sType;

		// Trimming lets a space-padded value such as "U " still match; a null string throws on
		// Trim, and matching is case-sensitive, so "u" falls to Unknown.
		switch(sqlCode.Trim())
		{
            case "U":
                sType = ObjectType.Table;
		        break;

            case "V":
                sType = ObjectType.View;
		        break;

            case "P":
                sType = ObjectType.StoredProcedure;
                break;

            // All three function codes collapse into one kind, so the FN, IF or TF distinction is
            // lost on the way back.
            case "FN":
            case "IF":
            case "TF":
                sType = ObjectType.UserDefinedFunction;
		        break;

            case "C":
                sType = ObjectType.CheckConstraint;
                break;

            // isDefault picks between the two kinds that share "D". Example: ("D", false) gives
            // DefaultConstraint, and GetSQLNativeCode(DefaultConstraint, 0) gives "D" again; ("D",
            // true) gives Default.
            case "D":
		        if (isDefault == false)
                    sType = ObjectType.DefaultConstraint;
		        else
			        sType = ObjectType.Default;
		        break;

            case "TR":
                sType = ObjectType.Trigger;
		        break;

            case "R":
                sType = ObjectType.Rule;
                break;

            // Unmatched codes give ObjectType.Unknown instead of throwing.
            default:
                sType = ObjectType.Unknown;
                break;
		}

		return sType;
	}


	/// <summary>
	/// Gives a kind's singular display name; GetxSQLCollectionCode lists the same kinds with plural
	/// names. Both return an empty string for kinds they do not list, FullTextIndex among them.
	/// </summary>
	static public string GetxSQLCode(ObjectType objType)
	{
        string objTypeStr;

		switch (objType)
		{
			case ObjectType.Server :
				objTypeStr = "SQL Server";
                break;

			case ObjectType.Rule :
				objTypeStr = "rule";
                break;

			case ObjectType.Column :
				objTypeStr = "column";
                break;

			case ObjectType.User :
				objTypeStr = "user";
                break;

			case ObjectType.Role :
				objTypeStr = "role";
                break;

			case ObjectType.UserDefinedFunction :
				objTypeStr = "user-defined function";
                break;

			case ObjectType.CheckConstraint :
				objTypeStr = "check constraint";
                break;

			case ObjectType.Default :
				objTypeStr = "default";
                break;

			case ObjectType.DefaultConstraint :
				objTypeStr = "default constraint";
                break;

			case ObjectType.DefaultBoundColumn :
				objTypeStr = "default binding to columns";
                break;

			case ObjectType.DefaultBoundUDDT :
				objTypeStr = "default binding to type";
                break;

			case ObjectType.ExtendedProperty :
				objTypeStr = "extended property";
                break;

			case ObjectType.ForeignKey :
				objTypeStr = "foreign key";
                break;

			case ObjectType.FullTextCatalog :
				objTypeStr = "fulltext catalog";
                break;

			case ObjectType.Index :
				objTypeStr = "index";
                break;

			case ObjectType.RuleBoundColumn :
				objTypeStr = "rule binding to columns";
                break;

			case ObjectType.RuleBoundUDDT :
				objTypeStr = "rule binding to type";
                break;

			case ObjectType.RoleMember :
				objTypeStr = "rule member";
                break;

			case ObjectType.Permission :
				objTypeStr = "permission";
                break;

			case ObjectType.PrimaryKey 	:
				objTypeStr = "primary key";
                break;

			case ObjectType.UniqueConstraint :
				objTypeStr = "unique constraint";
                break;

			case ObjectType.StoredProcedure :
				objTypeStr = "stored procedure";
                break;

			case ObjectType.Table :
				objTypeStr = "table";
                break;

			case ObjectType.Trigger :
				objTypeStr = "trigger";
                break;

			case ObjectType.UserDefinedDataType :
				objTypeStr = "user-defined data type";
                break;

			case ObjectType.View :
				objTypeStr = "view";
                break;

			case ObjectType.FileGroup :
				objTypeStr = "database filegroup";
                break;

			case ObjectType.DBFile :
				objTypeStr = "database file";
                break;

			case ObjectType.DBLogFile :
				objTypeStr = "transaction log file";
                break;

			case ObjectType.Database :
				objTypeStr = "Sql Server database";
                break;

			case ObjectType.Certificate :
				objTypeStr = "certificate";
                break;

			case ObjectType.Schema:
				objTypeStr = "database schema";
                break;

            case ObjectType.AsymmetricKey :
				objTypeStr = "asymmetric key";
                break;

			case ObjectType.SymmetricKey :
				objTypeStr = "symmetric key";
                break;

			case ObjectType.PartitionFunction :
				objTypeStr = "partition function";
                break;

			case ObjectType.PartitionScheme :
				objTypeStr = "partition scheme";
                break;

			case ObjectType.Synonym :
				objTypeStr = "synonym";
                break;

			case ObjectType.ManagedAssembly :
				objTypeStr = "assembly";
                break;

			case ObjectType.ManagedAssemblyFile :
				objTypeStr = "assembly file";
                break;
		    
            case ObjectType.UserDefinedAggregate :
				objTypeStr = "user-defined aggregate";
                break;

			case ObjectType.UserDefinedType :
				objTypeStr = "user-defined type";
                break;

			case ObjectType.XmlSchemaCollection :
				objTypeStr = "xml schema collection";
                break;

			case ObjectType.ServiceMessageType :
				objTypeStr = "service broker message type";
                break;

			case ObjectType.ServiceContract :
				objTypeStr = "service broker contract";
                break;

			case ObjectType.ServiceQueue :
				objTypeStr = "service broker queue";
                break;

			case ObjectType.ServiceInstance :
				objTypeStr = "service broker service";
                break;

			case ObjectType.ServiceRoute :
				objTypeStr = "service broker route";
                break;

			case ObjectType.RemoteServiceBinding :
				objTypeStr = "remote service binding";
                break;

			case ObjectType.ServicePriority :
				objTypeStr = "broker priority";
                break;

			case ObjectType.DatabaseTrigger :
				objTypeStr = "database ddl trigger";
                break;

			case ObjectType.ServerTrigger :
				objTypeStr = "SQL Server ddl trigger";
                break;

			// Unlisted kinds get an empty string, so text built from this result gets no noun
			// rather than an exception.
			default :
				objTypeStr = "";
                break;
		}

		return objTypeStr;
    }


	/// <summary>
	/// Plural counterpart of GetxSQLCode(ObjectType) over the same kinds. Example: Index gives
	/// "indexes" against the singular "index". Service broker kinds lose their prefix here, so
	/// ServiceQueue gives "queues" against "service broker queue".
	/// </summary>
	static public string GetxSQLCollectionCode(ObjectType objType)
	{
        string objTypeStr;

		switch (objType)
		{
			case ObjectType.Server :
				objTypeStr = "SQL Servers";
                break;

			case ObjectType.Rule :
				objTypeStr = "rules";
                break;

			case ObjectType.Column :
				objTypeStr = "columns";
                break;

			case ObjectType.User :
				objTypeStr = "users";
                break;

			case ObjectType.Role :
				objTypeStr = "roles";
                break;

			case ObjectType.UserDefinedFunction :
				objTypeStr = "user defined functions";
                break;

			case ObjectType.CheckConstraint :
				objTypeStr = "check constraints";
                break;

			case ObjectType.Default :
				objTypeStr = "defaults";
                break;

			case ObjectType.DefaultConstraint :
				objTypeStr = "default constraints";
                break;

			case ObjectType.DefaultBoundColumn :
				objTypeStr = "default bindings to columns";
                break;

			case ObjectType.DefaultBoundUDDT :
				objTypeStr = "default bindings to types";
                break;

			case ObjectType.ExtendedProperty :
				objTypeStr = "extended properties";
                break;

			case ObjectType.ForeignKey :
				objTypeStr = "foreign keys";
                break;

			case ObjectType.FullTextCatalog :
				objTypeStr = "fulltext catalogs";
                break;

			case ObjectType.Index :
				objTypeStr = "indexes";
                break;

			case ObjectType.RuleBoundColumn :
				objTypeStr = "rule bindings to columns";
                break;

			case ObjectType.RuleBoundUDDT :
				objTypeStr = "rule bindings to types";
                break;

			case ObjectType.RoleMember :
				objTypeStr = "role members";
                break;

			case ObjectType.Permission :
				objTypeStr = "permissions";
                break;

			case ObjectType.PrimaryKey :
				objTypeStr = "primary keys";
                break;

			case ObjectType.UniqueConstraint :
				objTypeStr = "unique constraints";
                break;

			case ObjectType.StoredProcedure :
				objTypeStr = "stored procedures";
                break;

			case ObjectType.Table :
				objTypeStr = "tables";
                break;

			case ObjectType.Trigger :
				objTypeStr = "triggers";
                break;

			case ObjectType.UserDefinedDataType :
				objTypeStr = "user defined data types";
                break;

			case ObjectType.View :
				objTypeStr = "views";
                break;

			case ObjectType.FileGroup :
				objTypeStr = "database filegroups";
                break;

			case ObjectType.DBFile :
				objTypeStr = "database files";
                break;

			case ObjectType.DBLogFile :
				objTypeStr = "transaction log files";
                break;

			case ObjectType.Database :
				objTypeStr = "SQL databases";
                break;

			case ObjectType.Certificate :
				objTypeStr = "certificates";
                break;

			case ObjectType.Schema:
				objTypeStr = "database schemas";
                break;

			case ObjectType.AsymmetricKey :
				objTypeStr = "asymmetric keys";
                break;

			case ObjectType.SymmetricKey :
				objTypeStr = "symmetric keys";
                break;

			case ObjectType.PartitionFunction :
				objTypeStr = "partition functions";
                break;

			case ObjectType.PartitionScheme :
				objTypeStr = "partition schemes";
                break;

			case ObjectType.Synonym :
				objTypeStr = "synonyms";
                break;

			case ObjectType.ManagedAssembly :
				objTypeStr = "assemblies";
                break;

			case ObjectType.ManagedAssemblyFile :
				objTypeStr = "assembly files";
                break;
		    
            case ObjectType.UserDefinedAggregate :
				objTypeStr = "user-defined aggregates";
                break;

			case ObjectType.UserDefinedType :
				objTypeStr = "user-defined types";
                break;

			case ObjectType.XmlSchemaCollection :
				objTypeStr = "xml schema collections";
                break;

			case ObjectType.ServiceMessageType :
				objTypeStr = "message types";
                break;

			case ObjectType.ServiceContract :
				objTypeStr = "contracts";
                break;

			case ObjectType.ServiceQueue :
				objTypeStr = "queues";
                break;

			case ObjectType.ServiceInstance :
				objTypeStr = "services";
                break;

			case ObjectType.ServiceRoute :
				objTypeStr = "routes";
                break;

			case ObjectType.RemoteServiceBinding :
				objTypeStr = "remote service bindings";
                break;

			case ObjectType.ServicePriority :
				objTypeStr = "service priorities";
                break;

			case ObjectType.DatabaseTrigger :
				objTypeStr = "database ddl triggers";
                break;

			case ObjectType.ServerTrigger :
				objTypeStr = "SQL Server ddl triggers";
                break;

			// Kinds outside the list give an empty string, as the singular lookup does.
			default :
				objTypeStr = "";
                break;
		}

		return objTypeStr;
    }


    /// <summary>
    /// Tells how a kind's script is split into batches. The result depends on objType alone, since
    /// syncScriptType enters no branch.
    /// </summary>
    static public mibeDexSyncScriptBatch GetRequiredBatchDelimiter(ObjectType objType, mibeDexSynchronizeScriptType syncScriptType)
    {
        switch (objType)
        {
            // Columns, unique constraints, foreign keys and the two bindings to user-defined data
            // types get single-statement batches.
            case ObjectType.Column :
            case ObjectType.UniqueConstraint :
            case ObjectType.ForeignKey :
            case ObjectType.DefaultBoundUDDT :
            case ObjectType.RuleBoundUDDT :
                return mibeDexSyncScriptBatch.SingleStatementBatch;

            // Default and check constraints, permissions and the two column bindings get
            // multi-statement batches.
            case ObjectType.DefaultConstraint :
            case ObjectType.CheckConstraint :
            case ObjectType.Permission :
            case ObjectType.DefaultBoundColumn :
            case ObjectType.RuleBoundColumn :
                return mibeDexSyncScriptBatch.MultipleStatementBatch;

            // Every other kind, tables and indexes included, gets NoBatch.
            default :
                return mibeDexSyncScriptBatch.NoBatch;
        }
    }


	/// <summary>
	/// Says whether a kind's script may run inside the main synchronization transaction.
	/// </summary>
	static public bool SyncInMainTransaction(ObjectType objType)
	{
		switch(objType)
		{
			// Full-text catalog and index, role member, database, user and role are kept out of
			// the main transaction.
			case ObjectType.FullTextCatalog :
			case ObjectType.RoleMember :
			case ObjectType.Database :
			case ObjectType.User :
			case ObjectType.Role :
            case ObjectType.FullTextIndex :
				return false;
		}
		// Every kind not listed, Unknown included, stays in the main transaction.
		return true;
    }


	/// <summary>
	/// Same test as SyncInMainTransaction, except that User and Role return true here; only
	/// full-text catalog and index, role member and database are kept out.
	/// </summary>
	static public bool SyncInMainTransaction_2005(ObjectType objType)
	{
		switch(objType)
		{
			case ObjectType.FullTextCatalog :
			case ObjectType.RoleMember :
			case ObjectType.Database :
            case ObjectType.FullTextIndex :
				return false;

	    }
		return true;
    }


   /// <summary>
   /// Gives the key that places a kind's script within the whole synchronization script. The switch
   /// sets iSeq1 to a creation rank: database 50, users, roles, schemas and assemblies up to 500,
   /// security, synonym, partition and type objects from 1000, table-level objects from 2010 to
   /// 2190, triggers at 2500 and 2600, service broker objects from 3100, extended properties,
   /// permissions and full-text objects from 4000. Example: ForeignKey gives 2190 for a create and
   /// -2190 for a drop, Table 2100 and -2100, so in ascending order drops reverse creation order.
   /// </summary>
   static public int GetSeqNumber(ObjectType objType, mibeDexSynchronizeScriptType syncScriptType)
	{
        // iSeq stays 0 for every listed kind, so an AlterScript request for any of them returns 0;
        // only the default branch raises it to 1500.
        int iSeq = 0, iSeq1 = 0;

        switch(objType)
        {
            // Keys and indexes follow the table at 2100: primary key 2160, index 2170, unique
            // constraint 2180, foreign key 2190, so foreign keys come after the keys they can
            // reference.
            case ObjectType.ForeignKey :
               iSeq1 = 2190;
               break;
        
            case ObjectType.UniqueConstraint :
               iSeq1 = 2180;
               break;

            case ObjectType.Index :
               iSeq1 = 2170;
               break;

            case ObjectType.PrimaryKey :
               iSeq1 = 2160;
               break;

            // Check and default constraints, views, functions, columns and tables all share 2100,
            // so this key leaves their relative order open; procedures at 2105 and triggers at
            // 2110 follow them.
            case ObjectType.CheckConstraint :
               iSeq1 = 2100;
               break;

            case ObjectType.DefaultConstraint:
               iSeq1 = 2100;
               break;

            case ObjectType.DefaultBoundColumn:
               iSeq1 = 2130;
               break;

            case ObjectType.RuleBoundColumn:
               iSeq1 = 2120;
               break;

            case ObjectType.Trigger:
               iSeq1 = 2110;
               break;

            case ObjectType.StoredProcedure :
               iSeq1 = 2105;
               break;

            case ObjectType.View :
               iSeq1 = 2100;
               break;

            case ObjectType.UserDefinedFunction :
               iSeq1 = 2100;
               break;

            case ObjectType.Column :
               iSeq1 = 2100;
               break;

            case ObjectType.Table :
               iSeq1 = 2100;
               break;

            // Rules at 2010 and defaults at 2020 precede user-defined data types at 2030, which
            // precede the rule and default bindings to those types at 2040 and 2050, all before
            // tables.
            case ObjectType.Rule :
               iSeq1 = 2010;
               break;

            case ObjectType.Default :
               iSeq1 = 2020;
               break;

            case ObjectType.DefaultBoundUDDT:
                iSeq1 = 2050;
                break;

            case ObjectType.RuleBoundUDDT:
                iSeq1 = 2040;
                break;

            case ObjectType.UserDefinedDataType:
                iSeq1 = 2030;
                break;

            // User 100, role 200 and role member 300 put memberships after both the users and the
            // roles they join.
            case ObjectType.RoleMember :
               iSeq1 = 300;
               break;

            case ObjectType.Role :
               iSeq1 = 200;
               break;

            case ObjectType.User :
               iSeq1 = 100;
               break;

            // Extended properties, permissions and full-text catalog and index rank from 4000 to
            // 4060, above every other listed kind.
            case ObjectType.ExtendedProperty :
               iSeq1 = 4000;
               break;

            case ObjectType.Permission :
               iSeq1 = 4020;
               break;

            case ObjectType.FullTextCatalog :
 		       iSeq1 = 4040;
               break;

            case ObjectType.FullTextIndex :
 		       iSeq1 = 4060;
               break;

            // Database at 50 is the lowest key, so on create its script comes first and on drop,
            // as -50, last.
            case ObjectType.Database :
               iSeq1 = 50;
               break;

            case ObjectType.Schema:
               iSeq1 = 400;
               break;

            case ObjectType.ManagedAssembly:
               iSeq1 = 500;
               break;

            case ObjectType.Certificate:
               iSeq1 = 1000;
               break;

            case ObjectType.AsymmetricKey:
               iSeq1 = 1010;
               break;

            case ObjectType.SymmetricKey:
               iSeq1 = 1020;
               break;

            case ObjectType.Synonym:
               iSeq1 = 1030;
               break;

            case ObjectType.PartitionFunction:
               iSeq1 = 1040;
               break;

            case ObjectType.PartitionScheme:
               iSeq1 = 1050;
               break;

            case ObjectType.UserDefinedType:
                iSeq1 = 1060;
                break;

            case ObjectType.UserDefinedAggregate :
                iSeq1 = 1070;
                break;

            case ObjectType.XmlSchemaCollection :
                iSeq1 = 1080;
                break;

            case ObjectType.DatabaseTrigger :
                iSeq1 = 2500;
                break;

            case ObjectType.ServerTrigger:
                iSeq1 = 2600;
                break;

            case ObjectType.ServiceMessageType :
                iSeq1 = 3100;
				break;

			case ObjectType.ServiceContract :
                iSeq1 = 3200;
				break;

			case ObjectType.ServiceQueue :
                iSeq1 = 3300;
				break;

			case ObjectType.ServiceInstance :
                iSeq1 = 3400;
				break;

			case ObjectType.ServiceRoute :
                iSeq1 = 3500;
				break;

			case ObjectType.RemoteServiceBinding :
                iSeq1 = 3600;
				break;

			case ObjectType.ServicePriority :
                iSeq1 = 3700;
                break;

			// Any unlisted kind gets 2500 for create, -2500 for drop and 1500 for alter; 2500 ties
			// it with DatabaseTrigger.
			default :
               iSeq = 1500;
               iSeq1 = 2500;
               break;
        }

		// A drop negates the rank, an alter uses iSeq instead of the rank, and every other script
		// type, ChangeTracking included, returns the creation rank.
		if (syncScriptType == mibeDexSynchronizeScriptType.DropScript)
			return -iSeq1;
		else if (syncScriptType == mibeDexSynchronizeScriptType.AlterScript)
			return iSeq;
		else
			return iSeq1;
    }


   /// <summary>
   /// Same shape as GetSeqNumber with several different ranks. iSeq starts at 1500 and no case
   /// changes it, so an AlterScript request always returns 1500 here. Role members move to 6000,
   /// after every other listed kind; certificates and both key kinds drop to 100, level with users;
   /// remote service bindings move to 3900, after service priorities at 3700; and a table gets its
   /// own rank for ChangeTracking.
   /// </summary>
   static public int GetSeqNumber_2005(ObjectType ObjType, mibeDexSynchronizeScriptType SyncScriptType)
	{
		int iSeq = 1500, iSeq1 = 2500;

		switch(ObjType)
		{
			case ObjectType.ForeignKey :
				iSeq1 = 2190;
				break;
			
			case ObjectType.UniqueConstraint :
				iSeq1 = 2180;
				break;

			case ObjectType.Index :
				iSeq1 = 2170;
				break;

			case ObjectType.PrimaryKey :
				iSeq1 = 2160;
				break;

			case ObjectType.CheckConstraint :
				iSeq1 = 2100;
				break;

			case ObjectType.DefaultConstraint :
				iSeq1 = 2100;
				break;

			case ObjectType.DefaultBoundColumn :
				iSeq1 = 2130;
				break;

			case ObjectType.RuleBoundColumn :
				iSeq1 = 2120;
				break;

			case ObjectType.Trigger :
				iSeq1 = 2110;
				break;

			case ObjectType.StoredProcedure :
				iSeq1 = 2105;
				break;

			case ObjectType.View :
				iSeq1 = 2100;
				break;

			case ObjectType.UserDefinedFunction :
				iSeq1 = 2100;
				break;

			case ObjectType.Column :
				iSeq1 = 2100;
				break;

			case ObjectType.Table :
				// A ChangeTracking script ranks 2185, between unique constraints at 2180 and
				// foreign keys at 2190, so it follows the table's keys and indexes; any other
				// table script keeps 2100.
				if (SyncScriptType == mibeDexSynchronizeScriptType.ChangeTracking)
					iSeq1 = 2185;
				else
					iSeq1 = 2100;
				break;

			case ObjectType.Rule :
				iSeq1 = 2010;
				break;

			case ObjectType.Default :
				iSeq1 = 2020;
				break;

			case ObjectType.DefaultBoundUDDT :
				iSeq1 = 2050;
				break;

			case ObjectType.RuleBoundUDDT :
				iSeq1 = 2040;
				break;

			case ObjectType.UserDefinedDataType :
				iSeq1 = 2030;
				break;

			// At 6000 role members come after permissions and full-text objects as well as after
			// users and roles.
			case ObjectType.RoleMember :
				iSeq1 = 6000;
				break;

			case ObjectType.Role :
				iSeq1 = 200;
				break;

			case ObjectType.User :
				iSeq1 = 100;
				break;

			case ObjectType.ExtendedProperty :
				iSeq1 = 4000;
				break;

			case ObjectType.Permission :
				iSeq1 = 4020;
				break;

			case ObjectType.FullTextCatalog :
 				iSeq1 = 4040;
				break;

			case ObjectType.FullTextIndex :
 				iSeq1 = 4060;
				break;

			case ObjectType.Database :
				iSeq1 = 50;
				break;

			case ObjectType.Schema:
				iSeq1 = 400;
				break;

			case ObjectType.ManagedAssembly:
				iSeq1 = 500;
				break;

			case ObjectType.Certificate:
				iSeq1 = 100;
				break;

			case ObjectType.AsymmetricKey:
				iSeq1 = 100;
				break;

			case ObjectType.SymmetricKey :
				iSeq1 = 100;
				break;

			case ObjectType.Synonym:
				iSeq1 = 1030;
				break;

			case ObjectType.PartitionFunction:
				iSeq1 = 1040;
				break;

			case ObjectType.PartitionScheme:
				iSeq1 = 1050;
				break;

            case ObjectType.UserDefinedType:
                iSeq1 = 1060;
                break;

			case ObjectType.UserDefinedAggregate:
				iSeq1 = 1070;
				break;

			case ObjectType.XmlSchemaCollection :
                iSeq1 = 1080;
                break;

			case ObjectType.DatabaseTrigger :
                iSeq1 = 2500;
                break;

			case ObjectType.ServerTrigger:
                iSeq1 = 2600;
                break;

			case ObjectType.ServiceMessageType:
                iSeq1 = 3100;
				break;

			case ObjectType.ServiceContract :
                iSeq1 = 3200;
				break;

			case ObjectType.ServiceQueue :
                iSeq1 = 3300;
				break;

			case ObjectType.ServiceInstance :
                iSeq1 = 3400;
				break;

			case ObjectType.ServiceRoute :
                iSeq1 = 3500;
				break;

			case ObjectType.RemoteServiceBinding :
                iSeq1 = 3900;
				break;

			case ObjectType.ServicePriority :
                iSeq1 = 3700;
				break;

			// Unlisted kinds keep 2500 and 1500, the values the variables started with.
			default:
                iSeq = 1500;
                iSeq1 = 2500;
                break;
		}

		// Same choice as in GetSeqNumber. Example: Table with ChangeTracking returns 2185, with
		// DropScript -2100, with AlterScript 1500.
		if (SyncScriptType == mibeDexSynchronizeScriptType.DropScript)
			return -iSeq1;
		else if (SyncScriptType == mibeDexSynchronizeScriptType.AlterScript)
			return iSeq;
		else
			return iSeq1;
    }


   /// <summary>
   /// Gives a kind's depth in an object tree, from 0 to 2.
   /// </summary>
   static public int ObjectHLevel(ObjectType objType)
	{   
		switch(objType)
		{		
			// Depth 2 covers kinds that belong to another object: columns, keys, constraints,
			// indexes, table triggers, bindings, permissions, extended properties and database
			// files.
			case ObjectType.Permission :
			case ObjectType.ExtendedProperty :
			case ObjectType.Column :
			case ObjectType.PrimaryKey :
			case ObjectType.UniqueConstraint :
			case ObjectType.ForeignKey :
			case ObjectType.CheckConstraint :
			case ObjectType.DBFile :
			case ObjectType.DefaultConstraint :
			case ObjectType.DefaultBoundColumn :
            case ObjectType.DefaultBoundUDDT :
            case ObjectType.Index :
            case ObjectType.RuleBoundColumn :
            case ObjectType.RuleBoundUDDT :
            case ObjectType.Trigger :
                return 2;
            
            // Depth 0 covers server, database and the database and server triggers, even though
            // DatabaseTrigger belongs to a database.
            case ObjectType.Server :
            case ObjectType.Database :
            case ObjectType.DatabaseTrigger :
			case ObjectType.ServerTrigger :
				return 0;

			// Every other kind, tables, views and Unknown included, is at depth 1.
			default:
				return 1;
         }
    }


   /// <summary>
   /// Returns true for tables, views, procedures, functions, indexes and the three trigger kinds,
   /// and false for every other kind; the result depends on the kind alone.
   /// </summary>
   static public bool TranEndInScript(ObjectType objType)
	{
      switch(objType)
      {
         case ObjectType.Table :
         case ObjectType.View :
         case ObjectType.StoredProcedure :
         case ObjectType.UserDefinedFunction :
         case ObjectType.Index :
         case ObjectType.Trigger :
         case ObjectType.DatabaseTrigger :
         case ObjectType.ServerTrigger :
            return true;

         default:
            return false;
      }
    }
	#endregion
}

}
