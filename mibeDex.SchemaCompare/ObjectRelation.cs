namespace mibeDex.SchemaCompare
{
	using System;
	
    /// <summary>
    /// Not Set	=No sync action
    /// OnLeft and OnRight Objects are equal
    /// Object Structure are Different
    /// Object Avaiable on Left Database only
    /// Object Avaiable on Right Database Only
    /// Same name but different type (user,login)
    /// </summary>
	public enum  ObjectRelation
	{
		/// <summary>
		/// Values are powers of two, so several relations can be held in one combined mask.
		/// </summary>
		Unknown = 0
		,
		Equal  = 1
		,
		Different  = 2
		,
		OnLeftDBOnly  = 4
		,
		OnRightDBOnly  = 8
		,
		NonComparable  = 16
		,
		EqualButNotComparable  = 32
	}
}
