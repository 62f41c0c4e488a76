using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace mibeDex.RssReporter.Core.FeedData
{
	#region FeedImage
	/// <summary>Hold image information for an RSS feed</summary>
	public sealed class FeedImage
	{
		#region Fields
		private string imageUrl;
		private string title;
		private string link;
		private int width;
		private int height;
		private string description;
		#endregion

		#region Methods
		/// <summary>Initializes the object</summary>
		private void Init()
		{
			// -1 means the size is not set, so width and height can be left out of the output.
			this.width = -1;
			this.height = -1;
			this.description = string.Empty;
		}
		#endregion

		#region Constructor
		/// <summary>Instantiates a new object of the class</summary>
		/// <param name="imageUrl">The URL to image used in a feed</param>
		/// <param name="imageTitle">The title of image</param>
		/// <param name="link">The link to associate with the image</param>
		/// <exception cref="ArgumentNullException"><var>imageUrl</var>, <var>imageTitle</var>, or <var>link</var> are null</exception>
		/// <exception cref="ArgumentException"><var>imageUrl</var>, <var>imageTitle</var>, or <var>link</var> are empty</exception>
		public FeedImage(string imageUrl, string imageTitle, string link)
		{
			// All three values are required; null gives ArgumentNullException and an empty string
			// gives ArgumentException, with null checks made first.
			if (imageUrl == null)
			{
				throw new ArgumentNullException("imageUrl");
			}

			if (imageTitle == null)
			{
				throw new ArgumentNullException("imageTitle");
			}

			if (link == null)
			{
				throw new ArgumentNullException("link");
			}

			if (imageUrl == string.Empty)
			{
				throw new ArgumentException(string.Format(TextResources.ARG_EMPTY, "imageUrl"));
			}

			if (imageTitle == string.Empty)
			{
				throw new ArgumentException(string.Format(TextResources.ARG_EMPTY, "imageTitle"));
			}

			if (link == string.Empty)
			{
				throw new ArgumentException(string.Format(TextResources.ARG_EMPTY, "link"));
			}

			this.imageUrl = imageUrl;
			this.title = imageTitle;
			this.link = link;
			// Init only sets the optional members, so it does not overwrite the values stored
			// above.
			Init();
		}
		#endregion

		#region Properties
		/// <summary>Retrieves the URL to image used in a feed</summary>
		/// <value><see cref="string"/> containg the URL to image used in feeds</value>
		/// <remarks>Read-only</remarks>
		public string ImageUrl
		{
			get
			{
				return imageUrl;
			}
		}

		/// <summary>Retrieves the image title</summary>
		/// <value><see cref="string"/> containing the title of the image</value>
		/// <remarks>Read-only</remarks>
		public string Title
		{
			get
			{
				return title;
			}
		}

		/// <summary>Retrieves the link associated with the image</summary>
		/// <value><see cref="string"/> containing the link of the image</value>
		/// <remarks>Read-only</remarks>
		public string Link
		{
			get
			{
				return link;
			}
		}

		/// <summary>Gets or sets the image width in pixels</summary>
		/// <value><see cref="int"/> containing the image width</value>
		/// <remarks>If -1 the image width is not set. Default value is -1.</remarks>
		public int Width
		{
			get
			{
				return this.width;
			}
			set
			{
				this.width = value;
			}
		}

		/// <summary>Gets or sets the image height in pixels</summary>
		/// <value><see cref="int"/> containing the image height</value>
		/// <remarks>If -1 the image height is not set. Default value is -1.</remarks>
		public int Height
		{
			get
			{
				return this.height;
			}
			set
			{
				this.height = value;
			}
		}

		/// <summary>Gets or sets the image description</summary>
		/// <value><see cref="string"/> containing the image description</value>
		/// <remarks>Default value is empty string.</remarks>
		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}
		#endregion
	}
	#endregion
}

namespace mibeDex.RssReporter.Core
{
	#region FeedNamespaceCollection
	/// <summary>Holds a collection of <see cref="FeedNamespace"/> objects</summary>
	public sealed class FeedNamespaceCollection : System.Collections.ObjectModel.KeyedCollection<string, FeedNamespace>
	{
		#region Constructors
		public FeedNamespaceCollection()
			: base()
		{
		}
		#endregion

		#region Methods
		/// <summary>Return the prefix of the specified feed namespace, which is used as a key in the collection</summary>
		/// <param name="item">An <see cref="FeedNamespace"/> object from which to extract the key</param>
		/// <returns>A <see cref="string"/> with the prefix of the feed namespace</returns>
		protected override string GetKeyForItem(FeedNamespace item)
		{
			// The prefix is the key, so two namespaces with the same prefix cannot both be added.
			return item.Prefix;
		}
		#endregion

		#region Properties
		/// <summary>Gets a feed namespace from the collection</summary>
		/// <param name="prefix">The namespace prefix</param>
		public new FeedNamespace this[string prefix]
		{
			get
			{
				if (prefix == null)
				{
					throw new ArgumentNullException("prefix");
				}

				// KeyedCollection creates its lookup dictionary only after items are added, so it
				// can be null; the list is then scanned instead.
				if (Dictionary != null)
				{
					FeedNamespace feedNamespace;
					// Returns null for an unknown prefix rather than throwing as the base indexer
					// would.
					return (Dictionary.TryGetValue(prefix, out feedNamespace) == true ? feedNamespace : null);
				}
				else
				{
					foreach (FeedNamespace feedNamespace in this.Items)
					{
						// The scan uses Utils.StringEquals, which may compare differently from the
						// dictionary lookup above.
						if (Utils.StringEquals(feedNamespace.Prefix, prefix))
						{
							return feedNamespace;
						}
					}
				}

				// Reached only by the scan finding no match.
				return null;
			}
		}
		#endregion
	}
	#endregion
}
