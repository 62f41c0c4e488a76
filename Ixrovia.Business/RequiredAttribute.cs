using System;

namespace Ixrovia.Business
{
    /// <summary>
    /// This attribute indicates whether a field is required or not.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class RequiredAttribute : System.Attribute
    {
        #region Private instance fields

        /// <summary>
        /// Nothing in the attribute itself enforces the requirement; readers of the attribute
        /// decide what a false value means.
        /// </summary>
        private bool required;

        #endregion

        /// <summary>
        /// Class constructor: the property is required.
        /// </summary>
        public RequiredAttribute() : this(true)
        {
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="required">Whether a property is required or not.</param>
        public RequiredAttribute(bool required)
        {
            this.required = required;
        }

        public bool Required
        {
            get { return required; }
        }
    }

}
