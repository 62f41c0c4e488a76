#region Using Directives

using System;
using System.Collections.ObjectModel;

#endregion

namespace mibeDex.RssReporter.Core
{
    /// <summary>
    /// A collection fields.
    /// </summary>
    public sealed class FieldCollection : Collection<Field>
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldCollection"/> class.
        /// </summary>
        public FieldCollection()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the field with the specified name.
        /// </summary>
        public Field this[String fieldName]
        {
            get
            {
                foreach (Field a_field in this.Items)
                {
                    // The first match wins, so with duplicate field names the later ones cannot be
                    // reached by name.
                    if (Utils.StringEquals(a_field.FieldName, fieldName))
                    {
                        return a_field;
                    }
                }

                // An unknown name returns null instead of throwing.
                return null;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Copies the specified field collection in this collection.
        /// </summary>
        /// <param name="otherFields">The other field collection.</param>
        /// <param name="clearExistingItems">If set to <c>true</c> the existing items are removed first.</param>
        public void CopyFrom(FieldCollection otherFields, Boolean clearExistingItems = false)
        {
            if (clearExistingItems)
            {
                this.Clear();
            }

            // Field instances are added by reference, not copied, so both collections share them.
            // Without clearing, duplicates are kept.
            foreach (Field a_field in otherFields)
            {
                this.Add(a_field);
            }
        }

        #endregion
    }
}
