using System;

namespace Ixrovia.Business
{
    /// <summary>
    /// This attribute indicates the maximum length of a text property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class MaxLengthAttribute : System.Attribute
    {
        private int length;

        public MaxLengthAttribute(int length)
        {
            this.length = length;
        }

        public int Length
        {
            get { return length; }
        }
    }
}
