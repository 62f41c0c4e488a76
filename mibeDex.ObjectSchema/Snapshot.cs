/*
 * Reads the header of a snapshot file and exposes its database name, server name, server version
 * and creation date. Open checks the file name, opens the file read-only, has ReadAttributes pull
 * fields in a fixed order through mibeDexBinaryReader, then releases the stream but keeps the
 * fields. Every public property calls Open first. Open closes the reader when it finishes, so each
 * property read opens and parses the file again. Setting FileName or disposing clears the fields.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using C1.C1Zip;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	public sealed class Snapshot : IDisposable
	{
		private string sFileName;
		private FileStream oFileStream;
		private mibeDexBinaryReader oReader;
		private bool disposed;

		private string sSDKClassID;
		private string sDateCreated;
		private string sDatabaseGuid;
		private string sDatabaseName;
		private string sSqlServerName;
		private string sSqlServerVersion;

		public Snapshot()
		{
			sFileName = string.Empty;

			oFileStream = null;
			oReader = null;
			disposed = false;

			ResetAttributes();
		}

		public Snapshot(string fileName)
			: this()
		{
			sFileName = fileName;
		}

		/// <summary>
		/// Sets every header field to empty, which CreationDate turns into DateTime.MinValue.
		/// </summary>
		private void ResetAttributes()
		{
			sSDKClassID = string.Empty;
			sDateCreated = string.Empty;
			sDatabaseGuid = string.Empty;
			sDatabaseName = string.Empty;
			sSqlServerName = string.Empty;
			sSqlServerVersion = string.Empty;
		}

		/// <summary>
		/// Reads fields in the exact order they are stored, and each read advances the stream, so
		/// reordering or dropping a read shifts every later value. The connection and option
		/// sections are built from the reader and then discarded; only the server section's Name is
		/// kept.
		/// </summary>
		private void ReadAttributes()
		{
			if (oReader == null)
				return;

			sSDKClassID = oReader.ReadString();
			sDateCreated = oReader.ReadString();

			SQLServer oSqlServer = null;

			int iSrvVersion;
			byte ver;
			string sServer = oReader.ReadString().Trim();

			// This byte is passed, with the reader, to each section constructor below.
			ver = oReader.ReadByte();
			sDatabaseGuid = oReader.ReadString();

			if (oReader.ReadString() != null)
			{
				Connection oConnection = null;
				oConnection = new Connection(oReader, ver);
				oConnection = null;
			}
			string database = oReader.ReadString();
			sDatabaseName = oReader.ReadString();
			bool hasDatabase = oReader.ReadBoolean();
			string sClassID = oReader.ReadString();
			string sName = oReader.ReadString();

			iSrvVersion = oReader.ReadInt32();
			// Only 8 maps to 2000; any other value, for example 9, is reported as 2005.
			if (iSrvVersion == 8)
				sSqlServerVersion = "Sql Server 2000";
			else
				sSqlServerVersion = "Sql Server 2005";

			if (oReader.ReadString() != null)
			{
				DBOption oDatabaseOption = null;
				oDatabaseOption = new DBOption(oReader, ver, sServer);
				oDatabaseOption = null;
			}

			if (oReader.ReadString() != null)
			{
				oSqlServer = new SQLServer(oReader, ver, sServer);
				sSqlServerName = oSqlServer.Name;
			}

			oSqlServer = null;
		}

		/// <summary>
		/// With resetAttributes false, the parsed values survive after the file is released.
		/// </summary>
		private void Close(bool resetAttributes)
		{
			if (oReader != null)
				oReader.Close();

			if (oFileStream != null)
				oFileStream.Close();

			oReader = null;
			oFileStream = null;

			if (resetAttributes)
				ResetAttributes();

		}

		public string FileName
		{
			get { return this.sFileName; }
			set
			{
				Close(true);
				this.sFileName = value;
			}
		}

		/// <summary>
		/// Returns at once if a reader is already open. A null name throws ArgumentNullException
		/// and an empty one throws ArgumentException. A path that FileInfo rejects, or a missing
		/// file, throws FileNotFoundException.
		/// </summary>
		public void Open()
		{
			FileInfo file = null;

			if (oReader != null)
				return;
			if (sFileName == null)
				throw new ArgumentNullException("Snapshot file name", mibeDexSchemaEventMessages.GetMessage("SnpFilenameNull"));
			else if (sFileName == string.Empty)
				throw new ArgumentException("Snapshot file name", mibeDexSchemaEventMessages.GetMessage("SnpFilenameInvalid"));

			try
			{
				file = new System.IO.FileInfo(sFileName);
			}
			catch (Exception) { }
			
			if (file == null || !file.Exists)
				throw new System.IO.FileNotFoundException(mibeDexSchemaEventMessages.GetMessage("SnpFilenameNotFound"));

			try
			{
				oFileStream = new FileStream(sFileName, FileMode.Open, FileAccess.Read);
				oReader = new mibeDexBinaryReader(oFileStream);
				ReadAttributes();
				Close(false);
			}
			catch (Exception)
			{
				// Read failures are not rethrown: the handles are released, and the fields keep
				// whatever was read before the failure.
				if (oReader != null)
					oReader.Close();
				if (oFileStream != null)
					oFileStream.Close();
				oReader = null;
				oFileStream = null;
			}
		}

		public bool IsValid
		{
			get
			{
				Open();
				// The comparison ignores case.
				return (String.Compare(sSDKClassID, mibeDexGlobalConstants.mibeDexFrameworkClassID, true) == 0);
			}
		}

		public string DatabaseName
		{
			get { Open(); return sDatabaseName; }
		}

		public string SqlServerVersion
		{
			get { Open(); return sSqlServerVersion; }
		}

		public DateTime CreationDate
		{
			get
			{
				Open();
				// An empty string means no date was read. Otherwise DateTime.Parse uses the
				// current culture and throws on text it cannot parse.
				if (sDateCreated != string.Empty)
					return DateTime.Parse(sDateCreated);
				else
					return DateTime.MinValue;
			}
		}

		public string SqlServerName
		{
			get { Open(); return sSqlServerName; }
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Dispose calls this with true and the finalizer with false; both close the file and clear
		/// the fields.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				Close(true);
			}
		}

		~Snapshot()
		{
			Dispose(false);
		}
	}
}
