/*
 * Describes the program that produced a feed: its display text, home URI and version. The
 * parameterless constructor takes all three from PublicSettings and the assembly version. The
 * other constructors take caller values and require non-empty text.
 */
using System;

namespace mibeDex.RssReporter.Core.FeedData
{
    /// <summary>
    /// Feed generator.
    /// </summary>
    public sealed class FeedGenerator
    {
        private string uri;
        private string version;
        private string text;

        #region Constructors

        public FeedGenerator()
        {
            AssemblyInfo ai = new AssemblyInfo();
            // For example, a generator name of "Reporter" and an assembly version of "1.2" give
            // the text "Reporter, version 1.2".
            this.text = String.Format("{0}, version {1}", PublicSettings.Instance.FeedGenerator, ai.Version);
            this.uri = PublicSettings.Instance.FeedGeneratorUrl;
            this.version = ai.Version;
        }

        /// <summary>
        /// Only the text is given, so Uri and Version become empty strings.
        /// </summary>
        public FeedGenerator(string text) : this(text, String.Empty, String.Empty)
        {
        }

        public FeedGenerator(string text, string uri, string version)
        {
            if (String.IsNullOrEmpty(text))
                throw new ArgumentException(String.Format(TextResources.ARG_REQUIRED, "text"));

            this.text = text;
            this.uri = uri;
            this.version = version;
        }

        #endregion

        public string Uri
        {
            get { return this.uri; }
            set { this.uri = value; }
        }

        public string Version
        {
            get { return this.version; }
            set { this.version = value; }
        }

        public string Text
        {
            get
            {
                return this.text;
            }
        }
    }
}
