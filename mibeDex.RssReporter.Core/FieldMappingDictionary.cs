using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

using mibeDex.RssReporter.Core.FeedData;

namespace mibeDex.RssReporter.Core
{
	#region FieldMappingDictionary
	/// <summary>Represents a colection of <see cref="FieldMapping"/> objects</summary>
	public sealed class FieldMappingDictionary : System.Collections.ObjectModel.KeyedCollection<string, FieldMapping>
	{
		#region Constructors
		public FieldMappingDictionary()
			: base()
		{
		}
		#endregion

		#region Methods
		/// <summary>Returns the upper-cased public name of the specified FieldMapping, which is used as a key in the collection</summary>
		/// <param name="item">An <see cref="FieldMapping"/> object from which to extract the key</param>
		/// <returns>A <see cref="string"/> with the upper-cased public name of the object</returns>
		protected override string GetKeyForItem(FieldMapping item)
		{
			// Keys are upper-cased invariantly so public names match regardless of case, e.g.
			// "DatabaseSize" and "databasesize" clash.
			return item.PublicName.ToUpperInvariant();
		}

		/// <summary>Tries to get a FieldMapping object from the collection by it's public name.
		/// If no such object exists null is returned.</summary>
		/// <param name="publicName">A <see cref="string"/> with the public name of the FieldMapping object</param>
		/// <returns>A <see cref="FieldMapping"/> object with the specified public name</returns>
		private FieldMapping TryGetValue(string publicName)
		{
			FieldMapping fm;
			// Dictionary is null until the first item is added, so an empty collection gives null.
			if (Dictionary == null)
			{
				return null;
			}
			return (Dictionary.TryGetValue(publicName, out fm) == true ? fm : null);
		}
		#endregion

		#region Properties
		/// <summary>Gets a FieldMapping from the collection with the specified public name</summary>
		/// <value>A FieldMapping from the collection with the specified public name</value>
		public new FieldMapping this[string publicName]
		{
			get
			{
				if (publicName == null)
				{
					// A null name gives null rather than an exception, unlike the namespace
					// lookup.
					return null;
				}

				// Keys are stored upper-cased, so the name is upper-cased the same way before
				// the lookup.
				return TryGetValue(publicName.ToUpperInvariant());
			}
		}
		#endregion
	}
	#endregion
}
