/*
 * Holds the identity shared by entities: a read-only string Id set at construction and a settable
 * Name, which ToString returns. The two shorter constructors generate a fresh GUID string for Id.
 * Only the two-argument constructor can therefore give two entities the same Id, and
 * CollectionBase lookups would then return the first of them.
 */
using System;

namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// Base class shared by all SQL Database objects.
    /// </summary>
    public class EntityBase
    {
        #region Class Members

        protected string id;
        protected string name;

        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes class members.
        /// </summary>
        private void Init()
        {

        }

        #endregion

        #region Constructor

        protected EntityBase()
        {
            this.id = Guid.NewGuid().ToString();
            // The default Name is an empty string rather than null, so ToString returns an empty
            // string for such an entity.
            this.name = String.Empty;
            Init();
        }

        protected EntityBase(string name)
        {
            this.id = Guid.NewGuid().ToString();
            this.name = name;
            Init();
        }

        protected EntityBase(string id, string name)
        {
            // Both values are stored exactly as given, with no null or empty check.
            this.id = id;
            this.name = name;
            Init();
        }

        #endregion

        #region Class Properties

        public string Id
        {
            get { return this.id; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        #endregion

        #region Overriden Methods

        /// <summary>
        /// Gets a String that represents the current Object.
        /// </summary>
        public override string ToString()
        {
            return name;
        }

        #endregion
    }
}
