/*
 * Serializable dto implementing ISqlEventDto: key, name, description, category and an integer
 * Value. The constructor assigns a new key. CategoryName reads through the category, so Category
 * must be set before it is used.
 */
using System;

namespace mibeDex.Profiler.Service
{
    using Ixrovia.Common;
    using Ixrovia.Business;
    using mibeDex.Profiler.Interfaces;
    using System.Diagnostics;

    /// <summary>
    /// ServiceObject for TraceEventDefinition class
    /// </summary>
    [Serializable()]
    public class SqlEventDto : ISqlEventDto
    {
        private string name;
        private Guid id;
        private string description;
        private int value;
        private ISqlEventCategoryDto category;

        public SqlEventDto()
        {
            LogUtils.Write(TraceLevel.Verbose, "Creating new instance of type SqlEventDto...");
            // A new dto gets a unique key at once; mapping code can overwrite it through Id.
            this.id = (Guid)PrimaryKey.NewKey();
        }

        public Guid Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public ISqlEventCategoryDto Category
        {
            get { return this.category; }
            set { this.category = value; }
        }
        public string CategoryName
        {
            // Reads through category, so reading this while Category is null throws
            // NullReferenceException.
            get { return this.category.Name; }
        }
        public int Value
        {
            // In the getter, value has no parameter to bind to, so it refers to the field. In the
            // setter it is the incoming parameter, which is why the field needs this.value.
            get { return value; }
            set { this.value = value; }
        }
    }
}
