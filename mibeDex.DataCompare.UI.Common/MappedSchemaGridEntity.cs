using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.UI.Common
{
    /// <summary>
    /// Value of the unmap button cell of MappedSchemaGrid: the schema mapping the row stands for.
    /// </summary>
    public sealed class MappedSchemaGridEntity
    {
        private MappedSchema mappedSchema;

        public MappedSchemaGridEntity(MappedSchema mappedSchema)
        {
            this.mappedSchema = mappedSchema;
        }

        public MappedSchema MappedSchema
        {
            get { return mappedSchema; }
        }
    }
}
