/*
 * Finds entities in a list by key: the string indexer matches on Name and GetElementById matches
 * on Id. Each scans the items in insertion order with Utils.StringEquals and returns the first
 * match, or null if nothing matches.
 */
using System;
using System.Collections.ObjectModel;

namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// Base class shared by all rss reporter collections.
    /// </summary>
    public class CollectionBase<T> : Collection<T> where T : EntityBase
    {
        #region Indexer
        /// <summary>
        /// Gets indexed entity.
        /// </summary>
        public T this[string name]
        {
            get
            {
                // A null or empty name returns null before any scan, so an entity whose Name is
                // empty can never be found through the indexer.
                if (String.IsNullOrEmpty(name))
                    return null;

                foreach (T item in this.Items)
                {
                    if (Utils.StringEquals(item.Name, name))                  
                        return item;
                }
                return null;
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Gets the specified entity item.
        /// </summary>
        public T GetElementById(string id)
        {
            if (String.IsNullOrEmpty(id))
                return null;

            foreach (T item in this.Items)
            {
                if (Utils.StringEquals(item.Id, id))
                    return item;
            }

            return null;
        }

        #endregion
    }
}
