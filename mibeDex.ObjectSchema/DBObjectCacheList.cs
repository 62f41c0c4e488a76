using System;
using System.Collections;
using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
    /// <summary>
    /// This is a collection of cached object ids and their objects.
    /// </summary>
    /// <exclude />
	[EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class ObjectIDDictionary : DictionaryBase
    {
        public ObjectIDDictionary()
        {

        }

        internal DBObject this[int objectID]
        {
            get
            {
                // Returns null for an unknown id instead of throwing, because a Hashtable-backed
                // dictionary answers missing keys with null.
                return (DBObject)Dictionary[objectID];
            }
            set
            {
                Dictionary[objectID] = value;
            }
        }

        internal void Add(int objectID, DBObject dbObject)
        {
            // Add throws on an id that is already present; the indexer setter overwrites instead.
            Dictionary.Add(objectID, dbObject);
        }

        internal bool Contains(int objectID)
        {
            return Dictionary.Contains(objectID);
        }

        internal void Remove(int objectID)
        {
            Dictionary.Remove(objectID);
        }
    }

	/// <summary>
	/// This class compares two XML indexes for sorting purposes.  Primary XML
	/// indexes sort before secondary XML indexes; indexes of the same level
	/// are compared by name.
	/// </summary>
	/// <remarks>This class makes use of the <c>IComparer</c> inteface.</remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class XmlIndexComparer : IComparer
	{
		/// <summary>
		/// This method compares two XmlIndex objects and returns an
		/// integer.
		/// <br/>Return 0 if x equals y
		/// <br/>Return a value less than 0 if x sorts before y
		/// <br/>Return a value greater than 0 if x sorts after y
		/// </summary>
		/// <param name="x"> An <c>XmlIndex</c> instance </param>
		/// <param name="y"> An <c>XmlIndex</c> instance </param>
		/// <returns>
		/// A int
		/// </returns>
		public int Compare(object x, object y)
		{
			try
			{
				// Null sorts first; if both are null the result is -1, not 0.
				if (x == null)
					return -1;

				if (y == null)
					return 1;

				int compLevel;
				int compName;
				int compXMLType1;
				int compXMLType2;

				XmlIndex index1 = (XmlIndex) x;
				XmlIndex index2 = (XmlIndex) y;
				// A primary index (no secondary type) becomes 0 and any secondary becomes 1, so
				// primaries sort first.
				compXMLType1 = (index1.SecondaryXmlIndexType == SecondaryXmlIndexType.None) ? 0 : 1;
				compXMLType2 = (index2.SecondaryXmlIndexType == SecondaryXmlIndexType.None) ? 0 : 1;
				
				compLevel = compXMLType1 - compXMLType2;
				// Names are compared ignoring case under the invariant culture, so ordering does
				// not change with the machine locale.
				compName = string.Compare(index1.Name, index2.Name, 
					true, System.Globalization.CultureInfo.InvariantCulture);
				
				if (compLevel == 0 && compName == 0)
				{	// Equals
					return 0;
				}
				else if (compLevel != 0)
				{	// Compare level
					// The level decides whenever it differs; the name is compared only within the
					// same level.
					return compLevel;
				}
				else
				{	// Compare on name
					return compName;
				}
			}
			catch (Exception)
			{
				// Non-XmlIndex arguments fail the cast and are reported as greater rather than
				// raising an error during a sort.
				return 1; 
			}
		}
	}
}
