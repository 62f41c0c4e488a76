using System;
using System.ComponentModel;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Picks the catalog query for a <see cref="mibeDexSysQueryEnum"/> value and a server major
	/// version. The texts are those of mibeDexSysQueryConst2; values are passed as parameters.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class mibeDexSysQuerySel
	{
		private mibeDexSysQuerySel()
		{
		}

		internal static string GetSystemQuery(mibeDexSysQueryEnum query, int version)
		{
			switch (query)
			{
				case mibeDexSysQueryEnum.ObjDependencyType1: return mibeDexSysQueryConst2.sObjDep1SysQuery;
				case mibeDexSysQueryEnum.SPDependencies: return mibeDexSysQueryConst2.sSPDepSysQuery;
				case mibeDexSysQueryEnum.ObjDependencyDefaultConst: return mibeDexSysQueryConst2.sDefaultConstDepSysQuery;
				case mibeDexSysQueryEnum.ObjDependencyCheckConst: return mibeDexSysQueryConst2.sCheckConstDepSysQuery;
				case mibeDexSysQueryEnum.ObjDependencyConstraintsAll: return mibeDexSysQueryConst2.sConstDepAllSysQuery;
				case mibeDexSysQueryEnum.ObjDependencyComputedCol: return mibeDexSysQueryConst2.sComputedColDepSysQuery;
				case mibeDexSysQueryEnum.ObjDependencyComputedColAll: return mibeDexSysQueryConst2.sComputedColDepAllSysQuery;
				case mibeDexSysQueryEnum.ServerProperties: return mibeDexSysQueryConst2.sServerSysQuery;
				case mibeDexSysQueryEnum.TableList: return mibeDexSysQueryConst2.sTableListSysQuery;
				case mibeDexSysQueryEnum.CheckConstProperties: return mibeDexSysQueryConst2.sCheckSysQuery;
				case mibeDexSysQueryEnum.DefaultConstProperties: return mibeDexSysQueryConst2.sDefaultConstSysQuery;
				case mibeDexSysQueryEnum.TextPropeties_Rule: return mibeDexSysQueryConst2.sTextSysQuery_Rule;
				case mibeDexSysQueryEnum.DefaultProperties: return mibeDexSysQueryConst2.sDefaultSysQuery;
				case mibeDexSysQueryEnum.ColumnBoundDefault: return mibeDexSysQueryConst2.sColBoundToDefault;
				case mibeDexSysQueryEnum.DefaultBoundUDDT: return mibeDexSysQueryConst2.sUDDTBoundToDefault;
				case mibeDexSysQueryEnum.RuleProperties: return mibeDexSysQueryConst2.sRuleSysQuery;
				case mibeDexSysQueryEnum.ColumnBoundRule: return mibeDexSysQueryConst2.sColBoundToRule;
				case mibeDexSysQueryEnum.RuleBoundUDDT: return mibeDexSysQueryConst2.sUDDTBoundToRule;
				case mibeDexSysQueryEnum.SchemaBoundObject: return mibeDexSysQueryConst2.sObjSchemaBinding;
				case mibeDexSysQueryEnum.DatabaseList:
				case mibeDexSysQueryEnum.DatabaseListAll:
					// sys.databases from 2005 on; the compatibility view on 2000.
					if (version >= 9)
					{
						return "SELECT name FROM sys.databases ORDER BY name";
					}
					return "SELECT name FROM master.dbo.sysdatabases ORDER BY name";
				case mibeDexSysQueryEnum.DBLogFiles:
					return
						"SELECT name, CAST(file_id AS smallint) AS fileid, CAST(is_percent_growth AS int) AS g_percent, growth, size, \n" +
						"max_size AS maxsize, physical_name AS filename FROM sys.database_files WHERE type = 1";
			}
			return string.Empty;
		}
	}

	/// <summary>
	/// Catalog queries for SQL Server 2005 and later.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class SystemQuery2005
	{
		private static readonly SystemQuery2005 instance = new SystemQuery2005();

		private SystemQuery2005()
		{
		}

		internal static SystemQuery2005 Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// dbid, Status, Updateability and UserAccess of the database named @DatabaseName.
		/// </summary>
		internal string DatabaseStatus
		{
			get
			{
				return
					"SELECT database_id AS dbid, CAST(state_desc AS nvarchar(60)) AS Status, \n" +
					"CAST(CASE WHEN is_read_only = 1 THEN N'READ_ONLY' ELSE N'READ_WRITE' END AS nvarchar(60)) AS Updateability, \n" +
					"CAST(user_access_desc AS nvarchar(60)) AS UserAccess \n" +
					"FROM sys.databases WHERE name = @DatabaseName";
			}
		}

		/// <summary>
		/// Count of user objects per type code.
		/// </summary>
		internal string ObjectCounts
		{
			get { return "SELECT type, COUNT(*) AS ObjCount FROM sys.objects WHERE is_ms_shipped = 0 GROUP BY type"; }
		}

		internal string EVCountQuery
		{
			get { return ObjectCounts; }
		}

		/// <summary>
		/// The permissions of one securable class; every query returns the same columns. The
		/// class is a parameter, @SecurableClass.
		/// </summary>
		private const string PermissionQuery =
			"SELECT p.class AS PermClass, p.major_id AS MajorID, p.minor_id AS MinorID, p.type AS PermType, p.state AS PermState, \n" +
			"gr.name AS Grantee, gr.type AS GranteeType, gp.name AS Grantor, \n" +
			"CASE p.class \n" +
			"	WHEN 1 THEN OBJECT_SCHEMA_NAME(p.major_id) \n" +
			"	ELSE N'' END AS ObjOwner, \n" +
			"CASE p.class \n" +
			"	WHEN 0 THEN DB_NAME() \n" +
			"	WHEN 1 THEN OBJECT_NAME(p.major_id) \n" +
			"	WHEN 3 THEN SCHEMA_NAME(p.major_id) \n" +
			"	WHEN 4 THEN (SELECT dp.name FROM sys.database_principals dp WHERE dp.principal_id = p.major_id) \n" +
			"	WHEN 5 THEN (SELECT a.name FROM sys.assemblies a WHERE a.assembly_id = p.major_id) \n" +
			"	WHEN 6 THEN (SELECT t.name FROM sys.types t WHERE t.user_type_id = p.major_id) \n" +
			"	WHEN 10 THEN (SELECT x.name FROM sys.xml_schema_collections x WHERE x.xml_collection_id = p.major_id) \n" +
			"	WHEN 15 THEN (SELECT m.name FROM sys.service_message_types m WHERE m.message_type_id = p.major_id) \n" +
			"	WHEN 16 THEN (SELECT c.name FROM sys.service_contracts c WHERE c.service_contract_id = p.major_id) \n" +
			"	WHEN 17 THEN (SELECT s.name FROM sys.services s WHERE s.service_id = p.major_id) \n" +
			"	WHEN 18 THEN (SELECT b.name FROM sys.remote_service_bindings b WHERE b.remote_service_binding_id = p.major_id) \n" +
			"	WHEN 19 THEN (SELECT r.name FROM sys.routes r WHERE r.route_id = p.major_id) \n" +
			"	WHEN 23 THEN (SELECT f.name FROM sys.fulltext_catalogs f WHERE f.fulltext_catalog_id = p.major_id) \n" +
			"	WHEN 24 THEN (SELECT k.name FROM sys.symmetric_keys k WHERE k.symmetric_key_id = p.major_id) \n" +
			"	WHEN 25 THEN (SELECT c.name FROM sys.certificates c WHERE c.certificate_id = p.major_id) \n" +
			"	WHEN 26 THEN (SELECT k.name FROM sys.asymmetric_keys k WHERE k.asymmetric_key_id = p.major_id) \n" +
			"	END AS ObjName, \n" +
			"CASE WHEN p.class = 1 AND p.minor_id > 0 THEN COL_NAME(p.major_id, p.minor_id) ELSE N'' END AS ColName \n" +
			"FROM sys.database_permissions p \n" +
			"	INNER JOIN sys.database_principals gr ON gr.principal_id = p.grantee_principal_id \n" +
			"	INNER JOIN sys.database_principals gp ON gp.principal_id = p.grantor_principal_id \n" +
			"WHERE p.class = @SecurableClass AND gr.name NOT IN (N'dbo', N'sys', N'INFORMATION_SCHEMA')";

		internal string Perm_Columns { get { return PermissionQuery + " AND p.minor_id > 0"; } }
		internal string Perm_Objects { get { return PermissionQuery; } }
		internal string Perm_Database { get { return PermissionQuery; } }
		internal string Perm_Schemas { get { return PermissionQuery; } }
		internal string Perm_DatabasePrincipals { get { return PermissionQuery; } }
		internal string Perm_Assemblies { get { return PermissionQuery; } }
		internal string Perm_Types { get { return PermissionQuery; } }
		internal string Perm_XmlSchemas { get { return PermissionQuery; } }
		internal string Perm_SBMessages { get { return PermissionQuery; } }
		internal string Perm_SBContracts { get { return PermissionQuery; } }
		internal string Perm_SBService { get { return PermissionQuery; } }
		internal string Perm_SBRemoteBindinds { get { return PermissionQuery; } }
		internal string Perm_SBRoutes { get { return PermissionQuery; } }
		internal string Perm_FTCatalogs { get { return PermissionQuery; } }
		internal string Perm_SymmetricKeys { get { return PermissionQuery; } }
		internal string Perm_Certificates { get { return PermissionQuery; } }
		internal string Perm_AsymmetricKeys { get { return PermissionQuery; } }
	}

	/// <summary>
	/// Catalog queries that run on every supported version, through the compatibility views.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal sealed class mibeDexSysQueryConst
	{
		private mibeDexSysQueryConst()
		{
		}

		/// <summary>
		/// dbid, Status, Updateability and UserAccess of the database named @DatabaseName, from
		/// the status bits of sysdatabases (512 offline, 1024 read only, 2048 restricted, 4096
		/// single user).
		/// </summary>
		internal static string sDatabaseStatusSysQuery =
			"SELECT CAST(dbid AS int) AS dbid, \n" +
			"CAST(CASE WHEN status & 512 <> 0 THEN N'OFFLINE' ELSE N'ONLINE' END AS nvarchar(60)) AS Status, \n" +
			"CAST(CASE WHEN status & 1024 <> 0 THEN N'READ_ONLY' ELSE N'READ_WRITE' END AS nvarchar(60)) AS Updateability, \n" +
			"CAST(CASE WHEN status & 4096 <> 0 THEN N'SINGLE_USER' WHEN status & 2048 <> 0 THEN N'RESTRICTED_USER' ELSE N'MULTI_USER' END AS nvarchar(60)) AS UserAccess \n" +
			"FROM master.dbo.sysdatabases WHERE name = @DatabaseName";

		internal static string sObjectCount =
			"SELECT type, COUNT(*) AS ObjCount FROM dbo.sysobjects WHERE OBJECTPROPERTY(id, N'IsMSShipped') = 0 GROUP BY type";

		internal static string sEVCountQuery = sObjectCount;
	}
}
