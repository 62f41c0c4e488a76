/*
 * Adds two lookups to a list of EnumDescriptor items: one by Id, and one by Name using an ordinal,
 * case-ignoring comparison. Each lookup scans the list linearly, returns the first match, and
 * returns null when nothing matches.
 */
using System;
using System.Collections.ObjectModel;

namespace mibeDex.DataCompare.UI.Common
{
	public sealed class EnumDescriptorCollection : Collection<EnumDescriptor>
	{
		public EnumDescriptorCollection()
		{
		}

		public EnumDescriptor this[byte id]
		{
			get
			{
				foreach (EnumDescriptor enumItem in Items)
				{
					if (enumItem.Id == id)
					{
						return enumItem;
					}
				}

				return null;
			}
		}

		public EnumDescriptor this[string name]
		{
			get
			{
				foreach (EnumDescriptor enumItem in Items)
				{
					if (string.Compare(enumItem.Name, name, StringComparison.OrdinalIgnoreCase) == 0)
					{
						return enumItem;
					}
				}

				return null;
			}
		}
	}
}
