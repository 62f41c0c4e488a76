using System;
using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.Oracle
{
    public class OracleDataCompareOptions : DataCompareOptions
    {
        /// <summary>A new instance holding the defaults, free for the caller to change.</summary>
        public static OracleDataCompareOptions DefaultOptions
        {
            get { return new OracleDataCompareOptions(); }
        }

        public OracleDataCompareOptions Clone()
        {
            OracleDataCompareOptions clone = new OracleDataCompareOptions();
            this.CopyTo(clone);
            return clone;
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// How tables (or views) of the two schemas are paired: a schema rule and a name rule.
    /// </summary>
    public class OracleMappingRule
    {
        public OracleMappingRule()
        {
            this.SchemaMapping = new SchemaMappingRule(SchemaMappingRuleEnum.ComparedSchemas);
            this.NameMapping = new NameMappingRule(NameMappingRuleEnum.ExactMatch);
        }

        public SchemaMappingRule SchemaMapping { get; set; }

        public NameMappingRule NameMapping { get; set; }

        public OracleMappingRule Clone()
        {
            OracleMappingRule clone = new OracleMappingRule();
            clone.SchemaMapping = new SchemaMappingRule(this.SchemaMapping.MappingRule);
            clone.SchemaMapping.MappedSchemas.AddRange(this.SchemaMapping.MappedSchemas);
            clone.NameMapping = new NameMappingRule(this.NameMapping.MappingRule);
            clone.NameMapping.LeftPart = this.NameMapping.LeftPart;
            clone.NameMapping.RightPart = this.NameMapping.RightPart;
            return clone;
        }

        public override bool Equals(object obj)
        {
            OracleMappingRule other = obj as OracleMappingRule;
            return other != null && object.Equals(other.SchemaMapping, this.SchemaMapping) && object.Equals(other.NameMapping, this.NameMapping);
        }

        public override int GetHashCode()
        {
            return this.NameMapping == null ? 0 : this.NameMapping.GetHashCode();
        }
    }

    /// <summary>
    /// Holds the table and view mapping rules being edited for a comparer, and hands them to it.
    /// </summary>
    public class OracleMappingManager
    {
        private readonly OracleDataCompare comparer;

        public OracleMappingManager(OracleDataCompare comparer)
        {
            this.comparer = comparer;
            this.TableMappingRule = comparer.TableMappingRule == null ? null : comparer.TableMappingRule.Clone();
            this.ViewMappingRule = comparer.ViewMappingRule == null ? null : comparer.ViewMappingRule.Clone();
        }

        public OracleMappingRule TableMappingRule { get; set; }

        public OracleMappingRule ViewMappingRule { get; set; }

        public OracleMappingManager Clone()
        {
            OracleMappingManager clone = new OracleMappingManager(this.comparer);
            clone.TableMappingRule = this.TableMappingRule == null ? null : this.TableMappingRule.Clone();
            clone.ViewMappingRule = this.ViewMappingRule == null ? null : this.ViewMappingRule.Clone();
            return clone;
        }

        /// <summary>Gives the comparer these rules; its next PairEntities uses them.</summary>
        public void UpdateComparer()
        {
            this.comparer.TableMappingRule = this.TableMappingRule;
            this.comparer.ViewMappingRule = this.ViewMappingRule;
        }

        public override bool Equals(object obj)
        {
            OracleMappingManager other = obj as OracleMappingManager;
            return other != null && other.comparer == this.comparer
                && object.Equals(other.TableMappingRule, this.TableMappingRule) && object.Equals(other.ViewMappingRule, this.ViewMappingRule);
        }

        public override int GetHashCode()
        {
            return this.comparer.GetHashCode();
        }
    }
}
