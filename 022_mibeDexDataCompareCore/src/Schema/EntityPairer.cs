using System;
using System.Collections.Generic;

namespace mibeDex.DataCompare.Core.Schema
{
    /// <summary>
    /// Pairs the objects of two lists: first the manual pairs, then by name under the mapping rules
    /// (schema rule, then name rule; without rules, equal names in the two compared schemas).
    /// </summary>
    public sealed class EntityPairer<T> where T : TableViewBase
    {
        private readonly string leftSchema;
        private readonly string rightSchema;
        private readonly SchemaMappingRule schemaRule;
        private readonly NameMappingRule nameRule;

        public EntityPairer(string leftSchema, string rightSchema, SchemaMappingRule schemaRule, NameMappingRule nameRule)
        {
            this.leftSchema = leftSchema;
            this.rightSchema = rightSchema;
            this.schemaRule = schemaRule ?? new SchemaMappingRule(SchemaMappingRuleEnum.ComparedSchemas);
            this.nameRule = nameRule ?? new NameMappingRule(NameMappingRuleEnum.ExactMatch);
        }

        public List<KeyValuePair<T, T>> Pair(IEnumerable<T> left, IEnumerable<T> right, IEnumerable<PairedObject> manualPairs, bool tables)
        {
            List<KeyValuePair<T, T>> pairs = new List<KeyValuePair<T, T>>();
            List<T> freeLeft = new List<T>(left);
            List<T> freeRight = new List<T>(right);

            foreach (PairedObject manual in manualPairs)
            {
                if (manual.TableObjects != tables)
                {
                    continue;
                }
                T x = freeLeft.Find(e => StringHelper.Compare(e.Schema, manual.LeftSchema) == 0 && StringHelper.Compare(e.Name, manual.LeftName) == 0);
                T y = freeRight.Find(e => StringHelper.Compare(e.Schema, manual.RightSchema) == 0 && StringHelper.Compare(e.Name, manual.RightName) == 0);
                if (x != null && y != null)
                {
                    pairs.Add(new KeyValuePair<T, T>(x, y));
                    freeLeft.Remove(x);
                    freeRight.Remove(y);
                }
            }

            foreach (T x in freeLeft)
            {
                string rightName = this.nameRule.MapName(x.Name);
                if (rightName == null)
                {
                    continue;
                }
                T y = freeRight.Find(e => StringHelper.Compare(e.Name, rightName) == 0
                    && this.schemaRule.Maps(x.Schema, e.Schema, this.leftSchema, this.rightSchema));
                if (y != null)
                {
                    pairs.Add(new KeyValuePair<T, T>(x, y));
                    freeRight.Remove(y);
                }
            }
            return pairs;
        }
    }
}
