/*
 * Maps SQL Server object-type codes and category names onto ObjectType values for object counting.
 * The constructor passes the object-counts query from SystemQuery2005 to the base and lists the
 * types this version reports. Add(string, int) then turns each raw type code and its count into a
 * call to the ObjectType-based Add overload.
 */
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// imnplementation of object container methods for sql 2005
	/// </summary>
	internal class ObjectCountsSql2005 : ObjectCountsBase
	{
		/// <summary>
		/// constructor
		/// </summary>
		public ObjectCountsSql2005() : base(SystemQuery2005.Instance.ObjectCounts)
		{
			// The 30 types listed here are exactly the 30 types the switch in Add(string, int) can
			// produce.
			objectCounts.Add(ObjectType.TABLE);
			objectCounts.Add(ObjectType.VIEW);
			objectCounts.Add(ObjectType.DEFAULT);
			objectCounts.Add(ObjectType.STORED_PROCEDURE);
			objectCounts.Add(ObjectType.RULE);
			objectCounts.Add(ObjectType.FUNCTION);
			objectCounts.Add(ObjectType.AGGREGATE);
			objectCounts.Add(ObjectType.USER_DEFINED_DATA_TYPE);
			objectCounts.Add(ObjectType.USER_DEFINED_TYPE);
			objectCounts.Add(ObjectType.SYNONYM);

			objectCounts.Add(ObjectType.SCHEMA);
			objectCounts.Add(ObjectType.CERTIFICATE);
			objectCounts.Add(ObjectType.ASYMMETRIC_KEY);
			objectCounts.Add(ObjectType.SYMMETRIC_KEY);
			objectCounts.Add(ObjectType.SERVICE_QUEUE);
			objectCounts.Add(ObjectType.MESSAGE_TYPE);
			objectCounts.Add(ObjectType.ROUTE);
			objectCounts.Add(ObjectType.SERVICE_CONTRACT);
			objectCounts.Add(ObjectType.SERVICE);
			objectCounts.Add(ObjectType.REMOTE_SERVICE_BINDING);
			objectCounts.Add(ObjectType.ASSEMBLY);
			objectCounts.Add(ObjectType.DDL_TRIGGER);
			objectCounts.Add(ObjectType.XML_SCHEMA);
			objectCounts.Add(ObjectType.PARTITION_FUNCTION);
			objectCounts.Add(ObjectType.PARTITION_SCHEME);
			objectCounts.Add(ObjectType.EXTENDED_PROPERTY);
			objectCounts.Add(ObjectType.FULLTEXT_CATALOG);

			objectCounts.Add(ObjectType.USER);
			objectCounts.Add(ObjectType.ROLE);
			objectCounts.Add(ObjectType.TABLE_COLUMN);
		}

		/// <summary>
		/// Translates one raw type code or category name with its count. Codes that match no case
		/// are dropped silently by the default branch.
		/// </summary>
		internal override void Add(string sqlObjectType, int objectCount)
		{
			// Trim is needed because sys.objects type codes are char(2), so a table arrives as "U
			// " and would not match "U". For example, ("FN ", 3) trims to "FN" and adds 3 under
			// FUNCTION.
			switch (sqlObjectType.Trim())
			{
				case "U":
					this.Add(ObjectType.TABLE, objectCount);
					break;
				case "V":
					this.Add(ObjectType.VIEW, objectCount);
					break;
				case "D":
					this.Add(ObjectType.DEFAULT, objectCount);
					break;
				// Plain procedures (P), CLR procedures (PC) and replication-filter procedures (RF)
				// are all counted as STORED_PROCEDURE.
				case "P":
				case "PC":
				case "RF":
					this.Add(ObjectType.STORED_PROCEDURE, objectCount);
					break;
				case "R":
					this.Add(ObjectType.RULE, objectCount);
					break;
				// Scalar, CLR scalar, inline, table-valued and CLR table-valued function codes are
				// all counted as FUNCTION.
				case "FN":
				case "FS":
				case "IF":
				case "TF":
				case "FT":
					this.Add(ObjectType.FUNCTION, objectCount);
					break;
				case "AF":
					this.Add(ObjectType.AGGREGATE, objectCount);
					break;
				case "SN":
					this.Add(ObjectType.SYNONYM, objectCount);					
					break;

				// From here on the keys are lowercase category names rather than two-letter codes.
				// The match is case-sensitive, so "Schema" would fall through to default.
				case "schema":
					this.Add(ObjectType.SCHEMA, objectCount);
					break;
				case "certificate":
					this.Add(ObjectType.CERTIFICATE, objectCount);
					break;
				case "symmetric_key":
					this.Add(ObjectType.SYMMETRIC_KEY, objectCount);
					break;
				case "asymmetric_key":
					this.Add(ObjectType.ASYMMETRIC_KEY, objectCount);
					break;
				case "message_type":
					this.Add(ObjectType.MESSAGE_TYPE, objectCount);
					break;
				case "contract":
					this.Add(ObjectType.SERVICE_CONTRACT, objectCount);
					break;
				case "route":
					this.Add(ObjectType.ROUTE, objectCount);
					break;
				case "service":
					this.Add(ObjectType.SERVICE, objectCount);
					break;
				case "remote_bindings":
					this.Add(ObjectType.REMOTE_SERVICE_BINDING, objectCount);
					break;
				case "queues":
					this.Add(ObjectType.SERVICE_QUEUE, objectCount);
					break;
				case "assembly":
					this.Add(ObjectType.ASSEMBLY, objectCount);
					break;
				case "ddl_trigger":
					this.Add(ObjectType.DDL_TRIGGER, objectCount);
					break;
				case "xml_schema":
					this.Add(ObjectType.XML_SCHEMA, objectCount);
					break;
				case "partition_function":
					this.Add(ObjectType.PARTITION_FUNCTION, objectCount);
					break;
				case "partition_scheme":
					this.Add(ObjectType.PARTITION_SCHEME, objectCount);
					break;
				case "ext_prop":
					this.Add(ObjectType.EXTENDED_PROPERTY, objectCount);
					break;
				case "ft_catalog":
					this.Add(ObjectType.FULLTEXT_CATALOG, objectCount);
					break;

				case "column":
					this.Add(ObjectType.TABLE_COLUMN, objectCount);
					break;
				case "uddt":
					this.Add(ObjectType.USER_DEFINED_DATA_TYPE, objectCount);
					break;
				case "udt":
					this.Add(ObjectType.USER_DEFINED_TYPE, objectCount);
					break;
				case "user":
					this.Add(ObjectType.USER, objectCount);
					break;
				case "role":
					this.Add(ObjectType.ROLE, objectCount);
					break;
				default:
					break;
			}
		}

	}
}
