namespace Ixrovia.Business
{
    /// <summary>
    /// An editable entity that belongs to a parent entity and is created and loaded through it
    /// (SessionManager.CreateChildEntity / LoadChildEntity).
    /// </summary>
    public abstract class ChildEntity : EditableEntity
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="key">The primary key of the entity to be loaded.</param>
        protected ChildEntity(PrimaryKey key) : base(key)
        {
        }
    }

    /// <summary>
    /// A parent entity holding a lookup value (such as a group or a category).
    /// </summary>
    public abstract class LookupEntity : ParentEntity
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="key">The primary key of the entity to be loaded.</param>
        protected LookupEntity(PrimaryKey key) : base(key)
        {
        }
    }
}
