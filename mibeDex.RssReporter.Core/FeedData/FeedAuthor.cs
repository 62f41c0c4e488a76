/*
 * Describes a feed author. The Name is required and fixed at construction, while Email and Uri
 * start as empty strings and can be set later.
 */
using System;

namespace mibeDex.RssReporter.Core.FeedData
{
    /// <summary>
    /// RSS channel author.
    /// </summary>
    public sealed class FeedAuthor
    {
        private string name;
        private string email;
        private string uri;

        /// <summary>
        /// Initializes a new instance of the FeedAuthor class. 
        /// </summary>
        public FeedAuthor(string name)
        {
            // Null and empty names are rejected with different exception types:
            // ArgumentNullException for null, and ArgumentException with a formatted message for
            // an empty string.
            if (name == null)
                throw new ArgumentNullException("name");

            if (name == String.Empty)
                throw new ArgumentException(String.Format(TextResources.ARG_EMPTY, "name"));

            this.name = name;
            this.email = String.Empty;
            this.uri = String.Empty;
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }

        public string Email
        {
            get
            {
                return this.email;
            }
            set
            {
                // The setter stores any value, including null, without validation.
                this.email = value;
            }
        }

        public string Uri
        {
            get
            {
                return this.uri;
            }

            set
            {
                this.uri = value;
            }
        }       
    }
}
