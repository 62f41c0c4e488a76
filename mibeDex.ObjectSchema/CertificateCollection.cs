using System;
using mibeDex.telneLio;
using System.Collections;
using System.IO;
using System.ComponentModel;

namespace mibeDex.ObjectSchema
{	
	/// <summary>
	/// Enables custom iteration over a collection.
	/// </summary>
	public class CertificateEnumerator : IEnumerator
	{
		private int _position;
		private CertificateCollection _certificates;
		/// <summary>
		/// Creates new instance of an enumerator of a given collection.
		/// </summary>
		/// <param name="certificates">Collection over which the caller wants to iterate.</param>
		public CertificateEnumerator(CertificateCollection certificates)
		{
			_certificates = certificates;
			// Starts before the first element; Current read before MoveNext passes -1 to the
			// indexer, which throws.
			_position = -1;
		}
		/// <summary>
		/// Resets the cursor in a collection.
		/// </summary>
		public void Reset()
		{
			_position = -1;
		}
		/// <summary>
		/// Gets the value of current element in the collection.
		/// </summary>
		object IEnumerator.Current
		{
			get
			{
				return _certificates[_position];
			}
		}
		/// <summary>
		/// Gets the value of current element in the collection.
		/// </summary>
		public Certificate Current
		{
			get
			{
				return _certificates[_position];
			}
		}
		/// <summary>
		/// Moves to the next element in the collection.
		/// </summary>
		/// <returns>False if there are no more elements.</returns>
		public bool MoveNext()
		{
			// Count is read on every call, so changes during iteration go unnoticed. Once at the
			// end the position does not move and MoveNext keeps returning false.
			if(_position < _certificates.Count-1)
			{
				_position++;
				return true;
			}
			else
				return false;
		}
	}
	/// <summary>
	/// Represents a collection of <see cref="Certificate"/>.
	/// </summary>
	public class CertificateCollection : EntityCollection
	{
		/// <summary>
		/// Creates a new instance of a collection.
		/// </summary>
		public CertificateCollection() {}

		///	<summary>
		///	Creates new instance and specifies by <paramref name="sortCollection"/> parameter that there should be 
		///	implied sorting by Name.
		/// </summary>
		public CertificateCollection(bool sortCollection) : base(sortCollection) {}

		/// <summary>
		///	Gets or sets the item at the specified index.
		/// </summary>
		/// <param name="idx">Index of an item in the collection.</param>
		public Certificate this[int idx] 
		{
			get
			{
				// An index at or past Count returns null; a negative one reaches ArrayList and
				// throws.
				if (idx >= elements.Count)
					return null;
				else					
					return (Certificate)elements[idx];
			}
		}
		/// <summary>
		/// Checks wheter the collection contains certain certificate.
		/// </summary>
		/// <param name="certificate"></param>
		/// <returns></returns>
		public bool Contains(Certificate certificate)
		{
			return (GetElement(certificate) != null);
		}
		/// <summary>
		/// Checks wheter the collection contains certificate with a given name.
		/// Owner name is default 'dbo'
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool Contains(string name)
		{
			// The single-name overloads assume owner dbo. A certificate under another owner is
			// found only through the owner overloads.
			Entity fakeObject = new Entity("dbo", name, telneLio.ObjectType.Db_Certificate);
			return (GetElement(fakeObject) != null);			
		}
		/// <summary>
		/// Checks wheter the collection contains certificate with a given name.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool Contains(string owner, string name)
		{
			Entity fakeObject = new Entity(owner, name, telneLio.ObjectType.Db_Certificate);
			return (GetElement(fakeObject) != null);
		}
		/// <summary>
		/// Gets a certificate with a given name and owner.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public Certificate GetItem(string owner, string name)
		{
			// The probe Entity is only a search key for GetElement; null means no certificate
			// matched.
			Entity fakeObject = new Entity(owner, name, telneLio.ObjectType.Db_Certificate);
			return (Certificate)GetElement(fakeObject);
		} 
		/// <summary>
		/// Gets a certificate with a given name.
		/// Owner name is default 'dbo'
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public Certificate GetItem(string name)
		{
			Entity fakeObject = new Entity("dbo", name, telneLio.ObjectType.Db_Certificate);
			return (Certificate)GetElement(fakeObject);
		} 
		/// <summary>
		///	Adds new item to the collection.
		/// </summary>
		/// <param name="certificate">Certificate to be added to the collection.</param>
		public int Add(Certificate certificate)
		{
			return base.Add(certificate);
		}
		/// <summary>
		///	Removes item from the collection.
		/// </summary>
		/// <param name="certificate">Certificate to be removed from the collection.</param>
		public void Remove(Certificate certificate)
		{
			// Removes the first element Equals reports as equal; when none matches the list is
			// left unchanged.
			elements.Remove(certificate);
		}

		/// <summary>
		/// Returns a new instance of an enumerator for the collection.
		/// </summary>
		/// <returns>New instance of an enumerator for the collection.</returns>
		public CertificateEnumerator GetEnumerator()
		{
			return new CertificateEnumerator(this);
		}
		/// <summary>
		/// Serializes the object
		/// </summary>
		/// <param name="oWriter"><see cref="mibeDexBinaryWriter"/></param>
		/// <param name="iOptions"><see cref="mibeDexSerializationOptions"/></param>
		/// <param name="oLog"><see cref="mibeDexLogUtil"/></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				// The base writes sorted flag, double-entry flag and count first, which the
				// reading constructor reads back before the certificates.
				base.SerializeEntity(oWriter, iOptions, oLog);
				foreach (Certificate certificate in elements)
					certificate.SerializeEntity(oWriter, iOptions, oLog);
			}
			catch (SchemaDataException e)
			{
				// Errors already wrapped pass through unchanged; any other exception becomes
				// errSerializeSaveObjects.
				throw e;
			}
			catch (Exception e)
			{
				SchemaDataException oSchemaException = new SchemaDataException("errSerializeSaveObjects", e);
				throw oSchemaException;
			}
		}
		/// <summary>
		/// Initializes instance of base entity from the information stored in a BinaryReader.
		/// </summary>
		/// <param name="oReader"></param>
		/// <param name="comparer"></param>
		/// <param name="iOptions"></param>
		/// <param name="oParent"></param>
		/// <param name="sVersion"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public CertificateCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, Database oParent, string sVersion)
		{
			try
			{
				// Comparer and flags are restored before any Add so certificates go in under the
				// stored settings. Each one receives oParent and sVersion.
				this.comparer = comparer;
				// Sorted
				isSorted = oReader.ReadBoolean();
				// AllowDoubleEntries
				allowDoubleEntries = oReader.ReadBoolean();
				// Number of elements
				int iElementsNo = oReader.ReadInt32();

				elements = new ArrayList();
				for(int i=0; i < iElementsNo; i++)
					Add(new Certificate(oReader, iOptions, oParent,sVersion));
			}
			catch (SchemaDataException e)
			{
				// Already-wrapped errors pass through; others become errSerializeLoadObjects.
				throw e;
			}
			catch (Exception e)
			{
				SchemaDataException oSchemaException = new SchemaDataException("errSerializeLoadObjects", e);
				throw oSchemaException;
			}
		}
	}
}
