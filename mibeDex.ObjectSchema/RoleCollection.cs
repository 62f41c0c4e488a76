using System;
using System.Collections;
using System.ComponentModel;

using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Summary description for RoleCollection
	/// </summary>
	public class RoleCollection : EntityCollection
	{
		#region construtors

		/// <summary>
		/// default constructor without any initial roles
		/// </summary>
		public RoleCollection() : base()
		{
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="sortCollection">specifies whether the <see cref="RoleCollection"/> allows sorted inserts.</param>
		public RoleCollection(bool sortCollection) : base(sortCollection)
		{
		}

		#endregion

		/// <summary>
		/// access an element by its index
		/// </summary>
		public new Role this[int idx]
		{
			get
			{
				if (idx>=elements.Count) return null;
				return (Role)this.elements[idx];
			}
		}

		// Check if collection has a Role
		/// <summary>
		/// checks if the <see cref="RoleCollection"/> contains a special <see cref="Role"/>
		/// </summary>
		/// <param name="role">the <see cref="Role"/> to look for</param>
		/// <returns>true if the <see cref="RoleCollection"/> contains that element, false otherwise</returns>
		public bool Contains(Role role)
		{
			return (GetElement(role) != null);
		}

		// Check if collection has a Role with a name (empty owner)
		/// <summary>
		/// checks if the <see cref="RoleCollection"/> contains a special <see cref="Role"/>
		/// </summary>
		/// <param name="name"> the name of the Role (empty owner)</param>
		/// <returns>true if the <see cref="RoleCollection"/> contains that element, false otherwise</returns>
		public bool Contains(string name)
		{
			// Owner is empty because roles are stored with no owner here; a role saved with an
			// owner will not match.
			Entity tsql = new Entity("" ,name,ObjectType.ROLE);
			return (GetElement(tsql) != null);
		}

		// Check if collection has a Role with an owner and a name
		/// <summary>
		/// checks if the <see cref="RoleCollection"/> contains a special <see cref="Role"/>
		/// </summary>
		/// <param name="owner">the owner of the role</param>
		/// <param name="name">the name of the Role</param>
		/// <returns>true if the <see cref="RoleCollection"/> contains that element, false otherwise</returns>
		public bool Contains(string owner,string name)
		{
			Entity tsql = new Entity(owner ,name,ObjectType.ROLE);
			return (GetElement(tsql) != null);
		}



		// get the item that matches a given Role
		/// <summary>
		/// gets a given <see cref="Role"/> from the <see cref="RoleCollection"/>
		/// </summary>
		/// <param name="owner">the owner of the Role</param>
		/// <param name="name">the name of the Role</param>
		/// <returns></returns>
		public Role GetItem(string owner,string name)
		{
			Entity tsql = new Entity(owner,name,ObjectType.ROLE);
			return (Role)GetElement(tsql);

		}
		// get the item that matches a given Role with a name (empty owner)
		/// <summary>
		/// gets a given <see cref="Role"/> from the <see cref="RoleCollection"/>
		/// </summary>
		/// <param name="name">the name of the Role</param>
		/// <returns></returns>
		public Role GetItem(string name)
		{
			// Same empty-owner key as Contains(string).
			Entity tsql = new Entity("",name,ObjectType.ROLE);
			return (Role)GetElement(tsql);

		}

		/// <summary>
		/// Adds a new <see cref="Role"/> to the <see cref="RoleCollection"/>
		/// </summary>
		/// <param name="role">the <see cref="Role"/> to add</param>
		/// <returns>the index of the added element</returns>
		public int Add(Role role)
		{
			return(base.Add(role));
		}
		
		// remove a Role
		/// <summary>
		/// removes a given <see cref="Role"/> from the <see cref="RoleCollection"/>
		/// </summary>
		/// <param name="role">the element to be removed</param>
		public void Remove(Role role)
		{
			// Uses element equality through ArrayList.Remove and does nothing if the role is
			// absent.
			elements.Remove(role);
		}


		/// <summary>
		/// gets an enumerator for the <see cref="RoleCollection"/>. 
		/// The <see cref="RoleEnumerator"/> will contain all elements of the <see cref="RoleCollection"/>
		/// </summary>
		/// <returns>the enumerator</returns>
		public new RoleEnumerator GetEnumerator()
		{
			return new RoleEnumerator(this);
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
				base.SerializeEntity(oWriter,iOptions, oLog);
				foreach (Role item in this.elements)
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
		/// <param name="schemaFilter"></param>
		/// <param name="sVersion"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RoleCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, Database oParent, SchemaFilter schemaFilter, string sVersion)
		{
			try
			{
				// The comparer is not in the stream and must match the one used when saving.
				this.comparer = comparer;
				this.isSorted = oReader.ReadBoolean();
				this.allowDoubleEntries = oReader.ReadBoolean();
				int iCount = oReader.ReadInt32();
				// initialize member objects
				elements = new ArrayList();
				
				for(int i=0;i<iCount;i++)
				{
					Role role = new Role(oReader, iOptions, oParent, sVersion);
					// Filtered roles are still read in full so the reader stays aligned with the
					// next record, and are then dropped; a null filter keeps all.
					if(schemaFilter == null || schemaFilter.IsValid(role.Name))
					{
						this.Add(role);
					}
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
