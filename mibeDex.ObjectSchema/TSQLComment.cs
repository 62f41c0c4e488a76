#region
#endregion

namespace mibeDex.ObjectSchema
{
	/// <summary>
	/// Defines comment types.
	/// </summary>
	/// <exclude />
	internal enum SqlCommentType
	{
		/// <summary>
		/// Line and inline comments are negative, and block comments positive, around NoComment at
		/// zero.
		/// </summary>
		Line		= -2,
		Inline		= -1,
		NoComment	= 0,
		Block		= 1,
	}

	/// <summary>
	/// This defines a comment block containing a comment type,
	/// the index of the comment start and end.
	/// </summary>
	/// <exclude />
	internal sealed class SqlCommentBlock
	{
		private SqlCommentType commType;
		/// <summary>
		/// For line comments Start and End hold line numbers, not character offsets, so the meaning
		/// depends on the comment type.
		/// </summary>
		private int commStart;
		private int commEnd;
		
		public SqlCommentBlock(
			SqlCommentType commentType,
			int commentStart,
			int commentEnd)
		{
			commType	= commentType;
			commStart	= commentStart;
			commEnd		= commentEnd;
		}

		/// <summary>Access methods for the <see cref="CommentType"/> property.
		/// It assigns the <see cref="SqlCommentType"/> value.  This can be
		/// a block comment type, or inline.</summary>
		internal SqlCommentType CommentType
		{

			get
			{
				return commType;
			}

			set
			{
				commType = value;
			}
		}

		/// <summary>Access methods for the <see cref="Start"/> property.
		/// It assigns the Start value - the index or offset within the
		/// string, or line number, where the comment begins.</summary>
		/// <remarks>This property holds an index number for a character
		/// or a line number when the character is contained in a line
		/// comment.  The property determines what the other property,
		/// comment type contains.</remarks>
		internal int Start
		{
			get
			{
				return commStart;
			}

			set
			{
				commStart = value;
			}
		}

		/// <summary>Access methods for the <c>End</c> property.
		/// It stores the End value - index or offset within the
		/// string, or line number, where the comment ends.</summary>
		internal int End
		{
			get
			{
				return commEnd;
			}

			set
			{
				commEnd = value;
			}
		}
	}
}
