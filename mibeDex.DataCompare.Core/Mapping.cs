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

    /// <summary>
    /// The rule that maps a left object's name to the right name it pairs with.
    /// </summary>
    public class NameMappingRule
    {
        #region Fields

        private NameMappingRuleEnum mappingRule;
        private string leftPart = string.Empty;
        private string rightPart = string.Empty;

        #endregion

        #region Constructors

        /// <summary>A rule of the kind, with empty parts.</summary>
        public NameMappingRule(NameMappingRuleEnum mappingRule)
        {
            this.mappingRule = mappingRule;
        }

        #endregion

        #region Properties

        /// <summary>The kind of the rule.</summary>
        public NameMappingRuleEnum MappingRule
        {
            get { return this.mappingRule; }
            set { this.mappingRule = value; }
        }

        /// <summary>The part of the left name the rule looks for.</summary>
        public string LeftPart
        {
            get { return this.leftPart; }
            set { this.leftPart = value; }
        }

        /// <summary>The part of the right name that stands for LeftPart.</summary>
        public string RightPart
        {
            get { return this.rightPart; }
            set { this.rightPart = value; }
        }

        #endregion

        #region Methods

        /// <summary>The right name the left name maps to under this rule, or null when it does not apply.</summary>
        public string MapName(string leftName)
        {
            string left = this.LeftPart ?? string.Empty;
            string right = this.RightPart ?? string.Empty;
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

        /// <summary>True for a rule of the same kind and parts.</summary>
        public override bool Equals(object obj)
        {
            NameMappingRule other = obj as NameMappingRule;
            return other != null && other.MappingRule == this.MappingRule && other.LeftPart == this.LeftPart && other.RightPart == this.RightPart;
        }

        /// <summary>The kind of the rule.</summary>
        public override int GetHashCode()
        {
            return (int)this.MappingRule;
        }

        #endregion
    }

    /// <summary>
    /// A left schema whose objects pair with a right schema's.
    /// </summary>
    public class MappedSchema
    {
        #region Fields

        private readonly DataCompare.Schema leftSchema;
        private readonly DataCompare.Schema rightSchema;

        #endregion

        #region Constructors

        /// <summary>The pair of the two schemas.</summary>
        public MappedSchema(DataCompare.Schema leftSchema, DataCompare.Schema rightSchema)
        {
            this.leftSchema = leftSchema;
            this.rightSchema = rightSchema;
        }

        #endregion

        #region Properties

        /// <summary>The left schema.</summary>
        public DataCompare.Schema LeftSchema
        {
            get { return this.leftSchema; }
        }

        /// <summary>The right schema.</summary>
        public DataCompare.Schema RightSchema
        {
            get { return this.rightSchema; }
        }

        #endregion
    }

    /// <summary>
    /// Schema pairs.
    /// </summary>
    public class MappedSchemaCollection : List<MappedSchema>
    {
    }

    /// <summary>
    /// The rule that tells which schemas' objects may pair.
    /// </summary>
    public class SchemaMappingRule
    {
        #region Fields

        private readonly MappedSchemaCollection mappedSchemas = new MappedSchemaCollection();
        private SchemaMappingRuleEnum mappingRule;

        #endregion

        #region Constructors

        /// <summary>A rule of the kind, with no schema pairs.</summary>
        public SchemaMappingRule(SchemaMappingRuleEnum mappingRule)
        {
            this.mappingRule = mappingRule;
        }

        #endregion

        #region Properties

        /// <summary>The kind of the rule.</summary>
        public SchemaMappingRuleEnum MappingRule
        {
            get { return this.mappingRule; }
            set { this.mappingRule = value; }
        }

        /// <summary>The schema pairs of a MappedSchemas rule.</summary>
        public MappedSchemaCollection MappedSchemas
        {
            get { return this.mappedSchemas; }
        }

        #endregion

        #region Methods

        /// <summary>True when objects of these two schemas may be paired.</summary>
        public bool Maps(string leftSchema, string rightSchema, string comparedLeft, string comparedRight)
        {
            if (this.MappingRule == SchemaMappingRuleEnum.MappedSchemas)
            {
                foreach (MappedSchema mapped in this.mappedSchemas)
                {
                    if (StringHelper.Compare(mapped.LeftSchema.Name, leftSchema) == 0 && StringHelper.Compare(mapped.RightSchema.Name, rightSchema) == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
            return StringHelper.Compare(leftSchema, comparedLeft) == 0 && StringHelper.Compare(rightSchema, comparedRight) == 0;
        }

        /// <summary>True for a rule of the same kind and the same schema pairs in the same order.</summary>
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

        /// <summary>The kind of the rule.</summary>
        public override int GetHashCode()
        {
            return (int)this.MappingRule;
        }

        #endregion
    }
}
