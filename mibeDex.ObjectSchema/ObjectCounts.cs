/*
 * Tallies how many objects exist for each object type, storing each count under the type's long
 * value in the underlying dictionary.
 */
using System;
using System.Collections;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema {
    public sealed class ObjectCounts : DictionaryBase {

        public ObjectCounts() { }

        /// <summary>
        /// Reading a type that was never added fails: the missing entry comes back null and cannot
        /// be converted to int.
        /// </summary>
        public int this[ObjectType objectType] {
            get {
                return (int)Dictionary[(long)objectType];
            }

            set {
                Dictionary[(long)objectType] = value;
            }
        }

        public ICollection Keys {
            get {
                return Dictionary.Keys;
            }
        }

        public ICollection Values {
            get {
                return Dictionary.Values;
            }
        }

        public void Add(ObjectType objectType) {
            Add(objectType, 0);
        }

        /// <summary>
        /// Adding to an existing type accumulates, so Add(t, 3) followed by Add(t, 2) leaves 5.
        /// Add(t) registers t with 0, or leaves an existing count unchanged.
        /// </summary>
        public void Add(ObjectType objectType, int objectCount) {
            if (!Contains(objectType)) {
                Dictionary.Add((long)objectType, objectCount);
            } else {
                this[objectType] += objectCount;
            }
        }

        public Boolean Contains(ObjectType objectType) {
            return Dictionary.Contains((long)objectType);
        }

        /// <summary>
        /// Removing a type that is absent does nothing.
        /// </summary>
        public void Remove(ObjectType objectType) {
            if (Contains(objectType)) {
                Dictionary.Remove((long)objectType);
            }
        }
    }
}
