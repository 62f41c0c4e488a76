using System;
using System.Collections;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Maps collation identifiers to collation names.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class CollationDictionary : DictionaryBase, ISerializableEntity
	{
		private string		collationID;
		/// <summary>
		/// CollationDictionary default constructor
		/// </summary>
		internal CollationDictionary()
		{
			// Holds the last ID handed out, kept as a string; the first added name gets "1".
			collationID = "0";
		}
		/// <summary>
		/// Gets the collation name based on the Collation ID.
		/// </summary>
		internal string this[string collationID] 
		{ 
			// An unknown ID returns null.
			get { return (string)Dictionary[collationID];} 
		}
		/// <summary>
		/// Resturns the CollationID for a given CollationName.
		/// </summary>
		internal string GetCollectionID(string collationName)
		{
			foreach (DictionaryEntry item in Dictionary)
			{
				if ( mibeDexFormat.StrCmpCultureIns(collationName, (string)item.Value, true) == 0 )
					return (string)item.Key;
			}

			// An empty string means no match.
			return "";
		}
		/// <summary>
		/// Adds the specified collation association.
		/// </summary>
		/// <param name="collationName">The name of the collation to add.</param>
		internal void Add(string collationName)
		{
			// A name matching an existing value under StrCmpCultureIns is not added again.
			foreach (DictionaryEntry item in Dictionary)
				if ( mibeDexFormat.StrCmpCultureIns(collationName, (string)item.Value, true) == 0 )
					return;

			if (collationName == "")
			{
				// The empty collation is keyed by the empty string and does not consume an ID.
				Dictionary.Add("", collationName);
				return;
			}
			
			// Example: "4" becomes "5". The counter is parsed as a short, so IDs run up to "32768"
			// and the next Add throws OverflowException.
			collationID = (short.Parse(collationID) +1).ToString();

			Dictionary.Add(collationID, collationName);
		}
		/// <summary>
		/// Determines whether a given collation ID is present.
		/// </summary>
		/// <param name="collationID"></param>
		/// <returns>true if the given collation ID is present, false otherwise.</returns>
		internal bool Contains(string collationID)
		{
			return Dictionary.Contains(collationID);
		}
		/// <summary>
		/// Serializes the object
		/// </summary>
		/// <param name="oWriter"><see cref="mibeDexBinaryWriter"/></param>
		/// <param name="iOptions"><see cref="mibeDexSerializationOptions"/></param>
		/// <param name="oLog"><see cref="mibeDexLogUtil"/></param>
		public void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			if (oLog != null)
				oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject",
					"collation dictionary"));
		
			// CollationID
			oWriter.Write(this.collationID);
		
			// Count
			oWriter.Write(Dictionary.Count);
			// CollationID
			foreach(DictionaryEntry item in Dictionary)
			{
				// Pairs follow the saved counter and count. The reader restores the counter, so
				// numbering continues from the same point after a load.
				oWriter.Write((string)item.Key);
				oWriter.Write((string)item.Value);
			}
		}
		/// <summary>
		/// Constructor used for deserialization of CollationDictionary
		/// </summary>
		/// <param name="oReader"></param>
		/// <param name="iOptions"></param>
		public CollationDictionary(mibeDexBinaryReader oReader, byte iOptions)
		{
			collationID = oReader.ReadString();
			int iCount= oReader.ReadInt32();
			for(int i=0; i<iCount; i++)
				Dictionary.Add(oReader.ReadString(), oReader.ReadString());
		}
	}
}
