/*
 * Represents a default object bound to a table column and stores that binding. The entity's name
 * holds the column name, which BoundColumn resolves against the parent table's columns, while the
 * bound default is kept as a separate Default object. Scripting is delegated to
 * mibeDexScriptObject, and the string overload takes its batch separator from the grandparent
 * database. SerializeEntity and the reader constructor share one field order, so a change to
 * either must be mirrored in the other.
 */
namespace mibeDex.ObjectSchema
{
	using System;
	using System.ComponentModel;
	using mibeDex.telneLio;

	public class DefaultBoundColumn:Entity
	{
		private Default oDefault;

        /// <summary>
        /// Constructor for default bound column
        /// </summary>
		public DefaultBoundColumn():base()
		{
			objectType = ObjectType.DefaultBoundColumn;
			oDefault   = null;
		}

        /// <summary>
        /// Constructor for default bound column where bound column and bound default
        /// are specified.
        /// </summary>
		public DefaultBoundColumn(string boundColumn, Default boundDefault)
			:base("", boundColumn, ObjectType.DefaultBoundColumn)
		{
			oDefault = boundDefault;
		}

        /// <summary>
        /// Default
        /// </summary>
		public Default BoundDefault
		{
			get
			{
				return oDefault;
			}
			set
			{
				oDefault = value;
			}
		}
		
        /// <summary>
        /// Column
        /// </summary>
		public Column BoundColumn
		{
			get
			{
				// Returns null while the entity has no parent; otherwise the parent must be a
				// Table, since it is cast without a check.
				if (parent != null)
					return ((Table)parent).Columns.GetItem(name);
				else
					return null;
			}
		}

		/// <summary>
		/// Script object
		/// </summary>
		public override string ScriptObjectForCmp(long scriptType)
		{
			return mibeDexScriptObject.ScriptForCmp(this, scriptType);
		}

		/// <summary>
		/// Script object using the given batch separator
		/// </summary>
		public override mibeDexScriptChunk ScriptObject(long scriptType, string batchSeparator, SqlServerCompatibility compatibility)
		{
			try
			{
				return mibeDexScriptObject.Script(this, scriptType, batchSeparator);
			}
			catch (SchemaDataException oEx)
			{
				throw oEx;
			}
		}

		public override string ScriptObject(long scriptType)
		{
			try
			{
				mibeDexScriptChunk oResult;
				// Falls back to GO unless the column sits on a table inside a database, in which
				// case the grandparent is cast to Database.
				string batchSep = "GO";

				if (Parent != null && Parent.Parent != null)
					batchSep = ((Database)Parent.Parent).BatchDelimiter;

				oResult = mibeDexScriptObject.Script(this, scriptType, batchSep);
				if (oResult != null)
					return oResult.Script;
				else
					return "";
			}
			catch (SchemaDataException oEx)
			{
				throw oEx;
			}
		}

		//
		// mibeDexSchemaPersistEntity overrides
		//
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter writer, byte options, mibeDexLogUtil log)
		{
			try
			{

				writer.Write(owner);
				writer.Write(name);

				// A null marker string means no default follows. An empty marker is followed by
				// the default's owner and name, and the reader constructor checks the marker
				// before reading those two strings.
				if (oDefault == null)
					writer.Write((string) null);
				else
				{
					writer.Write("");
					writer.Write(oDefault.Owner);
					writer.Write(oDefault.Name);					
				}
			}
			catch (Exception oEx)
			{
				// Any failure while writing, including a null reference, surfaces as a
				// SchemaDataException that wraps the original error.
				SchemaDataException oSaveEx = new SchemaDataException("errSerializeSaveObject", oEx);
				throw oSaveEx;
			}

		} //SerializeEntity


		[EditorBrowsable(EditorBrowsableState.Never)]
		public DefaultBoundColumn(mibeDexBinaryReader reader, byte options)
		{
			try
			{
				owner      = reader.ReadString();
				name       = reader.ReadString();
				objectType = ObjectType.DefaultBoundColumn;

				if (reader.ReadString() == null)
					oDefault = null;
				else 
					oDefault = new Default(reader.ReadString(), reader.ReadString());
			}
			catch (Exception oEx)
			{
				SchemaDataException oLoadEx = new SchemaDataException("errSerializeLoadObject", oEx);
				throw oLoadEx;
			}

		} //DefaultBoundColumn
	}
}
