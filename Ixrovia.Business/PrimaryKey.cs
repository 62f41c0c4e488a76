using System;

namespace Ixrovia.Business
{
    /// <summary>
    /// The key of an entity: a Guid value, convertible to and from Guid.
    /// </summary>
    [Serializable]
    public class PrimaryKey
    {
        #region Private instance fields

        private Guid value;
        private static IPrimaryKeyProvider primaryKeyProvider;

        #endregion

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="value">The key value.</param>
        public PrimaryKey(Guid value)
        {
            this.value = value;
        }

        #region Public properties

        /// <summary>
        /// Gets the key value.
        /// </summary>
        public Guid Value
        {
            get { return value; }
        }

        /// <summary>
        /// Gets or sets the provider given to SessionManager.Initialize.
        /// </summary>
        public static IPrimaryKeyProvider PrimaryKeyProvider
        {
            get { return primaryKeyProvider; }
            set { primaryKeyProvider = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns a new unique key.
        /// </summary>
        public static PrimaryKey NewKey()
        {
            return new PrimaryKey(Guid.NewGuid());
        }

        /// <summary>
        /// Returns the key for a key column value (a Guid, a PrimaryKey or its text).
        /// </summary>
        public static PrimaryKey GetKey(object key)
        {
            if (key == null || key is DBNull)
            {
                return null;
            }
            if (key is PrimaryKey)
            {
                return (PrimaryKey)key;
            }
            if (key is Guid)
            {
                return new PrimaryKey((Guid)key);
            }
            return new PrimaryKey(new Guid(key.ToString()));
        }

        /// <summary>
        /// Returns the type name concatenated with the key, as BaseEntity.FullKey does.
        /// </summary>
        public static string GetFullKey(Type type, object key)
        {
            return type.FullName + key;
        }

        public override string ToString()
        {
            return value.ToString();
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            PrimaryKey other = obj as PrimaryKey;
            return (object)other != null && other.value == value;
        }

        #endregion

        #region Operators

        public static bool operator ==(PrimaryKey key1, PrimaryKey key2)
        {
            if ((object)key1 == null || (object)key2 == null)
            {
                return (object)key1 == null && (object)key2 == null;
            }
            return key1.value == key2.value;
        }

        public static bool operator !=(PrimaryKey key1, PrimaryKey key2)
        {
            return !(key1 == key2);
        }

        public static implicit operator Guid(PrimaryKey key)
        {
            return key.value;
        }

        public static implicit operator PrimaryKey(Guid value)
        {
            return new PrimaryKey(value);
        }

        public static explicit operator PrimaryKey(string key)
        {
            return GetKey(key);
        }

        #endregion
    }
}
