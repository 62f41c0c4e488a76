namespace Ixrovia.Business
{
	/// <summary>
	/// A read-only entity is loaded from the database but cannot be saved. Useful when
	/// the information is not going to change (such as a state in a "states" table).
	/// </summary>
    public abstract class ReadOnlyEntity : BaseEntity
	{
        /// <summary>
        /// Class constructor
        /// </summary>
        protected ReadOnlyEntity(PrimaryKey key): base(key)
		{
        }
	}
}
