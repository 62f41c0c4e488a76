using System;

namespace Ixrovia.Business
{
    /// <summary>
    /// Carries the entity added to or removed from an <see cref="EntityCollection{T}"/>.
    /// </summary>
    public class EntityEventArgs : EventArgs
    {
        private BaseEntity entity;
        private EntityAction action;

        public EntityEventArgs(BaseEntity entity, EntityAction action)
        {
            this.entity = entity;
            this.action = action;
        }

        /// <summary>
        /// The entity added or removed.
        /// </summary>
        public BaseEntity Entity
        {
            get { return entity; }
        }

        /// <summary>
        /// The operation on the collection.
        /// </summary>
        public EntityAction Action
        {
            get { return action; }
        }
    }
}
