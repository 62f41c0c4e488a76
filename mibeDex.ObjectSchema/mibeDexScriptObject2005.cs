/*
 * Turns in-memory schema objects into T-SQL drop and create or alter scripts held in
 * mibeDexScriptChunk values. The objects covered are XML and spatial indexes, certificates, keys,
 * Service Broker objects, CLR assemblies, aggregates and types, DDL triggers, schemas, XML schema
 * collections, synonyms, and partition functions and schemes. Each Script overload follows one
 * path: it formats the batch separator, returns an empty chunk for a null object, and reads guard
 * and header choices from the bits of a long options value. It then appends the DROP part when
 * OP_DROP is set and the CREATE or ALTER part when OP_ADD is set, followed by any
 * extended-property and permission scripts. mibeDexFormat supplies names, escaping, line breaks
 * and tabs, mibeDexScriptSetting supplies the header, and any exception inside an overload is
 * rethrown as a SchemaDataException carrying a per-object message key.
 */
using System;
using System.Collections;
using System.Text;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{   
	/// <summary>
	/// All members shown are static Script overloads, and the compiler picks one by the static type
	/// of the first argument. The EditorBrowsable attribute hides the class from editor completion
	/// lists.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public sealed class mibeDexScriptObject2005
	{
		//XmlIndex
		public static mibeDexScriptChunk Script(XmlIndex objIndex, long scriptType, string batchSeparator, string errorChecking)
		{
			// Scripts a primary or secondary XML index. Here scriptType is the option bit set, not
			// a create or alter choice. DROP uses the parent name and the index full name. CREATE
			// writes PRIMARY XML INDEX when SecondaryXmlIndexType is None; otherwise it writes a
			// FOR PATH, PROPERTY or VALUE clause and a USING XML INDEX clause naming the table's
			// matching primary XML index.
			mibeDexScriptChunk sbMain = new mibeDexScriptChunk();
			string sBatchSep = "";
			string sDropIfExist = "";
			string sInsertIfNotExist = "";
			string sObjectHeader = "";
			string sIndexOption1 = "";
			string sIndexOption2 = "";
			string sIndexOption3 = "";
			string sIndexOption4 = "";
			string sIndexOption5 = "";
			string sIndexOption6 = "";
			string sIndexType = "";
			string sUsingXmlIndex = "";
			string sSecondaryIndexType = "";

			// An empty separator leaves sBatchSep empty, so the chunks below are appended with no
			// separator text; any other value goes through FormatBatchSep1LB first.
			sBatchSep = batchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(batchSeparator) : "";

			// A null index yields an empty chunk before any option bit is read, so a caller can
			// append the result without checking it.
			if (objIndex == null)
				return sbMain;

			try
			{
				// When the CheckIfExists bit is set in scriptType, the DROP is wrapped in an "if exists"
				// guard and the CREATE in an "if not exists" guard, so re-running the script skips
				// objects already in the target state. Both guards look the index up by name and
				// by the object_id of its parent table.
				if ((scriptType & (long)ScriptOption.CheckIfExists) != 0)
				{	
					// Both names pass through FormatForOutputScript before they are placed inside
					// N'...' literals. The trailing line break puts the guarded DROP or CREATE on
					// the line after its condition.
					sDropIfExist = "if exists (select * from sys.indexes where [name] = N'" + mibeDexFormat.FormatForOutputScript(objIndex.Name) + "' and [object_id] = object_id(N'" + mibeDexFormat.FormatForOutputScript(mibeDexFormat.ParentFullNameB(objIndex)) + "')) " + mibeDexFormat.FormatLineBreak(1);
					sInsertIfNotExist = "if not exists (select * from sys.indexes where [name] = N'" + mibeDexFormat.FormatForOutputScript(objIndex.Name) + "' and [object_id] = object_id(N'" + mibeDexFormat.FormatForOutputScript(mibeDexFormat.ParentFullNameB(objIndex)) + "')) " + mibeDexFormat.FormatLineBreak(1);
				}

				//drop part start header
				if ((scriptType & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0)
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(objIndex, true);

				//drop part
				if ((scriptType & SharedScriptOptions.OP_DROP) != 0)
				{
					// The header is emitted here and again before the create part, so a script
					// with both OP_DROP and OP_ADD carries it twice. The guard is added as plain
					// text so that it sits directly in front of the DROP it controls.
					sbMain += sObjectHeader;
					sbMain += sDropIfExist;
					// DROP INDEX uses the parent.index form built from ParentFullNameB and
					// FullNameB. The caller's error-checking text is passed along, with null
					// turned into an empty string.
					sbMain.AppendChunk("DROP INDEX " + mibeDexFormat.ParentFullNameB(objIndex) + "." + mibeDexFormat.FullNameB(objIndex) , sBatchSep, "", errorChecking == null ? "" : errorChecking);
				}


				//create part
				if ((scriptType & SharedScriptOptions.OP_ADD) != 0)
				{				
					// When a drop part was already written, one line break separates it from the
					// create part; a create-only script starts without that break.
					if (!sbMain.IsBlank)
						sbMain.AppendChunk(mibeDexFormat.FormatLineBreak(1), "");
					
					// A FillFactor of 0 writes no FILLFACTOR clause; any other value is written as
					// it is, so 80 gives "FILLFACTOR = 80, ".
					if (objIndex.FillFactor == 0)
						sIndexOption1 = "";
					else
						sIndexOption1 = "FILLFACTOR = " + objIndex.FillFactor.ToString() + ", ";

					// Each option piece ends with ", " and stays empty while its property is at
					// the default, so only non-default settings reach the WITH list.
					sIndexOption2 = objIndex.PadIndex ? "PAD_INDEX = ON, " : "";
					sIndexOption3 = objIndex.NoStatisticsRecompute ? "STATISTICS_NORECOMPUTE = ON, " : "";
					sIndexOption4 = !objIndex.AllowRowLock ? "ALLOW_ROW_LOCKS = OFF, " : "";
					sIndexOption5 = !objIndex.AllowPageLock ? "ALLOW_PAGE_LOCKS = OFF, " : "";
					// The joined order is PAD_INDEX, FILLFACTOR, STATISTICS_NORECOMPUTE,
					// ALLOW_ROW_LOCKS, ALLOW_PAGE_LOCKS, whatever order the pieces were computed
					// in.
					sIndexOption6 = sIndexOption2 + sIndexOption1 + sIndexOption3 + sIndexOption4 + sIndexOption5;

					// Cutting the last two characters removes the final ", ". With PadIndex on and
					// FillFactor 80 the pieces join to "PAD_INDEX = ON, FILLFACTOR = 80, ", which
					// becomes "WITH (PAD_INDEX = ON, FILLFACTOR = 80) ". With every option at its
					// default no WITH clause is written at all.
					sIndexOption6 = sIndexOption6 != "" ? "WITH (" + sIndexOption6.Substring(0, sIndexOption6.Length - 2) + ") " : "";
					mibeDexScriptChunk sbProperty = new mibeDexScriptChunk();//Property

					// Extended properties are collected in a separate chunk and appended only
					// after the CREATE statement, so they run once the index exists. They are
					// scripted with plain OP_ADD, so the guard and header bits of scriptType do
					// not reach them.
					if ((scriptType & SharedScriptOptions.OP_EXT_PROPERTY) != 0 && (objIndex.ExtendedProperties != null)) 
					{
						foreach (ExtendedProperty oExtProperty in objIndex.ExtendedProperties)
						{
							sbProperty += oExtProperty.ScriptObject(SharedScriptOptions.OP_ADD, batchSeparator, SqlServerCompatibility.V90);
						}
					}
					
					sIndexType = "";
					sUsingXmlIndex = "";
					sSecondaryIndexType = "";

					// None marks the primary XML index. Any other value is a secondary index, and
					// a value other than Path or Property is written as VALUE.
					if (objIndex.SecondaryXmlIndexType == SecondaryXmlIndexType.None)
					{
						sIndexType = "PRIMARY ";
					}
					else
					{
						sSecondaryIndexType = "FOR " + (objIndex.SecondaryXmlIndexType == SecondaryXmlIndexType.Path ? "PATH":(objIndex.SecondaryXmlIndexType == SecondaryXmlIndexType.Property ? "PROPERTY":"VALUE")) + " ";

						// A secondary XML index is built on a primary XML index, so the parent
						// table's XML indexes are searched for a primary one. The Parent is cast
						// to Table, and if the parent is some other type the cast throws; the
						// catch below wraps that exception.
						foreach (XmlIndex tmpIndex in ((Table)objIndex.Parent).XmlIndexes)
						{
							// StrCmpCultureIns returns 0 on a match of the two first key column
							// names. The first match fills the USING clause and ends the loop;
							// with no match the USING clause stays empty.
							if (tmpIndex.SecondaryXmlIndexType == SecondaryXmlIndexType.None && mibeDexFormat.StrCmpCultureIns(tmpIndex.IndexColumns[0].Name, objIndex.IndexColumns[0].Name, true) == 0)
							{
								sUsingXmlIndex = "USING XML INDEX [" + tmpIndex.Name + "] ";
								break;
							}
						}
					}

					sbMain += sObjectHeader;
					// XML index creation needs these session settings, so they precede the CREATE
					// in their own batches: the listed options ON and NUMERIC_ROUNDABORT OFF.
					sbMain.AppendChunk("SET ANSI_PADDING, ANSI_WARNINGS, ANSI_NULLS, CONCAT_NULL_YIELDS_NULL, ARITHABORT, QUOTED_IDENTIFIER ON", sBatchSep);
					sbMain.AppendChunk("SET NUMERIC_ROUNDABORT OFF", sBatchSep);
					// The not-exists guard comes after the SET batches and right before CREATE, so
					// only the CREATE statement is conditional.
					sbMain += sInsertIfNotExist;
					// The statement reads CREATE, the optional PRIMARY word, XML INDEX [name] ON
					// parent (key columns), then any USING XML INDEX, FOR kind and WITH parts,
					// ending in a semicolon. The caller's error-checking text goes with it.
					sbMain.AppendChunk("CREATE " + sIndexType + "XML INDEX [" + objIndex.Name + "] ON " + mibeDexFormat.ParentFullNameB(objIndex) + " (" + mibeDexFormat.KeyColumns(objIndex.IndexColumns) + ") " + sUsingXmlIndex + sSecondaryIndexType + sIndexOption6 + ";", sBatchSep, "", errorChecking == null ? "" : errorChecking);
				
					if (!sbProperty.IsBlank)
						sbMain += sbProperty;
				}

				return sbMain;
			}
			catch (Exception oException)
			{
				// Any failure while building the script is passed on together with the
				// errScriptIndex key, so callers see one exception type for every index scripting
				// error.
				SchemaDataException sde = new SchemaDataException("errScriptIndex", oException);
				throw sde;
			}
		}
		//SpatialIndex
		public static mibeDexScriptChunk Script(SpatialIndex objIndex, long scriptType, string batchSeparator, string errorChecking) 
		{
			// Scripts a spatial index over geometry or geography data. Its flow and the bit-set
			// meaning of scriptType match the XML index overload; it differs in the spatial
			// options, the USING grid clause and the absence of SET batches.
			mibeDexScriptChunk sbMain = new mibeDexScriptChunk();
			string sBatchSep = "";
			string sIndexOption1;
			string sIndexOption2;
			string sIndexOption3;
			string sIndexOption4;
			string sIndexOption5;
			string sIndexOption6;
			string sDropIfExist = "";
			string sInsertIfNotExist = "";
			string sObjectHeader = "";
			string sSpatialType = "";
			string sIndexOption10 = "";
			string sIndexOption11 = "";

			// As in the other overloads, an empty separator is kept empty rather than formatted.
			sBatchSep = batchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(batchSeparator) : "";

			if (objIndex == null)
				return sbMain;

			try
			{
				// The guards look the index up by name and parent object_id, the same way the XML
				// index overload does.
				if ((scriptType & (long)ScriptOption.CheckIfExists) != 0)
				{	
					sDropIfExist = "if exists (select * from sys.indexes where [name] = N'" + mibeDexFormat.FormatForOutputScript(objIndex.Name) + "' and [object_id] = object_id(N'" + mibeDexFormat.FormatForOutputScript(mibeDexFormat.ParentFullNameB(objIndex)) + "')) " + mibeDexFormat.FormatLineBreak(1);
					sInsertIfNotExist = "if not exists (select * from sys.indexes where [name] = N'" + mibeDexFormat.FormatForOutputScript(objIndex.Name) + "' and [object_id] = object_id(N'" + mibeDexFormat.FormatForOutputScript(mibeDexFormat.ParentFullNameB(objIndex)) + "')) " + mibeDexFormat.FormatLineBreak(1);
				}

				//drop part start header
				if ((scriptType & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0)
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(objIndex, true);

				//drop part
				if ((scriptType & SharedScriptOptions.OP_DROP) != 0)
				{
					// The header goes in front of the guarded DROP, and again in front of the
					// CREATE when OP_ADD is also set.
					sbMain += sObjectHeader;
					sbMain += sDropIfExist;
					sbMain.AppendChunk("DROP INDEX " + mibeDexFormat.ParentFullNameB(objIndex) + "." + mibeDexFormat.FullNameB(objIndex) , sBatchSep, "", errorChecking == null ? "" : errorChecking);
				}


				//create part
				if ((scriptType & SharedScriptOptions.OP_ADD) != 0)
				{				
					if (!sbMain.IsBlank)
						sbMain.AppendChunk(mibeDexFormat.FormatLineBreak(1), "");

					if (objIndex.FillFactor == 0)
						sIndexOption1 = "";
					else
						sIndexOption1 = "FILLFACTOR = " + objIndex.FillFactor.ToString() + ", ";

					sIndexOption2 = objIndex.PadIndex ? "PAD_INDEX = ON, " : "";
					sIndexOption3 = objIndex.NoStatisticsRecompute ? "STATISTICS_NORECOMPUTE = ON, " : "";
					sIndexOption4 = !objIndex.AllowRowLock ? "ALLOW_ROW_LOCKS = OFF, " : "";
					sIndexOption5 = !objIndex.AllowPageLock ? "ALLOW_PAGE_LOCKS = OFF, " : "";
					sIndexOption10 = string.Empty;
					// BOUNDING_BOX is written only for a Geometry index, in XMin, YMin, XMax, YMax
					// order; a geography grid takes no bounding box.
					if (objIndex.IndexType == SpatialIndexType.Geometry)
						sIndexOption10 = string.Format("BOUNDING_BOX = ({0}, {1}, {2}, {3}), ", objIndex.BoundingBoxXMin, objIndex.BoundingBoxYMin, objIndex.BoundingBoxXMax, objIndex.BoundingBoxYMax);
					// Each of the four grid levels maps Low to LOW, Medium to MEDIUM and any other
					// value to HIGH, giving four comma-separated LEVEL entries inside GRIDS.
					sIndexOption11 = string.Format("GRIDS =(LEVEL_1 = {0}, LEVEL_2 = {1}, LEVEL_3 = {2}, LEVEL_4 = {3}), ", objIndex.Level1Grid == SpatialIndexLevelType.Low ? "LOW" : (objIndex.Level1Grid == SpatialIndexLevelType.Medium ? "MEDIUM" : "HIGH"), objIndex.Level2Grid == SpatialIndexLevelType.Low ? "LOW" : (objIndex.Level2Grid == SpatialIndexLevelType.Medium ? "MEDIUM" : "HIGH"), objIndex.Level3Grid == SpatialIndexLevelType.Low ? "LOW" : (objIndex.Level3Grid == SpatialIndexLevelType.Medium ? "MEDIUM" : "HIGH"), objIndex.Level4Grid == SpatialIndexLevelType.Low ? "LOW" : (objIndex.Level4Grid == SpatialIndexLevelType.Medium ? "MEDIUM" : "HIGH"));
					sIndexOption10 += sIndexOption11;
					// sIndexOption11 is reused; it now holds the CELLS_PER_OBJECT piece, which is
					// appended after GRIDS.
					sIndexOption11 = string.Format("CELLS_PER_OBJECT = {0}, ", objIndex.CellsPerObject.ToString());
					sIndexOption10 += sIndexOption11;
					// The spatial options lead the list, followed by the general index options in
					// the same order as for XML indexes. GRIDS and CELLS_PER_OBJECT are always
					// present, so this list is never empty and a WITH clause is always written.
					sIndexOption6 = sIndexOption10 + sIndexOption2 + sIndexOption1 + sIndexOption3 + sIndexOption4 + sIndexOption5;

					// For a geography index with every grid MEDIUM, CellsPerObject 16 and default
					// general options, the result is "WITH (GRIDS =(LEVEL_1 = MEDIUM, LEVEL_2 =
					// MEDIUM, LEVEL_3 = MEDIUM, LEVEL_4 = MEDIUM), CELLS_PER_OBJECT = 16) ".
					sIndexOption6 = sIndexOption6 != "" ? "WITH (" + sIndexOption6.Substring(0, sIndexOption6.Length - 2) + ") " : "";
					mibeDexScriptChunk sbProperty = new mibeDexScriptChunk();//extend property

					if ((scriptType & SharedScriptOptions.OP_EXT_PROPERTY) != 0 && (objIndex.ExtendedProperties != null)) 
					{
						foreach (ExtendedProperty oExtProperty in objIndex.ExtendedProperties)
						{
							sbProperty += oExtProperty.ScriptObject(SharedScriptOptions.OP_ADD, batchSeparator, SqlServerCompatibility.V90);
						}
					}

					// Any IndexType other than Geometry is scripted as a geography grid.
					sSpatialType = objIndex.IndexType == SpatialIndexType.Geometry ? "USING GEOMETRY_GRID" : "USING GEOGRAPHY_GRID";
					
					sbMain += sObjectHeader;
					sbMain += sInsertIfNotExist;
					// The USING grid clause and the WITH list each start on their own line after
					// the column list; unlike the XML index overload, no SET batches precede this
					// CREATE.
					sbMain.AppendChunk("CREATE SPATIAL INDEX [" + objIndex.Name + "] ON " + mibeDexFormat.ParentFullNameB(objIndex) + " (" + mibeDexFormat.KeyColumns(objIndex.IndexColumns) + ") " + mibeDexFormat.FormatLineBreak(1) + sSpatialType + mibeDexFormat.FormatLineBreak(1) + sIndexOption6 + ";", sBatchSep, "", errorChecking == null ? "" : errorChecking);
				
					if (!sbProperty.IsBlank)
						sbMain += sbProperty;
				}

				return sbMain;
			}
			catch (Exception oException)
			{
				// Failures are wrapped with the same errScriptIndex key as XML index failures.
				SchemaDataException sde = new SchemaDataException("errScriptIndex", oException);
				throw sde;
			}
		}
		//Certificate
		public static mibeDexScriptChunk Script(Certificate certificate, long ScriptOptions, string BatchSeparator) 
		{
			// Scripts a certificate. From here on the overloads build iScriptObjOptions, the
			// option set handed to each permission script. It starts as OP_ADD and picks up the
			// guard and header bits when those are set in ScriptOptions.
			mibeDexScriptChunk sbMain = new mibeDexScriptChunk();
			string sDropCertLine = string.Empty;
			string sCreateCertLine = string.Empty;
			string sObjectHeader = string.Empty;
			string sBatchSep;

			sbMain = new mibeDexScriptChunk();
			// An empty BatchSeparator leaves sBatchSep empty; any other value goes through
			// FormatBatchSep1LB first.
			sBatchSep = BatchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(BatchSeparator) : "";

			if (certificate == null)
				return sbMain;

			try
			{
				//CERTIFICATE
				long iScriptObjOptions = SharedScriptOptions.OP_ADD;

				//drop part
				if ((ScriptOptions & (long)ScriptOption.CheckIfExists) != 0) 
				{
					// Only the DROP gets a guard here, looking the certificate up in
					// sys.certificates by name; the CREATE below is written without one.
					sDropCertLine = "IF  EXISTS (SELECT * FROM sys.certificates WHERE name = N'" + mibeDexFormat.FormatForOutputScript(certificate.Name) + "')" + mibeDexFormat.FormatLineBreak(1);
					// Adding CheckIfExists to iScriptObjOptions passes the existence choice on to
					// the permission scripts.
					iScriptObjOptions |= (long)ScriptOption.CheckIfExists;
				}

				//create part
				if ((ScriptOptions & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0) 
				{
					// The header is requested with false here, while the index overloads pass
					// true.
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(certificate, false);
					iScriptObjOptions |= SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE;
				}

				if ((ScriptOptions & SharedScriptOptions.OP_DROP) != 0)
				{
					sbMain += sObjectHeader;
					sbMain += sDropCertLine;
					// This DROP is appended with the separator only; certificate scripts take no
					// error-checking text.
					sbMain.AppendChunk("DROP CERTIFICATE [" + certificate.Name + "]", sBatchSep);
				}
				
				if ((ScriptOptions & SharedScriptOptions.OP_ADD) != 0)
				{
					if (!sbMain.IsBlank)
						sbMain.AppendChunk(mibeDexFormat.FormatLineBreak(1), "");

					// The CREATE statement is assembled line by line: name and owner first, then
					// one tab-indented clause per line.
					sCreateCertLine = "CREATE CERTIFICATE [" + certificate.Name + "] AUTHORIZATION [" + certificate.Owner + "]" + mibeDexFormat.FormatLineBreak(1);
					// For a password-protected private key, the header gains a note marking the
					// script incomplete, and the ENCRYPTION BY PASSWORD clause is written with no
					// value after the equals sign. The note is added after the drop part already
					// used the header, so it appears only in front of the CREATE.
					if(certificate.PrivateKeyEncryption == PrivateKeyEncryptionType.Password)
					{
						sObjectHeader += "/*-- -Incomplete script: Certificate is encrypted with a password -------*/" + mibeDexFormat.FormatLineBreak(1);
						sCreateCertLine += mibeDexFormat.FormatTabs(1) + "ENCRYPTION BY PASSWORD = " + mibeDexFormat.FormatLineBreak(1);
					}
					// The subject passes through FormatForOutputScript before it goes into the
					// single-quoted literal; the clause ends with a comma because the dates
					// follow.
					sCreateCertLine += mibeDexFormat.FormatTabs(1) + "WITH SUBJECT = '" + mibeDexFormat.FormatForOutputScript(certificate.Subject) + "'," + mibeDexFormat.FormatLineBreak(1);
					// In a custom .NET format string, "/" is replaced by the given culture's
					// date separator. The invariant culture is used, so the written date keeps
					// slashes on every machine, such as "03/01/2030".
					sCreateCertLine += mibeDexFormat.FormatTabs(1) + "START_DATE = '" + certificate.StartDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "'," + mibeDexFormat.FormatLineBreak(1);
					// EXPIRY_DATE uses the same invariant MM/dd/yyyy form as START_DATE and is the
					// last WITH item, so it carries no trailing comma.
					sCreateCertLine += mibeDexFormat.FormatTabs(1) + "EXPIRY_DATE = '" + certificate.ExpirationDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "'" + mibeDexFormat.FormatLineBreak(1);
					// ACTIVE FOR BEGIN_DIALOG = OFF is written only when the certificate is not
					// active for Service Broker; when it is active, the clause is left out.
					if(!certificate.IsActiveForServiceBroker)
						sCreateCertLine += mibeDexFormat.FormatTabs(1) + "ACTIVE FOR BEGIN_DIALOG = OFF";

					// Permission statements are gathered in their own chunk so they can follow the
					// CREATE. Each one is scripted with an empty separator and followed by a line
					// break.
					mibeDexScriptChunk sbObjPermission = new mibeDexScriptChunk();
					if((ScriptOptions & SharedScriptOptions.OP_PERMISSIONS) != 0)
					{
						PermissionCollection colPermissions = certificate.ListPermissions();
						if(colPermissions != null)
						{
							foreach(Permission oPermission in colPermissions)
							{
								sbObjPermission += oPermission.ScriptObject(iScriptObjOptions, "", SqlServerCompatibility.V90) + mibeDexFormat.FormatLineBreak(1);
							}
						}

						// One separator closes the whole permission group, so all permissions
						// share a single batch. This call gets the raw BatchSeparator rather than
						// the formatted sBatchSep.
						if(!sbObjPermission.IsBlank)
							sbObjPermission.AppendChunk("", BatchSeparator);
					}

					// Final order: header, CREATE statement with its separator, then the
					// permission batch if any permission was scripted.
					sbMain += sObjectHeader;
					sbMain.AppendChunk(sCreateCertLine, sBatchSep);

					if(!sbObjPermission.IsBlank)
						sbMain += sbObjPermission;
				}

				return sbMain;
			}
			catch(Exception oException)
			{
				// Failures are wrapped with the errScriptCertificate key.
				SchemaDataException sde = new SchemaDataException("errScriptCertificate", oException);
				throw sde;
			}
		}
		//Asymmetric Key
		public static mibeDexScriptChunk Script(AsymmetricKey asymKey, long ScriptOptions, string BatchSeparator) 
		{
			// Scripts an asymmetric key along the certificate overload's path. In place of subject
			// and dates the CREATE has an algorithm clause, and the same password rule applies.
			mibeDexScriptChunk sbMain = new mibeDexScriptChunk();
			string sDropKeyLine = string.Empty;
			string sCreateKeyLine = string.Empty;
			string sObjectHeader = string.Empty;
			string sBatchSep;

			sbMain = new mibeDexScriptChunk();
			sBatchSep = BatchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(BatchSeparator) : "";

			if (asymKey == null)
				return sbMain;

			try
			{
				long iScriptObjOptions = SharedScriptOptions.OP_ADD;

				//drop part
				if ((ScriptOptions & (long)ScriptOption.CheckIfExists) != 0) 
				{
					// The guard looks the key up by name in sys.asymmetric_keys, for the DROP
					// only.
					sDropKeyLine = "IF  EXISTS (SELECT * FROM sys.asymmetric_keys WHERE name = N'" + mibeDexFormat.FormatForOutputScript(asymKey.Name) + "')" + mibeDexFormat.FormatLineBreak(1);

					iScriptObjOptions |= (long)ScriptOption.CheckIfExists;
				}

				//create part
				if ((ScriptOptions & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0) 
				{
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(asymKey, false);

					iScriptObjOptions |= SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE;
				}

				if ((ScriptOptions & SharedScriptOptions.OP_DROP) != 0)
				{
					sbMain += sObjectHeader;
					sbMain += sDropKeyLine;
					// The key name is bracketed as it stands, with no schema part, matching the
					// name-only guard above.
					sbMain.AppendChunk("DROP ASYMMETRIC KEY [" + asymKey.Name + "]", sBatchSep);
				}
				

				if ((ScriptOptions & SharedScriptOptions.OP_ADD) != 0)
				{
					if (!sbMain.IsBlank)
						sbMain.AppendChunk(mibeDexFormat.FormatLineBreak(1), "");

					// The key is created under its Owner through AUTHORIZATION.
					sCreateKeyLine = "CREATE ASYMMETRIC KEY [" + asymKey.Name + "] AUTHORIZATION [" + asymKey.Owner + "]" + mibeDexFormat.FormatLineBreak(1);

					sCreateKeyLine += mibeDexFormat.FormatTabs(1) + "WITH ALGORITHM = ";
					// RSA512, RSA1024 and RSA2048 map to RSA_512, RSA_1024 and RSA_2048. The line
					// break below ends the algorithm line in every case.
					if(asymKey.KeyEncryptionAlgorithm == AsymmetricKeyEncryptionAlgorithm.RSA512)
						sCreateKeyLine += "RSA_512";
					else if(asymKey.KeyEncryptionAlgorithm == AsymmetricKeyEncryptionAlgorithm.RSA1024)
						sCreateKeyLine += "RSA_1024";
					else if(asymKey.KeyEncryptionAlgorithm == AsymmetricKeyEncryptionAlgorithm.RSA2048)
						sCreateKeyLine += "RSA_2048";
					sCreateKeyLine += mibeDexFormat.FormatLineBreak(1);

					// As for certificates, a password-protected key gets the incomplete-script
					// note in its header and an ENCRYPTION BY PASSWORD clause with no value; other
					// protection types add no clause.
					if(asymKey.PrivateKeyEncryption == PrivateKeyEncryptionType.Password)
					{
						sObjectHeader += "/*-- -Incomplete script: Asymmetric key is encrypted with a password -------*/" + mibeDexFormat.FormatLineBreak(1);
						sCreateKeyLine += mibeDexFormat.FormatTabs(1) + "ENCRYPTION BY PASSWORD = " + mibeDexFormat.FormatLineBreak(1);
					}

					mibeDexScriptChunk sbObjPermission = new mibeDexScriptChunk();
					if ((ScriptOptions & SharedScriptOptions.OP_PERMISSIONS) != 0) 
					{
						PermissionCollection colPermissions = asymKey.ListPermissions();
						if(colPermissions != null)
						{
							foreach(Permission oPermission in colPermissions)
							{
								sbObjPermission += oPermission.ScriptObject(iScriptObjOptions, "", SqlServerCompatibility.V90) + mibeDexFormat.FormatLineBreak(1);
							}
						}

						if(!sbObjPermission.IsBlank)
							sbObjPermission.AppendChunk("", BatchSeparator);
					}

					// The header, which may now carry the incomplete note, comes first, then the
					// CREATE and the permission batch.
					sbMain += sObjectHeader;
					sbMain.AppendChunk(sCreateKeyLine, sBatchSep);

					if(!sbObjPermission.IsBlank)
						sbMain += sbObjPermission;
				}

				return sbMain;
			}
			catch(Exception oException)
			{
				// Failures are wrapped with the errScriptAsymmKey key.
				SchemaDataException sde = new SchemaDataException("errScriptAsymmKey", oException);
				throw sde;
			}
		}
		//Symmertric Key
		public static mibeDexScriptChunk Script(SymmetricKey symKey, long ScriptOptions, string BatchSeparator) 
		{
			// Scripts a symmetric key. The algorithm enum is mapped to its T-SQL spelling, and the
			// key's protection type picks exactly one ENCRYPTION BY clause.
			mibeDexScriptChunk sbMain = new mibeDexScriptChunk();
			string sDropKeyLine = string.Empty;
			string sCreateKeyLine = string.Empty;
			string sObjectHeader = string.Empty;
			string sBatchSep;

			sbMain = new mibeDexScriptChunk();
			sBatchSep = BatchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(BatchSeparator) : "";

			if (symKey == null)
				return sbMain;

			try
			{
				long iScriptObjOptions = SharedScriptOptions.OP_ADD;

				//drop part
				if ((ScriptOptions & (long)ScriptOption.CheckIfExists) != 0) 
				{
					// The guard checks sys.symmetric_keys by name, for the DROP only.
					sDropKeyLine = "IF  EXISTS (SELECT * FROM sys.symmetric_keys WHERE name = N'" + mibeDexFormat.FormatForOutputScript(symKey.Name) + "')" + mibeDexFormat.FormatLineBreak(1);

					iScriptObjOptions |= (long)ScriptOption.CheckIfExists;
				}

				//create part
				if ((ScriptOptions & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0) 
				{
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(symKey, false);

					iScriptObjOptions |= SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE;
				}

				if ((ScriptOptions & SharedScriptOptions.OP_DROP) != 0)
				{
					sbMain += sObjectHeader;
					sbMain += sDropKeyLine;
					sbMain.AppendChunk("DROP SYMMETRIC KEY [" + symKey.Name + "]", sBatchSep);
				}
			

				if ((ScriptOptions & SharedScriptOptions.OP_ADD) != 0)
				{
					if (!sbMain.IsBlank)
						sbMain.AppendChunk(mibeDexFormat.FormatLineBreak(1), "");

					sCreateKeyLine = "CREATE SYMMETRIC KEY [" + symKey.Name + "] AUTHORIZATION [" + symKey.Owner + "]" + mibeDexFormat.FormatLineBreak(1);

					sCreateKeyLine += mibeDexFormat.FormatTabs(1) + "WITH ALGORITHM = ";
					// The AES sizes gain an underscore, as in AES_128, TripleDES becomes
					// TRIPLE_DES, and DES, DESX, RC2 and RC4 keep their spelling.
					if(symKey.KeyEncryptionAlgorithm == SymmetricKeyEncryptionAlgorithm.AES128)
						sCreateKeyLine += "AES_128";
					else if(symKey.KeyEncryptionAlgorithm == SymmetricKeyEncryptionAlgorithm.AES192)
						sCreateKeyLine += "AES_192";
					else if(symKey.KeyEncryptionAlgorithm == SymmetricKeyEncryptionAlgorithm.AES256)
						sCreateKeyLine += "AES_256";
					else if(symKey.KeyEncryptionAlgorithm == SymmetricKeyEncryptionAlgorithm.DES)
						sCreateKeyLine += "DES";
					else if(symKey.KeyEncryptionAlgorithm == SymmetricKeyEncryptionAlgorithm.DESX)
						sCreateKeyLine += "DESX";
					else if(symKey.KeyEncryptionAlgorithm == SymmetricKeyEncryptionAlgorithm.RC2)
						sCreateKeyLine += "RC2";
					else if(symKey.KeyEncryptionAlgorithm == SymmetricKeyEncryptionAlgorithm.RC4)
						sCreateKeyLine += "RC4";
					else if(symKey.KeyEncryptionAlgorithm == SymmetricKeyEncryptionAlgorithm.TripleDES)
						sCreateKeyLine += "TRIPLE_DES";
					sCreateKeyLine += mibeDexFormat.FormatLineBreak(1);

					// Password protection follows the certificate rule: the header is marked
					// incomplete and no password is written. For asymmetric key, certificate and
					// symmetric key protection, EncryptedByKey is inserted as it is stored, with
					// no brackets added here.
					if(symKey.KeyEncryptionType == SymmetricKeyEncryptionType.Password)
					{
						sObjectHeader += "/*-- -Incomplete script: Symmetric key is encrypted with a password -------*/" + mibeDexFormat.FormatLineBreak(1);
						sCreateKeyLine += mibeDexFormat.FormatTabs(1) + "ENCRYPTION BY PASSWORD = " + mibeDexFormat.FormatLineBreak(1);
					}
					else if(symKey.KeyEncryptionType == SymmetricKeyEncryptionType.AsymmetricKey)
						sCreateKeyLine += mibeDexFormat.FormatTabs(1) + "ENCRYPTION BY ASYMMETRIC KEY " + symKey.EncryptedByKey + mibeDexFormat.FormatLineBreak(1);
					else if(symKey.KeyEncryptionType == SymmetricKeyEncryptionType.Certificate)
						sCreateKeyLine += mibeDexFormat.FormatTabs(1) + "ENCRYPTION BY CERTIFICATE " + symKey.EncryptedByKey + mibeDexFormat.FormatLineBreak(1);
					else if(symKey.KeyEncryptionType == SymmetricKeyEncryptionType.SymmetricKey)
						sCreateKeyLine += mibeDexFormat.FormatTabs(1) + "ENCRYPTION BY SYMMETRIC KEY " + symKey.EncryptedByKey + mibeDexFormat.FormatLineBreak(1);

					mibeDexScriptChunk sbObjPermission = new mibeDexScriptChunk();
					if ((ScriptOptions & SharedScriptOptions.OP_PERMISSIONS) != 0) 
					{
						PermissionCollection colPermissions = symKey.ListPermissions();
						if(colPermissions != null)
						{
							foreach(Permission oPermission in colPermissions)
							{
								sbObjPermission += oPermission.ScriptObject(iScriptObjOptions, "", SqlServerCompatibility.V90) + mibeDexFormat.FormatLineBreak(1);
							}
						}

						if(!sbObjPermission.IsBlank)
							sbObjPermission.AppendChunk("", BatchSeparator);
					}

					// Output order matches the other key overloads: header, CREATE with separator,
					// permission batch.
					sbMain += sObjectHeader;
					sbMain.AppendChunk(sCreateKeyLine, sBatchSep);

					if(!sbObjPermission.IsBlank)
						sbMain += sbObjPermission;
				}

				return sbMain;
			}
			catch(Exception oException)
			{
				// Failures are wrapped with the errScriptSymmKey key.
				SchemaDataException sde = new SchemaDataException("errScriptSymmKey", oException);
				throw sde;
			}
		}
		//MessageType
		public static mibeDexScriptChunk Script(ServiceMessageType messageType, long scriptOptions, string batchSeparator, mibeDexScriptType scriptType)
		{
			// Scripts a Service Broker message type. scriptType chooses between CREATE, which
			// names the owner, and ALTER, which does not. Both forms carry the VALIDATION clause,
			// followed by extended properties and permissions.
			mibeDexScriptChunk sbMain = new mibeDexScriptChunk();
			string sDropTypeLine = string.Empty;
			string sCreateTypeLine = string.Empty;
			string sObjectHeader = string.Empty;
			string sBatchSep;

			sbMain = new mibeDexScriptChunk();
			sBatchSep = batchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(batchSeparator) : "";

			if (messageType == null)
				return sbMain;
			
			try
			{
				long iScriptObjOptions = SharedScriptOptions.OP_ADD;

				//drop part
				if ((scriptOptions & (long)ScriptOption.CheckIfExists) != 0) 
				{
					// The guard checks sys.service_message_types by name.
					sDropTypeLine = "IF  EXISTS (SELECT * FROM sys.service_message_types WHERE name = N'" + mibeDexFormat.FormatForOutputScript(messageType.Name) + "')" + mibeDexFormat.FormatLineBreak(1);
					iScriptObjOptions |= (long)ScriptOption.CheckIfExists;
				}

				//create part
				if ((scriptOptions & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0) 
				{
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(messageType, false);
					iScriptObjOptions |= SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE;
				}

				if ((scriptOptions & SharedScriptOptions.OP_DROP) != 0) 
				{
					sbMain += sObjectHeader;
					sbMain += sDropTypeLine;
					// Service Broker DROP statements from here on end with a semicolon, unlike the
					// certificate and key drops.
					sbMain.AppendChunk("DROP MESSAGE TYPE [" + messageType.Name + "];", sBatchSep);
				}
				
				if ((scriptOptions & SharedScriptOptions.OP_ADD) != 0) 
				{
					if (!sbMain.IsBlank)
						sbMain.AppendChunk(mibeDexFormat.FormatLineBreak(1), "");

					// Any scriptType other than CreateObject produces the ALTER form.
					if(scriptType == mibeDexScriptType.CreateObject)
						sCreateTypeLine = "CREATE MESSAGE TYPE [" + messageType.Name + "] AUTHORIZATION [" + messageType.Owner + "]" + mibeDexFormat.FormatLineBreak(1);
					else
						sCreateTypeLine = "ALTER MESSAGE TYPE [" + messageType.Name + "]" + mibeDexFormat.FormatLineBreak(1);

					sCreateTypeLine += mibeDexFormat.FormatTabs(1) + "VALIDATION = ";
					// None, Empty, Xml and XmlWithSchema map to NONE, EMPTY, WELL_FORMED_XML and
					// VALID_XML WITH SCHEMA COLLECTION. The collection is named owner first, as
					// [owner].[name].
					if(messageType.MessageTypeValidation == ServiceMessageTypeValidation.None)
						sCreateTypeLine += "NONE";
					else if(messageType.MessageTypeValidation == ServiceMessageTypeValidation.Empty)
						sCreateTypeLine += "EMPTY";
					else if(messageType.MessageTypeValidation == ServiceMessageTypeValidation.Xml)
						sCreateTypeLine += "WELL_FORMED_XML";
					else if(messageType.MessageTypeValidation == ServiceMessageTypeValidation.XmlWithSchema)
						sCreateTypeLine += "VALID_XML WITH SCHEMA COLLECTION [" + messageType.ValidationXmlSchemaOwner + "].[" + messageType.ValidationXmlSchemaName + "]";
					sCreateTypeLine += ";";

					// Extended properties here receive iScriptObjOptions, so the guard and header
					// bits of scriptOptions carry through, unlike in the index overloads.
					mibeDexScriptChunk sbPresEP = new mibeDexScriptChunk();
					if ((scriptOptions & SharedScriptOptions.OP_EXT_PROPERTY) != 0 && (messageType.ExtendedProperties != null)) 
					{
						foreach (ExtendedProperty oExtProperty in messageType.ExtendedProperties)
						{
							sbPresEP += oExtProperty.ScriptObject(iScriptObjOptions, batchSeparator, SqlServerCompatibility.V90);
						}
					}

					mibeDexScriptChunk sbObjPermission = new mibeDexScriptChunk();
					if((scriptOptions & SharedScriptOptions.OP_PERMISSIONS) != 0)
					{
						PermissionCollection colPermissions = messageType.ListPermissions();
						if(colPermissions != null)
						{
							foreach(Permission oPermission in colPermissions)
							{
								sbObjPermission += oPermission.ScriptObject(iScriptObjOptions, "", SqlServerCompatibility.V90) + mibeDexFormat.FormatLineBreak(1);
							}
						}

						if(!sbObjPermission.IsBlank)
							sbObjPermission.AppendChunk("", batchSeparator);
					}// permission
				
					// Order: header, statement, extended properties, then permissions.
					sbMain += sObjectHeader;
					sbMain.AppendChunk(sCreateTypeLine, sBatchSep);
					
					if(!sbPresEP.IsBlank)
						sbMain += sbPresEP;
						
					if(!sbObjPermission.IsBlank)
						sbMain += sbObjPermission;
				}

				return sbMain;
			}
			catch(Exception oException)
			{
				// Failures are wrapped with the errScriptMessageType key.
				SchemaDataException sde = new SchemaDataException("errScriptMessageType", oException);
				throw sde;
			}
		}
		//Contract
		public static mibeDexScriptChunk Script(ServiceContract contract, long scriptOptions, string batchSeparator)
		{
			// Scripts a contract as CREATE CONTRACT with an owner and a parenthesized list of
			// message mappings; this overload has no ALTER form.
			mibeDexScriptChunk sbMain = new mibeDexScriptChunk();
			string sDropContractLine = string.Empty;
			string sCreateContractLine = string.Empty;
			string sContractText = string.Empty;
			string sObjectHeader = string.Empty;
			string sBatchSep;

			sbMain = new mibeDexScriptChunk();
			sBatchSep = batchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(batchSeparator) : "";

			if (contract == null)
				return sbMain;
			
			try
			{
				long iScriptObjOptions = SharedScriptOptions.OP_ADD;

				//drop part
				if ((scriptOptions & (long)ScriptOption.CheckIfExists) != 0) 
				{
					// The guard checks sys.service_contracts by name.
					sDropContractLine = "IF  EXISTS (SELECT * FROM sys.service_contracts WHERE name = N'" + mibeDexFormat.FormatForOutputScript(contract.Name) + "')" + mibeDexFormat.FormatLineBreak(1);
					iScriptObjOptions |= (long)ScriptOption.CheckIfExists;
				}

				//create part
				if ((scriptOptions & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0) 
				{
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(contract, false);
					iScriptObjOptions |= SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE;
				}

				if ((scriptOptions & SharedScriptOptions.OP_DROP) != 0) 
				{
					sbMain += sObjectHeader;
					sbMain += sDropContractLine;
					sbMain.AppendChunk("DROP CONTRACT [" + contract.Name + "];", sBatchSep);
				}
				
				if ((scriptOptions & SharedScriptOptions.OP_ADD) != 0) 
				{
					if (!sbMain.IsBlank)
						sbMain.AppendChunk(mibeDexFormat.FormatLineBreak(1), "");

					sCreateContractLine = "CREATE CONTRACT [" + contract.Name + "] AUTHORIZATION [" + contract.Owner + "]" + mibeDexFormat.FormatLineBreak(1);

					// The first mapping is written without a leading comma, and each later one
					// adds a comma and a line break before its tab, so the list needs no trimming
					// afterwards.
					foreach(ServiceContractMapping oMapping in contract.ContractMessageMappings)
					{
						if(sContractText == string.Empty)
						{
							// A mapping type other than Initiator or Target is written as SENT BY
							// ANY.
							sContractText += mibeDexFormat.FormatTabs(1) + "[" + oMapping.MappedMessage.Name + "] SENT BY " + (oMapping.MappingType == ContractMappingType.Initiator ? "INITIATOR" : (oMapping.MappingType == ContractMappingType.Target ? "TARGET" : "ANY"));
						}
						else
						{
							sContractText += "," + mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatTabs(1) + "[" + oMapping.MappedMessage.Name + "] SENT BY " + (oMapping.MappingType == ContractMappingType.Initiator ? "INITIATOR" : (oMapping.MappingType == ContractMappingType.Target ? "TARGET" : "ANY"));
						}
					}

					// With two mappings, Request sent by the initiator and Reply sent by the
					// target, the list is "[Request] SENT BY INITIATOR," followed by "[Reply] SENT
					// BY TARGET" on the next line. The list is wrapped in parentheses on their own
					// lines; with no mappings no parentheses are written.
					if(sContractText != string.Empty)
						sCreateContractLine = sCreateContractLine + "(" + mibeDexFormat.FormatLineBreak(1) + sContractText + mibeDexFormat.FormatLineBreak(1) + ")";

					sCreateContractLine += ";";

					mibeDexScriptChunk sbPresEP = new mibeDexScriptChunk();
					if ((scriptOptions & SharedScriptOptions.OP_EXT_PROPERTY) != 0 && (contract.ExtendedProperties != null)) 
					{
						foreach (ExtendedProperty oExtProperty in contract.ExtendedProperties)
						{
							sbPresEP += oExtProperty.ScriptObject(iScriptObjOptions, batchSeparator, SqlServerCompatibility.V90);
						}
					}

					mibeDexScriptChunk sbObjPermission = new mibeDexScriptChunk();
					if((scriptOptions & SharedScriptOptions.OP_PERMISSIONS) != 0)
					{
						PermissionCollection colPermissions = contract.ListPermissions();
						if(colPermissions != null)
						{
							foreach(Permission oPermission in colPermissions)
							{
								sbObjPermission += oPermission.ScriptObject(iScriptObjOptions, "", SqlServerCompatibility.V90) + mibeDexFormat.FormatLineBreak(1);
							}
						}

						if(!sbObjPermission.IsBlank)
							sbObjPermission.AppendChunk("", batchSeparator);
					}
				
					sbMain += sObjectHeader;
					// The contract statement goes in one batch, with extended properties and
					// permissions after it.
					sbMain.AppendChunk(sCreateContractLine, sBatchSep);
					
					if(!sbPresEP.IsBlank)
						sbMain += sbPresEP;
						
					if(!sbObjPermission.IsBlank)
						sbMain += sbObjPermission;
				}

				return sbMain;

			}
			catch(Exception oException)
			{
				// Failures are wrapped with the errScriptContract key.
				SchemaDataException sde = new SchemaDataException("errScriptContract", oException);
				throw sde;
			}
		}
		//Queue
		public static mibeDexScriptChunk Script(ServiceQueue queue, long scriptOptions, string batchSeparator, mibeDexScriptType scriptType)
		{
			// Scripts a Service Broker queue as CREATE or ALTER ... WITH. It lists status and
			// retention, then an ACTIVATION block when an activation procedure is named; only
			// CREATE adds the ON file group part.
			mibeDexScriptChunk sbMain = new mibeDexScriptChunk();
			string sDropQueueLine = string.Empty;
			string sCreateQueueLine = string.Empty;
			string sProcedureName = string.Empty;
			string sProcedureContext = string.Empty;
			string sObjectHeader = string.Empty;
			string sBatchSep;

			sbMain = new mibeDexScriptChunk();
			sBatchSep = batchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(batchSeparator) : "";

			if (queue == null)
				return sbMain;

			try
			{
				long iScriptObjOptions = SharedScriptOptions.OP_ADD;

				//drop part
				if ((scriptOptions & (long)ScriptOption.CheckIfExists) != 0) 
				{
					// The guard checks sys.service_queues by name, while the statements below use
					// the queue's full name.
					sDropQueueLine = "IF  EXISTS (SELECT * FROM sys.service_queues WHERE name = N'" + mibeDexFormat.FormatForOutputScript(queue.Name) + "')" + mibeDexFormat.FormatLineBreak(1);
					iScriptObjOptions |= (long)ScriptOption.CheckIfExists;
				}

				//create part
				if ((scriptOptions & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0) 
				{
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(queue, false);
					iScriptObjOptions |= SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE;
				}

				if ((scriptOptions & SharedScriptOptions.OP_DROP) != 0) 
				{
					sbMain += sObjectHeader;
					sbMain += sDropQueueLine;
					sbMain.AppendChunk("DROP QUEUE [" + queue.Name + "];", sBatchSep);
				}

				if ((scriptOptions & SharedScriptOptions.OP_ADD) != 0) 
				{
					if (!sbMain.IsBlank)
						sbMain.AppendChunk(mibeDexFormat.FormatLineBreak(1), "");

					if(scriptType == mibeDexScriptType.CreateObject)
						sCreateQueueLine = "CREATE QUEUE " + mibeDexFormat.FullNameB(queue) + " WITH " + mibeDexFormat.FormatLineBreak(1);
					else
						sCreateQueueLine = "ALTER QUEUE " + mibeDexFormat.FullNameB(queue) + " WITH " + mibeDexFormat.FormatLineBreak(1);


					// STATUS is ON only when both enqueue and receive are enabled; the & on two
					// bools evaluates both sides and acts as a logical and. If either one is off,
					// STATUS = OFF is written.
					sCreateQueueLine += mibeDexFormat.FormatTabs(1) + "STATUS = " + ((queue.IsEnqueueEnabled & queue.IsReceiveEnabled) ? "ON" : "OFF") + "," + mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatTabs(1) + "RETENTION = " + (queue.IsRetentionEnabled ? "ON" : "OFF");
						
					// An empty ActivationProcedureName skips the whole ACTIVATION block, including
					// its own STATUS and EXECUTE AS parts.
					if(queue.ActivationProcedureName != string.Empty)
					{
						sProcedureName = string.Empty;
						// Database and schema prefixes are added only when set, each ending with a
						// dot. With database Sales, schema dbo and procedure P the name becomes
						// [Sales].[dbo].[P]; with only a procedure name it is just [P].
						if(queue.ActivationProcedureDatabase != string.Empty)
							sProcedureName += "[" + queue.ActivationProcedureDatabase + "].";

						if(queue.ActivationProcedureSchema != string.Empty)
							sProcedureName += "[" + queue.ActivationProcedureSchema + "].";

						sProcedureName += "[" + queue.ActivationProcedureName + "]";

						// The Owner context is written as the OWNER keyword; any other context
						// writes the principal's name as an N'...' literal.
						sProcedureContext = queue.ActivationProcedureContext == ProcedureExecutionContext.Owner ? "OWNER" : "N'" + mibeDexFormat.FormatForOutputScript(queue.ActivationProcedurePrincipal) + "'";

						// The ACTIVATION block begins with a comma after RETENTION so it continues
						// the WITH list; its items are indented two tabs.
						sCreateQueueLine += "," + mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatTabs(1) + "ACTIVATION " + mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatTabs(1) + "( " + mibeDexFormat.FormatLineBreak(1);
						sCreateQueueLine += mibeDexFormat.FormatTabs(2) + "STATUS = " + (queue.IsActivationEnabled ? "ON" : "OFF") + "," + mibeDexFormat.FormatLineBreak(1);
						sCreateQueueLine += mibeDexFormat.FormatTabs(2) + "PROCEDURE_NAME = " + sProcedureName + "," + mibeDexFormat.FormatLineBreak(1);
						sCreateQueueLine += mibeDexFormat.FormatTabs(2) + "MAX_QUEUE_READERS = " + queue.MaxQueueReaders.ToString() + "," + mibeDexFormat.FormatLineBreak(1);
						sCreateQueueLine += mibeDexFormat.FormatTabs(2) + "EXECUTE AS " + sProcedureContext + mibeDexFormat.FormatLineBreak(1);
						sCreateQueueLine += mibeDexFormat.FormatTabs(1) + ") ";
					}


					// ON [file group] is written only for CreateObject, after the closing
					// parenthesis of any activation block.
					if(scriptType == mibeDexScriptType.CreateObject)
						sCreateQueueLine += mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatTabs(1) + "ON [" + queue.FileGroup + "]";

					sCreateQueueLine += ";";

					mibeDexScriptChunk sbPresEP = new mibeDexScriptChunk();
					if ((scriptOptions & SharedScriptOptions.OP_EXT_PROPERTY) != 0 && (queue.ExtendedProperties != null)) 
					{
						foreach (ExtendedProperty oExtProperty in queue.ExtendedProperties)
						{
							sbPresEP += oExtProperty.ScriptObject(iScriptObjOptions, batchSeparator, SqlServerCompatibility.V90);
						}
					}

					mibeDexScriptChunk sbObjPermission = new mibeDexScriptChunk();
					if((scriptOptions & SharedScriptOptions.OP_PERMISSIONS) != 0)
					{
						PermissionCollection colPermissions = queue.ListPermissions();
						if(colPermissions != null)
						{
							foreach(Permission oPermission in colPermissions)
							{
								sbObjPermission += oPermission.ScriptObject(iScriptObjOptions, "", SqlServerCompatibility.V90) + mibeDexFormat.FormatLineBreak(1);
							}
						}

						if(!sbObjPermission.IsBlank)
							sbObjPermission.AppendChunk("", batchSeparator);
					}// permission
				
					sbMain += sObjectHeader;
					// The queue statement is one batch, followed by extended properties and then
					// permissions.
					sbMain.AppendChunk(sCreateQueueLine, sBatchSep);

					if(!sbPresEP.IsBlank)
						sbMain += sbPresEP;
						
					if(!sbObjPermission.IsBlank)
						sbMain += sbObjPermission;
						
				}
				return sbMain;
			}
			catch(Exception oException)
			{
				// Failures are wrapped with the errScriptQueue key.
				SchemaDataException sde = new SchemaDataException("errScriptQueue", oException);
				throw sde;
			}
		}
		//Service
		public static mibeDexScriptChunk Script(ServiceInstance service, long scriptOptions, string batchSeparator, mibeDexScriptType scriptType, ServiceContractCollection dropContracts, ServiceContractCollection addContracts)
		{
			// Scripts a service. On create it lists every contract of the service. On alter it
			// writes ADD CONTRACT and DROP CONTRACT items from the addContracts and dropContracts
			// collections, so the caller decides which contracts change.
			mibeDexScriptChunk sbMain = new mibeDexScriptChunk();
			string sDropServiceLine = string.Empty;
			string sCreateServiceLine = string.Empty;
			string sObjectHeader = string.Empty;
			string sBatchSep;
			string sContractList = string.Empty;
			string sAddContracts;
			string sDropContracts;

			sbMain = new mibeDexScriptChunk();
			sBatchSep = batchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(batchSeparator) : "";

			if (service == null)
				return sbMain;

			try
			{
				long iScriptObjOptions = SharedScriptOptions.OP_ADD;

				//drop part
				if ((scriptOptions & (long)ScriptOption.CheckIfExists) != 0) 
				{
					// The guard checks sys.services by name.
					sDropServiceLine = "IF  EXISTS (SELECT * FROM sys.services WHERE name = N'" + mibeDexFormat.FormatForOutputScript(service.Name) + "')" + mibeDexFormat.FormatLineBreak(1);
					iScriptObjOptions |= (long)ScriptOption.CheckIfExists;
				}

				//create part
				if ((scriptOptions & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0) 
				{
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(service, false);
					iScriptObjOptions |= SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE;
				}

				if ((scriptOptions & SharedScriptOptions.OP_DROP) != 0) 
				{
					sbMain += sObjectHeader;
					sbMain += sDropServiceLine;
					sbMain.AppendChunk("DROP SERVICE [" + service.Name + "];", sBatchSep);
				}
				
				if ((scriptOptions & SharedScriptOptions.OP_ADD) != 0) 
				{
					if (!sbMain.IsBlank)
						sbMain.AppendChunk(mibeDexFormat.FormatLineBreak(1), "");

					// The CREATE form names the owner; ALTER names only the service.
					if(scriptType == mibeDexScriptType.CreateObject)
						sCreateServiceLine = "CREATE SERVICE [" + service.Name + "] AUTHORIZATION [" + service.Owner + "] " + mibeDexFormat.FormatLineBreak(1);
					else
						sCreateServiceLine = "ALTER SERVICE [" + service.Name + "] " + mibeDexFormat.FormatLineBreak(1);

					// The ON QUEUE line is written only when the service has a queue, using the
					// queue's full name.
					if(service.Queue != null)
						sCreateServiceLine += mibeDexFormat.FormatTabs(1) + "ON QUEUE " + mibeDexFormat.FullNameB(service.Queue) + mibeDexFormat.FormatLineBreak(1);
						
					if(scriptType == mibeDexScriptType.CreateObject)
					{
						// The first contract opens the parenthesis and later ones are joined with
						// ", " and a new line. With contracts A and B the text is "([A], " then
						// "[B]" on the next line, and the closing ")" is added below.
						foreach(ServiceContract oContract in service.Contracts)
						{
							if(sContractList == string.Empty)
								sContractList = sContractList + mibeDexFormat.FormatTabs(1) + "([" + oContract.Name + "]";
							else
								sContractList = sContractList + ", " + mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatTabs(1) + "[" + oContract.Name + "]";
						}
						if(sContractList != string.Empty)
						{
							sContractList = sContractList + ")";
							sCreateServiceLine = sCreateServiceLine + sContractList;
						}
					}
					else
					{
						// A null addContracts or dropContracts is treated as empty.
						sAddContracts = string.Empty;
						if(addContracts != null)
						{
							
							foreach(ServiceContract oContract in addContracts)
							{
								if(sAddContracts == string.Empty)
									sAddContracts = mibeDexFormat.FormatTabs(1) + "ADD CONTRACT [" + oContract.Name + "]";
								else
									sAddContracts = sAddContracts + ", " + mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatTabs(1) + "ADD CONTRACT [" + oContract.Name + "]";
							}
						}

						sDropContracts = string.Empty;
						if(dropContracts != null)
						{	
							foreach(ServiceContract oContract in dropContracts)
							{
								if(sDropContracts == string.Empty)
									sDropContracts = mibeDexFormat.FormatTabs(1) + "DROP CONTRACT [" + oContract.Name + "]";
								else
									sDropContracts = sDropContracts + ", " + mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatTabs(1) + "DROP CONTRACT [" + oContract.Name + "]";
							}
						}

						// Adds come before drops, and the two groups are joined by a comma. With
						// neither list, the ALTER ends after its queue line, with only the
						// semicolon added below.
						if(sAddContracts != string.Empty && sDropContracts != string.Empty)
							sCreateServiceLine = sCreateServiceLine + "(" + mibeDexFormat.FormatLineBreak(1) + sAddContracts + "," + mibeDexFormat.FormatLineBreak(1) + sDropContracts + mibeDexFormat.FormatLineBreak(1) + ")";
						else if(sAddContracts != string.Empty && sDropContracts == string.Empty)
							sCreateServiceLine = sCreateServiceLine + "(" + mibeDexFormat.FormatLineBreak(1) + sAddContracts + mibeDexFormat.FormatLineBreak(1) + ")";
						else if(sAddContracts == string.Empty && sDropContracts != string.Empty)
							sCreateServiceLine = sCreateServiceLine + "(" + mibeDexFormat.FormatLineBreak(1) + sDropContracts + mibeDexFormat.FormatLineBreak(1) + ")";
					}
					sCreateServiceLine += ";";

					mibeDexScriptChunk sbPresEP = new mibeDexScriptChunk();
					if ((scriptOptions & SharedScriptOptions.OP_EXT_PROPERTY) != 0 && (service.ExtendedProperties != null)) 
					{
						foreach (ExtendedProperty oExtProperty in service.ExtendedProperties)
						{
							sbPresEP += oExtProperty.ScriptObject(iScriptObjOptions, batchSeparator, SqlServerCompatibility.V90);
						}
					}

					mibeDexScriptChunk sbObjPermission = new mibeDexScriptChunk();
					if((scriptOptions & SharedScriptOptions.OP_PERMISSIONS) != 0)
					{
						PermissionCollection colPermissions = service.ListPermissions();
						if(colPermissions != null)
						{
							foreach(Permission oPermission in colPermissions)
							{
								sbObjPermission += oPermission.ScriptObject(iScriptObjOptions, "", SqlServerCompatibility.V90) + mibeDexFormat.FormatLineBreak(1);
							}
						}

						if(!sbObjPermission.IsBlank)
							sbObjPermission.AppendChunk("", batchSeparator);
					}

				
					sbMain += sObjectHeader;
					// The service statement is one batch, followed by extended properties and then
					// permissions.
					sbMain.AppendChunk(sCreateServiceLine, sBatchSep);

					if(!sbPresEP.IsBlank)
						sbMain += sbPresEP;

					if(!sbObjPermission.IsBlank)
						sbMain += sbObjPermission;
				}

				return sbMain;
			}
			catch(Exception oException)
			{
				// Failures are wrapped with the errScriptService key.
				SchemaDataException sde = new SchemaDataException("errScriptService", oException);
				throw sde;
			}
		}
		//Route
		public static mibeDexScriptChunk Script(ServiceRoute route, long scriptOptions, string batchSeparator, mibeDexScriptType scriptType)
		{
			// Scripts a route. When the route has an expiration date, the whole statement is built
			// as the text of a string variable so that LIFETIME can be computed when the script
			// runs; otherwise it is written directly.
			mibeDexScriptChunk sbMain = new mibeDexScriptChunk();
			string sDropRouteLine = string.Empty;
			string sCreateRouteLine = string.Empty;
			string sObjectHeader = string.Empty;
			string sBatchSep;
			string sQuote = string.Empty;
			string sVarName = null;


			sbMain = new mibeDexScriptChunk();
			sBatchSep = batchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(batchSeparator) : "";

			if (route == null)
				return sbMain;
			
			try
			{
				long iScriptObjOptions = SharedScriptOptions.OP_ADD;

				//drop part
				if ((scriptOptions & (long)ScriptOption.CheckIfExists) != 0) 
				{
					// The guard checks sys.routes by name.
					sDropRouteLine = "IF  EXISTS (SELECT * FROM sys.routes WHERE name = N'" + mibeDexFormat.FormatForOutputScript(route.Name) + "')" + mibeDexFormat.FormatLineBreak(1);
					iScriptObjOptions |= (long)ScriptOption.CheckIfExists;
				}

				//create part
				if ((scriptOptions & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0) 
				{
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(route, false);
					iScriptObjOptions |= SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE;
				}

				if ((scriptOptions & SharedScriptOptions.OP_DROP) != 0) 
				{
					sbMain += sObjectHeader;
					sbMain += sDropRouteLine;
					sbMain.AppendChunk("DROP ROUTE [" + route.Name + "];", sBatchSep);
				}
				
				if ((scriptOptions & SharedScriptOptions.OP_ADD) != 0)
				{
					if (!sbMain.IsBlank)
						sbMain.AppendChunk(mibeDexFormat.FormatLineBreak(1), "");

					// DateTime.MaxValue means no expiration. Otherwise each value's quotes are
					// doubled, because the statement will sit inside a string literal. With
					// Address LOCAL, ADDRESS = 'LOCAL' becomes ADDRESS = ''LOCAL'', which reads as
					// 'LOCAL' once the literal is unpacked.
					if(route.ExpirationDate != DateTime.MaxValue)
						sQuote = "'";
					else
						sQuote = string.Empty;

					// CREATE names the owner; ALTER does not. Both end in WITH and the clauses
					// follow on new lines.
					if(scriptType == mibeDexScriptType.CreateObject)
						sCreateRouteLine = "CREATE ROUTE [" + route.Name + "] AUTHORIZATION [" + route.Owner + "] WITH ";
					else
						sCreateRouteLine = "ALTER ROUTE [" + route.Name + "] WITH ";

					// Each clause that has a value is written on its own line and ends with a
					// comma; an empty string skips the clause.
					if(route.RemoteServiceName != string.Empty)
						sCreateRouteLine = sCreateRouteLine + mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatTabs(1) + "SERVICE_NAME = '" + sQuote + mibeDexFormat.FormatForOutputScript(route.RemoteServiceName) + sQuote + "',";

					if(route.RemoteBrokerInstanceID != string.Empty)
						sCreateRouteLine = sCreateRouteLine + mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatTabs(1) + "BROKER_INSTANCE = '" + sQuote + mibeDexFormat.FormatForOutputScript(route.RemoteBrokerInstanceID) + sQuote + "',";

					// LIFETIME closes the literal, concatenates the number of seconds from
					// GETUTCDATE() to the expiry date, and reopens the literal. The date is
					// written in invariant yyyy-MM-dd HH:mm:ss.fff form, so the format does not
					// depend on the machine's culture.
					if(route.ExpirationDate != DateTime.MaxValue)
						sCreateRouteLine = sCreateRouteLine + mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatTabs(1) + "LIFETIME = ' + CAST(DATEDIFF(ss, GETUTCDATE(), '" + route.ExpirationDate.ToString("yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + "') as VARCHAR(20)) + '," ;

					if(route.Address != string.Empty)
						sCreateRouteLine = sCreateRouteLine + mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatTabs(1) + "ADDRESS = '" + sQuote + mibeDexFormat.FormatForOutputScript(route.Address) + sQuote + "',";
					
					if(route.MirrorAddress != string.Empty)
						sCreateRouteLine = sCreateRouteLine + mibeDexFormat.FormatLineBreak(1) + mibeDexFormat.FormatTabs(1) + "MIRROR_ADDRESS = '" + sQuote + mibeDexFormat.FormatForOutputScript(route.MirrorAddress) + sQuote + "',";
					
					// Dropping the final character removes the comma after the last clause
					// written.
					sCreateRouteLine = sCreateRouteLine.Substring(0, sCreateRouteLine.Length - 1); //- Last comma

					if(route.ExpirationDate != DateTime.MaxValue)
					{
						//EXECUTE(@Stmt) needed when using DATEDIFF

						sVarName = "@Stmt_" + Guid.NewGuid().ToString("N");

						// A fresh GUID in N format gives each route statement its own variable
						// name, so several routes in one batch never declare the same variable
						// twice. The result is DECLARE, then SET to the quoted statement, then
						// EXECUTE of the variable, each on its own line.
						sCreateRouteLine = "DECLARE " + sVarName + " nvarchar(4000) " + mibeDexFormat.FormatLineBreak(1) + "SET " + sVarName + " = '" + mibeDexFormat.FormatLineBreak(1) + sCreateRouteLine + "'" + mibeDexFormat.FormatLineBreak(1) + "EXECUTE(" + sVarName + ")";
					}
					sCreateRouteLine += ";";


					mibeDexScriptChunk sbPresEP = new mibeDexScriptChunk();
					if ((scriptOptions & SharedScriptOptions.OP_EXT_PROPERTY) != 0 && (route.ExtendedProperties != null)) 
					{
						foreach (ExtendedProperty oExtProperty in route.ExtendedProperties)
						{
							sbPresEP += oExtProperty.ScriptObject(iScriptObjOptions, batchSeparator, SqlServerCompatibility.V90);
						}
					}

					mibeDexScriptChunk sbObjPermission = new mibeDexScriptChunk();
					if((scriptOptions & SharedScriptOptions.OP_PERMISSIONS) != 0)
					{
						PermissionCollection colPermissions = route.ListPermissions();
						if(colPermissions != null)
						{
							foreach(Permission oPermission in colPermissions)
							{
								sbObjPermission += oPermission.ScriptObject(iScriptObjOptions, "", SqlServerCompatibility.V90) + mibeDexFormat.FormatLineBreak(1);
							}
						}

						if(!sbObjPermission.IsBlank)
							sbObjPermission.AppendChunk("", batchSeparator);
					}
				
					sbMain += sObjectHeader;
					// The route statement, wrapped or not, is one batch, followed by extended
					// properties and permissions.
					sbMain.AppendChunk(sCreateRouteLine, sBatchSep);
					if(!sbPresEP.IsBlank)
						sbMain += sbPresEP;

					if(!sbObjPermission.IsBlank)
						sbMain += sbObjPermission;
						
				}

				return sbMain;
			}
			catch(Exception oException)
			{
				// Failures are wrapped with the errScriptRoute key.
				SchemaDataException sde = new SchemaDataException("errScriptRoute", oException);
				throw sde;
			}
		}
		//RemoteServiceBinding
		public static mibeDexScriptChunk Script(RemoteServiceBinding remoteBinding, long scriptOptions, string batchSeparator)
		{
			// Scripts a remote service binding. This overload has only a CREATE form, and extended
			// properties follow it; no permissions are scripted.
			mibeDexScriptChunk sbMain = new mibeDexScriptChunk();
			string sDropBindingLine = string.Empty;
			string sCreateBindingLine = string.Empty;
			string sObjectHeader = string.Empty;
			string sBatchSep;

			sbMain = new mibeDexScriptChunk();
			sBatchSep = batchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(batchSeparator) : "";

			if (remoteBinding == null)
				return sbMain;
			
			try
			{
				long iScriptObjOptions = SharedScriptOptions.OP_ADD;

				//drop part
				if ((scriptOptions & (long)ScriptOption.CheckIfExists) != 0) 
				{
					// The guard checks sys.remote_service_bindings by name.
					sDropBindingLine = "IF  EXISTS (SELECT * FROM sys.remote_service_bindings WHERE name = N'" + mibeDexFormat.FormatForOutputScript(remoteBinding.Name) + "')" + mibeDexFormat.FormatLineBreak(1);
					iScriptObjOptions |= (long)ScriptOption.CheckIfExists;
				}

				//create part
				if ((scriptOptions & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0) 
				{
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(remoteBinding, false);
					iScriptObjOptions |= SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE;
				}

				if ((scriptOptions & SharedScriptOptions.OP_DROP) != 0) 
				{
					sbMain += sObjectHeader;
					sbMain += sDropBindingLine;
					sbMain.AppendChunk("DROP REMOTE SERVICE BINDING [" + remoteBinding.Name + "];", sBatchSep);
				}
				
				if ((scriptOptions & SharedScriptOptions.OP_ADD) != 0) 
				{
					if (!sbMain.IsBlank)
						sbMain.AppendChunk(mibeDexFormat.FormatLineBreak(1), "");

					sCreateBindingLine = "CREATE REMOTE SERVICE BINDING [" + remoteBinding.Name + "] AUTHORIZATION [" + remoteBinding.Owner + "]" + mibeDexFormat.FormatLineBreak(1);
					// The remote service name goes in a quoted literal while the user is
					// bracketed; IsAnonymous maps to ANONYMOUS = ON or OFF.
					sCreateBindingLine += string.Format("TO SERVICE '{0}' WITH USER = [{1}], ANONYMOUS = {2};", mibeDexFormat.FormatForOutputScript(remoteBinding.RemoteService), remoteBinding.User, remoteBinding.IsAnonymous ? "ON" : "OFF");

					mibeDexScriptChunk sbPresEP = new mibeDexScriptChunk();
					if ((scriptOptions & SharedScriptOptions.OP_EXT_PROPERTY) != 0 && (remoteBinding.ExtendedProperties != null)) 
					{
						foreach (ExtendedProperty oExtProperty in remoteBinding.ExtendedProperties)
						{
							sbPresEP += oExtProperty.ScriptObject(iScriptObjOptions, batchSeparator, SqlServerCompatibility.V90);
						}
					}
				
					sbMain += sObjectHeader;
					sbMain.AppendChunk(sCreateBindingLine, sBatchSep);

				
					if(!sbPresEP.IsBlank)
						sbMain += sbPresEP;
				}

				return sbMain;
			}
			catch(Exception oException)
			{
				// Failures are wrapped with the errScriptRemoteBinding key.
				SchemaDataException sde = new SchemaDataException("errScriptRemoteBinding", oException);
				throw sde;
			}
		}
		//Conversation Priority
		public static mibeDexScriptChunk Script(ServicePriority brokerPriority, long scriptOptions, string batchSeparator)
		{
			// Scripts a broker priority. No iScriptObjOptions is built and neither extended
			// properties nor permissions are appended, so the output holds at most a header, a
			// guarded DROP and a CREATE.
			mibeDexScriptChunk sbMain = new mibeDexScriptChunk();
			string sCreatePriorityLine = string.Empty;
			string sDropPriorityLine = string.Empty;
			string sObjectHeader = string.Empty;
			string sBatchSep;

			sbMain = new mibeDexScriptChunk();
			sBatchSep = batchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(batchSeparator) : "";

			if (brokerPriority == null)
				return sbMain;
		
			try
			{
				//drop part
				if ((scriptOptions & (long)ScriptOption.CheckIfExists) != 0) 
				{
					// The guard checks sys.conversation_priorities by name.
					sDropPriorityLine = "IF  EXISTS (SELECT * FROM sys.conversation_priorities WHERE name = N'" + mibeDexFormat.FormatForOutputScript(brokerPriority.Name) + "')" + mibeDexFormat.FormatLineBreak(1);
				}

				//create part
				if ((scriptOptions & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0) 
				{
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(brokerPriority, false);
				}

				if ((scriptOptions & SharedScriptOptions.OP_DROP) != 0) 
				{
					sbMain += sObjectHeader;
					sbMain += sDropPriorityLine;
					sbMain.AppendChunk("DROP BROKER PRIORITY [" + brokerPriority.Name + "];", sBatchSep);
				}
				
				if ((scriptOptions & SharedScriptOptions.OP_ADD) != 0) 
				{
					if (!sbMain.IsBlank)
						sbMain.AppendChunk(mibeDexFormat.FormatLineBreak(1), "");

					sCreatePriorityLine = "CREATE BROKER PRIORITY [" + brokerPriority.Name + "]" + mibeDexFormat.FormatLineBreak(1);
					sCreatePriorityLine += "FOR CONVERSATION SET " + mibeDexFormat.FormatLineBreak(1);
					sCreatePriorityLine += "(" + mibeDexFormat.FormatLineBreak(1);
					// An empty contract or local service name becomes ANY; otherwise the name is
					// bracketed. The remote service name is a quoted literal instead. With all
					// three empty and Priority 5, the body lists CONTRACT_NAME = ANY,
					// LOCAL_SERVICE_NAME = ANY, REMOTE_SERVICE_NAME = ANY and PRIORITY_LEVEL = 5.
					sCreatePriorityLine += "    CONTRACT_NAME = " + (brokerPriority.ContractName == string.Empty ? "ANY" : "[" + brokerPriority.ContractName + "]") + ", " + mibeDexFormat.FormatLineBreak(1);
					sCreatePriorityLine += "    LOCAL_SERVICE_NAME = " + (brokerPriority.LocalServiceName == string.Empty ? "ANY" : "[" + brokerPriority.LocalServiceName + "]") + ", " + mibeDexFormat.FormatLineBreak(1);
					sCreatePriorityLine += "    REMOTE_SERVICE_NAME = " + (brokerPriority.RemoteServiceName == string.Empty ? "ANY" : "'" + mibeDexFormat.FormatForOutputScript(brokerPriority.RemoteServiceName) + "'") + ", " + mibeDexFormat.FormatLineBreak(1);
					sCreatePriorityLine += "    PRIORITY_LEVEL = " + brokerPriority.Priority.ToString() + mibeDexFormat.FormatLineBreak(1);
					sCreatePriorityLine += ")";
				
					sbMain += sObjectHeader;
					sbMain.AppendChunk(sCreatePriorityLine, sBatchSep);
				}

				return sbMain;
			}
			catch(Exception oException)
			{
				// Failures are wrapped with the errScriptBrokerPriority key.
				SchemaDataException sde = new SchemaDataException("errScriptBrokerPriority", oException);
				throw sde;
			}
		}
		//Assembly
		public static mibeDexScriptChunk Script(ManagedAssembly managedAssembly, long ScriptOptions, string BatchSeparator, mibeDexScriptType scriptType, ManagedAssemblyFileCollection addFiles, ManagedAssemblyFileCollection dropFiles, bool includeAssemblyDefinition)
		{
			// Scripts a CLR assembly. For create, the first assembly file supplies FROM and each
			// later file is added by a separate ALTER ASSEMBLY ... ADD FILE batch. For alter,
			// includeAssemblyDefinition decides whether the files are listed in FROM before the
			// permission set.
			mibeDexScriptChunk sbMain = new mibeDexScriptChunk();
			System.Text.StringBuilder sbCreateAssemblyLine = new System.Text.StringBuilder();
			System.Text.StringBuilder sbFromFileList = new System.Text.StringBuilder();
			string sDropAssemblyLine = string.Empty;
			string sContent = string.Empty;
			string sObjectHeader = string.Empty;
			string sBatchSep;
			System.Text.StringBuilder sbAssemblyFiles = new System.Text.StringBuilder();
			System.Text.StringBuilder sbAddFileLine = new System.Text.StringBuilder();


			sbMain = new mibeDexScriptChunk();
			sBatchSep = BatchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(BatchSeparator) : "";

			if (managedAssembly == null)
				return sbMain;
		
			try
			{
				long iScriptObjOptions = SharedScriptOptions.OP_ADD;

				//drop part
				if ((ScriptOptions & (long)ScriptOption.CheckIfExists) != 0) 
				{
					// The guard checks sys.assemblies by name.
					sDropAssemblyLine = "IF  EXISTS (SELECT * FROM sys.assemblies WHERE name = N'" + mibeDexFormat.FormatForOutputScript(managedAssembly.Name) + "')" + mibeDexFormat.FormatLineBreak(1);

					iScriptObjOptions |= (long)ScriptOption.CheckIfExists;
				}

				//create part
				if ((ScriptOptions & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0) 
				{
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(managedAssembly, false);

					iScriptObjOptions |= SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE;
				}

				if ((ScriptOptions & SharedScriptOptions.OP_DROP) != 0)
				{
					sbMain += sObjectHeader;
					sbMain += sDropAssemblyLine;
					sbMain.AppendChunk("DROP ASSEMBLY [" + managedAssembly.Name + "];", sBatchSep);
				}
				
				if ((ScriptOptions & SharedScriptOptions.OP_ADD) != 0)
				{
					if (!sbMain.IsBlank)
						sbMain.AppendChunk(mibeDexFormat.FormatLineBreak(1), "");

					// CREATE names the owner; the ALTER form starts with the name only, and both
					// are completed below.
					if(scriptType == mibeDexScriptType.CreateObject)
						sbCreateAssemblyLine.Append("CREATE ASSEMBLY [" + managedAssembly.Name + "] AUTHORIZATION [" + managedAssembly.Owner + "] ");
					else
						sbCreateAssemblyLine.Append("ALTER ASSEMBLY [" + managedAssembly.Name + "] ");

					if(scriptType == mibeDexScriptType.AlterObject)
					{
						// Without includeAssemblyDefinition the ALTER carries only the permission
						// set. With it, every file is listed in FROM, separated by a comma and
						// line break. When OP_TEXT_ASSEMAL_FRM_VAREBAILE is set, GetFileContent()
						// is written in place of the quoted file name.
						if(includeAssemblyDefinition)
						{
							sbFromFileList = new System.Text.StringBuilder();
							sContent = string.Empty;
							
							foreach(ManagedAssemblyFile oFile in managedAssembly.AssemblyFiles)
							{
								if ((ScriptOptions & SharedScriptOptions.OP_TEXT_ASSEMAL_FRM_VAREBAILE) != 0)
									sbFromFileList.Append(sContent + mibeDexFormat.FormatTabs(1)).Append(oFile.GetFileContent());
								else
									sbFromFileList.Append(sContent + mibeDexFormat.FormatTabs(1)).Append("'" + mibeDexFormat.FormatForOutputScript(oFile.Name) + "'");
												
								// sContent becomes the separator only after the first file, so the
								// list never starts with a comma.
								sContent = "," + mibeDexFormat.FormatLineBreak(1);
							}

							if(sbFromFileList.Length != 0)
								sbCreateAssemblyLine.Append(mibeDexFormat.FormatLineBreak(1) + "FROM " + mibeDexFormat.FormatLineBreak(1)).Append(sbFromFileList.ToString()).Append(mibeDexFormat.FormatLineBreak(1));
						}
						// Safe maps to SAFE, ExternalAccess to EXTERNAL_ACCESS and any other value
						// to UNSAFE.
						sbCreateAssemblyLine.Append("WITH PERMISSION_SET = " + (managedAssembly.AssemblyPermissionType == ManagedAssemblyPermissionType.Safe ? "SAFE" : (managedAssembly.AssemblyPermissionType == ManagedAssemblyPermissionType.ExternalAccess ? "EXTERNAL_ACCESS" : "UNSAFE")));
						sbCreateAssemblyLine.Append(";");
					}

					// Only the first file goes into the CREATE's FROM. sbFromFileList is still
					// empty here because the alter branch above did not run for a create.
					if(scriptType == mibeDexScriptType.CreateObject && managedAssembly.AssemblyFiles.Count > 0)
					{
						//Create Assembly command
						ManagedAssemblyFile oFile = managedAssembly.AssemblyFiles[0];
						if ((ScriptOptions & SharedScriptOptions.OP_TEXT_ASSEMAL_FRM_VAREBAILE) != 0)
							sbFromFileList.Append(mibeDexFormat.FormatTabs(1)).Append(oFile.GetFileContent());
						else
							sbFromFileList.Append(mibeDexFormat.FormatTabs(1)).Append("'" + mibeDexFormat.FormatForOutputScript(oFile.Name) + "'");
									
						sbCreateAssemblyLine.Append(mibeDexFormat.FormatLineBreak(1) + "FROM " + mibeDexFormat.FormatLineBreak(1)).Append(sbFromFileList.ToString()).Append(mibeDexFormat.FormatLineBreak(1));
						sbCreateAssemblyLine.Append("WITH PERMISSION_SET = " + (managedAssembly.AssemblyPermissionType == ManagedAssemblyPermissionType.Safe ? "SAFE" : (managedAssembly.AssemblyPermissionType == ManagedAssemblyPermissionType.ExternalAccess ? "EXTERNAL_ACCESS" : "UNSAFE")));
						sbCreateAssemblyLine.Append(";");
						
						sContent = string.Empty;
						// Files from index 1 onward are listed for ADD FILE, each followed by AS
						// N'name' on the next line. With files main, a and b, the CREATE uses main
						// and the ADD FILE list holds a and b, separated by a comma and line
						// break.
						for (int i=1; i<managedAssembly.AssemblyFiles.Count; i++)
						{
							oFile = managedAssembly.AssemblyFiles[i];
							sbAssemblyFiles.Append(sContent + mibeDexFormat.FormatTabs(1));
							if ((ScriptOptions & SharedScriptOptions.OP_TEXT_ASSEMAL_FRM_VAREBAILE) != 0)
								sbAssemblyFiles.Append(oFile.GetFileContent());
							else
								sbAssemblyFiles.Append("'" + mibeDexFormat.FormatForOutputScript(oFile.Name) + "'");
							
							sbAssemblyFiles.Append(mibeDexFormat.FormatLineBreak(1) + " AS N'" + mibeDexFormat.FormatForOutputScript(oFile.Name) + "'");
									
							sContent = "," + mibeDexFormat.FormatLineBreak(1);
						}
						
						// With a single file the list stays empty and no ALTER ASSEMBLY statement
						// is produced.
						if(sbAssemblyFiles.Length != 0)
						{
							sbAddFileLine.Append("ALTER ASSEMBLY [" + managedAssembly.Name + "] " + mibeDexFormat.FormatLineBreak(1));
							sbAddFileLine.Append("ADD FILE FROM " + mibeDexFormat.FormatLineBreak(1));
							sbAddFileLine.Append(sbAssemblyFiles.ToString());
							sbAddFileLine.Append(";");
						}

					}

					mibeDexScriptChunk sbPresEP = new mibeDexScriptChunk();
					if ((ScriptOptions & SharedScriptOptions.OP_EXT_PROPERTY) != 0 && (managedAssembly.ExtendedProperties != null)) 
					{
						foreach (ExtendedProperty oExtProperty in managedAssembly.ExtendedProperties)
						{
							sbPresEP += oExtProperty.ScriptObject(iScriptObjOptions, BatchSeparator, SqlServerCompatibility.V90);
						}
					}

					mibeDexScriptChunk sbObjPermission = new mibeDexScriptChunk();

					if ((ScriptOptions & SharedScriptOptions.OP_PERMISSIONS) != 0)
					{
						PermissionCollection colPermissions = managedAssembly.ListPermissions();
						if(colPermissions != null)
						{
							foreach(Permission oPermission in colPermissions)
							{
								sbObjPermission += oPermission.ScriptObject(iScriptObjOptions, "", SqlServerCompatibility.V90) + mibeDexFormat.FormatLineBreak(1);
							}
						}

						if(!sbObjPermission.IsBlank)
							sbObjPermission.AppendChunk("", BatchSeparator);
					}

					sbMain += sObjectHeader;
					sbMain.AppendChunk(sbCreateAssemblyLine.ToString(), sBatchSep);
					
					// ADD FILE goes in its own batch after the CREATE, so it runs once the
					// assembly exists.
					if(sbAddFileLine.Length != 0)
						sbMain.AppendChunk(sbAddFileLine.ToString(), sBatchSep);

					if(!sbPresEP.IsBlank)
						sbMain += sbPresEP;
						
					if(!sbObjPermission.IsBlank)
						sbMain += sbObjPermission;
				}

				return sbMain;
			}
			catch(Exception oException)
			{
				// Failures are wrapped with the errScriptAssembly key.
				SchemaDataException sde = new SchemaDataException("errScriptAssembly", oException);
				throw sde;
			}
		}
		//Aggregate
		public static mibeDexScriptChunk Script(UserDefinedAggregate uda, long ScriptOptions, string BatchSeparator)
		{
			// Scripts a CLR user-defined aggregate with its parameters, return type and an
			// EXTERNAL NAME pointing at the assembly and an optional class.
			mibeDexScriptChunk sbMain = new mibeDexScriptChunk();
			string sDropAggregateLine = string.Empty;
			string sCreateAggregateLine = string.Empty;
			string sObjectHeader = string.Empty;
			string sBatchSep;
			string sLineSegment = string.Empty;

			sbMain = new mibeDexScriptChunk();
			sBatchSep = BatchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(BatchSeparator) : "";

			if (uda == null)
				return sbMain;

			try
			{
				long iScriptObjOptions = SharedScriptOptions.OP_ADD;

				//drop part
				if ((ScriptOptions & (long)ScriptOption.CheckIfExists) != 0) 
				{
					// The guard finds the aggregate through OBJECT_ID in sys.objects with type
					// 'AF', the object type code for CLR aggregate functions.
					sDropAggregateLine = "IF  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'" + mibeDexFormat.FormatForOutputScript(uda.Name) + "') and type='AF')" + mibeDexFormat.FormatLineBreak(1);
					iScriptObjOptions |= (long)ScriptOption.CheckIfExists;
				}

				//create part
				if ((ScriptOptions & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0) 
				{
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(uda, false);
					iScriptObjOptions |= SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE;
				}

				if ((ScriptOptions & SharedScriptOptions.OP_DROP) != 0) 
				{
					sbMain += sObjectHeader;
					sbMain += sDropAggregateLine;
					sbMain.AppendChunk("DROP AGGREGATE " + mibeDexFormat.FullNameB(uda) + ";", sBatchSep);
				}
				
				if ((ScriptOptions & SharedScriptOptions.OP_ADD) != 0)
				{
					if (!sbMain.IsBlank)
						sbMain.AppendChunk(mibeDexFormat.FormatLineBreak(1), "");

					sCreateAggregateLine = "CREATE AGGREGATE " + mibeDexFormat.FullNameB(uda) + " ";

					//append parameters
					sLineSegment = string.Empty;
					// Parameters are joined as name and data type, with a comma and line break
					// between them, then wrapped in parentheses on a new line; with no parameters
					// no parentheses are written.
					foreach(SqlEntityParameter oParam in uda.Parameters)
					{
						if(sLineSegment == string.Empty)
							sLineSegment = sLineSegment + oParam.Name + " " + oParam.DataType.ToString();
						else
							sLineSegment = sLineSegment + "," + mibeDexFormat.FormatLineBreak(1) + oParam.Name + " " + oParam.DataType.ToString();
					}
					if(sLineSegment != string.Empty)
						sCreateAggregateLine = sCreateAggregateLine + mibeDexFormat.FormatLineBreak(1) + "(" + sLineSegment + ")";


					//create link stuff
					sCreateAggregateLine += mibeDexFormat.FormatLineBreak(1) + "RETURNS " + uda.ReturnType.ToString();
					// An empty ClassName leaves only the bracketed assembly name; otherwise the
					// name becomes [assembly].[class].
					sCreateAggregateLine += mibeDexFormat.FormatLineBreak(1) + "EXTERNAL NAME [" + uda.AssemblyName + "]";
					if (uda.ClassName != string.Empty)
						sCreateAggregateLine += ".[" + uda.ClassName + "]";

					sCreateAggregateLine += ";";

					mibeDexScriptChunk sbPresEP = new mibeDexScriptChunk();
					if ((ScriptOptions & SharedScriptOptions.OP_EXT_PROPERTY) != 0 && (uda.ExtendedProperties != null)) 
					{
						foreach (ExtendedProperty oExtProperty in uda.ExtendedProperties)
						{
							sbPresEP += oExtProperty.ScriptObject(iScriptObjOptions, BatchSeparator, SqlServerCompatibility.V90);
						}
					}

					mibeDexScriptChunk sbObjPermission = new mibeDexScriptChunk();
					if ((ScriptOptions & SharedScriptOptions.OP_PERMISSIONS) != 0) 
					{
						PermissionCollection colPermissions = uda.ListPermissions();
						if(colPermissions != null)
						{
							foreach(Permission oPermission in colPermissions)
							{
								sbObjPermission += oPermission.ScriptObject(iScriptObjOptions, "", SqlServerCompatibility.V90) + mibeDexFormat.FormatLineBreak(1);
							}
						}

						if(!sbObjPermission.IsBlank)
							sbObjPermission.AppendChunk("", BatchSeparator);
					}

					sbMain += sObjectHeader;
					sbMain.AppendChunk(sCreateAggregateLine, sBatchSep);

					if(!sbPresEP.IsBlank)
						sbMain += sbPresEP;
						
					if(!sbObjPermission.IsBlank)
						sbMain += sbObjPermission;
				}

				return sbMain;
			}
			catch(Exception oException)
			{
				// Failures are wrapped with the errScriptUDA key.
				SchemaDataException sde = new SchemaDataException("errScriptUDA", oException);
				throw sde;
			}
		}
		//UserDefinedType
		public static mibeDexScriptChunk Script(UserDefinedType udt, long ScriptOptions, string BatchSeparator)
		{
			// Scripts a CLR user-defined type as CREATE TYPE ... EXTERNAL NAME; this overload has
			// no ALTER form.
			mibeDexScriptChunk sbMain = new mibeDexScriptChunk();
			string sDropTypeLine = string.Empty;
			string sCreateTypeLine = string.Empty;
			string sObjectHeader = string.Empty;
			string sBatchSep;

			sbMain = new mibeDexScriptChunk();
			sBatchSep = BatchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(BatchSeparator) : "";

			if (udt == null)
				return sbMain;
			
			try
			{
				long iScriptObjOptions = SharedScriptOptions.OP_ADD;

				//drop part
				if ((ScriptOptions & (long)ScriptOption.CheckIfExists) != 0) 
				{
					// The guard joins sys.assembly_types to sys.schemas and matches both the type
					// name and Owner as the schema name, so a type with the same name in another
					// schema does not count.
					sDropTypeLine = "IF  EXISTS (SELECT udt.name FROM sys.assembly_types udt, sys.schemas udt_ss WHERE udt.schema_id = udt_ss.schema_id AND udt.name = N'" + mibeDexFormat.FormatForOutputScript(udt.Name) + "' AND udt_ss.name=N'" + mibeDexFormat.FormatForOutputScript(udt.Owner) + "')" + mibeDexFormat.FormatLineBreak(1);
					iScriptObjOptions |= (long)ScriptOption.CheckIfExists;
				}

				//create part
				if ((ScriptOptions & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0) 
				{
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(udt, false);
					iScriptObjOptions |= SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE;
				}

				if ((ScriptOptions & SharedScriptOptions.OP_DROP) != 0) 
				{
					sbMain += sObjectHeader;
					sbMain += sDropTypeLine;
					sbMain.AppendChunk("DROP TYPE " + mibeDexFormat.FullNameB(udt) + ";", sBatchSep);
				}
				
				if ((ScriptOptions & SharedScriptOptions.OP_ADD) != 0) 
				{
					if (!sbMain.IsBlank)
						sbMain.AppendChunk(mibeDexFormat.FormatLineBreak(1), "");

					sCreateTypeLine = "CREATE TYPE " + mibeDexFormat.FullNameB(udt) + " ";
					sCreateTypeLine += mibeDexFormat.FormatLineBreak(1) + "EXTERNAL NAME [" + udt.AssemblyName + "]";
					// As for aggregates, the class part is added only when ClassName is not empty.
					if (udt.ClassName != string.Empty)
						sCreateTypeLine += ".[" + udt.ClassName + "]";
					sCreateTypeLine += ";";

					mibeDexScriptChunk sbPresEP = new mibeDexScriptChunk();
					if ((ScriptOptions & SharedScriptOptions.OP_EXT_PROPERTY) != 0 && (udt.ExtendedProperties != null)) 
					{
						foreach (ExtendedProperty oExtProperty in udt.ExtendedProperties)
						{
							sbPresEP += oExtProperty.ScriptObject(iScriptObjOptions, BatchSeparator, SqlServerCompatibility.V90);
						}
					}

					mibeDexScriptChunk sbObjPermission = new mibeDexScriptChunk();
					if ((ScriptOptions & SharedScriptOptions.OP_PERMISSIONS) != 0) 
					{
						PermissionCollection colPermissions = udt.ListPermissions();
						if(colPermissions != null)
						{
							foreach(Permission oPermission in colPermissions)
							{
								sbObjPermission += oPermission.ScriptObject(iScriptObjOptions, "", SqlServerCompatibility.V90) + mibeDexFormat.FormatLineBreak(1);
							}
						}

						if(!sbObjPermission.IsBlank)
							sbObjPermission.AppendChunk("", BatchSeparator);
					}

					sbMain += sObjectHeader;
					sbMain.AppendChunk(sCreateTypeLine, sBatchSep);

					if(!sbPresEP.IsBlank)
						sbMain += sbPresEP;
						
					if(!sbObjPermission.IsBlank)
						sbMain += sbObjPermission;
				}

				return sbMain;
			}
			catch(Exception oException)
			{
				// Failures are wrapped with the errScriptUDT key.
				SchemaDataException sde = new SchemaDataException("errScriptUDT", oException);
				throw sde;
			}
		}
		
		/// <summary>
		/// DDL Trigger for a database
		/// </summary>
		public static mibeDexScriptChunk Script(DatabaseTrigger objTrigger, long ScriptOptions, string BatchSeparator, mibeDexScriptType scriptType, string sErrorChecking)
		{
			// Scripts a database-level DDL trigger. The create part writes the trigger's own
			// QUOTED_IDENTIFIER and ANSI_NULLS settings, its stored text and an ENABLE or DISABLE
			// statement. It then restores the server's settings and appends extended properties.
			mibeDexScriptChunk sbMain = new mibeDexScriptChunk();

			string verb;
			string header = "";

			string sBatchSep = "";
			string sTriggerDrop = "";
			string sQuotedLine = "";
			string sQuotedLineOfParent = "";
			string sANSILine = "";
			string sANSILineOfParent = "";
			string sObjectHeader = "";

			// The separator formatting and the null check sit inside the try here; a null trigger
			// still yields an empty chunk.
			try
			{
				sbMain = new mibeDexScriptChunk();


				sBatchSep = BatchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(BatchSeparator) : "";

				if (objTrigger == null)
					return sbMain;

				long iScriptObjOptions = SharedScriptOptions.OP_ADD;

				//drop part
				if ((ScriptOptions & (long)ScriptOption.CheckIfExists) != 0) 
				{

					// parent_class = 0 restricts the lookup in sys.triggers to database-scoped
					// triggers.
					sTriggerDrop = "if exists (select * from sys.triggers where parent_class=0 and name=N'" + mibeDexFormat.FormatForOutputScript(objTrigger.Name) + "')" + mibeDexFormat.FormatLineBreak(1);

					iScriptObjOptions |= (long)ScriptOption.CheckIfExists;
				}


				//create part
				if ((ScriptOptions & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0) 
				{
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(objTrigger, false);

					iScriptObjOptions |= SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE;
				}



				if ((ScriptOptions & SharedScriptOptions.OP_DROP) != 0)
				{
					sbMain += sObjectHeader;
					sbMain += sTriggerDrop;
					// DROP TRIGGER on a database trigger needs ON DATABASE; the caller's
					// error-checking text goes with it.
					sbMain.AppendChunk("DROP TRIGGER [" + objTrigger.Name + "] ON DATABASE;", sBatchSep, "", sErrorChecking == null ? "" : sErrorChecking);
				}

				if ((ScriptOptions & SharedScriptOptions.OP_ADD) != 0)
				{
					if (sbMain.IsBlank == false)
						sbMain += mibeDexFormat.FormatLineBreak(1);

					// When the trigger is encrypted and no text is available, the message from
					// GetEncryptedMessage replaces the create part. The method returns at once,
					// skipping the SET lines, the enable state and the extended properties.
					if ( objTrigger.IsEncrypted && objTrigger.Text == "" ) 
					{
						sbMain += mibeDexFormat.GetEncryptedMessage(objTrigger);

						return sbMain;
					}

					// QUOTED_IDENTIFIER
					sQuotedLine = objTrigger.QuotedIdentifierOn ? "SET QUOTED_IDENTIFIER ON" : "SET QUOTED_IDENTIFIER OFF";
						
					// The settings restored after the trigger default to QUOTED_IDENTIFIER OFF and
					// ANSI_NULLS ON. When the trigger has a grandparent, that object is cast to
					// SQLServer and its QuotedIdentifier and AnsiNull flags are used instead.
					sQuotedLineOfParent = "SET QUOTED_IDENTIFIER OFF";
					if(objTrigger.Parent != null && objTrigger.Parent.Parent != null)
						sQuotedLineOfParent = "SET QUOTED_IDENTIFIER " + (((SQLServer)objTrigger.Parent.Parent).QuotedIdentifier ? "ON" : "OFF");
				


					sANSILine = objTrigger.AnsiNullsOn ? "SET ANSI_NULLS ON" : "SET ANSI_NULLS OFF";
						
					sANSILineOfParent = "SET ANSI_NULLS ON";
					if(objTrigger.Parent != null && objTrigger.Parent.Parent != null)
						sANSILineOfParent = "SET ANSI_NULLS " + (((SQLServer)objTrigger.Parent.Parent).AnsiNull ? "ON" : "OFF");
						
				
	

					//begin
					verb = objTrigger.Text;
					// For create, the stored text is used as it is. For any other scriptType,
					// ParseHeader fills header and verb by reference from the text, and the result
					// joins header, the word ALTER and verb.
					if (scriptType != mibeDexScriptType.CreateObject) 
					{
						SqlCommentHelper.ParseHeader(objTrigger.Text, ref header, ref verb);
						verb = header + "ALTER" + verb;
					}

					mibeDexScriptChunk sbObjPreProperty = new mibeDexScriptChunk();//Property
					if ((ScriptOptions & SharedScriptOptions.OP_EXT_PROPERTY) != 0 && (objTrigger.ExtendedProperties != null)) 
					{
						foreach (ExtendedProperty oExtProperty in objTrigger.ExtendedProperties)
						{
							sbObjPreProperty += oExtProperty.ScriptObject(iScriptObjOptions, BatchSeparator, SqlServerCompatibility.V90);
						}
					}


					sbMain += sObjectHeader;

					// The trigger's own settings go in separate batches before its text, because
					// QUOTED_IDENTIFIER and ANSI_NULLS are captured when the trigger is created.
					sbMain.AppendChunk(sQuotedLine, sBatchSep);
					sbMain.AppendChunk(sANSILine, sBatchSep);
					sbMain.AppendChunk(verb, sBatchSep, "", sErrorChecking == null ? "" : sErrorChecking);

					// ENABLE or DISABLE follows the body in its own batch, so the scripted trigger
					// ends in the same enabled state as its source.
					if(objTrigger.IsEnabled)
						sbMain.AppendChunk("ENABLE TRIGGER [" + objTrigger.Name + "] ON DATABASE", sBatchSep, sErrorChecking == null ? "" : sErrorChecking);
					else
						sbMain.AppendChunk("DISABLE TRIGGER [" + objTrigger.Name + "] ON DATABASE", sBatchSep, sErrorChecking == null ? "" : sErrorChecking);
				
					// Restoring the server's settings afterwards keeps later statements in the
					// combined script from running under the trigger's settings.
					sbMain.AppendChunk(sQuotedLineOfParent, sBatchSep);
					sbMain.AppendChunk(sANSILineOfParent, sBatchSep);


					if (! sbObjPreProperty.IsBlank)
						sbMain += sbObjPreProperty;
				}

				return sbMain;
			}
			catch(Exception oException)
			{
				// Failures are wrapped with the errScriptDdlTrigger key.
				SchemaDataException sde = new SchemaDataException("errScriptDdlTrigger", oException);
				throw sde;
			}
		}
		/// <summary>
		/// DDL Trigger for a server
		/// </summary>
		public static mibeDexScriptChunk Script(ServerTrigger objTrigger, long ScriptOptions, string BatchSeparator, mibeDexScriptType scriptType, string sErrorChecking)
		{
			// Scripts a server-level DDL trigger along the database trigger's path. It uses ON ALL
			// SERVER, takes its restore settings from a direct SQLServer parent, and appends no
			// extended properties.
			mibeDexScriptChunk sbMain;

			string verb;
			string header = "";

			string sBatchSep = "";
			string sTriggerDrop = "";
			string sQuotedLine = "";
			string sQuotedLineOfParent = "";
			string sANSILine = "";
			string sANSILineOfParent = "";
			string sObjectHeader = "";

			try
			{
				sbMain = new mibeDexScriptChunk();


				sBatchSep = BatchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(BatchSeparator) : "";

				if (objTrigger == null)
					return sbMain;

				long iScriptObjOptions = SharedScriptOptions.OP_ADD;

				//drop part
				if ((ScriptOptions & (long)ScriptOption.CheckIfExists) != 0) 
				{

					// parent_class = 100 in sys.server_triggers selects server-scoped triggers.
					sTriggerDrop = "if exists (select * from sys.server_triggers where name=N'" + mibeDexFormat.FormatForOutputScript(objTrigger.Name) + "' AND parent_class=100)" + mibeDexFormat.FormatLineBreak(1);

					iScriptObjOptions |= (long)ScriptOption.CheckIfExists;
				}


				//create part
				if ((ScriptOptions & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0) 
				{
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(objTrigger, false);

					iScriptObjOptions |= SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE;
				}



				if ((ScriptOptions & SharedScriptOptions.OP_DROP) != 0)
				{
					sbMain += sObjectHeader;
					sbMain += sTriggerDrop;
					sbMain.AppendChunk("DROP TRIGGER [" + objTrigger.Name + "] ON ALL SERVER;", sBatchSep, "", sErrorChecking == null ? "" : sErrorChecking);
				}

				if ((ScriptOptions & SharedScriptOptions.OP_ADD) != 0)
				{
					if (sbMain.IsBlank == false)
						sbMain += mibeDexFormat.FormatLineBreak(1);

					// As for database triggers, an encrypted trigger without text yields only the
					// GetEncryptedMessage text.
					if ( objTrigger.IsEncrypted && objTrigger.Text == "" ) 
					{
						sbMain += mibeDexFormat.GetEncryptedMessage(objTrigger);

						return sbMain;
					}

					// QUOTED_IDENTIFIER
					sQuotedLine = objTrigger.QuotedIdentifierOn ? "SET QUOTED_IDENTIFIER ON" : "SET QUOTED_IDENTIFIER OFF";
						
					sQuotedLineOfParent = "SET QUOTED_IDENTIFIER OFF";
					// Here the parent itself is cast to SQLServer; without a parent the defaults
					// QUOTED_IDENTIFIER OFF and ANSI_NULLS ON are restored.
					if(objTrigger.Parent != null)
						sQuotedLineOfParent = "SET QUOTED_IDENTIFIER " + (((SQLServer)objTrigger.Parent).QuotedIdentifier ? "ON" : "OFF");
				


					sANSILine = objTrigger.AnsiNullsOn ? "SET ANSI_NULLS ON" : "SET ANSI_NULLS OFF";
						
					sANSILineOfParent = "SET ANSI_NULLS ON";
					if(objTrigger.Parent != null)
						sANSILineOfParent = "SET ANSI_NULLS " + (((SQLServer)objTrigger.Parent).AnsiNull ? "ON" : "OFF");


					//begin
					verb = objTrigger.Text;
					if (scriptType != mibeDexScriptType.CreateObject) 
					{
						SqlCommentHelper.ParseHeader(objTrigger.Text, ref header, ref verb);
						verb = header + "ALTER" + verb;
					}


					sbMain += sObjectHeader;
					
					sbMain.AppendChunk(sQuotedLine, sBatchSep);
					sbMain.AppendChunk(sANSILine, sBatchSep);
					// The body is followed by the enable state and then by the restore lines, each
					// in its own batch.
					sbMain.AppendChunk(verb, sBatchSep, "", sErrorChecking == null ? "" : sErrorChecking);

					if(objTrigger.IsEnabled)
						sbMain.AppendChunk("ENABLE TRIGGER [" + objTrigger.Name + "] ON ALL SERVER", sBatchSep, sErrorChecking == null ? "" : sErrorChecking);
					else
						sbMain.AppendChunk("DISABLE TRIGGER [" + objTrigger.Name + "] ON ALL SERVER", sBatchSep, sErrorChecking == null ? "" : sErrorChecking);
				
					sbMain.AppendChunk(sQuotedLineOfParent, sBatchSep);
					sbMain.AppendChunk(sANSILineOfParent, sBatchSep);
				}

				return sbMain;
			}
			catch(Exception oException)
			{
				SchemaDataException sde = new SchemaDataException("errScriptDdlTrigger", oException);
				throw sde;
			}
		}
		//Schema
		public static mibeDexScriptChunk Script(Schema schema, long scriptOptions, string batchSeparator, mibeDexScriptType scriptType, string newOwner)
		{
			// Scripts a schema. CREATE names the schema's owner; any other scriptType writes ALTER
			// AUTHORIZATION to newOwner instead. Here the statement is appended before the
			// extended properties and permissions are built.
			mibeDexScriptChunk sbMain = new mibeDexScriptChunk();
			string sDropSchemaLine = string.Empty;
			string sObjectHeader = string.Empty;
			string sBatchSep;
			
			sbMain = new mibeDexScriptChunk();
			sBatchSep = batchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(batchSeparator) : "";

			if (schema == null)
				return sbMain;
			try
			{
				long iScriptObjOptions = SharedScriptOptions.OP_ADD;
											
				//drop part
				if ((scriptOptions & (long)ScriptOption.CheckIfExists) != 0) 
				{
					// The guard checks sys.schemas by name.
					sDropSchemaLine = "IF  EXISTS (SELECT * FROM sys.schemas WHERE name = N'" + mibeDexFormat.FormatForOutputScript(schema.Name) + "')" + mibeDexFormat.FormatLineBreak(1);
					iScriptObjOptions |= (long)ScriptOption.CheckIfExists;
				}

				//create part
				if ((scriptOptions & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0) 
				{
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(schema, false);
					iScriptObjOptions |= SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE;
				}

				if ((scriptOptions & SharedScriptOptions.OP_DROP) != 0)
				{
					sbMain += sObjectHeader;
					sbMain += sDropSchemaLine;
					sbMain.AppendChunk("DROP SCHEMA [" + schema.Name + "]", sBatchSep);
				}
				
				if ((scriptOptions & SharedScriptOptions.OP_ADD) != 0)
				{
					if (!sbMain.IsBlank)
						sbMain.AppendChunk(mibeDexFormat.FormatLineBreak(1), "");

					sbMain += sObjectHeader;
					// The header is appended once for either form, right before the statement.
					if(scriptType == mibeDexScriptType.CreateObject)
						sbMain.AppendChunk("CREATE SCHEMA [" + schema.Name + "] AUTHORIZATION [" + schema.Owner + "]", sBatchSep);
					else
						sbMain.AppendChunk("ALTER AUTHORIZATION ON SCHEMA::[" + schema.Name + "] TO [" + newOwner + "]", sBatchSep);

					//append extended property
					mibeDexScriptChunk sbPresEP = new mibeDexScriptChunk();
					if ((scriptOptions & SharedScriptOptions.OP_EXT_PROPERTY) != 0 && (schema.ExtendedProperties != null)) 
					{
						foreach (ExtendedProperty oExtProperty in schema.ExtendedProperties)
						{
							sbPresEP += oExtProperty.ScriptObject(iScriptObjOptions, batchSeparator, SqlServerCompatibility.V90);
						}
					}
					if(!sbPresEP.IsBlank)
						sbMain += sbPresEP;

					//append permissions					
					mibeDexScriptChunk sbObjPermission = new mibeDexScriptChunk();
					if((scriptOptions & SharedScriptOptions.OP_PERMISSIONS) != 0)
					{
						PermissionCollection colPermissions = schema.ListPermissions();
						if(colPermissions != null)
						{
							foreach(Permission oPermission in colPermissions)
							{
								sbObjPermission += oPermission.ScriptObject(iScriptObjOptions, "", SqlServerCompatibility.V90) + mibeDexFormat.FormatLineBreak(1);
							}
						}

						// Both checks on sbObjPermission sit inside the permission branch, so
						// nothing is appended when OP_PERMISSIONS is clear.
						if(!sbObjPermission.IsBlank)
							sbObjPermission.AppendChunk("", batchSeparator);

						if(!sbObjPermission.IsBlank)
							sbMain += sbObjPermission;
					}// permission
				}

				return sbMain;
			}
			catch(Exception oException)
			{
				// Failures are wrapped with the errScriptSchema key.
				SchemaDataException sde = new SchemaDataException("errScriptSchema", oException);
				throw sde;
			}
		}
		//XmlSchema
		public static mibeDexScriptChunk Script(SqlXmlSchema xmlSchema, long scriptOptions, string batchSeparator)
		{
			// Scripts an XML schema collection. The guard matches the collection name and its
			// schema, taken from Owner, through a join of sys.xml_schema_collections and
			// sys.schemas.
			mibeDexScriptChunk sbMain = new mibeDexScriptChunk();
			PermissionCollection colPermissions;
			mibeDexScriptChunk sbObjPermission;
			string sDropSchemaLine = "", sObjectHeader = "";
			string sBatchSep;


			sbMain = new mibeDexScriptChunk();
			sBatchSep = batchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(batchSeparator) : "";

			if (xmlSchema == null)
				return sbMain;
			
			try
			{
				long iScriptObjOptions = SharedScriptOptions.OP_ADD;
		
				//drop part
				if ((scriptOptions & (long)ScriptOption.CheckIfExists) != 0) 
				{
					sDropSchemaLine = "if exists (select * from sys.xml_schema_collections sch_coll, sys.schemas sch where sch_coll.schema_id=sch.schema_id and sch_coll.name=N'" + mibeDexFormat.FormatForOutputScript(xmlSchema.Name) + "' AND sch.name = N'" + mibeDexFormat.FormatForOutputScript(xmlSchema.Owner) + "')" + mibeDexFormat.FormatLineBreak(1);
					iScriptObjOptions |= (long)ScriptOption.CheckIfExists;
				}

				//create part
				if ((scriptOptions & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0) 
				{
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(xmlSchema, false);

					iScriptObjOptions |= SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE;
				}

				if ((scriptOptions & SharedScriptOptions.OP_DROP) != 0) 
				{
					sbMain += sObjectHeader;
					sbMain += sDropSchemaLine;
					// The DROP uses the collection's full name from FullNameB.
					sbMain.AppendChunk("DROP XML SCHEMA COLLECTION " + mibeDexFormat.FullNameB(xmlSchema) + ";", sBatchSep);
				}
				
				if ((scriptOptions & SharedScriptOptions.OP_ADD) != 0)
				{
					if (!sbMain.IsBlank)
						sbMain += mibeDexFormat.FormatLineBreak(1);



					//append extended property
					mibeDexScriptChunk sbPresEP = new mibeDexScriptChunk();
					if ((scriptOptions & SharedScriptOptions.OP_EXT_PROPERTY) != 0 && (xmlSchema.ExtendedProperties != null)) 
					{
						foreach (ExtendedProperty oExtProperty in xmlSchema.ExtendedProperties)
						{
							sbPresEP += oExtProperty.ScriptObject(iScriptObjOptions, batchSeparator, SqlServerCompatibility.V90);
						}
					}

					sbObjPermission = new mibeDexScriptChunk();
					if((scriptOptions & SharedScriptOptions.OP_PERMISSIONS) != 0)
					{
						colPermissions = xmlSchema.ListPermissions();
						if(colPermissions != null)
						{
							foreach(Permission oPermission in colPermissions)
							{
								sbObjPermission += oPermission.ScriptObject(iScriptObjOptions, "", SqlServerCompatibility.V90) + mibeDexFormat.FormatLineBreak(1);
							}
						}

						if(!sbObjPermission.IsBlank)
							sbObjPermission.AppendChunk("", batchSeparator);
					}

					sbMain += sObjectHeader;
					// The schema text passes through FormatForOutputScript and then
					// GetFormattedXml before it is placed inside N'...'. This CREATE is appended
					// with the separator only.
					sbMain.AppendChunk("CREATE XML SCHEMA COLLECTION " + mibeDexFormat.FullNameB(xmlSchema) + " AS " + mibeDexFormat.FormatLineBreak(1) + "N'" + mibeDexFormat.GetFormattedXml(mibeDexFormat.FormatForOutputScript(xmlSchema.Text)) + "'", sBatchSep);

					if(!sbPresEP.IsBlank)
						sbMain += sbPresEP;

					if(!sbObjPermission.IsBlank)
						sbMain += sbObjPermission;
				}

				return sbMain;
			}
			catch(Exception oException)
			{
				// Failures are wrapped with the errScriptXmlSchema key.
				SchemaDataException sde = new SchemaDataException("errScriptXmlSchema", oException);
				throw sde;
			}
		}
		//Synonym
		public static mibeDexScriptChunk Script(Synonym synonym, long scriptOptions, string batchSeparator)
		{
			mibeDexScriptChunk sbMain = new mibeDexScriptChunk();
			PermissionCollection colPermissions;
			mibeDexScriptChunk sbObjPermission;
			string sDropSchemaLine = "", sObjectHeader = "", sReferencedName;
			string sBatchSep;


			sbMain = new mibeDexScriptChunk();
			sBatchSep = batchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(batchSeparator) : "";

			if (synonym == null)
				return sbMain;
			
			try
			{
				long iScriptObjOptions = SharedScriptOptions.OP_ADD;
		
				//drop part
				if ((scriptOptions & (long)ScriptOption.CheckIfExists) != 0) 
				{
					// The guard checks sys.synonyms by name only, while the DROP and CREATE use
					// the full name.
					sDropSchemaLine = "if exists (select * from sys.synonyms where name=N'" + mibeDexFormat.FormatForOutputScript(synonym.Name) + "')" + mibeDexFormat.FormatLineBreak(1);
					iScriptObjOptions |= (long)ScriptOption.CheckIfExists;
				}

				//create part
				if ((scriptOptions & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0) 
				{
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(synonym, false);

					iScriptObjOptions |= SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE;
				}

				if ((scriptOptions & SharedScriptOptions.OP_DROP) != 0) 
				{
					sbMain += sObjectHeader;
					sbMain += sDropSchemaLine;
					sbMain.AppendChunk("DROP SYNONYM " + mibeDexFormat.FullNameB(synonym) + ";", sBatchSep);
				}

				if ((scriptOptions & SharedScriptOptions.OP_ADD) != 0)
				{
					//header
					if (!sbMain.IsBlank)
						sbMain += mibeDexFormat.FormatLineBreak(1);

					// Parts are joined with dots, and an empty database or schema still adds a dot
					// once something comes before it, so each part keeps its position. Server S,
					// no database, schema dbo and name T give [S]..[dbo].[T]; database D, no
					// schema and name T give [D]..[T]; a name T alone gives [T].
					sReferencedName = string.Empty;
					if(synonym.ReferencedServer != string.Empty)
						sReferencedName += (sReferencedName == string.Empty ? "" : ".") + "[" + synonym.ReferencedServer + "]";

					if(synonym.ReferencedDatabase != string.Empty)
						sReferencedName += (sReferencedName == string.Empty ? "" : ".") + "[" + synonym.ReferencedDatabase + "]";
					else
						sReferencedName += (sReferencedName == string.Empty ? "" : ".");

					if(synonym.ReferencedSchema != string.Empty)
						sReferencedName += (sReferencedName == string.Empty ? "" : ".") + "[" + synonym.ReferencedSchema + "]";
					else
						sReferencedName += (sReferencedName == string.Empty ? "" : ".");

					if(synonym.ReferencedName != string.Empty)
						sReferencedName += (sReferencedName == string.Empty ? "" : ".") + "[" + synonym.ReferencedName + "]";



					//append extended property
					mibeDexScriptChunk sbPresEP = new mibeDexScriptChunk();
					if ((scriptOptions & SharedScriptOptions.OP_EXT_PROPERTY) != 0 && (synonym.ExtendedProperties != null)) 
					{
						foreach (ExtendedProperty oExtProperty in synonym.ExtendedProperties)
						{
							sbPresEP += oExtProperty.ScriptObject(iScriptObjOptions, batchSeparator, SqlServerCompatibility.V90);
						}
					}

					sbObjPermission = new mibeDexScriptChunk();
					if((scriptOptions & SharedScriptOptions.OP_PERMISSIONS) != 0)
					{
						colPermissions = synonym.ListPermissions();
						if(colPermissions != null)
						{
							foreach(Permission oPermission in colPermissions)
							{
								sbObjPermission += oPermission.ScriptObject(iScriptObjOptions, "", SqlServerCompatibility.V90) + mibeDexFormat.FormatLineBreak(1);
							}
						}

						if(!sbObjPermission.IsBlank)
							sbObjPermission.AppendChunk("", batchSeparator);
					}

					sbMain += sObjectHeader;
					// The synonym is created under its full name, pointing at the multi-part name
					// built above.
					sbMain.AppendChunk("CREATE SYNONYM " + mibeDexFormat.FullNameB(synonym) + " FOR " + sReferencedName, sBatchSep);
					if(!sbPresEP.IsBlank)
						sbMain += sbPresEP;

					if(!sbObjPermission.IsBlank)
						sbMain += sbObjPermission;
				}
				return sbMain;
			}
			catch(Exception oException)
			{
				SchemaDataException sde = new SchemaDataException("errScriptXmlSchema", oException);
				throw sde;
			}
		}
		//PartitionFunction
		public static mibeDexScriptChunk Script(PartitionFunction partFunction, long scriptOptions, string batchSeparator)
		{
			// Scripts a partition function with its parameter type, LEFT or RIGHT range, and a
			// boundary value list whose quoting depends on the parameter's data type category.
			mibeDexScriptChunk sbMain = new mibeDexScriptChunk();
			string sDropSchemaLine = "", sCreateSchemaLine, sObjectHeader = "", sRangeValues, sStringEnd, sStringBegin;
			global::mibeDex.telneLio.SqlDataTypeEnum sqlDataType;
			string sBatchSep;


			sbMain = new mibeDexScriptChunk();
			sBatchSep = batchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(batchSeparator) : "";

			if (partFunction == null)
				return sbMain;
			// "T" here is a literal; the invariant culture keeps the ":" and the calendar. The
			// range value 2024-01-31 00:00 is written as '2024-01-31T00:00:00.000'.
			string sDateTimeFormat = "yyyy-MM-ddTHH:mm:ss.fff";

			try
			{
				long iScriptObjOptions = SharedScriptOptions.OP_ADD;
		
				//drop part
				if ((scriptOptions & (long)ScriptOption.CheckIfExists) != 0) 
				{
					// The guard checks sys.partition_functions by name.
					sDropSchemaLine = "if exists (select * from sys.partition_functions where name=N'" + mibeDexFormat.FormatForOutputScript(partFunction.Name) + "')" + mibeDexFormat.FormatLineBreak(1);
					iScriptObjOptions |= (long)ScriptOption.CheckIfExists;
				}

				//create part
				if ((scriptOptions & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0) 
				{
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(partFunction, false);

					iScriptObjOptions |= SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE;
				}

				if ((scriptOptions & SharedScriptOptions.OP_DROP) != 0) 
				{
					sbMain += sObjectHeader;
					sbMain += sDropSchemaLine;
					sbMain.AppendChunk("DROP PARTITION FUNCTION [" + partFunction.Name + "];", sBatchSep);
				}
				
				int i;
				if ((scriptOptions & SharedScriptOptions.OP_ADD) != 0)
				{
					//header
					if (!sbMain.IsBlank)
						sbMain += mibeDexFormat.FormatLineBreak(1);

					sRangeValues = string.Empty;
					sStringBegin = string.Empty;
					sStringEnd = string.Empty;
					// The parameter's native type is mapped to a SqlDataTypeEnum category, which
					// decides how each boundary value is quoted.
					sqlDataType = global::mibeDex.telneLio.SqlDataTypeHelper.GetSqlDataType(partFunction.Parameter.DataType.NativeType);
					// The character, binary, date, time, BigInt, Integer and AppSpecific
					// categories get plain single quotes; national character and national binary
					// get N'...'; any other category is written without quotes.
					if(sqlDataType == global::mibeDex.telneLio.SqlDataTypeEnum.CharacterString 
						|| sqlDataType == global::mibeDex.telneLio.SqlDataTypeEnum.BinaryString
						|| sqlDataType == global::mibeDex.telneLio.SqlDataTypeEnum.DateDatetimeString
						|| sqlDataType == global::mibeDex.telneLio.SqlDataTypeEnum.TimeString
						|| sqlDataType == global::mibeDex.telneLio.SqlDataTypeEnum.BigInt
						|| sqlDataType == global::mibeDex.telneLio.SqlDataTypeEnum.Integer
						|| sqlDataType == global::mibeDex.telneLio.SqlDataTypeEnum.AppSpecific
					)
					{
						sStringBegin = "'";
						sStringEnd = "'";
					}
					else if(sqlDataType == global::mibeDex.telneLio.SqlDataTypeEnum.NationalCharacterString
							|| sqlDataType == global::mibeDex.telneLio.SqlDataTypeEnum.NationalBinaryString)
					{
						sStringBegin = "N'";
						sStringEnd = "'";
					}

					// NumberPartions boundary values are read from Ranges in order. The date and
					// time categories cast each value to DateTime and format it with
					// sDateTimeFormat, while the others use ToString. Values are joined with ", ".
					for (i=0;i<partFunction.NumberPartions;i++)
					{
						if(sRangeValues == string.Empty)
							if(sqlDataType == global::mibeDex.telneLio.SqlDataTypeEnum.DateDatetimeString || sqlDataType == global::mibeDex.telneLio.SqlDataTypeEnum.TimeString)
								sRangeValues = sRangeValues + sStringBegin + ((DateTime)partFunction.Ranges[i]).ToString(sDateTimeFormat, System.Globalization.CultureInfo.InvariantCulture) + sStringEnd;
							else
								sRangeValues = sRangeValues + sStringBegin + partFunction.Ranges[i].ToString() + sStringEnd;
						else
							if(sqlDataType == global::mibeDex.telneLio.SqlDataTypeEnum.DateDatetimeString || sqlDataType == global::mibeDex.telneLio.SqlDataTypeEnum.TimeString)
								sRangeValues = sRangeValues + ", " + sStringBegin + ((DateTime)partFunction.Ranges[i]).ToString(sDateTimeFormat, System.Globalization.CultureInfo.InvariantCulture) + sStringEnd;
							else
								sRangeValues = sRangeValues + ", " + sStringBegin + partFunction.Ranges[i].ToString() + sStringEnd;
					}
					// With national character boundaries a and b the list is (N'a', N'b'); with no
					// values it is ().
					if(sRangeValues != string.Empty)
						sRangeValues = "(" + sRangeValues + ")";
					else
						sRangeValues = "()";

					// RangeType Left writes LEFT and any other value RIGHT. No permissions are
					// scripted for partition functions.
					sCreateSchemaLine = "CREATE PARTITION FUNCTION [" + partFunction.Name + "](" + partFunction.Parameter.DataType.ToString() + ")" + mibeDexFormat.FormatLineBreak(1) + "AS RANGE " + (partFunction.RangeType == PartitionFunctionRangeType.Left ? "LEFT" : "RIGHT") + " FOR VALUES " + sRangeValues + ";";

					//append extended property
					mibeDexScriptChunk sbPresEP = new mibeDexScriptChunk();
					if ((scriptOptions & SharedScriptOptions.OP_EXT_PROPERTY) != 0 && (partFunction.ExtendedProperties != null)) 
					{
						foreach (ExtendedProperty oExtProperty in partFunction.ExtendedProperties)
						{
							sbPresEP += oExtProperty.ScriptObject(iScriptObjOptions, batchSeparator, SqlServerCompatibility.V90);
						}
					}

					sbMain += sObjectHeader;
					sbMain.AppendChunk(sCreateSchemaLine, sBatchSep);
					if(!sbPresEP.IsBlank)
						sbMain += sbPresEP;
				}
				return sbMain;
			}
			catch(Exception oException)
			{
				// Failures are wrapped with the errScriptPartFunction key.
				SchemaDataException sde = new SchemaDataException("errScriptPartFunction", oException);
				throw sde;
			}
		}
		//PartitionScheme
		public static mibeDexScriptChunk Script(PartitionScheme partScheme, long scriptOptions, string batchSeparator, mibeDexScriptType scriptType, string newNextUsedFileGroup)
		{
			// Scripts a partition scheme. AlterObject writes only ALTER PARTITION SCHEME ... NEXT
			// USED with newNextUsedFileGroup; any other scriptType writes CREATE with the
			// partition function and file group list.
			mibeDexScriptChunk sbMain;
			string sDropSchemaLine = "", sCreateSchemaLine, sObjectHeader = "", sFileGroups;


			sbMain = new mibeDexScriptChunk();
			string sBatchSep = batchSeparator != "" ? mibeDexFormat.FormatBatchSep1LB(batchSeparator) : "";

			if (partScheme == null)
				return sbMain;
			
			try
			{
				long iScriptObjOptions = SharedScriptOptions.OP_ADD;
		
				//drop part
				if ((scriptOptions & (long)ScriptOption.CheckIfExists) != 0) 
				{
					// The guard checks sys.partition_schemes by name.
					sDropSchemaLine = "if exists (select * from sys.partition_schemes where name=N'" + mibeDexFormat.FormatForOutputScript(partScheme.Name) + "')" + mibeDexFormat.FormatLineBreak(1);
					iScriptObjOptions |= (long)ScriptOption.CheckIfExists;
				}

				//create part
				if ((scriptOptions & SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE) != 0) 
				{
					sObjectHeader = mibeDexScriptSetting.ObjectHeader(partScheme, false);

					iScriptObjOptions |= SharedScriptOptions.OP_TEXT_OBJECT_PROPERTIES_BEFORE;
				}

				if ((scriptOptions & SharedScriptOptions.OP_DROP) != 0) 
				{
					sbMain += sObjectHeader;
					sbMain += sDropSchemaLine;
					sbMain.AppendChunk("DROP PARTITION SCHEME [" + partScheme.Name + "];", sBatchSep);
				}
				
				int i;
				if ((scriptOptions & SharedScriptOptions.OP_ADD) != 0)
				{
					//header
					if (!sbMain.IsBlank)
						sbMain += mibeDexFormat.FormatLineBreak(1);

					if(scriptType == mibeDexScriptType.AlterObject)
					{
						sCreateSchemaLine = "ALTER PARTITION SCHEME [" + partScheme.Name + "]" + mibeDexFormat.FormatLineBreak(1) + "NEXT USED [" + newNextUsedFileGroup + "];";
					}
					else
					{
						sFileGroups = string.Empty;
						if(partScheme.FileGroups != null)
						{
							// With file groups FG1 and FG2 the clause is " TO ([FG1], [FG2])"; a
							// null or empty array leaves no TO clause.
							for (i=0;i<partScheme.FileGroups.Length;i++)
							{
								if(sFileGroups == string.Empty)
									sFileGroups = sFileGroups + "[" + partScheme.FileGroups[i] + "]";
								else
									sFileGroups = sFileGroups + ", [" + partScheme.FileGroups[i] + "]";
							}
							if(sFileGroups != string.Empty)
								sFileGroups = " TO (" + sFileGroups + ")";
						}
						// PartitionFunction is inserted in brackets as it stands.
						sCreateSchemaLine = "CREATE PARTITION SCHEME [" + partScheme.Name + "]" + mibeDexFormat.FormatLineBreak(1) + "AS PARTITION [" + partScheme.PartitionFunction + "]" + sFileGroups + ";";
					}

					//append extended property
					mibeDexScriptChunk sbPresEP = new mibeDexScriptChunk();
					if ((scriptOptions & SharedScriptOptions.OP_EXT_PROPERTY) != 0 && (partScheme.ExtendedProperties != null)) 
					{
						foreach (ExtendedProperty oExtProperty in partScheme.ExtendedProperties)
						{
							sbPresEP += oExtProperty.ScriptObject(iScriptObjOptions, batchSeparator, SqlServerCompatibility.V90);
						}
					}

					sbMain += sObjectHeader;
					sbMain.AppendChunk(sCreateSchemaLine, sBatchSep);
					if(!sbPresEP.IsBlank)
						sbMain += sbPresEP;
				}
				return sbMain;
			}
			catch(Exception oException)
			{
				// Failures are wrapped with the errScriptPartScheme key.
				SchemaDataException sde = new SchemaDataException("errScriptPartScheme", oException);
				throw sde;
			}
		}
	}
}
