using System.ComponentModel;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// class for specifying object inclusion/exclusion patterns
	/// </summary>
	public class SchemaFilter : ISerializableEntity
	{
		/// <summary>
		/// constructor. Initializes a new instance of the SchemaFilter class
		/// </summary>
		public SchemaFilter()
		{
			// A filter made without a type argument keeps the default ObjectType value until
			// SqlObjectType is set.
			_objectType		= new ObjectType();
			_filterOperand	= SchemaFilterValidation.OR;
			_filterItems	= new SchemaFilterItemCollection ();
			// Items need a back reference to the filter that owns them.
			_filterItems.ParentFilter = this;
			// Matching ignores case unless a caller turns it off.
			_bIgnoreCase	= true;
		}

		/// <summary>
		/// constructor. Initializes a new instance of the SchemaFilter class
		/// </summary>
		/// <param name="SqlObjectType">
		/// target object type for this filter 
		/// </param>
		public SchemaFilter(ObjectType SqlObjectType)
			:this()
		{
			_objectType = SqlObjectType;
			// Repeats the value already set by the parameterless constructor.
			_bIgnoreCase = true;
		}

		/// <summary>
		/// constructor. Initializes a new instance of the SchemaFilter class
		/// </summary>
		/// <param name="SqlObjectType">
		/// target object type for this filter 
		/// </param>
		/// <param name="filterOperand">
		/// name filter validation method (AND/OR) 
		/// </param>
		public SchemaFilter(ObjectType SqlObjectType, SchemaFilterValidation filterOperand)
			:this()
		{
			_objectType = SqlObjectType;
			_filterOperand = filterOperand;
		}

		#region Properties

		/// <summary>
		/// target type for this schema filter
		/// </summary>
		public ObjectType	SqlObjectType
		{
			get { return _objectType;}
			set { _objectType = value;}
		}

		/// <summary>
		/// filter validation method (AND/OR)
		/// </summary>
		public SchemaFilterValidation	FilterValidationMethod
		{
			get { return _filterOperand;}
			set { _filterOperand = value;}
		}
		
		/// <summary>
		/// SchemaFilterItemCollection: naming criteria for a object type
		/// </summary>
		public SchemaFilterItemCollection FilterItems
		{
			get	{	return _filterItems;	}
		}

		/// <summary>
		/// Indicate whether filter is case sensitive or not
		/// </summary>
		public bool	IgnoreCase
		{
			get { return _bIgnoreCase;}
			set { _bIgnoreCase = value;}
		}
		#endregion

		/// <summary>
		/// validate an object name based on filter criteria
		/// </summary>
		/// <param name="ObjectName"> name of an object to be validated </param>
		/// <returns>
		/// true: object name meets the criteria 
		/// false: object name doesn't meet the criteria 
		/// </returns>
		public bool IsValid(string ObjectName)
		{
			// A null name never matches, even when there are no filter items.
			if (ObjectName == null)
				return false;

			// With no item collection every name passes; this happens after loading a snapshot
			// that recorded no items.
			if (_filterItems == null)
				return true;

			// OR starts false and needs one matching item; AND starts true and needs every item to
			// match. An empty collection therefore rejects every name under OR and accepts every
			// name under AND.
			bool bIsValid = (_filterOperand == SchemaFilterValidation.OR)? false : true;

			foreach (SchemaFilterItem oItem in _filterItems)
			{
				if (_filterOperand == SchemaFilterValidation.OR)  
				{
					bIsValid |= oItem.IsValid(ObjectName, _bIgnoreCase);
					if (bIsValid) 
						return bIsValid; //Don't need to evaluate further.
				} 
				else 
				{
					bIsValid &= oItem.IsValid(ObjectName, _bIgnoreCase);
					if (!bIsValid) 
						return bIsValid; //Don't need to evaluate further;
				}
			}
			return bIsValid;
		}

		/// <summary>
		/// Comparing to see if if two filters can be grouped together
		/// </summary>
		public override bool Equals (object obj)
		{
			// Filters are grouped by object type alone, so two filters with different items or
			// operands still compare equal. A non-SchemaFilter argument throws
			// InvalidCastException, and null throws NullReferenceException.
			return _objectType == ((SchemaFilter)obj).SqlObjectType;
		}

		/// <summary>
		/// String representation of the schema filter
		/// </summary>
		public override string ToString ()
		{
			System.Text.StringBuilder sbTxt = new System.Text.StringBuilder ();

			// A filter with no items produces no text at all, not even its object type.
			if (_filterItems == null || _filterItems.Count == 0)
				return string.Empty;
            
			string sFilterItems = _filterItems.ToString ();
			if (sFilterItems == string.Empty)
				return string.Empty;
			
			sbTxt.Append ("Object: ").Append (mibeDexObjectConst.GetxSQLCode (_objectType));
			if (_filterOperand == SchemaFilterValidation.AND)
			{

				sbTxt.Append ("; name must meet all the criteria: ").Append (mibeDexFormat.FormatLineBreak (1));
			}
			else
			{
				sbTxt.Append ("; name must meet at least one of the criteria: ").Append (mibeDexFormat.FormatLineBreak (1));
			}

			sbTxt.Append (sFilterItems);
            

			return sbTxt.ToString ();
		}

		#region ISerializableEntity
		/// <summary>
		/// Save information about an instance of SchemaFilter class to a binary stream
		/// </summary>
		/// <param name="oWriter">
		/// mibeDexBinaryWriter: binary writer to a stream
		/// </param>
		/// <param name="iOptions">
		/// byte: contributions of combination of:
		/// 0x01
		/// 0x02
		/// 0x04
		/// 0x08
		/// 0x10
		/// 0x20
		/// 0x40
		/// 0x80
		/// </param>
		/// <param name="oLog">
		/// mibeDexLogUtil: a logfile object, for logging purpose
		/// </param>
		/// <remarks>
		/// 
		/// This is to be used only when migrate the snapshot
		/// 
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]		
		public void SerializeEntity (mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			if (oLog != null)
				oLog.WriteLine(mibeDexSchemaLogMessages.GetMessage("serialDatabaseObject", "schema filter defined on "+_objectType.ToString()));

			// The field order written here must match the reading constructor exactly: type,
			// operand, presence marker, items, ignore-case flag.
			oWriter.Write ((long)_objectType);
			oWriter.Write ((byte)_filterOperand);

			if (_filterItems == null)
			{
				// A null string marks a missing item collection and an empty string marks a
				// present one; the reader tests only for null.
				oWriter.Write ((string)null);
			}
			else
			{
				oWriter.Write ("");
				_filterItems.SerializeEntity (oWriter, iOptions, oLog);
			}

			oWriter.Write (_bIgnoreCase);
		}	
		/// <summary>
		/// Constructs an instance of SchemaFilter class from a binary stream
		/// </summary>
		/// <param name="oReader">
		/// mibeDexBinaryReader: a binary reader to a stream of data
		/// </param>
		/// <param name="iOptions">
		/// byte: contributions from combination of:
		/// 0x01
		/// 0x02
		/// 0x04
		/// 0x08
		/// 0x10
		/// 0x20
		/// 0x40
		/// 0x80
		/// </param>
		/// <remarks>
		/// 
		/// This is to be used only when migrate the snapshot
		/// 
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]		
		public SchemaFilter(mibeDexBinaryReader oReader, byte iOptions, string snapshotVersion) : this ()
		{
			// This constructor first runs this(), then replaces the defaults with the values read
			// from the stream.
			_objectType = (ObjectType) oReader.ReadInt64 ();
			_filterOperand = (SchemaFilterValidation) oReader.ReadByte ();

			// When the marker is null, the empty collection from this() stays in place, so after
			// loading _filterItems is never null.
			if (oReader.ReadString () != null)
				_filterItems = new SchemaFilterItemCollection (oReader, iOptions, this, snapshotVersion);

			_bIgnoreCase = oReader.ReadBoolean ();
		}

		#endregion ISerializableEntity

		private ObjectType _objectType;
		private SchemaFilterValidation _filterOperand;
		private SchemaFilterItemCollection _filterItems;
		private bool _bIgnoreCase;
	}
}
