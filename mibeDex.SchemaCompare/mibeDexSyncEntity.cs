using mibeDexScriptAction = mibeDex.SchemaCompare.mibeDexScriptOptions;
namespace mibeDex.SchemaCompare
{
	using System;
	using System.ComponentModel;
	using mibeDex.ObjectSchema;
	using mibeDex.telneLio;

	#region SERIALIZABLE ENTITY CLASS


	/// <summary>
	/// One synchronization script line together with its position in the run order. It is persisted
	/// through the binary writer and reader.
	/// </summary>
	internal sealed class mibeDexSyncEntity : ISerializableEntity
	{
		internal string SyncText;
		internal int SyncOrder;

		public mibeDexSyncEntity(string Text, int SynchronizationOrder)
		{
			SyncText = Text;
			SyncOrder = SynchronizationOrder;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				// The text is written before the order. The reading constructor must read them in
				// this same order, or stored data will not load.
				oWriter.Write(SyncText);
				oWriter.Write(SyncOrder);
			}
			catch (Exception e)
			{
				// Any write failure is wrapped with a save error code so callers see one exception
				// type.
				SchemaDataException e1 = new SchemaDataException("errSCSyncScriptSave", e);
				throw e1;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public mibeDexSyncEntity(mibeDexBinaryReader oReader, byte iOptions)
		{
			try
			{
				SyncText = oReader.ReadString();
				SyncOrder = oReader.ReadInt32();

			}
			catch (Exception e)
			{
				// Any read failure, including truncated data, is wrapped with a load error code.
				SchemaDataException e1 = new SchemaDataException("errSCSyncScriptLoad", e);
				throw e1;
			}
		}

		public override string ToString()
		{
			return SyncText;
		}
	}
	#endregion


}
