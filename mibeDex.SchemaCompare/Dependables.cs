/*
 * Keeps a set of entity pairs keyed by Id. Add and Remove check Contains first, so a duplicate Add
 * or a Remove of a missing pair does nothing.
 */
using System;

namespace mibeDex.SchemaCompare
{
	internal class Dependables
	{
		private DependableDictionary pairs;

		public Dependables()
		{
			pairs = new DependableDictionary();
		}

		public DependableDictionary Pairs
		{
			get{return pairs;}
		}

		public void Remove(EntityPairBase pair)
		{
			if(pairs.Contains(pair.Id))
			{
				pairs.Remove(pair.Id);
			}
		}

		public void Add(EntityPairBase pair)
		{
			if(!pairs.Contains(pair.Id))
			{
				pairs.Add(pair);
			}
		}

		public bool Contains(EntityPairBase pair)
		{
			return pairs.Contains(pair.Id);
		}
	}
}
