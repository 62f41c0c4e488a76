using System;
using System.ComponentModel;
using System.IO;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Saving a database model to a snapshot file and loading it back. The file starts with the
	/// header that <see cref="Snapshot"/> reads, followed by every object collection.
	/// </summary>
	public partial class Database
	{
		/// <summary>
		/// The layout version written into new snapshots; the readers of each object test it
		/// through mibeDexSerializationHelper.
		/// </summary>
		internal const string SnapshotVersion = "3.0.1.5";

		/// <summary>
		/// Saves the database model to a snapshot file, texts compressed.
		/// </summary>
		public void SaveSnapshot(string fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
			{
				mibeDexBinaryWriter writer = new mibeDexBinaryWriter(stream);
				SerializeEntity(writer, (byte)mibeDexSerializeOptions.CompressData, null);
				writer.Flush();
			}
		}

		/// <summary>
		/// Loads a database model from a snapshot file.
		/// </summary>
		public static Database LoadSnapshot(string fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			{
				return new Database(new mibeDexBinaryReader(stream));
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				if (oLog != null)
				{
					oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "database " + name));
				}

				// Header, in the order Snapshot reads it.
				oWriter.Write(mibeDexGlobalConstants.mibeDexFrameworkClassID);
				oWriter.Write(DateTime.Now.ToString());
				oWriter.Write(SnapshotVersion);
				oWriter.Write(iOptions);
				oWriter.Write(sDatabaseKey);
				WriteOptional(oWriter, oConnection == null ? null : new Action(delegate { oConnection.SerializeEntity(oWriter, iOptions, oLog); }));
				oWriter.Write(owner);
				oWriter.Write(name);
				oWriter.Write(bFulltextEnabled);
				oWriter.Write(sBatchDelimiter);
				oWriter.Write(parent == null ? "" : parent.Name);
				oWriter.Write(version);
				WriteOptional(oWriter, new Action(delegate { oOption.SerializeEntity(oWriter, iOptions, oLog); }));
				WriteOptional(oWriter, parent is SQLServer ? new Action(delegate { parent.SerializeEntity(oWriter, iOptions, oLog); }) : null);

				// The collation names of all columns come first, so the columns can refer to them.
				CollationDictionary collations = new CollationDictionary();
				foreach (Table table in tables)
					foreach (Column column in table.Columns)
						collations.Add(column.Collation);
				collations.SerializeEntity(oWriter, iOptions, oLog);

				schemaFilters.SerializeEntity(oWriter, iOptions, oLog);
				tables.SerializeEntity(oWriter, iOptions, collations, oLog);
				views.SerializeEntity(oWriter, iOptions, oLog);
				storedProcedures.SerializeEntity(oWriter, iOptions, oLog);
				userDefinedFunctions.SerializeEntity(oWriter, iOptions, oLog);
				userDefinedDataTypes.SerializeEntity(oWriter, iOptions, oLog);
				userDefinedTypes.SerializeEntity(oWriter, iOptions, oLog);
				userDefinedAggregates.SerializeEntity(oWriter, iOptions, oLog);
				defaults.SerializeEntity(oWriter, iOptions, oLog);
				rules.SerializeEntity(oWriter, iOptions, oLog);
				roles.SerializeEntity(oWriter, iOptions, oLog);
				users.SerializeEntity(oWriter, iOptions, oLog);
				permissions.SerializeEntity(oWriter, iOptions, oLog);
				extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
				fileGroups.SerializeEntity(oWriter, iOptions, oLog);
				logFiles.SerializeEntity(oWriter, iOptions, oLog);
				fullTextCatalogs.SerializeEntity(oWriter, iOptions, oLog);
				schemas.SerializeEntity(oWriter, iOptions, oLog);
				certificates.SerializeEntity(oWriter, iOptions, oLog);
				asymmetricKeys.SerializeEntity(oWriter, iOptions, oLog);
				symmetricKeys.SerializeEntity(oWriter, iOptions, oLog);
				partitionFunctions.SerializeEntity(oWriter, iOptions, oLog);
				partitionSchemes.SerializeEntity(oWriter, iOptions, oLog);
				synonyms.SerializeEntity(oWriter, iOptions, oLog);
				xmlSchemas.SerializeEntity(oWriter, iOptions, oLog);
				assemblies.SerializeEntity(oWriter, iOptions, oLog);
				triggers.SerializeEntity(oWriter, iOptions, oLog);
				messageTypes.SerializeEntity(oWriter, iOptions, oLog);
				contracts.SerializeEntity(oWriter, iOptions, oLog);
				queues.SerializeEntity(oWriter, iOptions, oLog);
				routes.SerializeEntity(oWriter, iOptions, oLog);
				services.SerializeEntity(oWriter, iOptions, oLog);
				remoteBindings.SerializeEntity(oWriter, iOptions, oLog);
				priorities.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch (SchemaDataException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new SchemaDataException("errSerializeSaveDatabase", ex);
			}
		}

		/// <summary>
		/// A null string marks a missing section, an empty string one that follows.
		/// </summary>
		private static void WriteOptional(mibeDexBinaryWriter oWriter, Action writeSection)
		{
			if (writeSection == null)
			{
				oWriter.Write((string)null);
			}
			else
			{
				oWriter.Write("");
				writeSection();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Database(mibeDexBinaryReader oReader) : base()
		{
			try
			{
				InitMembers();
				bLoadedFromSnapshot = true;

				if (string.Compare(oReader.ReadString(), mibeDexGlobalConstants.mibeDexFrameworkClassID, true) != 0)
				{
					throw new InvalidDataException();
				}
				string created = oReader.ReadString();
				if (!string.IsNullOrEmpty(created))
				{
					dSnapshotCreationDate = DateTime.Parse(created);
				}
				string sVersion = oReader.ReadString().Trim();
				byte iOptions = oReader.ReadByte();
				sDatabaseKey = oReader.ReadString();
				if (oReader.ReadString() != null)
				{
					oConnection = new Connection(oReader, iOptions);
				}
				owner = oReader.ReadString();
				name = oReader.ReadString();
				bFulltextEnabled = oReader.ReadBoolean();
				sBatchDelimiter = oReader.ReadString();
				oReader.ReadString();
				version = oReader.ReadInt32();
				if (oReader.ReadString() != null)
				{
					oOption = new DBOption(oReader, iOptions, sVersion);
				}
				if (oReader.ReadString() != null)
				{
					parent = new SQLServer(oReader, iOptions, sVersion);
				}

				CollationDictionary collations = new CollationDictionary(oReader, iOptions);
				schemaFilters = new SchemaFilterCollection(oReader, iOptions, sVersion);
				tables = new TableCollection(oReader, null, iOptions, this, schemaFilters.GetFilter(ObjectType.Table), sVersion, collations);
				views = new ViewCollection(oReader, null, iOptions, this, schemaFilters.GetFilter(ObjectType.View), sVersion);
				storedProcedures = new StoredProcedureCollection(oReader, null, iOptions, this, schemaFilters.GetFilter(ObjectType.StoredProcedure), sVersion);
				userDefinedFunctions = new UserDefinedFunctionCollection(oReader, null, iOptions, this, schemaFilters.GetFilter(ObjectType.UserDefinedFunction), sVersion);
				userDefinedDataTypes = new UserDefinedDataTypeCollection(oReader, null, iOptions, this, schemaFilters.GetFilter(ObjectType.UserDefinedDataType), sVersion);
				userDefinedTypes = new UserDefinedTypeCollection(oReader, null, iOptions, this, sVersion);
				userDefinedAggregates = new UserDefinedAggregateCollection(oReader, null, iOptions, this, sVersion);
				defaults = new DefaultCollection(oReader, null, iOptions, this, schemaFilters.GetFilter(ObjectType.Default), sVersion);
				rules = new RuleCollection(oReader, null, iOptions, this, schemaFilters.GetFilter(ObjectType.Rule), sVersion);
				roles = new RoleCollection(oReader, null, iOptions, this, schemaFilters.GetFilter(ObjectType.Role), sVersion);
				users = new UserCollection(oReader, null, iOptions, this, schemaFilters.GetFilter(ObjectType.User), sVersion);
				permissions = new PermissionCollection(oReader, null, iOptions, this, sVersion);
				extendedProperties = new ExtendedPropertyCollection(oReader, null, iOptions, this, sVersion);
				fileGroups = new FileGroupCollection(oReader, null, iOptions, this, sVersion);
				logFiles = new DatabaseLogFileCollection(oReader, null, iOptions, this, sVersion);
				fullTextCatalogs = new FullTextCatalogCollection(oReader, null, iOptions, sVersion);
				schemas = new SchemaCollection(oReader, null, iOptions, this, sVersion);
				certificates = new CertificateCollection(oReader, null, iOptions, this, sVersion);
				asymmetricKeys = new AsymmetricKeyCollection(oReader, null, iOptions, this, sVersion);
				symmetricKeys = new SymmetricKeyCollection(oReader, null, iOptions, this, sVersion);
				partitionFunctions = new PartitionFunctionCollection(oReader, null, iOptions, this, sVersion);
				partitionSchemes = new PartitionSchemeCollection(oReader, null, iOptions, this, sVersion);
				synonyms = new SynonymCollection(oReader, null, iOptions, this, sVersion);
				xmlSchemas = new SqlXmlSchemaCollection(oReader, null, iOptions, this, sVersion);
				assemblies = new ManagedAssemblyCollection(oReader, null, iOptions, this, sVersion);
				triggers = new DatabaseTriggerCollection(oReader, null, iOptions, this, sVersion);
				messageTypes = new ServiceMessageTypeCollection(oReader, null, iOptions, this, sVersion);
				contracts = new ServiceContractCollection(oReader, null, iOptions, this, sVersion);
				queues = new ServiceQueueCollection(oReader, null, iOptions, this, sVersion);
				routes = new ServiceRouteCollection(oReader, null, iOptions, this, sVersion);
				services = new ServiceInstanceCollection(oReader, null, iOptions, this, sVersion);
				remoteBindings = new RemoteServiceBindingCollection(oReader, null, iOptions, this, sVersion);
				priorities = new ServicePriorityCollection(oReader, null, iOptions, this, sVersion);
			}
			catch (SchemaDataException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new SchemaDataException("errSerializeLoadDatabase", ex);
			}
		}
	}
}
