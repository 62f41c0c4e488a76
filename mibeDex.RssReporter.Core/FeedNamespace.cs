/*
 * Pairs a prefix with a URI as a feed namespace; the constructor rejects null or blank values,
 * while the setters do no checks.
 */
using System;

namespace mibeDex.RssReporter.Core
{
	/// <summary>
	/// Feed namespace class.
	/// </summary>
    public sealed class FeedNamespace
    {
        private string prefix;
        private string uri;

        public FeedNamespace(string prefix, string uri)
        {
            if (prefix == null)
                throw new ArgumentNullException("prefix");
            // Trim makes a prefix of only whitespace count as empty, so it throws
            // ArgumentException rather than ArgumentNullException.
            if (prefix.Trim() == string.Empty)
                throw new ArgumentException(string.Format(TextResources.ARG_EMPTY, "prefix "));
            if (uri == null)
                throw new ArgumentNullException("uri");
            if (uri.Trim() == string.Empty)
                throw new ArgumentException(string.Format(TextResources.ARG_EMPTY, "uri"));

            // The untrimmed values are the ones stored.
            this.prefix = prefix;
            this.uri = uri;
        }


        public string Prefix
        {
            get { return prefix; }
			set { prefix = value; }
        }

        public string Uri
        {
            get { return uri; }
			set { uri = value; }
        }
    }
}
