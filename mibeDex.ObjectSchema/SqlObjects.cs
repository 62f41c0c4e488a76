/*
 * Holds the SQL catalog queries used to read schema metadata, and defines a stored procedure model
 * along with a parameter type, a remote service binding collection and enumerator, and a rule
 * enumerator. StoredProcedure keeps its body as a list of numbered text parts. It joins them for
 * display and scripting, and writes them and its settings to a binary stream in a fixed order that
 * its reading constructor replays. The collections and enumerators walk their elements by index,
 * starting from position -1. The serialization code wraps unexpected exceptions in
 * SchemaDataException.
 */
using System;
using System.Collections; 
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Win32;
using mibeDex.telneLio;
using System.Data;
using System.Data.SqlClient;

namespace mibeDex.ObjectSchema
{
	[EditorBrowsable(EditorBrowsableState.Never), ]
	internal sealed class mibeDexSysQueryConst2
	{
		public mibeDexSysQueryConst2(){}
		internal static string sObjDep1SysQuery =
			"SELECT DISTINCT \n" +
			"o.object_id AS ObjID, s.name AS ObjOwner, o.name AS ObjName, o.type \n" +
			"FROM sys.objects o WITH (NOLOCK), dbo.sysdepends d WITH (NOLOCK), sys.schemas s WITH (NOLOCK) \n" +
			"WHERE \n" +
			"	o.object_id = d.depid \n" + 
			"	AND d.id=object_id(@ObjectFullName) \n" +
			"	AND o.schema_id=s.schema_id \n" +
			"	AND d.deptype < 2 \n" + 
			"	AND o.is_ms_shipped = 0";
		/// <summary>
		/// Lists the dependencies of every procedure (type 'P') in one pass, one row per procedure
		/// and dependency pair. The ORDER BY on the procedure id keeps each procedure's rows next
		/// to each other, so a reader can group them as it goes.
		/// </summary>
		internal static string sSPDepSysQuery = 
			"SELECT DISTINCT \n"+
			"pri_o.id, pri_s.name as PRI_Owner, pri_o.name as PRI_Name, \n"+
			"dep_o.id as DEP_ID, dep_s.name as DEP_Owner, dep_o.name as DEP_Name, dep_o.type as DEP_Type \n"+
			"FROM \n"+
			"dbo.sysobjects pri_o WITH (NOLOCK), \n"+
			"sys.schemas pri_s WITH (NOLOCK), \n"+
			"dbo.sysobjects dep_o WITH (NOLOCK), \n"+
			"sys.schemas dep_s WITH (NOLOCK), \n"+
			"dbo.sysdepends d WITH (NOLOCK) \n"+
			"WHERE pri_o.id = d.id \n"+
			"	AND pri_o.schema_id=pri_s.schema_id \n"+
			"	AND dep_o.id = d.depid \n"+
			"	AND dep_o.schema_id=dep_s.schema_id \n"+
			"	AND d.deptype < 2 \n"+
			"	AND dep_o.is_ms_shipped=0 \n"+
			"	AND pri_o.type = 'P' \n"+
			"ORDER BY pri_o.id";
		internal static string sDefaultConstDepSysQuery =
			"select dep_user.name as depOwner, dep_obj.name as depName, dep_obj.type \n"+
			"from dbo.sysobjects as o WITH (NOLOCK), dbo.sysdepends dep WITH (NOLOCK), dbo.sysobjects dep_obj WITH (NOLOCK), sys.schemas dep_user WITH (NOLOCK) \n"+
			"where dep.id = o.id \n"+
			"	and dep.depid=dep_obj.id \n"+
			"	and dep_obj.uid = dep_user.schema_id \n"+
			"	and dep_obj.xtype<>'U' \n"+
			"	and o.name = @ObjName";
		/// <summary>
		/// Like the previous query, but it also keeps table dependencies. The left join on
		/// syscolumns adds ColName where the dependency's depnumber matches a column id, and
		/// ColName stays null where no column matches.
		/// </summary>
		internal static string sCheckConstDepSysQuery =
			"select dep_user.name as depOwner, dep_obj.name as depName, dep_obj.type, c.name as ColName \n"+
			"from dbo.sysdepends dep WITH (NOLOCK) \n"+
			"inner join dbo.sysobjects o WITH (NOLOCK) on dep.id = o.id \n"+
			"inner join dbo.sysobjects dep_obj WITH (NOLOCK) on dep.depid=dep_obj.id \n"+
			"inner join sys.schemas dep_user WITH (NOLOCK) on dep_obj.uid = dep_user.schema_id \n"+	
			"left join dbo.syscolumns c on dep.depid = c.id and dep.depnumber = c.colid \n"+
			"where o.name = @ObjName";
		/// <summary>
		/// Lists every check ('C') and default ('D') constraint with its parent object and each
		/// non-table object it depends on. LTRIM and RTRIM strip the padding from the type so that
		/// the IN test and the returned ConstType compare as single letters.
		/// </summary>
		internal static string sConstDepAllSysQuery =
			"select distinct o.name as ConstName, par_u.name as ConstParOwner, par_o.name as ConstParName, LTRIM(RTRIM(o.type)) as ConstType, dep_user.name as depOwner, dep_obj.name as depName, dep_obj.type \n"+
			"from dbo.sysobjects as o WITH (NOLOCK), dbo.sysobjects as par_o WITH (NOLOCK), sys.schemas as par_u WITH (NOLOCK), dbo.sysdepends dep WITH (NOLOCK), dbo.sysobjects dep_obj WITH (NOLOCK), sys.schemas dep_user WITH (NOLOCK) \n"+
			"where dep.id = o.id \n"+
			"	and o.parent_obj = par_o.id \n"+
			"	and par_o.uid = par_u.schema_id \n"+
			"	and dep.depid=dep_obj.id \n"+
			"	and dep_obj.uid = dep_user.schema_id \n"+
			"  and dep_obj.xtype<>'U' \n"+
			"	and LTRIM(RTRIM(o.type)) in ('C','D')";
		internal static string sComputedColDepSysQuery =
			"select u.name as ObjOwner, o.name as ObjName, c.name as ColName, \n"+
			"dep_user.name as depOwner, dep_obj.name as depName, dep_obj.type \n"+
			"from dbo.sysdepends dep WITH (NOLOCK) \n"+
			"	inner join dbo.sysobjects o WITH (NOLOCK) on dep.id = o.id \n"+
			"	inner join sys.schemas u WITH (NOLOCK) on o.uid = u.schema_id \n"+
			"	inner join dbo.sysobjects dep_obj WITH (NOLOCK) on dep.depid=dep_obj.id \n"+
			"	inner join sys.schemas dep_user WITH (NOLOCK) on dep_obj.uid = dep_user.schema_id \n"+	
			"	inner join dbo.syscolumns c WITH (NOLOCK) \n"+
			"	on c.id = dep.id and dep.number = c.colid \n"+
			"where LTRIM(RTRIM(o.type))='U' \n"+
			"	AND o.name = @ObjName \n"+
			"	AND u.name = @ObjOwner \n"+
			"	AND c.name = @ColName \n"+
			"	AND dep.id<>dep.depid";
		/// <summary>
		/// The same join as the single-column query without the name, owner and column filters, so
		/// it returns these rows for every user table at once.
		/// </summary>
		internal static string sComputedColDepAllSysQuery =
			"select u.name as ObjOwner, o.name as ObjName, c.name as ColName, \n"+
			"dep_user.name as depOwner, dep_obj.name as depName, dep_obj.type \n"+
			"from dbo.sysdepends dep WITH (NOLOCK) \n"+
			"	inner join dbo.sysobjects o WITH (NOLOCK) on dep.id = o.id \n"+
			"	inner join sys.schemas u WITH (NOLOCK) on o.uid = u.schema_id \n"+
			"	inner join dbo.sysobjects dep_obj WITH (NOLOCK) on dep.depid=dep_obj.id \n"+
			"	inner join sys.schemas dep_user WITH (NOLOCK) on dep_obj.uid = dep_user.schema_id \n"+	
			"	inner join dbo.syscolumns c WITH (NOLOCK) \n"+
			"	on c.id = dep.id and dep.number = c.colid \n"+
			"where LTRIM(RTRIM(o.type))='U' ";			
		internal static string sServerSysQuery =
			"\r\n" +
			"            declare @UserOption int \r\n" +
			"            SELECT @UserOption=c.value from sys.sysconfigures c where not c.status is null and c.comment='user options' \r\n" +
			"            SELECT \r\n" +
			"            CAST(@UserOption & 32 AS bit) AS [AnsiNulls], \r\n" +
			"            CAST(@UserOption & 256 AS bit) AS [QuotedIdentifier], \r\n" +
			"            SERVERPROPERTY('IsFullTextInstalled') as IsFullTextInstalled, \r\n" +
			"            SERVERPROPERTY('ProductVersion') as ProductVersion, \r\n" +
			"            SERVERPROPERTY('Edition') as Edition, \r\n" +
			"            SERVERPROPERTY('Collation') as Collation, \r\n" +
			"            @@VERSION as Version\r\n" +
			"            ";
		/// <summary>
		/// Lists the id, name and owner of every user table (type 'U') that is not a shipped
		/// object.
		/// </summary>
		internal static string sTableListSysQuery =
			"select o.id as ObjId, o.name as ObjName, u.name as ObjOwner  \n"+
			"from dbo.sysobjects o WITH (NOLOCK), sys.schemas u WITH (NOLOCK) \n"+
			"where o.uid=u.schema_id and o.type='U' and OBJECTPROPERTY(o.id,N'IsMSShipped')=0 ";
		/// <summary>
		/// Lists check constraints with their parent, definition text, optional column, and the
		/// disabled, not-for-replication and not-trusted flags. ColName is null for a constraint
		/// that is not tied to a column. dep_on is 1 when the constraint depends on any non-table
		/// object. Because text comes from syscomments, a definition stored in several chunks
		/// yields one row per chunk. Rows are ordered by parent owner, parent name and constraint
		/// name.
		/// </summary>
		internal static string sCheckSysQuery =
			"select o.name as ObjName, par.id as ParObjectID, par_u.name as ParObjOwner, par.name as ParObjName, par.type as ObjType, \n"+
			"RTRIM(o.type) as type, t.text, col.name as ColName, \n"+
			"OBJECTPROPERTY(c.constid,N'CnstIsDisabled') as CnstIsDisabled,\t\n"+
			"OBJECTPROPERTY(c.constid,N'CnstIsNotRepl') as CnstIsNotRepl, \n"+
			"OBJECTPROPERTY(c.constid,N'CnstIsNotTrusted') as CnstIsNotTrusted, \n" +
			"case when exists \n" +
			"( \n" +
			" select dep.* from dbo.sysdepends dep, dbo.sysobjects dep_obj \n" +
			" where dep.id = c.constid and dep.depid=dep_obj.id and dep_obj.xtype<>'U' \n" +
			") then 1 else 0 end dep_on \n"+
			"from dbo.sysconstraints c\tWITH (NOLOCK) \n"+
			"	inner join dbo.syscomments t WITH (NOLOCK) on c.constid=t.id\t \n"+
			"	inner join dbo.sysobjects o WITH (NOLOCK) on c.constid=o.id\t \n"+
			"	inner join sys.schemas c_u WITH (NOLOCK) on c_u.schema_id=o.uid \n"+
			"	inner join dbo.sysobjects par WITH (NOLOCK) on c.id=par.id \n"+
			"	inner join sys.schemas par_u WITH (NOLOCK) on par.uid=par_u.schema_id \n"+
			"	left  join dbo.syscolumns col WITH (NOLOCK) on c.colid = col.colid and c.id=col.id\t \n"+
			"where o.type = 'C'\t \n"+
			"	and OBJECTPROPERTY(o.id, N'IsMSShipped')=0\t \n"+
			"	and OBJECTPROPERTY(par.id, N'IsMSShipped')=0 \n"+
			"order by par_u.name, par.name, o.name";
		/// <summary>
		/// Lists default constraints ('D' with a sysconstraints row) with parent, text and column.
		/// The IsNull calls turn a missing parent owner or name into an empty string, both in the
		/// output and in the ordering. The parent check also accepts a null parent id. dep_on is 1
		/// when the constraint has any row in sysdepends.
		/// </summary>
		internal static string sDefaultConstSysQuery =
			"select o.id as ObjectID, c_u.name as ObjOwner, o.name as ObjName, \n"+
			"par.id as ParObjID, IsNull(par_u.name,'') as ParObjOwner, IsNull(par.name,'') as ParObjName, par.type as ParObjectType, \n"+
			"t.text, col.name as ColName, \n" +
			"case when exists (select dep.* from dbo.sysdepends dep where dep.id = o.id ) then 1 else 0 end dep_on \n"+
			"from dbo.sysobjects o WITH (NOLOCK) \n"+
			"	inner join dbo.syscomments t WITH (NOLOCK) on o.id=t.id \n"+
			"	inner join sys.schemas c_u WITH (NOLOCK) on c_u.schema_id=o.uid \n"+
			"	inner join dbo.sysobjects par WITH (NOLOCK) \n"+
			"		inner join sys.schemas par_u WITH (NOLOCK) on par.uid=par_u.schema_id \n"+
			"	on o.parent_obj = par.id \n"+
			"	inner join dbo.sysconstraints c WITH (NOLOCK) on c.constid=o.id \n"+
			"	left  join dbo.syscolumns col WITH (NOLOCK) on c.colid = col.colid and c.id=col.id \n"+
			"where o.type = 'D' \n"+
			"	and OBJECTPROPERTY(o.id, N'IsMSShipped')=0\t\n"+
			"	and (par.id is null or OBJECTPROPERTY(par.id, N'IsMSShipped')=0) \n"+
			"order by IsNull(par_u.name,''), IsNull(par.name,''), o.name";
		internal static string sTextSysQuery_Rule = 
			"select c.id as ObjID, o.name as ObjName, u.name as ObjOwner, c.text \n"+
			"from dbo.syscomments c WITH (NOLOCK), dbo.sysusers u WITH (NOLOCK), dbo.sysobjects o WITH (NOLOCK) \n"+
			"where c.id = o.id and o.uid = u.uid \n" +
			"	and (RTrim(o.type) = @ObjType1 or RTrim(o.type) = @ObjType2 or RTrim(o.type) = @ObjType3) \n"+
			"	and OBJECTPROPERTY(o.id,N'IsMSShipped')=0 \n"+
			"order by c.id, c.number, c.colid";
		/// <summary>
		/// Lists standalone defaults. The left join to sysconstraints followed by c.constid is null
		/// keeps only 'D' objects that are not constraints.
		/// </summary>
		internal static string sDefaultSysQuery =
			"select o.id as ObjectID, c_u.name as ObjOwner, o.name as ObjName,  t.text \n"+
			"from dbo.sysobjects o WITH (NOLOCK) \n"+
			"	inner join dbo.syscomments t WITH (NOLOCK) on o.id=t.id \n"+
			"	inner join sys.schemas c_u WITH (NOLOCK) on c_u.schema_id=o.uid \n"+
			"	left  join dbo.sysconstraints c WITH (NOLOCK) on c.constid=o.id \n"+
			"where o.type = 'D' \n"+
			"	and OBJECTPROPERTY(o.id, N'IsMSShipped')=0 \n"+
			"	and c.constid is null \n"+
			"order by o.name";
		/// <summary>
		/// Lists each column bound to a default object (cdefault not 0), with the default's owner
		/// and name and the column's table.
		/// </summary>
		internal static string sColBoundToDefault = 
			"select c.cdefault as d_id, def_u.name as DefOwner, def.name as DefName, u.name as ObjOwner, o.name as ObjName, c.name as ColName \n"+
			"from dbo.syscolumns c WITH (NOLOCK) \n"+
			"	inner join dbo.sysobjects o WITH (NOLOCK) on c.id=o.id \n"+
			"	inner join sys.schemas u WITH (NOLOCK) on o.uid=u.schema_id \n"+
			"	inner join dbo.sysobjects def WITH (NOLOCK) on c.cdefault=def.id \n"+
			"	inner join sys.schemas def_u WITH (NOLOCK) on def.uid=def_u.schema_id \n"+
			"where c.cdefault<>0 and OBJECTPROPERTY(o.id, N'IsMSShipped')=0";
		/// <summary>
		/// Lists each user-defined type bound to a default object (tdefault not 0), with both
		/// owners and names.
		/// </summary>
		internal static string sUDDTBoundToDefault =
			"select t.tdefault as d_id, def_u.name as DefOwner, def.name as DefName, u.name as ObjOwner, t.name as ObjName \n"+
			"from dbo.systypes t WITH (NOLOCK) " +
			"	inner join sys.schemas u WITH (NOLOCK) on t.uid = u.schema_id \n" +
			"	inner join dbo.sysobjects def WITH (NOLOCK) on t.tdefault = def.id \n"+
			"	inner join sys.schemas def_u WITH (NOLOCK) on def.uid = def_u.schema_id \n"+
		"where t.tdefault<>0";	
		/// <summary>
		/// Lists the id, name and owner of every non-shipped rule (type 'R'), ordered by name.
		/// </summary>
		internal static string sRuleSysQuery = 
			"select o.id as ObjectID, o.name as ObjName, u.name as ObjOwner \n"+
			"from dbo.sysobjects o WITH (NOLOCK), sys.schemas u WITH (NOLOCK) \n"+
			"where o.uid=u.schema_id \n"+
			"	and o.type='R' \n"+
			"	and OBJECTPROPERTY(o.id,N'IsMSShipped')=0 \n"+
			"order by o.name";
		/// <summary>
		/// Lists columns bound to a rule (domain not 0). r_id is the rule id, and the owner is
		/// resolved through user_name.
		/// </summary>
		internal static string sColBoundToRule = 
			"select c.domain as r_id, user_name(o.uid) as ObjOwner, o.name as ObjName, c.name as ColName \n"+
			"from dbo.syscolumns c WITH (NOLOCK) inner join dbo.sysobjects o WITH (NOLOCK) on c.id=o.id \n"+
			"where c.domain<>0";
		/// <summary>
		/// Lists user-defined types bound to a rule (domain not 0). r_id is the rule id, and the
		/// owner is resolved through user_name.
		/// </summary>
		internal static string sUDDTBoundToRule = 
			"select domain as r_id, user_name(uid) as ObjOwner, name as ObjName \n"+
			"from dbo.systypes WITH (NOLOCK) where domain <> 0";
		/// <summary>
		/// Lists each pair of an object and what it references, but only where the referencing
		/// object is schema bound. DependObjProperties and ObjProperties pack six OBJECTPROPERTY
		/// tests into one integer, using the bit named in each CASE. For example, an indexed view
		/// gets 0x02|0x04 = 6, and an encrypted scalar function gets 0x01|0x08 = 9.
		/// </summary>
		internal static string sObjSchemaBinding = 
			"select distinct \n"+
			"	DependObjID = d.id, \n"+
			"	DependObjName  = object_name(d.id), \n"+
			"	DependObjOwner = (select u1.name from sys.schemas u1 where u1.schema_id=o1.uid), \n"+
			"	DependObjType = o1.type, \n"+
			"	ObjID = d.depid, \n"+
			"	ObjName = object_name(d.depid), \n"+
			"	ObjOwner = (select u2.name from sys.schemas u2 where u2.schema_id=o2.uid), \n"+
			"	ObjType = LTRIM(RTRIM(o2.type)), \n"+
			"	DependObjProperties  = \n"+
				"	(cast(case when OBJECTPROPERTY(d.id, N'IsEncrypted') = 1 then 0x01 else 0x00 end as int) & 0x01) |  " + 
				"	(cast(case when OBJECTPROPERTY(d.id, N'IsIndexed') = 1 then 0x02 else 0x00 end as int) & 0x02) |  " +
				"	(cast(case when OBJECTPROPERTY(d.id, N'IsView') = 1 then 0x04 else 0x00 end as int) & 0x04) |  " +
				"	(cast(case when OBJECTPROPERTY(d.id, N'IsScalarFunction') = 1 then 0x08 else 0x00 end as int) & 0x08) |  " +
				"	(cast(case when OBJECTPROPERTY(d.id, N'IsTableFunction') = 1 then 0x10 else 0x00 end as int) & 0x10) |  " +
				"	(cast(case when OBJECTPROPERTY(d.id, N'IsInlineFunction') = 1 then 0x20 else 0x00 end as int) & 0x20),  " +
			"	ObjProperties  = "+
				"	(cast(case when OBJECTPROPERTY(d.depid, N'IsEncrypted') = 1 then 0x01 else 0x00 end as int) & 0x01) |  " + 
				"	(cast(case when OBJECTPROPERTY(d.depid, N'IsIndexed') = 1 then 0x02 else 0x00 end as int) & 0x02) |  " +
				"	(cast(case when OBJECTPROPERTY(d.depid, N'IsView') = 1 then 0x04 else 0x00 end as int) & 0x04) |  " +
				"	(cast(case when OBJECTPROPERTY(d.depid, N'IsScalarFunction') = 1 then 0x08 else 0x00 end as int) & 0x08) |  " +
				"	(cast(case when OBJECTPROPERTY(d.depid, N'IsTableFunction') = 1 then 0x10 else 0x00 end as int) & 0x10) |  " +
				"	(cast(case when OBJECTPROPERTY(d.depid, N'IsInlineFunction') = 1 then 0x20 else 0x00 end as int) & 0x20)  " +
			"from dbo.sysdepends d WITH (NOLOCK), dbo.sysobjects o1 WITH (NOLOCK), dbo.sysobjects o2 WITH (NOLOCK) \n"+
			"where " +
			"	d.id=o1.id and d.depid=o2.id " + 
			"	and OBJECTPROPERTY(d.id, N'IsSchemaBound') = 1 " +
			"	--and (RTrim(o2.type)=@ObjType1 or RTrim(o2.type)=@ObjType2 or RTrim(o2.type)=@ObjType3) " +
			"	and d.deptype < 2";
	}
}

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Stored procedure database object.
	/// </summary>
	public class StoredProcedure : Entity, IExtendedProperty, IPermission, IClrImplementation
	{
		/// <summary>
		/// Property QUOTED_IDENTIFIER.
		/// </summary>
		private bool bIsQuotedIdentifierOn;
		/// <summary>
		/// Property ANSI_NULLS.
		/// </summary>
		private bool bIsAnsiNullsOn;
		/// <summary>
		/// OBJECTPROPERTY IsEncrypted.
		/// </summary>
		private bool bIsEncrypted;
		/// <summary>
		/// Dependency rank.
		/// </summary>
		private int iDependencyRank;
		/// <summary>
		/// Is dependency invalid.
		/// </summary>
		private bool bDependencyInvalid;
		/// <summary>
		/// Procedure group number (when procedure body separated to several procedures).
		/// </summary>
		private bool bGroupSP;
		/// <summary>
		/// Execution context type.
		/// </summary>
		private ExecutionContextType iExecContext;
		/// <summary>
		/// Execution context principal.
		/// </summary>
		private string sExecPrincipal;
		/// <summary>
		/// Is in clr object.
		/// </summary>
		private bool bClrObject;
		/// <summary>
		/// Assembly schema.
		/// </summary>
		private string sAssemblySchema;
		/// <summary>
		/// EXTERNAL_ACCESS_ASSEMBLY_NAME.
		/// </summary>
		private string sAssemblyName;
		/// <summary>
		/// EXTERNAL_ACCESS_CLASS_NAME.
		/// </summary>
		private string sClassName;
		/// <summary>
		/// EXTERNAL_ACCESS_METHOD_NAME.
		/// </summary>
		private string sMethodName;
		/// <summary>
		/// Numbered procedure text collection.
		/// </summary>
		private mibeDexCollection numberedProcedureText;
		/// <summary>
		/// Extended properties repository.
		/// </summary>
		private ExtendedPropertyCollection extendedProperties;

		/// <summary>
		/// Sets the defaults shared by both public constructors. It creates empty text and
		/// extended-property collections, sets the execution context to Caller, and sets every CLR
		/// string to empty so that they can later be serialized without null checks. The reading
		/// constructor does not call this method and sets every field itself.
		/// </summary>
		private void Initialize()
		{
			iDependencyRank = DependencyRankDefault.procedureRank;
			bDependencyInvalid = false;
			numberedProcedureText = new mibeDexCollection();
			iExecContext = ExecutionContextType.Caller;
			sExecPrincipal = String.Empty;
			bClrObject = false;
			sAssemblySchema = String.Empty;
			sAssemblyName = String.Empty;
			sClassName = String.Empty;
			sMethodName = String.Empty;				
			extendedProperties = new ExtendedPropertyCollection();
		}

		public StoredProcedure () : base()
		{
			// The parameterless base constructor does not take a type, so it is set here.
			objectType = ObjectType.StoredProcedure;
			Initialize();
		}

		public StoredProcedure (string owner, string name) : 
			base(owner, name, ObjectType.StoredProcedure)
		{
			Initialize();
		}

		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public StoredProcedure(mibeDexBinaryReader oReader, byte iOptions, Database oParent, string sVersion)
		{
			// Any failure while reading, including a short stream or a null oParent, is rethrown
			// as SchemaDataException with the key errSerializeLoadProcedure.
			try
			{
				iDependencyRank = DependencyRankDefault.procedureRank;
				bDependencyInvalid = false;
				this.Parent = oParent;
				// The server version comes from the parent database, so oParent must not be null
				// here.
				version = oParent.SqlServerVersion;

				objectType = ObjectType.StoredProcedure;
				owner = oReader.ReadString();
				name = oReader.ReadString();

				// The count written by SerializeEntity tells how many numbered text parts follow.
				int iCount = oReader.ReadInt32();

				numberedProcedureText = new mibeDexCollection();
				for(int ii = 0; ii < iCount; ii++)
				{	
					NumberedProcedureText npt = new NumberedProcedureText();
					npt.Number = oReader.ReadInt32();
					// The CompressText flag must match the one used when writing. With it set,
					// each part is read as a length prefix followed by that many compressed bytes.
					// Without it, the part is a plain string.
					if((iOptions & (byte)mibeDexSerializeOptions.CompressText) != 0)
					{
						int iLen = oReader.ReadInt32();
						byte[] iBArr = oReader.ReadBytes(iLen);
						npt.Text = mibeDexCompress.ExpandData(iBArr);
					}
					else
					{
						npt.Text = oReader.ReadString();
					}
					numberedProcedureText.Add(npt);
				}
				// From here on, values are read in exactly the order SerializeEntity writes them,
				// so adding or moving a field means changing both methods together.
				bIsQuotedIdentifierOn = oReader.ReadBoolean();
				bIsAnsiNullsOn = oReader.ReadBoolean();
				bIsEncrypted = oReader.ReadBoolean();
				bGroupSP = oReader.ReadBoolean();
				iDependencyRank = oReader.ReadInt32();
				bDependencyInvalid = oReader.ReadBoolean();
				// The context type is stored as its int value and cast back here.
				iExecContext = (ExecutionContextType)oReader.ReadInt32();
				sExecPrincipal = oReader.ReadString();
				bClrObject = oReader.ReadBoolean();
				sAssemblySchema = oReader.ReadString();
				sAssemblyName = oReader.ReadString();
				sClassName = oReader.ReadString();
				sMethodName = oReader.ReadString();
				// Extended properties come last in the stream and get this procedure as their
				// owner, together with the stream's version string.
				extendedProperties = new ExtendedPropertyCollection(oReader, null, iOptions, this, sVersion);
			}
			catch(Exception e)
			{
				SchemaDataException sde = new SchemaDataException("errSerializeLoadProcedure", e);
				throw(sde);
			}
		}

		/// <summary>
		/// Property ANSI_NULLS.
		/// </summary>
		public bool AnsiNullsOn
		{
			get
			{
				return bIsAnsiNullsOn;
			}
			set
			{
				bIsAnsiNullsOn = value;
			}
		}

		/// <summary>
		/// Property QUOTED_IDENTIFIER.
		/// </summary>
		public bool QuotedIdentifierOn
		{
			get
			{
				return bIsQuotedIdentifierOn;
			}
			set
			{
				bIsQuotedIdentifierOn = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GroupSP
		{
			get
			{
				return bGroupSP;
			}
			set
			{
				bGroupSP = value;
			}
		}
		/// <summary>
		/// OBJECTPROPERTY IsEncrypted.
		/// </summary>
		public bool IsEncrypted
		{
			get
			{
				return bIsEncrypted;
			}
			set
			{
				bIsEncrypted = value;
			}
		}
		/// <summary>
		/// Is implemented within clr routine.
		/// </summary>
		public bool IsClrImplemented
		{
			get
			{
				return bClrObject;
			}
			set
			{
				this.bClrObject = value;
			}
		}
		/// <summary>
		/// Text property.
		/// </summary>
		public string Text
		{
			// Joins the numbered parts in collection order and puts the batch separator between
			// them, but not before the first part or after the last one. For example, parts "A"
			// and "B" give "A", then the separator text from FormatBatchSep1LB, then "B". An empty
			// collection gives an empty string.
			get
			{
				string sText = "";
				bool isFirst;
				// "GO" is used when the procedure has no parent database to supply its delimiter.
				string sBatchSep = "GO";
				if(Parent != null)
				{
					sBatchSep = ((Database)Parent).BatchDelimiter;
				}
				isFirst = true;
				foreach(NumberedProcedureText npt in numberedProcedureText)
				{
					if(!isFirst)
					{
						sText += mibeDexFormat.FormatBatchSep1LB(sBatchSep);
					}
					sText += npt.Text;
					isFirst = false;
				}
				return sText;
			}
		}
		/// <summary>
		/// Numbered procedure text collection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public mibeDexCollection NumberedProcedureText
		{
			get
			{
				return numberedProcedureText;
			}
			set
			{
				numberedProcedureText = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int DependencyRank
		{
			get
			{
				return iDependencyRank;
			}
			set
			{
				iDependencyRank = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool DependencyInvalid
		{
			get
			{
				return bDependencyInvalid;
			}
			set
			{
				bDependencyInvalid = value;
			}
		}
		/// <summary>
		/// Execution context type.
		/// </summary>
		public ExecutionContextType ExecutionContextType
		{
			get
			{
				return iExecContext;
			}
			set
			{
				iExecContext = value;
			}
		}
		/// <summary>
		/// Execution context principal.
		/// </summary>
		public string ExecutionContextPrincipal
		{
			get
			{
				return sExecPrincipal;
			}
			set
			{
				sExecPrincipal = value;
			}
		}
		/// <summary>
		/// Assembly owner.
		/// </summary>
		public string AssemblyOwner
		{
			get
			{
				return sAssemblySchema;
			}
			set
			{
				sAssemblySchema = value;
			}
		}
		/// <summary>
		/// Assembly name.
		/// </summary>
		public string AssemblyName
		{
			get
			{
				return sAssemblyName;
			}
			set
			{
				sAssemblyName = value;
			}
		}
		/// <summary>
		/// Class name.
		/// </summary>
		public string ClassName
		{
			get
			{
				return sClassName;
			}
			set
			{
				sClassName = value;
			}
		}
		/// <summary>
		/// Method name.
		/// </summary>
		public string MethodName
		{
			get
			{
				return sMethodName;
			}
			set
			{
				sMethodName = value;
			}
		}

		/// <summary>
		/// Lists all permissions.
		/// </summary>
		/// <returns>Permission collection.</returns>
		public PermissionCollection ListPermissions()
		{
			return PermissionHelper.GetPermissions(this);
		}
		/// <summary>
		/// Extended properties repository.
		/// </summary>
		public ExtendedPropertyCollection ExtendedProperties
		{
			get
			{
				return extendedProperties;
			}
		}
		

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override mibeDexScriptChunk ScriptObject(long scriptType, string batchSeparator, SqlServerCompatibility compatibility)
		{
			// Scripts with the separator given by the caller. The compatibility argument is not
			// passed to Script.
			return mibeDexScriptObject.Script(this, scriptType, batchSeparator, true, "");
		}
		/// <summary>
		/// Script object implementation.
		/// </summary>
		/// <param name="scriptType">script type (visible props)</param>
		/// <returns>string.</returns>
		public override string ScriptObject(long scriptType)
		{
			mibeDexScriptChunk sc;
			// Uses the parent database's delimiter, or "GO" when there is no parent.
			string sBatchSep = "GO";
			if(Parent != null)
			{
				sBatchSep = ((Database)Parent).BatchDelimiter;
			}
			sc = mibeDexScriptObject.Script(this, scriptType, sBatchSep, true, "");
			// Returns an empty string when Script produces no chunk.
			if(sc != null)
			{
				return sc.Script;
			}
			return "";
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			// Any failure while writing is rethrown as SchemaDataException with the key
			// errSerializeSaveProcedure.
			try
			{
				if(oLog != null)
				{
					oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "stored procedure " + FullName));
				}
				oWriter.Write(owner);
				oWriter.Write(name);
				
				// The layout is owner, name, part count, then each part's number and text, then
				// the flags and CLR fields. The reading constructor consumes them in this same
				// order.
				oWriter.Write(numberedProcedureText.Count);
				foreach(NumberedProcedureText npt in numberedProcedureText)
				{
					oWriter.Write(npt.Number);
					// With CompressText set, each part is written as its compressed byte length
					// followed by the bytes, which is the form the reading constructor expects.
					if((iOptions & (byte)mibeDexSerializeOptions.CompressText) != 0)
					{
						byte[] iBArr = mibeDexCompress.CompressData(npt.Text);
						oWriter.Write(iBArr.Length);
						oWriter.Write(iBArr);
					}
					else
					{
						oWriter.Write(npt.Text);
					}
				}
				oWriter.Write(bIsQuotedIdentifierOn);
				oWriter.Write(bIsAnsiNullsOn);
				oWriter.Write(bIsEncrypted);
				oWriter.Write(bGroupSP);
				oWriter.Write(iDependencyRank);
				oWriter.Write(bDependencyInvalid);
				// The enum is written as an int so the reading constructor can cast it back.
				oWriter.Write((int)iExecContext);
				oWriter.Write(sExecPrincipal);
				oWriter.Write(bClrObject);
				oWriter.Write(sAssemblySchema);
				oWriter.Write(sAssemblyName);
				oWriter.Write(sClassName);
				oWriter.Write(sMethodName);
				extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch(Exception e)
			{
				SchemaDataException sde = new SchemaDataException("errSerializeSaveProcedure", e);
				throw(sde);
			}
		}

	}

	/// <summary>
	/// Stored procedure parameter.
	/// </summary>
	public class SqlEntityParameter : Entity
	{
		/// <summary>
		/// Holds the parameter's type, created empty by the public constructor and filled from the
		/// stream by the reading constructor.
		/// </summary>
		private SqlDataType dataType;

		/// <summary>
		/// Parameters have no owner and are built with an empty owner and ObjectType.Unknown.
		/// </summary>
		public SqlEntityParameter(string name) : base("", name, ObjectType.Unknown)
		{
			dataType = new SqlDataType();
		}

		public SqlDataType DataType
		{
			get
			{
				return dataType;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			// Writes the owner, the name, then the data type, in the order the reading constructor
			// below reads them back.
			oWriter.Write(owner);
			oWriter.Write(name);
			dataType.SerializeEntity(oWriter, iOptions, oLog);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public SqlEntityParameter(mibeDexBinaryReader oReader, byte iOptions, Entity oParent)
		{
			// Unlike the public constructor, this sets the type and parent directly and reads the
			// owner and name from the stream.
			objectType = ObjectType.Unknown;
			parent = oParent;
			owner = oReader.ReadString(); 
			name = oReader.ReadString(); 
			dataType = new SqlDataType(oReader, iOptions);
		}
	}

	public class RemoteServiceBindingEnumerator : System.Collections.IEnumerator
	{
		/// <summary>
		/// Index of the current binding. It starts at -1, so Current may be read only after
		/// MoveNext has returned true.
		/// </summary>
		private int _position;
		private RemoteServiceBindingCollection _serviceBindings;

		public RemoteServiceBindingEnumerator(RemoteServiceBindingCollection serviceBindings) 
		{ 
			_serviceBindings = serviceBindings; 
			_position = -1; 
		}

		public void Reset() 
		{ 
			_position = -1; 
		}

		object System.Collections.IEnumerator.Current 
		{ 
			get { return _serviceBindings[_position]; } 
		}

		public RemoteServiceBinding Current 
		{ 
			get { return _serviceBindings[_position]; } 
		}

		public bool MoveNext() 
		{
			// Advances only while a further element exists. With three bindings, the position goes
			// 0, 1, 2, the fourth call returns false, and the position stays at 2.
			if (_position < _serviceBindings.Count - 1)
			{ 
				_position ++; 
				return true; 
			} 
			return false; 
		}
	}


	public class RemoteServiceBindingCollection: EntityCollection
	{
		public RemoteServiceBindingCollection() : base(true) {}

		public RemoteServiceBinding this[int idx]
		{
			get
			{
				// An index at or past the end returns null instead of throwing.
				if(idx >= elements.Count) return null;
				return(RemoteServiceBinding)elements[idx];
			}
		}

		public bool Contains(RemoteServiceBinding serviceBinding)
		{
			return (GetElement(serviceBinding) != null);
		}

		public bool Contains(string name)
		{
			// Builds a probe entity with owner "dbo" and lets GetElement find a matching binding.
			Entity eo = new Entity("dbo", name, ObjectType.RemoteServiceBinding); 
			return (GetElement(eo) != null);
		}

		public bool Contains(string owner, string name)
		{
			Entity eo = new Entity(owner, name, ObjectType.RemoteServiceBinding); 
			return (GetElement(eo) != null);
		}

		public RemoteServiceBinding GetItem(string owner, string name)
		{
			Entity eo = new Entity(owner, name, ObjectType.RemoteServiceBinding);
			return (RemoteServiceBinding)GetElement(eo);
		}

		public RemoteServiceBinding GetItem(string name)
		{
			// Like Contains(name), this assumes the owner "dbo".
			Entity eo = new Entity("dbo", name, ObjectType.RemoteServiceBinding);
			return (RemoteServiceBinding)GetElement(eo);
		}

		public int Add(RemoteServiceBinding serviceBinding)
		{
			return base.Add(serviceBinding);
		}

		public void Remove(RemoteServiceBinding serviceBinding)
		{
			// Removes the binding straight from the underlying list.
			elements.Remove(serviceBinding);
		}

		/// <summary>
		/// Returns the typed enumerator so that foreach yields RemoteServiceBinding values without
		/// casts.
		/// </summary>
		public RemoteServiceBindingEnumerator GetEnumerator() 
		{ 
			return new RemoteServiceBindingEnumerator(this); 
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter writer, byte options, mibeDexLogUtil log)
		{
			try
			{
				// The loading constructor reads two booleans and a count before the elements, so
				// whatever base.SerializeEntity writes must match that layout. The elements then
				// follow in list order.
				base.SerializeEntity(writer, options, log);
				foreach(RemoteServiceBinding obj in elements)
				{
					obj.SerializeEntity(writer, options, log);
				}
			}
			catch(SchemaDataException sde)
			{
				throw sde;
			}
			catch(Exception e)
			{
				SchemaDataException sde = new SchemaDataException("errSerializeSaveObjects", e);
				throw(sde);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public RemoteServiceBindingCollection(mibeDexBinaryReader reader, IComparer comparer, byte options, Database parent, string version)
		{
			try
			{
				// The comparer and the sorted and duplicate flags are restored before the first
				// Add, so that each loaded binding is added with these settings in place.
				this.comparer = comparer;
				this.isSorted = reader.ReadBoolean();
				this.allowDoubleEntries = reader.ReadBoolean();
				int iCount = reader.ReadInt32();
				this.elements = new System.Collections.ArrayList();
				for(int ii = 0; ii < iCount; ii++)
				{
					// Each binding reads its own fields from the same stream, in the order they
					// were written.
					this.Add(new RemoteServiceBinding(reader, options, parent, version));
				}
			}
			catch(SchemaDataException sde)
			{
				throw sde;
			}
			catch(Exception e)
			{
				SchemaDataException sde = new SchemaDataException("errSerializeLoadObjects", e);
				throw(sde);
			}
		}

	}
	/// <summary>Iterator for rule</summary>
	public class RuleEnumerator : System.Collections.IEnumerator
	{
		/// <summary>Constructor.</summary>
		public RuleEnumerator(RuleCollection rules) { _rules = rules; _position=-1; }

		/// <summary>Go to start position.</summary>
		public void Reset() { _position=-1; }

		/// <summary>Current rule.</summary>
		object System.Collections.IEnumerator.Current { get { return _rules[_position]; } }
		/// <summary>Current rule.</summary>
		public Rule Current { get { return _rules[_position]; } }

		/// <summary>Position down.</summary>
		public bool MoveNext() 
		{ 
			// Works the same way as RemoteServiceBindingEnumerator.MoveNext: with N rules, it
			// returns true N times and then false, leaving the position on the last index.
			if (_position < _rules.Count-1) 
			{ 
				_position++; 
				return true; 
			} 
			return false; 
		}

		/// <summary>Start position.</summary>
		private int _position;
		/// <summary>Rule collection.</summary>
		private RuleCollection _rules;
	}
}
