using System;
using System.Collections;
using mibeDex;
using mibeDex.telneLio;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Represents an default constraint within an SQL Server
	/// </summary>
	public class DefaultConstraint : Entity, IExtendedProperty
	{
		private string sObjText;
		private string sConstColumn;
		private bool bDependOnNonTbl;
		private int iDependencyRank;
		private ExtendedPropertyCollection extendedProperties;

		/// <summary>
		/// Initializes an instance of the DefaultConstraint class
		/// </summary>
		public DefaultConstraint ( ) : base()
		{
			objectType = ObjectType.CONSTRAINT;
			sObjText = "";
			sConstColumn = "";
			bDependOnNonTbl = false;
			// A constraint keeps this default rank until it is assigned or read from a snapshot
			// that stores one.
			iDependencyRank = DependencyRankDefault.defaultRank;
			extendedProperties = new ExtendedPropertyCollection();
		}

		/// <summary>
		/// Initializes an instance of the DefaultConstraint class
		/// </summary>
		public DefaultConstraint ( string name ) : base("", name, ObjectType.CONSTRAINT)
		{
			sObjText = "";
			sConstColumn = "";
			bDependOnNonTbl = false;
			iDependencyRank = DependencyRankDefault.defaultRank;
			extendedProperties = new ExtendedPropertyCollection();
		}

		/// <summary>
		/// Gets the T-SQL DEFAULT CONSTRAINT text
		/// </summary>
		public string Text
		{
			get 
			{
				return(sObjText);
			}
			set
			{
				sObjText = value;
			}
		}

		/// <summary>
		/// Gets or sets the table column used for this constraint
		/// </summary>
		public string ConstraintColumn
		{
			get 
			{
				return(sConstColumn);
			}
			set
			{
				sConstColumn = value;
			}
		}

		/// <summary>
		/// Gets or sets if the content of this non table object depends no 
		/// content from outside the SQL Database (e.g. linked servers)
		/// Default is false.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool DependOnOtherObject
		{
			get 
			{
				return bDependOnNonTbl;
			}
			set
			{
				bDependOnNonTbl = value;
			}
		}

		/// <summary>
		/// Sets the comparer for the object collection
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IComparer DefComparer 
		{
			set 
			{
				comparer = value;
			}
		}

		/// <summary>
		/// Gets or sets the dependency rank: lower values mean, that the objects are created first
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int DependencyRank 
		{
			get 
			{
				return(iDependencyRank);
			}
			set
			{
				iDependencyRank = value;
			}
		}

		/// <summary>
		/// Scripts the current object to T-SQL using the given scripting type
		/// </summary>
		/// <param name="scriptType">A long that defines the scripting grade of detail.</param>
		/// <param name="batchSeparator">The SQL server batch delimiter (e.g. GO)</param>
		/// <param name="compatibility">SQL Server comaptibility level 7.0, 8.0, 9.0 or 10.0</param>
		/// <returns>A xScriptChunk object.</returns>
		public override mibeDexScriptChunk ScriptObject(long scriptType, string batchSeparator, telneLio.SqlServerCompatibility compatibility)
		{
			return mibeDexScriptObject.Script(this, scriptType, batchSeparator, true, compatibility, true);
		}

		/// <summary>
		/// Scripts the default constraint to the T-SQL using the given scripting type
		/// </summary>
		/// <param name="scriptType">A long that defines the scripting grade of detail</param>
		public override string ScriptObject(long scriptType)
		{
			string strBatchSeparator = "GO";
			// The separator comes from the grandparent, which is cast to Database. If either
			// parent is missing, "GO" is used.
			if ( Parent != null && Parent.Parent != null )
				strBatchSeparator = ((Database)(this.Parent.Parent)).BatchDelimiter;
			mibeDexScriptChunk chunk = mibeDexScriptObject.Script(this, scriptType, strBatchSeparator, true);
			// A null chunk yields an empty string, never null.
			if ( chunk != null )
				return chunk.Script;
			else
				return "";
		}
		/// <summary>
		/// Serializes the default constraint in binary format
		/// </summary>
		/// <param name="oWriter">The binary writter to serialize with</param>
		/// <param name="iOptions">The seriliazingation grade</param>
		/// <param name="oLog">An optional logger instance</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			SchemaDataException excSchema;
			try
			{
				if (oLog != null)
					oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseProperty", "default constraint " + this.FullName));
				// The order must match the reading constructor: owner, name, text, column, rank,
				// then extended properties. DependOnOtherObject and the comparer are not written,
				// so a reloaded constraint has false and no comparer.
				oWriter.Write(owner);
				oWriter.Write(name);
				oWriter.Write(sObjText);
				oWriter.Write(sConstColumn);
				// added with an extension for dependency graph generation
				oWriter.Write(iDependencyRank);
				extendedProperties.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch (Exception exc)
			{
				// Any exception here, including a SchemaDataException, is wrapped under
				// errSerializeSaveObject.
				excSchema = new SchemaDataException("errSerializeSaveObject", exc);
				throw excSchema;
			}
		}
		/// <summary>
		/// Reads the default constraint from the underlying binary reader
		/// </summary>
		/// <param name="oReader">The binary reader</param>
		/// <param name="iOptions">The serialziation option</param>
		/// <param name="oParent">The parent table</param>
		/// <param name="sVersion">The database version for the current database operation</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DefaultConstraint(mibeDexBinaryReader oReader, byte iOptions, Table oParent, string sVersion)
		{
			SchemaDataException excSchema;
			try
			{
				owner = oReader.ReadString();
				name = oReader.ReadString();
				objectType = ObjectType.CONSTRAINT;
				parent = oParent;
				// oParent must not be null, because the version is copied from it.
				version = oParent.SqlServerVersion;
				sObjText = oReader.ReadString();
				sConstColumn = oReader.ReadString();
				// added with an extension for dependency graph generation
				iDependencyRank = DependencyRankDefault.defaultRank;
				if ( mibeDexSerializationHelper.ContainsDepRankCheckDefault(sVersion) == true )
					iDependencyRank = oReader.ReadInt32();
				// The extended properties come last in the stream. They are read with no comparer
				// and with this constraint as their owner entity.
				extendedProperties = new ExtendedPropertyCollection(oReader, null, iOptions, this, sVersion);
			}
			catch ( Exception exc )
			{
				excSchema = new SchemaDataException("errSerializeLoadObject", exc);
				throw excSchema;
			}
		}
		/// <summary>
		/// Returns the ExtendedPropertyCollection for this entity.
		/// </summary>
		public ExtendedPropertyCollection ExtendedProperties
		{
			get 
			{
				return this.extendedProperties;
			}
		}
	}
}
