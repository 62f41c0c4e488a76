/*
 * Holds one name filter and tests object names against it. The filter has a criterion string, a
 * match type, and a flag that says whether a match keeps or rejects a name. IsValid optionally
 * upper-cases both sides, applies the match type, and then inverts the result when FilterMatch is
 * false. The three fields are written and read by two paired paths: SerializeEntity with the
 * binary reader constructor, and GetObjectData with the protected constructor. Each pair must keep
 * field order and encoding in step. ToString renders the filter as readable condition text.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
    /// <summary>
    /// Schema filter item class
    /// </summary>
    [System.Serializable]
    public class SchemaFilterItem : ISerializableEntity, ISerializable
    {
        /// <summary>
        /// A null or empty criterion makes IsValid accept every name, whatever the type and match
        /// flag are.
        /// </summary>
        private String	_filter;
        private SchemaFilterType _filterType;
        /// <summary>
        /// True keeps names that match the criterion; false keeps names that do not match it.
        /// </summary>
        private Boolean	_filterMatch;
        
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SchemaFilterItem()
        {
            // With an empty criterion the default item accepts every name.
            _filter = String.Empty;
            _filterType = SchemaFilterType.None;
            _filterMatch = true;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SchemaFilterItem(string filterCriteria, SchemaFilterType filterType, bool filterMatch)
        {
            _filter = filterCriteria;
            _filterType = filterType;
            _filterMatch = filterMatch;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SchemaFilterItem(mibeDexBinaryReader oReader, Byte iOptions, String snapshotVersion)
        {
            // Reads the criterion, then the type as one byte, then the flag, in the same order and
            // widths that SerializeEntity writes them.
            _filter = oReader.ReadString();
            _filterType = (SchemaFilterType)oReader.ReadByte();
            _filterMatch = oReader.ReadBoolean();
        }
        #endregion
        
        #region Properties

        /// <summary>
        /// Criteria property
        /// </summary>
        public string Criteria
        {
            get {return _filter;}
            set {_filter = value;}
        }
        
        /// <summary>
        /// Filter type property
        /// </summary>
        public SchemaFilterType FilterType
        {
            get {return _filterType;}
            set {_filterType = value;}
        }
        
        /// <summary>
        /// FilterMatch property
        /// </summary>
        public Boolean FilterMatch
        {
            get {return _filterMatch;}
            set {_filterMatch = value;}
        }
        #endregion Properties

        #region Public

        /// <summary>
        /// Is valid flag
        /// </summary>
        public bool IsValid(string objectName)
        {
            // Case-insensitive by default.
            return IsValid(objectName, true);
        }

        /// <summary>
        /// Is valid flag
        /// </summary>
        public bool IsValid(string objectName, bool ignoreCase)
        {
            string		name, filter;
            bool		valid = true;

            // if filter is not set, return true
            if (objectName == null)
                return true;

            if (objectName == string.Empty)
                return true;

            // These early returns come before the FilterMatch inversion, so a negated filter with
            // no criterion still accepts every name, as does any filter given a null or empty
            // name.
            if (_filter == null)
                return true;

            if (_filter == string.Empty)
                return true;
            
            // Both sides are upper-cased with the invariant culture so that Prefix, Postfix and
            // Text ignore case. For example, name "tmp_Orders" and Prefix "tmp" become
            // "TMP_ORDERS" and "TMP", which match.
            if (ignoreCase)
            {
                name = objectName.ToUpper(CultureInfo.InvariantCulture);
                filter = _filter.ToUpper(CultureInfo.InvariantCulture);
            }
            else
            {
                name = objectName;
                filter = _filter;
            }

            // A type not listed here, such as None, leaves valid at true; FilterMatch false then
            // turns that into false.
            switch(_filterType)
            {
                case SchemaFilterType.Prefix:
                    valid = name.StartsWith(filter);
                    break;
                case SchemaFilterType.Postfix:
                    valid = name.EndsWith(filter);
                    break;
                case SchemaFilterType.Text:
                    valid = (name.IndexOf(filter) != (-1));
                    break;
                case SchemaFilterType.Exact:
                    // Exact passes ignoreCase to the comparison as well, so this branch ignores
                    // case both through the upper-cased copies and through the compare flag.
                    valid = (String.Compare(name, filter, ignoreCase, CultureInfo.InvariantCulture) == 0);
                    break;
                case SchemaFilterType.RegularExpression:
                    try
                    {
                        System.Text.RegularExpressions.Regex regExp;
                        // The case-insensitive pattern is built from _filter, not the upper-cased
                        // copy, so escapes such as \d keep their meaning. RegexOptions.IgnoreCase
                        // then covers the case difference with the upper-cased name.
                        if (ignoreCase)
                            regExp = new System.Text.RegularExpressions.Regex(_filter, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        else
                            regExp = new System.Text.RegularExpressions.Regex(filter);
                        System.Text.RegularExpressions.Match m = regExp.Match(name);
                        valid = m.Success;
                    }
                    // in case of wrong sintax, filter will be valid
                    catch (Exception)
                    {
                        // A pattern that fails to parse counts as a match here, and is then
                        // inverted like any other result when FilterMatch is false.
                        valid = true;
                    }
                    break;
            }

            // Worked case: Postfix "_OLD" with FilterMatch false and name "ORDERS_OLD". EndsWith
            // gives true, so the method returns false and the name is rejected.
            if (_filterMatch)
                return valid;
            else
                return !valid;
        }

        /// <summary>
        /// Builds a condition such as "Prefix(name) = TMP" or "name &lt;&gt; Orders". Only an empty
        /// criterion returns empty text early; a type outside the switch also yields empty text.
        /// </summary>
        public override string ToString()
        {
            if (_filter == string.Empty)
                return string.Empty;

            string		text = string.Empty;
            
            switch (_filterType)
            {
                case SchemaFilterType.Prefix:
                    if (_filterMatch)
                        text = "Prefix(name) = " + _filter;
                    else
                        text = "prefix(name) <> " + _filter;
                    break;
                case SchemaFilterType.Postfix:
                    if (_filterMatch)
                        text = "Postfix(name) = " + _filter;
                    else
                        text = "postfix(name) <> " + _filter;
                    break;
                case SchemaFilterType.Exact:
                    if (_filterMatch)                            
                        text = "name = " + _filter;
                    else
                        text = "name <> " + _filter;
                    break;
                case SchemaFilterType.Text:
                    if (_filterMatch)
                        text = "ContainsText(name) = " + _filter;
                    else
                        text = "Contains(name) <> " + _filter;
                    break;
                case SchemaFilterType.RegularExpression:
                    if (_filterMatch)
                        text = "RegularExpression(name) = " + _filter;
                    else
                        text = "RegularExpression(name) <> " + _filter;
                    break;
            }
            return text;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void SerializeEntity(mibeDexBinaryWriter oWriter, Byte iOptions, mibeDexLogUtil oLog)
        {
            // String, one byte, boolean: this is the exact sequence the binary reader constructor
            // consumes, so changing one side means changing the other.
            oWriter.Write(_filter);
            oWriter.Write((Byte)_filterType);
            oWriter.Write(_filterMatch);
        }
        #endregion Public

        #region ISerializable implementation

        /// <summary>
        /// Keys "1", "2" and "3" must match the ones read in the protected constructor; the type
        /// again travels as a byte.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("1", _filter);
            info.AddValue("2", (Byte)_filterType);
            info.AddValue("3", _filterMatch);
        }

        /// <summary>
        /// Runtime deserialization constructor; it reads back the keys written by GetObjectData and
        /// casts the byte back to SchemaFilterType.
        /// </summary>
        protected SchemaFilterItem(SerializationInfo info, StreamingContext context) 
        {
            _filter = info.GetString("1");
            _filterType = (SchemaFilterType)info.GetByte("2");
            _filterMatch = info.GetBoolean("3");
        } 
        #endregion ISerializable implementation
    }
}
