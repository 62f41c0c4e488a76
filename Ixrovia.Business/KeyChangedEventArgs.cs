using System;
using System.Diagnostics.CodeAnalysis;

namespace Ixrovia.Business
{
	/// <summary>
	/// Class to contain information on the key of a <see cref="BaseEntity"/> that
    /// has changed.
	/// </summary>
    internal class KeyChangedEventArgs : EventArgs
	{
		#region Private instance fields

		/// <summary>
		/// Null when the entity had no key before its first Load.
		/// </summary>
		private PrimaryKey oldKey;
		private PrimaryKey newKey;

		#endregion

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="oldKey">The old key value for the entity.</param>
		/// <param name="newKey">The new key assigned to the entity.</param>
		internal KeyChangedEventArgs(PrimaryKey oldKey, PrimaryKey newKey)
		{
			// Stored as given; the keys are not copied, so later changes to either key object show
			// here.
			this.oldKey = oldKey;
			this.newKey = newKey;
		}

		/// <summary>
		/// The old key.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Future use")]
		internal PrimaryKey OldKey
		{
			get { return oldKey; }
		}

		/// <summary>
		/// The new key.
		/// </summary>
		internal PrimaryKey NewKey
		{
			// The key being loaded; it becomes the entity's Key only if the load succeeds.
			get { return newKey; }
		}
	}
}
