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
        #region Fields

        private readonly string leftSchema;
        private readonly string rightSchema;
        private readonly SchemaMappingRule schemaRule;
        private readonly NameMappingRule nameRule;

        #endregion

        #region Constructors

        /// <summary>A pairer of the two compared schemas under the rules (null: the compared schemas, exact names).</summary>
        public EntityPairer(string leftSchema, string rightSchema, SchemaMappingRule schemaRule, NameMappingRule nameRule)
        {
            this.leftSchema = leftSchema;
            this.rightSchema = rightSchema;
            this.schemaRule = schemaRule ?? new SchemaMappingRule(SchemaMappingRuleEnum.ComparedSchemas);
            this.nameRule = nameRule ?? new NameMappingRule(NameMappingRuleEnum.ExactMatch);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The pairs of left and right objects; each object takes part in one pair at most. Objects
        /// paired by hand (the tables and views the user chose) are then the only pairs.
        /// </summary>
        public List<KeyValuePair<T, T>> Pair(IEnumerable<T> left, IEnumerable<T> right, IEnumerable<PairedObject> manualPairs, bool tables)
        {
            List<KeyValuePair<T, T>> pairs = new List<KeyValuePair<T, T>>();
            List<T> freeLeft = new List<T>(left);
            List<T> freeRight = new List<T>(right);
            bool chosen = false;

            foreach (PairedObject manual in manualPairs)
            {
                chosen = true;
                if (manual.TableObjects != tables)
                {
                    continue;
                }
                T x = FindByName(freeLeft, manual.LeftSchema, manual.LeftName);
                T y = FindByName(freeRight, manual.RightSchema, manual.RightName);
                if (x != null && y != null)
                {
                    pairs.Add(new KeyValuePair<T, T>(x, y));
                    freeLeft.Remove(x);
                    freeRight.Remove(y);
                }
            }

            if (chosen)
            {
                return pairs;
            }

            foreach (T x in freeLeft)
            {
                string rightName = this.nameRule.MapName(x.Name);
                if (rightName == null)
                {
                    continue;
                }
                T y = this.FindMapped(freeRight, x, rightName);
                if (y != null)
                {
                    pairs.Add(new KeyValuePair<T, T>(x, y));
                    freeRight.Remove(y);
                }
            }
            return pairs;
        }

        private static T FindByName(List<T> entities, string schema, string name)
        {
            foreach (T entity in entities)
            {
                if (StringHelper.Compare(entity.Schema, schema) == 0 && StringHelper.Compare(entity.Name, name) == 0)
                {
                    return entity;
                }
            }
            return null;
        }

        /// <summary>The first right object of the name whose schema the schema rule maps the left object's to.</summary>
        private T FindMapped(List<T> entities, T left, string rightName)
        {
            foreach (T entity in entities)
            {
                if (StringHelper.Compare(entity.Name, rightName) == 0
                    && this.schemaRule.Maps(left.Schema, entity.Schema, this.leftSchema, this.rightSchema))
                {
                    return entity;
                }
            }
            return null;
        }

        #endregion
    }
}
