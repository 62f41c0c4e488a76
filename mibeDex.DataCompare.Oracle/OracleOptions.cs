using System;
using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.Oracle
{
    /// <summary>
    /// The comparison and script options of the Oracle engine.
    /// </summary>
    public class OracleDataCompareOptions : DataCompareOptions
    {
        /// <summary>A new instance holding the defaults, free for the caller to change.</summary>
        public static OracleDataCompareOptions DefaultOptions
        {
            get { return new OracleDataCompareOptions(); }
        }

        /// <summary>A copy of these options.</summary>
        public OracleDataCompareOptions Clone()
        {
            OracleDataCompareOptions clone = new OracleDataCompareOptions();
            this.CopyTo(clone);
            return clone;
        }
    }

    /// <summary>
    /// How tables (or views) of the two schemas are paired: a schema rule and a name rule.
    /// </summary>
    public class OracleMappingRule
    {
        #region Fields

        private SchemaMappingRule schemaMapping = new SchemaMappingRule(SchemaMappingRuleEnum.ComparedSchemas);
        private NameMappingRule nameMapping = new NameMappingRule(NameMappingRuleEnum.ExactMatch);

        #endregion

        #region Properties

        /// <summary>Which schemas' objects pair.</summary>
        public SchemaMappingRule SchemaMapping
        {
            get { return this.schemaMapping; }
            set { this.schemaMapping = value; }
        }

        /// <summary>Which names pair.</summary>
        public NameMappingRule NameMapping
        {
            get { return this.nameMapping; }
            set { this.nameMapping = value; }
        }

        #endregion

        #region Methods

        /// <summary>A copy of the two rules (the schema pairs themselves are shared).</summary>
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

        /// <summary>True for a rule of equal schema and name rules.</summary>
        public override bool Equals(object obj)
        {
            OracleMappingRule other = obj as OracleMappingRule;
            return other != null && object.Equals(other.SchemaMapping, this.SchemaMapping) && object.Equals(other.NameMapping, this.NameMapping);
        }

        /// <summary>The name rule's hash.</summary>
        public override int GetHashCode()
        {
            return this.NameMapping == null ? 0 : this.NameMapping.GetHashCode();
        }

        #endregion
    }

    /// <summary>
    /// Holds the table and view mapping rules being edited for a comparer, and hands them to it.
    /// </summary>
    public class OracleMappingManager
    {
        #region Fields

        private readonly OracleDataCompare comparer;
        private OracleMappingRule tableMappingRule;
        private OracleMappingRule viewMappingRule;

        #endregion

        #region Constructors

        /// <summary>A manager holding copies of the comparer's rules.</summary>
        public OracleMappingManager(OracleDataCompare comparer)
        {
            this.comparer = comparer;
            this.tableMappingRule = comparer.TableMappingRule == null ? null : comparer.TableMappingRule.Clone();
            this.viewMappingRule = comparer.ViewMappingRule == null ? null : comparer.ViewMappingRule.Clone();
        }

        #endregion

        #region Properties

        /// <summary>The rule tables are paired by.</summary>
        public OracleMappingRule TableMappingRule
        {
            get { return this.tableMappingRule; }
            set { this.tableMappingRule = value; }
        }

        /// <summary>The rule views are paired by.</summary>
        public OracleMappingRule ViewMappingRule
        {
            get { return this.viewMappingRule; }
            set { this.viewMappingRule = value; }
        }

        #endregion

        #region Methods

        /// <summary>A manager of the same comparer holding copies of these rules.</summary>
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

        /// <summary>True for a manager of the same comparer holding equal rules.</summary>
        public override bool Equals(object obj)
        {
            OracleMappingManager other = obj as OracleMappingManager;
            return other != null && other.comparer == this.comparer
                && object.Equals(other.TableMappingRule, this.TableMappingRule) && object.Equals(other.ViewMappingRule, this.ViewMappingRule);
        }

        /// <summary>The comparer's hash.</summary>
        public override int GetHashCode()
        {
            return this.comparer.GetHashCode();
        }

        #endregion
    }
}
