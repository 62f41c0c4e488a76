/*
 * Wraps EntityCollection as a typed collection of Rule objects, with lookup, add, remove,
 * enumeration and binary save and load. Lookups build a temporary Entity of type Rule from the
 * owner and name and let the base GetElement find the match. Saving writes the base collection
 * data and then each rule in list order. Loading reads the sorted and duplicate flags and a count,
 * then builds each Rule from the stream and keeps only those the schema filter accepts.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

using mibeDex;
using mibeDex.telneLio;

namespace mibeDex.ObjectSchema
{
	public class RuleCollection : EntityCollection
	{
		public RuleCollection() : base()
		{
		}

		public RuleCollection(bool sortCollection) : base(sortCollection)
		{
		}

		public RuleCollection(bool sortCollection, bool allowDoubleEntry) : base(sortCollection, allowDoubleEntry)
		{
		}

		public RuleCollection(bool sortCollection, bool allowDoubleEntry, System.Collections.IComparer comparer) : base(sortCollection, allowDoubleEntry, comparer)
		{
		}

		public Rule this[int idx]
		{
			get
			{
				// An index past the end returns null instead of throwing. A negative index still
				// goes to the ArrayList.
				if (idx >= this.elements.Count)
					return null;

				else
					return (Rule) this.elements[idx];
			}
		}

		public bool Contains(Rule rule)
		{
			return ( this.GetElement(rule) != null );
		}

		public bool Contains(string owner, string name)
		{
			Entity entity = new Entity(owner, name, ObjectType.Rule);

			return ( this.GetElement(entity) != null );
		}

		public Rule GetItem(string owner, string name)
		{
			Entity entity = new Entity(owner, name, ObjectType.Rule);

			return (Rule) this.GetElement(entity);
		}


		/// <summary>
		/// When only a name is given, the owner defaults to "dbo".
		/// </summary>
		public Rule GetItem(string name)
		{
			Entity entity = new Entity("dbo", name, ObjectType.Rule);

			return (Rule) this.GetElement(entity);
		}

		public int Add(Rule rule)
		{
			return base.Add(rule);
		}

		public void Remove(Rule rule)
		{
			// Removes straight from the underlying list, and the match is made by the ArrayList's
			// Equals-based search.
			base.elements.Remove(rule);
		}

		public RuleEnumerator GetEnumerator()
		{
			return new RuleEnumerator(this);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SerializeEntity(mibeDexBinaryWriter oWriter, byte iOptions, mibeDexLogUtil oLog)
		{
			try
			{
				// Write the parent out.
				base.SerializeEntity(oWriter, iOptions, oLog);

				// Then write out the Rules.
				foreach (Entity oEntity in this.elements)
					((Rule) oEntity).SerializeEntity(oWriter, iOptions, oLog);
			}
			catch (SchemaDataException se)
			{
				// A SchemaDataException from a rule is rethrown as it is, so it is not wrapped
				// twice. Any other exception becomes errSerializeSaveObjects.
				throw se;
			}
			catch (Exception ex)
			{
				SchemaDataException se = new SchemaDataException("errSerializeSaveObjects", ex);
				
				throw se;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public RuleCollection(mibeDexBinaryReader oReader, IComparer comparer, byte iOptions, Database oParent, SchemaFilter schemaFilter, string sVersion)
		{
			try
			{
				Rule oRule;
				int iCount;

				base.comparer = comparer;
				// These header values come before the rule records in the stream: sorted flag,
				// duplicate flag, then count.
				base.isSorted = oReader.ReadBoolean();
				base.allowDoubleEntries = oReader.ReadBoolean();
				iCount = oReader.ReadInt32();
				base.elements = new ArrayList();
				for (int i = 0; i < iCount; i++)
				{	
					oRule = new Rule(oReader, iOptions, oParent, sVersion);
					
					// Every rule is read from the stream even when the filter drops it, which
					// keeps the stream position right for the records after it. A null filter
					// keeps every rule.
					if (schemaFilter == null || schemaFilter.IsValid(oRule.Name))
					{
						this.Add(oRule);
					}
				}
				
			}
			catch (SchemaDataException se)
			{
				throw se;
			}
			catch (Exception ex)
			{
				SchemaDataException se = new SchemaDataException("errSerializeLoadObjects", ex);
				
				throw se;
			}		
		}
		
	}
}
