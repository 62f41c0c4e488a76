using System;
using mibeDex.ObjectSchema;

namespace mibeDex.SchemaCompare
{
    /// <summary>
    /// Group the logic for comparing entities in a "pair".
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    internal class EntityPairComparer<TEntity> where TEntity : Entity
    {
        /// <summary>
        /// Each pair is represented by its left entity, or by its right entity when the left is
        /// null. If both sides of the first pair are null, the comparison throws.
        /// </summary>
        public static int Compare(TEntity leftX, TEntity rightX, TEntity leftY, TEntity rightY)
        {
            Entity left = leftX ?? rightX, right = leftY ?? rightY;
            return left.CompareTo(right);
        }
    }
}
