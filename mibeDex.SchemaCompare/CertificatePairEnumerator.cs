using System.Collections;

namespace mibeDex.SchemaCompare
{
	/// <summary>
	/// CertificatePairEnumerator is a custom IEnumerator class for the CertificatePairCollection.
	/// </summary>
	/// <remarks>
	/// CertificatePairEnumerator is a custom IEnumerator class that provides a simple/stateless
	/// interface for enumerating the items in a CertificatePairCollection.  Since CertificatePairEnumerator
	/// is a class contained in schema compare it has access to the private member _certificatePairs (a 
	/// CertificatePairCollection object).  CertificatePairEnumerator therefore has access to the Count property in
	/// CertificatePairCollection.  CertificatePairEnumerator provides functionality such as .reset() (sets
	/// the ordinal position to -1) and .MoveNext() (increments the ordinal position) as well as 
	/// properties like .Current (returns Current certificate pair).  This class also contains thre default methods
	/// <code>Equals</code>, <code>GetHashCode</code> and <code>ToString()</code>.
	/// </remarks>
	public class CertificatePairEnumerator : IEnumerator
	{
		/// <summary>
		/// Starts at -1 so the first MoveNext moves to index 0.
		/// </summary>
		private int				_position;
		private CertificatePairCollection	_certificatePairs;

		public CertificatePairEnumerator(CertificatePairCollection certificatePairs)
		{
			// Setup enumeration pointer.
			_certificatePairs = certificatePairs;
			_position      = -1;
		}

		public void Reset()
		{
			_position = -1;
		}

		object IEnumerator.Current
		{
			get
			{ 
				return this._certificatePairs[_position];
			}
		}

		public CertificatePair Current 
		{
			get
			{ 
				return this._certificatePairs[this._position];
			}
		}

		public bool MoveNext()
		{ 
			// Stops at Count - 1; an empty collection returns false at once.
			if (_position < (this._certificatePairs.Count - 1))
			{
				_position = _position + 1;
				return true;
			}
			else
				return false;
		}
	}
}
