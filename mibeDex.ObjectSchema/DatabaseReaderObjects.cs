using System;
using System.Data;
using System.Data.SqlClient;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Reading the security, partitioning, CLR, XML, full-text, DDL trigger and Service Broker
	/// objects of a database (SQL Server 2005 and later).
	/// </summary>
	public partial class Database
	{
		private void ReadOtherObjects(SqlConnection conn, long schemaObjects, bool report)
		{
			Read(conn, schemaObjects, ObjectType.Certificate, report, "certificates", ReadCertificates);
			Read(conn, schemaObjects, ObjectType.AsymmetricKey, report, "asymmetric keys", ReadAsymmetricKeys);
			Read(conn, schemaObjects, ObjectType.SymmetricKey, report, "symmetric keys", ReadSymmetricKeys);
			Read(conn, schemaObjects, ObjectType.PartitionFunction, report, "partition functions", ReadPartitionFunctions);
			Read(conn, schemaObjects, ObjectType.PartitionScheme, report, "partition schemes", ReadPartitionSchemes);
			Read(conn, schemaObjects, ObjectType.XmlSchemaCollection, report, "XML schema collections", ReadXmlSchemas);
			Read(conn, schemaObjects, ObjectType.ManagedAssembly, report, "assemblies", ReadAssemblies);
			Read(conn, schemaObjects, ObjectType.UserDefinedType, report, "user-defined types", ReadUserDefinedTypes);
			Read(conn, schemaObjects, ObjectType.UserDefinedAggregate, report, "user-defined aggregates", ReadAggregates);
			Read(conn, schemaObjects, ObjectType.DatabaseTrigger, report, "database triggers", ReadDatabaseTriggers);
			Read(conn, schemaObjects, ObjectType.FullTextCatalog, report, "full-text catalogs", ReadFullTextCatalogs);
			Read(conn, schemaObjects, ObjectType.ServiceMessageType, report, "message types", ReadMessageTypes);
			Read(conn, schemaObjects, ObjectType.ServiceContract, report, "contracts", ReadContracts);
			Read(conn, schemaObjects, ObjectType.ServiceQueue, report, "queues", ReadQueues);
			Read(conn, schemaObjects, ObjectType.ServiceInstance, report, "services", ReadServices);
			Read(conn, schemaObjects, ObjectType.ServiceRoute, report, "routes", ReadRoutes);
			Read(conn, schemaObjects, ObjectType.RemoteServiceBinding, report, "remote service bindings", ReadRemoteBindings);
			if (version >= 10)
			{
				Read(conn, schemaObjects, ObjectType.ServicePriority, report, "broker priorities", ReadPriorities);
			}
		}

		private static PrivateKeyEncryptionType KeyEncryption(string description)
		{
			switch (description)
			{
				case "ENCRYPTED_BY_MASTER_KEY": return PrivateKeyEncryptionType.MasterKey;
				case "ENCRYPTED_BY_PASSWORD": return PrivateKeyEncryptionType.Password;
			}
			return PrivateKeyEncryptionType.NoKey;
		}

		#region Keys and certificates

		private void ReadCertificates(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT c.name, p.name AS owner_name, c.pvt_key_encryption_type_desc, c.is_active_for_begin_dialog, \n" +
				"c.issuer_name, c.subject, c.start_date, c.expiry_date FROM sys.certificates c \n" +
				"LEFT JOIN sys.database_principals p ON p.principal_id = c.principal_id WHERE c.name NOT LIKE N'##%' ORDER BY c.name");
			foreach (DataRow r in t.Rows)
			{
				Certificate certificate = new Certificate(Str(r, "owner_name"), Str(r, "name"));
				certificate.Parent = this;
				certificate.PrivateKeyEncryption = KeyEncryption(Str(r, "pvt_key_encryption_type_desc"));
				certificate.IsActiveForServiceBroker = Bool(r, "is_active_for_begin_dialog");
				certificate.IssuerName = Str(r, "issuer_name");
				certificate.Subject = Str(r, "subject");
				if (r["start_date"] != DBNull.Value)
				{
					certificate.StartDate = (DateTime)r["start_date"];
				}
				if (r["expiry_date"] != DBNull.Value)
				{
					certificate.ExpirationDate = (DateTime)r["expiry_date"];
				}
				certificates.Add(certificate);
			}
		}

		private void ReadAsymmetricKeys(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT k.name, p.name AS owner_name, k.pvt_key_encryption_type_desc, k.key_length FROM sys.asymmetric_keys k \n" +
				"LEFT JOIN sys.database_principals p ON p.principal_id = k.principal_id WHERE k.name NOT LIKE N'##%' ORDER BY k.name");
			foreach (DataRow r in t.Rows)
			{
				AsymmetricKey key = new AsymmetricKey(Str(r, "owner_name"), Str(r, "name"));
				key.Parent = this;
				key.PrivateKeyEncryption = KeyEncryption(Str(r, "pvt_key_encryption_type_desc"));
				int length = Int(r, "key_length");
				key.KeyEncryptionAlgorithm = length <= 512 ? AsymmetricKeyEncryptionAlgorithm.RSA512
					: length <= 1024 ? AsymmetricKeyEncryptionAlgorithm.RSA1024 : AsymmetricKeyEncryptionAlgorithm.RSA2048;
				asymmetricKeys.Add(key);
			}
		}

		private void ReadSymmetricKeys(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT k.name, p.name AS owner_name, k.algorithm_desc, k.key_length, k.key_guid FROM sys.symmetric_keys k \n" +
				"LEFT JOIN sys.database_principals p ON p.principal_id = k.principal_id WHERE k.name NOT LIKE N'##%' ORDER BY k.name");
			foreach (DataRow r in t.Rows)
			{
				SymmetricKey key = new SymmetricKey(Str(r, "owner_name"), Str(r, "name"));
				key.Parent = this;
				switch (Str(r, "algorithm_desc"))
				{
					case "RC4": case "RC4_128": key.KeyEncryptionAlgorithm = SymmetricKeyEncryptionAlgorithm.RC4; break;
					case "DES": key.KeyEncryptionAlgorithm = SymmetricKeyEncryptionAlgorithm.DES; break;
					case "TRIPLE_DES": case "TRIPLE_DES_3KEY": key.KeyEncryptionAlgorithm = SymmetricKeyEncryptionAlgorithm.TripleDES; break;
					case "DESX": key.KeyEncryptionAlgorithm = SymmetricKeyEncryptionAlgorithm.DESX; break;
					case "AES_128": key.KeyEncryptionAlgorithm = SymmetricKeyEncryptionAlgorithm.AES128; break;
					case "AES_192": key.KeyEncryptionAlgorithm = SymmetricKeyEncryptionAlgorithm.AES192; break;
					case "AES_256": key.KeyEncryptionAlgorithm = SymmetricKeyEncryptionAlgorithm.AES256; break;
					default: key.KeyEncryptionAlgorithm = SymmetricKeyEncryptionAlgorithm.RC2; break;
				}
				key.KeyLength = Int(r, "key_length");
				if (r["key_guid"] != DBNull.Value)
				{
					key.KeyGuid = (Guid)r["key_guid"];
				}
				symmetricKeys.Add(key);
			}
		}

		#endregion

		#region Partitioning

		private void ReadPartitionFunctions(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT f.function_id, f.name, f.fanout, f.boundary_value_on_right, ty.name AS type_name, ty.name AS base_name, \n" +
				"pp.max_length, pp.precision, pp.scale, pp.collation_name, CAST(0 AS bit) AS is_user_defined, CAST(0 AS bit) AS is_assembly_type \n" +
				"FROM sys.partition_functions f INNER JOIN sys.partition_parameters pp ON pp.function_id = f.function_id AND pp.parameter_id = 1 \n" +
				"INNER JOIN sys.types ty ON ty.user_type_id = pp.user_type_id ORDER BY f.name");
			DataTable values = Query(conn,
				"SELECT function_id, boundary_id, value FROM sys.partition_range_values WHERE parameter_id = 1 ORDER BY function_id, boundary_id");
			foreach (DataRow r in t.Rows)
			{
				PartitionFunction function = new PartitionFunction(Str(r, "name"));
				function.Parent = this;
				function.RangeType = Bool(r, "boundary_value_on_right") ? PartitionFunctionRangeType.Right : PartitionFunctionRangeType.Left;
				SqlDataType type = ReadDataType(r, "type_name", "base_name");
				function.Parameter.DataType.Name = type.Name;
				function.Parameter.DataType.NativeType = type.NativeType;
				function.Parameter.DataType.Length = type.Length;
				function.Parameter.DataType.NumericPrecision = type.NumericPrecision;
				function.Parameter.DataType.NumericScale = type.NumericScale;
				function.Parameter.Collation = Str(r, "collation_name");
				DataRow[] bounds = values.Select("function_id = " + Int(r, "function_id"));
				object[] ranges = new object[bounds.Length];
				for (int i = 0; i < bounds.Length; i++)
					ranges[i] = bounds[i]["value"];
				function.Ranges = ranges;
				function.NumberPartions = ranges.Length;
				partitionFunctions.Add(function);
			}
		}

		private void ReadPartitionSchemes(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT s.name, f.name AS function_name, \n" +
				"(SELECT TOP 1 ds.name FROM sys.destination_data_spaces d INNER JOIN sys.data_spaces ds ON ds.data_space_id = d.data_space_id \n" +
				" WHERE d.partition_scheme_id = s.data_space_id AND d.destination_id > f.fanout) AS next_used \n" +
				"FROM sys.partition_schemes s INNER JOIN sys.partition_functions f ON f.function_id = s.function_id ORDER BY s.name");
			foreach (DataRow r in t.Rows)
			{
				PartitionScheme scheme = new PartitionScheme(Str(r, "name"));
				scheme.Parent = this;
				scheme.PartitionFunction = Str(r, "function_name");
				scheme.NextUsedFileGroup = Str(r, "next_used");
				partitionSchemes.Add(scheme);
			}
		}

		#endregion

		#region XML, CLR and DDL triggers

		private void ReadXmlSchemas(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT s.name AS schema_name, x.name, CAST(XML_SCHEMA_NAMESPACE(s.name, x.name) AS nvarchar(max)) AS definition \n" +
				"FROM sys.xml_schema_collections x INNER JOIN sys.schemas s ON s.schema_id = x.schema_id \n" +
				"WHERE s.name <> N'sys' ORDER BY s.name, x.name");
			foreach (DataRow r in t.Rows)
			{
				SqlXmlSchema schema = new SqlXmlSchema(Str(r, "schema_name"), Str(r, "name"));
				schema.Parent = this;
				schema.Text = Str(r, "definition");
				xmlSchemas.Add(schema);
			}
		}

		private void ReadAssemblies(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT a.assembly_id, a.name, p.name AS owner_name, a.permission_set, a.is_visible FROM sys.assemblies a \n" +
				"LEFT JOIN sys.database_principals p ON p.principal_id = a.principal_id WHERE a.is_user_defined = 1 ORDER BY a.name");
			DataTable files = Query(conn, "SELECT assembly_id, name, content FROM sys.assembly_files ORDER BY assembly_id, file_id");
			foreach (DataRow r in t.Rows)
			{
				ManagedAssembly assembly = new ManagedAssembly(Str(r, "owner_name"), Str(r, "name"));
				assembly.Parent = this;
				assembly.IsVisible = Bool(r, "is_visible");
				int permissionSet = Int(r, "permission_set");
				assembly.AssemblyPermissionType = permissionSet == 2 ? ManagedAssemblyPermissionType.ExternalAccess
					: permissionSet == 3 ? ManagedAssemblyPermissionType.Unsafe : ManagedAssemblyPermissionType.Safe;
				foreach (DataRow f in files.Select("assembly_id = " + Int(r, "assembly_id")))
				{
					ManagedAssemblyFile file = new ManagedAssemblyFile(assembly, Str(f, "name"));
					file.FileBytes = f["content"] == DBNull.Value ? new byte[0] : (byte[])f["content"];
					assembly.AssemblyFiles.Add(file);
				}
				assemblies.Add(assembly);
			}
		}

		private void ReadUserDefinedTypes(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT s.name AS schema_name, t.name, a.name AS assembly_name, ap.name AS assembly_owner, t.assembly_class \n" +
				"FROM sys.assembly_types t INNER JOIN sys.schemas s ON s.schema_id = t.schema_id \n" +
				"INNER JOIN sys.assemblies a ON a.assembly_id = t.assembly_id \n" +
				"LEFT JOIN sys.database_principals ap ON ap.principal_id = a.principal_id WHERE a.is_user_defined = 1 ORDER BY s.name, t.name");
			foreach (DataRow r in t.Rows)
			{
				UserDefinedType type = new UserDefinedType(Str(r, "schema_name"), Str(r, "name"));
				type.Parent = this;
				type.AssemblyName = Str(r, "assembly_name");
				type.AssemblyOwner = Str(r, "assembly_owner");
				type.ClassName = Str(r, "assembly_class");
				userDefinedTypes.Add(type);
			}
		}

		private void ReadAggregates(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT o.object_id, s.name AS schema_name, o.name, a.name AS assembly_name, ap.name AS assembly_owner, m.assembly_class \n" +
				"FROM sys.objects o INNER JOIN sys.schemas s ON s.schema_id = o.schema_id \n" +
				"INNER JOIN sys.assembly_modules m ON m.object_id = o.object_id INNER JOIN sys.assemblies a ON a.assembly_id = m.assembly_id \n" +
				"LEFT JOIN sys.database_principals ap ON ap.principal_id = a.principal_id WHERE o.type = 'AF' ORDER BY s.name, o.name");
			DataTable parameters = Query(conn,
				"SELECT p.object_id, p.parameter_id, p.name, ty.name AS type_name, ty.name AS base_name, p.max_length, p.precision, p.scale, \n" +
				"CAST(0 AS bit) AS is_user_defined, CAST(0 AS bit) AS is_assembly_type \n" +
				"FROM sys.parameters p INNER JOIN sys.objects o ON o.object_id = p.object_id \n" +
				"INNER JOIN sys.types ty ON ty.user_type_id = p.user_type_id WHERE o.type = 'AF' ORDER BY p.object_id, p.parameter_id");
			foreach (DataRow r in t.Rows)
			{
				UserDefinedAggregate aggregate = new UserDefinedAggregate(Str(r, "schema_name"), Str(r, "name"));
				aggregate.Parent = this;
				aggregate.AssemblyName = Str(r, "assembly_name");
				aggregate.AssemblyOwner = Str(r, "assembly_owner");
				aggregate.ClassName = Str(r, "assembly_class");
				foreach (DataRow p in parameters.Select("object_id = " + Int(r, "object_id")))
				{
					if (Int(p, "parameter_id") == 0)
					{
						aggregate.ReturnType = ReadDataType(p, "type_name", "base_name");
					}
					else
					{
						SqlEntityParameter parameter = new SqlEntityParameter(Str(p, "name"));
						SqlDataType type = ReadDataType(p, "type_name", "base_name");
						parameter.DataType.Name = type.Name;
						parameter.DataType.NativeType = type.NativeType;
						parameter.DataType.Length = type.Length;
						parameter.DataType.NumericPrecision = type.NumericPrecision;
						parameter.DataType.NumericScale = type.NumericScale;
						aggregate.Parameters.Add(parameter);
					}
				}
				userDefinedAggregates.Add(aggregate);
			}
		}

		private void ReadDatabaseTriggers(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT tr.name, tr.is_disabled, tr.is_not_for_replication, m.definition, m.uses_ansi_nulls, m.uses_quoted_identifier, \n" +
				"CAST(CASE WHEN m.definition IS NULL THEN 1 ELSE 0 END AS bit) AS is_encrypted \n" +
				"FROM sys.triggers tr LEFT JOIN sys.sql_modules m ON m.object_id = tr.object_id \n" +
				"WHERE tr.parent_class = 0 AND tr.is_ms_shipped = 0 ORDER BY tr.name");
			foreach (DataRow r in t.Rows)
			{
				DatabaseTrigger trigger = new DatabaseTrigger(Str(r, "name"));
				trigger.Parent = this;
				trigger.Text = Str(r, "definition");
				trigger.IsEnabled = !Bool(r, "is_disabled");
				trigger.IsNotForReplication = Bool(r, "is_not_for_replication");
				trigger.AnsiNullsOn = Bool(r, "uses_ansi_nulls");
				trigger.QuotedIdentifierOn = Bool(r, "uses_quoted_identifier");
				trigger.IsEncrypted = Bool(r, "is_encrypted");
				triggers.Add(trigger);
			}
		}

		private void ReadFullTextCatalogs(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT c.name, c.path, c.is_default, c.is_accent_sensitivity_on, fg.name AS file_group FROM sys.fulltext_catalogs c \n" +
				"LEFT JOIN sys.filegroups fg ON fg.data_space_id = c.data_space_id ORDER BY c.name");
			foreach (DataRow r in t.Rows)
			{
				FullTextCatalog catalog = new FullTextCatalog(Str(r, "name"));
				catalog.Parent = this;
				catalog.FullTextCatalogPath = Str(r, "path");
				catalog.IsDefault = Bool(r, "is_default");
				catalog.IsAccentSensitive = Bool(r, "is_accent_sensitivity_on");
				catalog.FileGroup = Str(r, "file_group");
				fullTextCatalogs.Add(catalog);
			}
		}

		#endregion

		#region Service Broker

		private void ReadMessageTypes(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT m.message_type_id, m.name, p.name AS owner_name, m.validation, x.name AS xml_collection, xs.name AS xml_collection_schema \n" +
				"FROM sys.service_message_types m LEFT JOIN sys.database_principals p ON p.principal_id = m.principal_id \n" +
				"LEFT JOIN sys.xml_schema_collections x ON x.xml_collection_id = m.xml_collection_id \n" +
				"LEFT JOIN sys.schemas xs ON xs.schema_id = x.schema_id \n" +
				"WHERE m.name NOT LIKE N'http://schemas.microsoft.com/SQL/%' AND m.name <> N'DEFAULT' ORDER BY m.name");
			foreach (DataRow r in t.Rows)
			{
				ServiceMessageType messageType = new ServiceMessageType(Str(r, "owner_name"), Str(r, "name"));
				messageType.Parent = this;
				messageType.ID = Int(r, "message_type_id");
				switch (Str(r, "validation").Trim())
				{
					case "E": messageType.MessageTypeValidation = ServiceMessageTypeValidation.Empty; break;
					case "X": messageType.MessageTypeValidation = Str(r, "xml_collection") == "" ? ServiceMessageTypeValidation.Xml : ServiceMessageTypeValidation.XmlWithSchema; break;
					default: messageType.MessageTypeValidation = ServiceMessageTypeValidation.None; break;
				}
				messageType.ValidationXmlSchemaName = Str(r, "xml_collection");
				messageType.ValidationXmlSchemaOwner = Str(r, "xml_collection_schema");
				messageTypes.Add(messageType);
			}
		}

		private void ReadContracts(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT c.service_contract_id, c.name, p.name AS owner_name FROM sys.service_contracts c \n" +
				"LEFT JOIN sys.database_principals p ON p.principal_id = c.principal_id WHERE c.name NOT LIKE N'http://schemas.microsoft.com/SQL/%' AND c.name <> N'DEFAULT' ORDER BY c.name");
			DataTable usages = Query(conn,
				"SELECT u.service_contract_id, m.name, u.is_sent_by_initiator, u.is_sent_by_target FROM sys.service_contract_message_usages u \n" +
				"INNER JOIN sys.service_message_types m ON m.message_type_id = u.message_type_id");
			foreach (DataRow r in t.Rows)
			{
				ServiceContract contract = new ServiceContract(Str(r, "owner_name"), Str(r, "name"));
				contract.Parent = this;
				contract.ID = Int(r, "service_contract_id");
				foreach (DataRow u in usages.Select("service_contract_id = " + contract.ID))
				{
					ServiceMessageType messageType = messageTypes.GetItem(Str(u, "name"));
					if (messageType == null)
					{
						messageType = new ServiceMessageType("", Str(u, "name"));
					}
					ContractMappingType mapping = Bool(u, "is_sent_by_initiator") && Bool(u, "is_sent_by_target") ? ContractMappingType.Any
						: Bool(u, "is_sent_by_initiator") ? ContractMappingType.Initiator : ContractMappingType.Target;
					contract.ContractMessageMappings.Add(new ServiceContractMapping(messageType, mapping));
				}
				contracts.Add(contract);
			}
		}

		private void ReadQueues(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT s.name AS schema_name, q.name, q.is_receive_enabled, q.is_enqueue_enabled, q.is_activation_enabled, \n" +
				"q.is_retention_enabled, q.activation_procedure, q.max_readers, q.execute_as_principal_id, \n" +
				"PARSENAME(q.activation_procedure, 1) AS proc_name, PARSENAME(q.activation_procedure, 2) AS proc_schema, \n" +
				"PARSENAME(q.activation_procedure, 3) AS proc_database, ep.name AS execute_as, fg.name AS file_group \n" +
				"FROM sys.service_queues q INNER JOIN sys.schemas s ON s.schema_id = q.schema_id \n" +
				"LEFT JOIN sys.database_principals ep ON ep.principal_id = q.execute_as_principal_id \n" +
				"LEFT JOIN sys.internal_tables it ON it.parent_object_id = q.object_id AND it.internal_type = 201 \n" +
				"LEFT JOIN sys.indexes i ON i.object_id = it.object_id AND i.index_id = 1 \n" +
				"LEFT JOIN sys.data_spaces fg ON fg.data_space_id = i.data_space_id \n" +
				"WHERE q.is_ms_shipped = 0 ORDER BY s.name, q.name");
			foreach (DataRow r in t.Rows)
			{
				ServiceQueue queue = new ServiceQueue(Str(r, "schema_name"), Str(r, "name"));
				queue.Parent = this;
				queue.IsReceiveEnabled = Bool(r, "is_receive_enabled");
				queue.IsEnqueueEnabled = Bool(r, "is_enqueue_enabled");
				queue.IsActivationEnabled = Bool(r, "is_activation_enabled");
				queue.IsRetentionEnabled = Bool(r, "is_retention_enabled");
				queue.ActivationProcedureName = Str(r, "proc_name");
				queue.ActivationProcedureSchema = Str(r, "proc_schema");
				queue.ActivationProcedureDatabase = Str(r, "proc_database");
				queue.MaxQueueReaders = Int(r, "max_readers");
				// -2 is EXECUTE AS OWNER; other principals are named.
				if (Int(r, "execute_as_principal_id") == -2)
				{
					queue.ActivationProcedureContext = ProcedureExecutionContext.Owner;
				}
				else if (Str(r, "execute_as") != "")
				{
					queue.ActivationProcedureContext = ProcedureExecutionContext.UserName;
					queue.ActivationProcedurePrincipal = Str(r, "execute_as");
				}
				queue.FileGroup = Str(r, "file_group");
				queues.Add(queue);
			}
		}

		private void ReadServices(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT sv.service_id, sv.name, p.name AS owner_name, qs.name AS queue_schema, q.name AS queue_name \n" +
				"FROM sys.services sv LEFT JOIN sys.database_principals p ON p.principal_id = sv.principal_id \n" +
				"INNER JOIN sys.service_queues q ON q.object_id = sv.service_queue_id INNER JOIN sys.schemas qs ON qs.schema_id = q.schema_id \n" +
				"WHERE sv.name NOT LIKE N'http://schemas.microsoft.com/SQL/%' ORDER BY sv.name");
			DataTable usages = Query(conn,
				"SELECT u.service_id, c.name FROM sys.service_contract_usages u \n" +
				"INNER JOIN sys.service_contracts c ON c.service_contract_id = u.service_contract_id");
			foreach (DataRow r in t.Rows)
			{
				ServiceInstance service = new ServiceInstance(Str(r, "owner_name"), Str(r, "name"));
				service.Parent = this;
				service.ID = Int(r, "service_id");
				ServiceQueue queue = queues.GetItem(Str(r, "queue_schema"), Str(r, "queue_name"));
				service.Queue = queue != null ? queue : new ServiceQueue(Str(r, "queue_schema"), Str(r, "queue_name"));
				foreach (DataRow u in usages.Select("service_id = " + service.ID))
				{
					ServiceContract contract = contracts.GetItem(Str(u, "name"));
					service.Contracts.Add(contract != null ? contract : new ServiceContract("", Str(u, "name")));
				}
				services.Add(service);
			}
		}

		private void ReadRoutes(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT r.route_id, r.name, p.name AS owner_name, r.remote_service_name, r.broker_instance, r.lifetime, r.address, r.mirror_address \n" +
				"FROM sys.routes r LEFT JOIN sys.database_principals p ON p.principal_id = r.principal_id \n" +
				"WHERE r.name <> N'AutoCreatedLocal' ORDER BY r.name");
			foreach (DataRow r in t.Rows)
			{
				ServiceRoute route = new ServiceRoute(Str(r, "owner_name"), Str(r, "name"));
				route.Parent = this;
				route.ID = Int(r, "route_id");
				route.RemoteServiceName = Str(r, "remote_service_name");
				route.RemoteBrokerInstanceID = Str(r, "broker_instance");
				if (r["lifetime"] != DBNull.Value)
				{
					route.ExpirationDate = (DateTime)r["lifetime"];
				}
				route.Address = Str(r, "address");
				route.MirrorAddress = Str(r, "mirror_address");
				routes.Add(route);
			}
		}

		private void ReadRemoteBindings(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT b.name, p.name AS owner_name, b.remote_service_name, u.name AS user_name, b.is_anonymous_on \n" +
				"FROM sys.remote_service_bindings b LEFT JOIN sys.database_principals p ON p.principal_id = b.principal_id \n" +
				"LEFT JOIN sys.database_principals u ON u.principal_id = b.remote_principal_id ORDER BY b.name");
			foreach (DataRow r in t.Rows)
			{
				RemoteServiceBinding binding = new RemoteServiceBinding(Str(r, "owner_name"), Str(r, "name"));
				binding.Parent = this;
				binding.RemoteService = Str(r, "remote_service_name");
				binding.User = Str(r, "user_name");
				binding.IsAnonymous = Bool(r, "is_anonymous_on");
				remoteBindings.Add(binding);
			}
		}

		private void ReadPriorities(SqlConnection conn)
		{
			DataTable t = Query(conn,
				"SELECT bp.name, c.name AS contract_name, s.name AS local_service, bp.remote_service_name, bp.priority \n" +
				"FROM sys.conversation_priorities bp LEFT JOIN sys.service_contracts c ON c.service_contract_id = bp.service_contract_id \n" +
				"LEFT JOIN sys.services s ON s.service_id = bp.local_service_id ORDER BY bp.name");
			foreach (DataRow r in t.Rows)
			{
				ServicePriority priority = new ServicePriority(Str(r, "name"));
				priority.Parent = this;
				priority.ContractName = Str(r, "contract_name");
				priority.LocalServiceName = Str(r, "local_service");
				priority.RemoteServiceName = Str(r, "remote_service_name");
				priority.Priority = (byte)Int(r, "priority");
				priorities.Add(priority);
			}
		}

		#endregion
	}
}
