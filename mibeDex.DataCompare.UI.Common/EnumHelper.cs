/*
 * Builds an EnumDescriptorCollection for ForeignKeyDataActionEnum. Each value, in ascending order,
 * is paired with the label at the same position in FOREING_ACTIONS.
 */
using System;
using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.UI.Common
{
	public sealed class EnumHelper
	{
		private static readonly string[] FOREING_ACTIONS = new string[] {
			 "None",
			 "Drop/Create",
			 "Disable/Enable"
			 };
		public static EnumDescriptorCollection GetForeingKeyActionsEnum()
		{
			EnumDescriptorCollection items = new EnumDescriptorCollection();

			System.Array enumValues = System.Enum.GetValues(typeof(ForeignKeyDataActionEnum));
			int itemIndex = 0;

			// Unboxing to byte needs a byte-backed enum, and a fourth enum value would index past
			// the three labels.
			foreach (byte val in enumValues)
			{
				items.Add(new EnumDescriptor(val, FOREING_ACTIONS[itemIndex++], string.Empty));
			}

			return items;
		}
	}
}
