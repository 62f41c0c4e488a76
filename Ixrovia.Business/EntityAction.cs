namespace Ixrovia.Business
{
	/// <summary>
	/// Contains the operation executed when an item is added or removed from an 
    /// entity collection.
	/// </summary>
	public enum EntityAction
	{
		/// <summary>
		/// The item is being added to the collection.
		/// </summary>
		Adding,
		/// <summary>
		/// The item has been added to the collection.
		/// </summary>
		Added,
		/// <summary>
		/// The item is being removed from the collection.
		/// </summary>
		Removing,
		/// <summary>
		/// The item has been removed from the collection.
		/// </summary>
		Removed
	}
}
