namespace Ixrovia.Business
{
	/// <summary>
	/// Related collection entity association types.
	/// </summary>
	public enum AssociationType
	{
		/// <summary>
		/// Collection property initialized in a One-to-Many association type.
		/// </summary>
		OneToMany,
		/// <summary>
		/// Collection property initialized in a Many-to-One association type.
		/// </summary>
		ManyToOne,
		/// <summary>
		/// Collection property initialized in a Many-to-Many association type.
		/// </summary>
		ManyToMany
	}
}
