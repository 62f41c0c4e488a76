/*
 * Ordered ColumnDescriptor list; VirtualGrid turns each entry into one grid column.
 */
using System.Collections.ObjectModel;

namespace mibeDex.DataCompare.UI.Common
{
	public sealed class ColumnDescriptorCollection : Collection<ColumnDescriptor>
	{
		public ColumnDescriptorCollection()
		{
		}
	}
}
