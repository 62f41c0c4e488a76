using System;
using System.Security.Cryptography;
using Ixrovia.Common;

namespace Ixrovia.Business
{
    /// <summary>
    /// Class for implementing an entity for use in a Business Layer solution following 
    /// the principles in the Microsoft Media Application Model MSDN article, using business 
    /// entities to encapsulate logic regarding a business object.
    /// </summary>
    /// <remarks>
    /// This class must always be inherited, and should not encapsulate data access logic,
    /// that is handled from within the Provider level class.
    /// </remarks>
    public abstract class BaseEntity : MarshalByRefObject
    {
        #region Private instance fields

        /// <summary>
        /// Assigned by the constructor and replaced by Load only after DoLoad returns, so a failing
        /// load keeps the previous key.
        /// </summary>
        private PrimaryKey key;
        private SessionManager currentSession;

        #endregion

        #region Public events

        /// <summary>
        /// Fires in case a notification wants to be notified to the UI layer
        /// </summary>
        public event System.EventHandler<NotifyEventArgs> NotifyUI;

        /// <summary>
        /// Indicates that the key of this entity has changed
        /// </summary>
        internal event System.EventHandler<KeyChangedEventArgs> KeyChanged;

        #endregion

        /// <summary>
        /// Constructor used by the provider to initialize the entity
        /// </summary>
        protected BaseEntity(PrimaryKey key)
        {
            // The key may be null here; FullKey and GetHashCode dereference it and would throw
            // until a key is set.
            this.key = key;
        }

        #region Public properties

        /// <summary>
        /// Gets the key of this entity
        /// </summary>
        public PrimaryKey Key
        {
            get { return key; }
        }

		/// <summary>
		/// Gets a value representing the type of this entity concatenated with the primary key
		/// </summary>
        /// <remarks>
        /// Used for caching purposes to uniquely identify an entity
        /// </remarks>
		internal string FullKey
		{
		    // Type name plus key, so two entity types sharing a numeric key still give different
		    // cache keys.
		    get { return GetType().FullName + Key.ToString(); }
		}
        
        /// <summary>
        /// Gets the data row associated with this entity
        /// </summary>
        protected abstract System.Data.DataRow Row { get; }

        /// <summary>
        /// Gets the currect session manager instance.
        /// </summary>
        public SessionManager CurrentSession
        {
            get { return currentSession; }
            internal set { currentSession = value; }
        }

        #endregion

        #region Protected internal methods

        /// <summary>
        /// Loads the entity by the given key, raising the KeyChanged event first
        /// </summary>
        protected internal void Load(PrimaryKey entityKey)
        {
            // The event carries the current key as old and the requested key as new, while the
            // field still holds the old one.
            KeyChangedEventArgs e = new KeyChangedEventArgs(key, entityKey);
            // Listeners run before the data is loaded, so they see the entity under its old key
            // and old row.
            OnKeyChanged(e);

            DoLoad(entityKey);

            // Set only after DoLoad succeeds; if DoLoad throws, KeyChanged has already fired but
            // the key stays unchanged.
            this.key = entityKey;
        }

        /// <summary>
        /// Loads the entity by the given key. To be implemented by subclasses
        /// </summary>
        protected abstract void DoLoad(PrimaryKey entityKey);

        /// <summary>
        /// Allows complex objects to perform initialization before consumer's code is executed.
        /// </summary>
        protected internal virtual void Init()
        {
        }

        /// <summary>
        /// Called by a class that wants to notify us of some event.
        /// </summary>
        protected internal virtual void OnNotifyUI(NotifyEventArgs e)
        {
            // Write to LogUtils
            LogUtils.Write(e.Level, e.Message);
            // The message is logged even when nobody is subscribed to the event.
            if (NotifyUI != null)
                NotifyUI(this, e);
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Raises the KeyChanged event
        /// </summary>
        internal virtual void OnKeyChanged(KeyChangedEventArgs e)
        {
            if (KeyChanged != null)
                KeyChanged(this, e);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Reloads the entity with the same key
        /// </summary>
        /// <remarks>
        /// IMPORTANT: This method should be implemented in the derived classes
        /// to call its DoLoad version replacing the entity's key with a clone
        /// of the assigned key.
        /// If this was to be done from this class, the load would make use of
        /// the cache mechanism since the AbstractDataManager checks if the
        /// received key is the same as the requested key.
        /// </remarks>
        public virtual void Reload()
        {
            // Passes the very same key instance, which a data manager comparing keys may treat as
            // already loaded.
            DoLoad(key);
        }

        #endregion

        #region Comparison methods

        //As we can assume different entity types may have the same key (numeric ID), to identify
        //an entity it is necessary to compare the type of the entities along with their keys

        public override int GetHashCode()
        {
            // XOR with the type hash keeps equal keys of different entity types from always
            // colliding.
            return Key.GetHashCode() ^ GetType().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            BaseEntity tmp = obj as BaseEntity;
            if (tmp == null)
                return false;

            // Key equality uses the PrimaryKey == operator, so it depends on how PrimaryKey
            // defines equality.
            return (Key == tmp.Key) && (GetType() == tmp.GetType());
        }

        public bool Equals(BaseEntity entity)
        {
            if ((Object)entity == null) return false;
            return (Key == entity.Key) && (GetType() == entity.GetType());
        }

        public static bool operator ==(BaseEntity entity1, BaseEntity entity2)
        {
            // The casts to Object stop this operator from calling itself recursively; two nulls
            // are equal.
            if ((Object)entity1 == null && (Object)entity2 == null) return true;
            // One null and one non-null is unequal; otherwise both key and exact runtime type must
            // match.
            return (Object)entity1 != null && (Object)entity2 != null && entity1.Key == entity2.Key && entity1.GetType() == entity2.GetType();
        }

        public static bool operator !=(BaseEntity entity1, BaseEntity entity2)
        {
            return !(entity1 == entity2);
        }

        #endregion
    }
}
