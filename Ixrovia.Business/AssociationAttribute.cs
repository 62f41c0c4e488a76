using System;

namespace Ixrovia.Business
{
    /// <summary>
    /// This attribute indicates how a property relates its entity to other entities.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class AssociationAttribute : System.Attribute
    {
        private AssociationType type;

        public AssociationAttribute(AssociationType type)
        {
            this.type = type;
        }

        public AssociationType Type
        {
            get { return type; }
        }
    }
}
