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
		ManyToMany,
		/// <summary>
		/// Association type used by the profiler SDK entities.
		/// </summary>
		Aggregation,
		/// <summary>
		/// Association type used by the profiler SDK entities.
		/// </summary>
		Child,
		/// <summary>
		/// Association type used by the profiler SDK entities.
		/// </summary>
		Collection,
		/// <summary>
		/// Association type used by the profiler SDK entities.
		/// </summary>
		Composite,
		/// <summary>
		/// Association type used by the profiler SDK entities.
		/// </summary>
		Detail,
		/// <summary>
		/// Association type used by the profiler SDK entities.
		/// </summary>
		External,
		/// <summary>
		/// Association type used by the profiler SDK entities.
		/// </summary>
		Mandatory,
		/// <summary>
		/// Association type used by the profiler SDK entities.
		/// </summary>
		Many2One,
		/// <summary>
		/// Association type used by the profiler SDK entities.
		/// </summary>
		MasterDetail,
		/// <summary>
		/// Association type used by the profiler SDK entities.
		/// </summary>
		One2Many,
		/// <summary>
		/// Association type used by the profiler SDK entities.
		/// </summary>
		Parent,
		/// <summary>
		/// Association type used by the profiler SDK entities.
		/// </summary>
		ParentChild,
		/// <summary>
		/// Association type used by the profiler SDK entities.
		/// </summary>
		PartOf,
		/// <summary>
		/// Association type used by the profiler SDK entities.
		/// </summary>
		Association,
		/// <summary>
		/// Association type used by the profiler SDK entities.
		/// </summary>
		Children,
		/// <summary>
		/// Association type used by the profiler SDK entities.
		/// </summary>
		Composition
	}
}
