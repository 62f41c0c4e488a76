using System;
using System.ComponentModel;
using System.Text;
using mibeDex.ObjectSchema;
using mibeDex.telneLio;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// The scripts of one synchronization step (one object, or one category's batch) with what
	/// orders it in the script: sync order, dependency rank, sort field and object name, and
	/// whether it runs inside the main transaction. It is persisted through the binary writer and
	/// reader.
	/// </summary>
	internal sealed class mibeDexSyncEntityExt : ISerializableEntity
	{
		#region Members
		internal mibeDexCollection ScriptBlocks;
		internal string SyncLog;
		internal int SyncOrder;
		internal int DependecyRank;
		internal int SortField1;
		internal string ObjectName;
		internal bool IncludeInMainTran;
		internal string sMTranStart;
		internal string sMTranEnd;
		#endregion

		#region Constructors
		public mibeDexSyncEntityExt(mibeDexCollection scriptBlocks, string syncLog, int syncOrder)
			: this(scriptBlocks, syncLog, syncOrder, 0, "", true)
		{
		}

		public mibeDexSyncEntityExt(mibeDexCollection scriptBlocks, string syncLog, int syncOrder, int dependencyRank, string objectName)
			: this(scriptBlocks, syncLog, syncOrder, dependencyRank, objectName, true)
		{
		}

		public mibeDexSyncEntityExt(mibeDexCollection scriptBlocks, string syncLog, int syncOrder, int dependencyRank, string objectName, bool includeInMainTran)
		{
			this.ScriptBlocks = scriptBlocks;
			this.SyncLog = (syncLog == null) ? "" : syncLog;
			this.SyncOrder = syncOrder;
			this.DependecyRank = dependencyRank;
			this.SortField1 = 0;
			this.ObjectName = (objectName == null) ? "" : objectName;
			this.IncludeInMainTran = includeInMainTran;
			this.sMTranStart = "";
			this.sMTranEnd = "";
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public mibeDexSyncEntityExt(mibeDexBinaryReader oReader, byte iOptions)
		{
			try
			{
				this.SyncLog = oReader.ReadString();
				this.SyncOrder = oReader.ReadInt32();
				this.DependecyRank = oReader.ReadInt32();
				this.SortField1 = oReader.ReadInt32();
				this.ObjectName = oReader.ReadString();
				this.IncludeInMainTran = oReader.ReadBoolean();
				this.sMTranStart = oReader.ReadString();
				this.sMTranEnd = oReader.ReadString();
				this.ScriptBlocks = null;
				if (oReader.ReadString() != null)
				{
					int count = oReader.ReadInt32();
					this.ScriptBlocks = new mibeDexCollection();
					for (int i = 0; i < count; i++)
					{
						this.ScriptBlocks.Add(new mibeDexScriptChunk(oReader, iOptions));
					}
				}
			}
			catch (Exception e)
			{
				throw new SchemaDataException("errSCSyncScriptLoad", e);
			}
		}
		#endregion

		#region Methods
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				// The reading constructor reads the fields back in this order.
				oWriter.Write(this.SyncLog);
				oWriter.Write(this.SyncOrder);
				oWriter.Write(this.DependecyRank);
				oWriter.Write(this.SortField1);
				oWriter.Write(this.ObjectName);
				oWriter.Write(this.IncludeInMainTran);
				oWriter.Write(this.sMTranStart);
				oWriter.Write(this.sMTranEnd);
				if (this.ScriptBlocks == null)
				{
					oWriter.Write((string)null);
				}
				else
				{
					oWriter.Write("");
					oWriter.Write(this.ScriptBlocks.Count);
					foreach (mibeDexScriptChunk chunk in this.ScriptBlocks)
					{
						chunk.SerializeEntity(oWriter, iOptions, oLog);
					}
				}
			}
			catch (Exception e)
			{
				throw new SchemaDataException("errSCSyncScriptSave", e);
			}
		}

		/// <summary>
		/// The script text of the step: its blocks inside the transaction start and end, when it
		/// has them.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(this.sMTranStart);
			if (this.ScriptBlocks != null)
			{
				foreach (mibeDexScriptChunk chunk in this.ScriptBlocks)
				{
					sb.Append(chunk.ToString());
				}
			}
			sb.Append(this.sMTranEnd);
			return sb.ToString();
		}
		#endregion
	}
}
