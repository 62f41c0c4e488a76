using System;
using System.Collections.Generic;

namespace mibeDex.DataCompare.Core
{
    /// <summary>How a left object's name is matched with a right object's name.</summary>
    public enum NameMappingRuleEnum : byte
    {
        /// <summary>Equal names (ignoring case).</summary>
        ExactMatch = 0,
        /// <summary>LeftPart + X pairs with RightPart + X.</summary>
        Prefix = 1,
        /// <summary>X + LeftPart pairs with X + RightPart.</summary>
        Suffix = 2,
        /// <summary>The left name with LeftPart replaced by RightPart equals the right name.</summary>
        Replace = 3
    }

    /// <summary>Which left and right schemas' objects are paired.</summary>
    public enum SchemaMappingRuleEnum : byte
    {
        /// <summary>The two schemas chosen for the comparison.</summary>
        ComparedSchemas = 0,
        /// <summary>The schema pairs listed in MappedSchemas.</summary>
        MappedSchemas = 1
    }

    public class NameMappingRule
    {
        public NameMappingRule(NameMappingRuleEnum mappingRule)
        {
            this.MappingRule = mappingRule;
            this.LeftPart = string.Empty;
            this.RightPart = string.Empty;
        }

        public NameMappingRuleEnum MappingRule { get; set; }

        public string LeftPart { get; set; }

        public string RightPart { get; set; }

        /// <summary>The right name the left name maps to under this rule, or null when it does not apply.</summary>
        public string MapName(string leftName)
        {
            string left = this.LeftPart ?? string.Empty, right = this.RightPart ?? string.Empty;
            switch (this.MappingRule)
            {
                case NameMappingRuleEnum.Prefix:
                    return leftName.StartsWith(left, StringComparison.OrdinalIgnoreCase) ? right + leftName.Substring(left.Length) : null;
                case NameMappingRuleEnum.Suffix:
                    return leftName.EndsWith(left, StringComparison.OrdinalIgnoreCase) ? leftName.Substring(0, leftName.Length - left.Length) + right : null;
                case NameMappingRuleEnum.Replace:
                    int at = left.Length == 0 ? -1 : leftName.IndexOf(left, StringComparison.OrdinalIgnoreCase);
                    return at < 0 ? null : leftName.Substring(0, at) + right + leftName.Substring(at + left.Length);
                default:
                    return leftName;
            }
        }

        public override bool Equals(object obj)
        {
            NameMappingRule other = obj as NameMappingRule;
            return other != null && other.MappingRule == this.MappingRule && other.LeftPart == this.LeftPart && other.RightPart == this.RightPart;
        }

        public override int GetHashCode()
        {
            return (int)this.MappingRule;
        }
    }

    public class MappedSchema
    {
        public MappedSchema(DataCompare.Schema leftSchema, DataCompare.Schema rightSchema)
        {
            this.LeftSchema = leftSchema;
            this.RightSchema = rightSchema;
        }

        public DataCompare.Schema LeftSchema { get; private set; }

        public DataCompare.Schema RightSchema { get; private set; }
    }

    public class MappedSchemaCollection : List<MappedSchema>
    {
    }

    public class SchemaMappingRule
    {
        private readonly MappedSchemaCollection mappedSchemas = new MappedSchemaCollection();

        public SchemaMappingRule(SchemaMappingRuleEnum mappingRule)
        {
            this.MappingRule = mappingRule;
        }

        public SchemaMappingRuleEnum MappingRule { get; set; }

        public MappedSchemaCollection MappedSchemas
        {
            get { return this.mappedSchemas; }
        }

        /// <summary>True when objects of these two schemas may be paired.</summary>
        public bool Maps(string leftSchema, string rightSchema, string comparedLeft, string comparedRight)
        {
            if (this.MappingRule == SchemaMappingRuleEnum.MappedSchemas)
            {
                return this.mappedSchemas.Exists(m => StringHelper.Compare(m.LeftSchema.Name, leftSchema) == 0
                    && StringHelper.Compare(m.RightSchema.Name, rightSchema) == 0);
            }
            return StringHelper.Compare(leftSchema, comparedLeft) == 0 && StringHelper.Compare(rightSchema, comparedRight) == 0;
        }

        public override bool Equals(object obj)
        {
            SchemaMappingRule other = obj as SchemaMappingRule;
            if (other == null || other.MappingRule != this.MappingRule || other.mappedSchemas.Count != this.mappedSchemas.Count)
            {
                return false;
            }
            for (int i = 0; i < this.mappedSchemas.Count; i++)
            {
                if (StringHelper.Compare(this.mappedSchemas[i].LeftSchema.Name, other.mappedSchemas[i].LeftSchema.Name) != 0
                    || StringHelper.Compare(this.mappedSchemas[i].RightSchema.Name, other.mappedSchemas[i].RightSchema.Name) != 0)
                {
                    return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            return (int)this.MappingRule;
        }
    }
}
