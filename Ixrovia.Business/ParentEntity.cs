using System;
using System.Diagnostics.CodeAnalysis;

namespace Ixrovia.Business
{
	/// <summary>
	/// A parent entity houses other entities in a 1:n or 1:1 relationship where
    /// certain rules are applied. The following rules are applied to these entities:
	/// The maximum number of entities of the same type in a session cannot be greater than one.
	/// Further calls to session cache fill methods will synchronize the rows that have the same
	/// key already in the in memory cache with the ones in the database.
	/// When one of these entities is deleted the child entities are not deleted in the database.
	/// </summary>
	public abstract class ParentEntity : EditableEntity
	{
		/// <summary>
		/// Class constructor.
		/// </summary>
        /// <param name="key">The primary key of the entity to be loaded.</param>
		protected ParentEntity(PrimaryKey key)
            : base(key)
		{
        }

        #region Public methods

        /// <summary>
        /// Do not call this method in this class. Use SessionManager methods to delete this
        /// entity and/or its child objects.
        /// </summary>
        /// <remarks>
        /// This method has been hidden so users do not delete twice the object either by
        /// calling this or SessionManager DeleteEntity* methods.
        /// </remarks>
        public new void Delete()
        {
            // Hides the internal Delete to make it public; calling it and a SessionManager delete
            // marks the entity twice.
            base.Delete();
        }

        /// <summary>
        /// Returns current or new instance of parent entity cast to T type.
        /// </summary>
        /// <param name="entity">One of the child entities that has the same key than the parent one</param>
        /// <returns>The instance of the parent entity, either current or a new one.</returns>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public static T Get<T>(BaseEntity entity)
            where T : ParentEntity
        {
            if (entity == null) return null;
            // The exact type is required; a subclass of T is not returned as is but loaded through
            // the session.
            if (entity.GetType() == typeof(T)) return entity as T;

            // The parent key is built from the child's key, which assumes parent and child share
            // the same key values.
            PrimaryKey parentKey = (PrimaryKey) PrimaryKey.GetFullKey(typeof(T), entity.Key);
            try
            {
                // Throws NullReferenceException if the entity has no CurrentSession, which the
                // catch below does not handle.
                return entity.CurrentSession.LoadEntity<T>(parentKey);
            }
            catch (InvalidOperationException)
            {
                // A failed load gives null instead of an exception.
                return null;
            }
        }

        #endregion
    }

    /// <summary>
    /// A master entity houses other entities in a 1:n or 1:1 relationship where certain rules are
    /// applied. The following rules are applied to these entities:
    /// The maximum number of entities of the same type in a session cannot be greater than one.
    /// Further calls to session cache fill methods will synchronize the rows that have the same
    /// key already in the in memory cache with the ones in the database.
    /// When one of these entities is deleted so are all the child entities in the database
    /// </summary>
    public abstract class MasterEntity : ParentEntity
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="key">The primary key of the entity to be loaded.</param>
        protected MasterEntity(PrimaryKey key) : base(key)
        {
        }
    }
}
