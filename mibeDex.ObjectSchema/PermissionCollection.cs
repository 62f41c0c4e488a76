using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Summary description for PermissionCollection
	/// </summary>
	public class PermissionCollection : EntityCollection
	{
		#region construtors

		/// <summary>
		/// default constructor without any initial permissions
		/// </summary>
		public PermissionCollection() : base()
		{
		}

		#endregion

		/// <summary>
		/// access an element by its index
		/// </summary>
		public new Permission this[int idx]
		{
			get
			{
				// Only an index past the end returns null; a negative index throws.
				if (idx>=elements.Count) return null;
				return (Permission)this.elements[idx];
			}
		}


		// get the item that matches a given Permission
		/// <summary>
		/// gets a given <see cref="Permission"/> from the <see cref="PermissionCollection"/>
		/// </summary>
		/// <param name="permission">the Permission</param>
		/// <returns></returns>
		public Permission GetItem(Permission permission)
		{
			return (Permission)GetElement(permission);

		}
		// get the item that matches a given Permission with a name
		/// <summary>
		/// gets a given <see cref="Permission"/> from the <see cref="PermissionCollection"/>
		/// </summary>
		/// <param name="name">the name of the Permission</param>
		/// <returns></returns>
		public Permission GetItem(string name)
		{
			// Linear scan comparing only the name, case-insensitively and culture-invariantly; the
			// first match wins, even with duplicate names.
			foreach(Permission item in elements)
			{
				if(string.Compare(item.Name, name, true, CultureInfo.InvariantCulture) == 0)
				{
					return item;	
				}
			}
			return null;
		}
		/// <summary>
		/// Adds a new <see cref="Permission"/> to the <see cref="PermissionCollection"/>
		/// </summary>
		/// <param name="permission">the <see cref="Permission"/> to add</param>
		/// <returns>the index of the added element</returns>
		public int Add(Permission permission)
		{
			return(base.Add(permission));
		}
		
		/// <summary>
		/// gets an enumerator for the <see cref="PermissionCollection"/>. 
		/// The <see cref="PermissionEnumerator"/> will contain all elements of the <see cref="PermissionCollection"/>
		/// </summary>
		/// <returns>the enumerator</returns>
		public new PermissionEnumerator GetEnumerator()
		{
			return new PermissionEnumerator(this);
		}

		#region Internal Serialization methods

		/// <summary>
		/// method for serialization, for internal use only
		/// </summary>
		/// <param name="oWriter"></param>
		/// <param name="iOptions"></param>
		/// <param name="oLog"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				// The header written by the base must come before the items so the loader can read
				// the count first.
				base.SerializeEntity(oWriter,iOptions, oLog);
				foreach (Permission item in this.elements)
				{
					item.SerializeEntity(oWriter, iOptions, oLog);
				}
			}
			catch(SchemaDataException ex)
			{
				throw ex;
			}
			catch(Exception innerException)
			{
				SchemaDataException ex = new SchemaDataException("errSerializeSaveObjects", innerException);
				throw ex;
			}
		}

		/// <summary>
		/// constructor for deserialization, for internal use only
		/// </summary>
		/// <param name="oReader"></param>
		/// <param name="comparer"></param>
		/// <param name="iOptions"></param>
		/// <param name="oParent"></param>
		/// <param name="sVersion"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PermissionCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions,Database oParent, string sVersion)
		{
			try
			{
				// The comparer is supplied by the caller, not read from the stream.
				this.comparer = comparer;
				this.isSorted = oReader.ReadBoolean();
				this.allowDoubleEntries = oReader.ReadBoolean();
				int iCount = oReader.ReadInt32();
				// initialize member objects
				elements = new ArrayList();
				for(int i=0;i<iCount;i++)
				{
					// Each permission is read fully before the next; all are kept, since there is
					// no schema filter here.
					this.Add(new Permission(oReader, iOptions, oParent, sVersion));
				}
			}
			catch(SchemaDataException ex)
			{
				throw ex;
			}
			catch(Exception innerException)
			{
				SchemaDataException ex = new SchemaDataException("errSerializeLoadObjects", innerException);
				throw ex;
			}
		}
		#endregion
	}
}
