/*
 * Pairs a byte id and a display name with a separate internal string for one choice; ToString
 * returns only the name, so list controls show it.
 */
namespace mibeDex.DataCompare.UI.Common
{
	public class EnumDescriptor
	{
		private byte id;
		private string name;
		private string internalValue;
		
		public EnumDescriptor(byte id, string name, string internalValue)
		{
			this.id = id;
			this.name = name;
			this.internalValue = internalValue;
		}

		public byte Id
		{
			get 
			{
				return id;
			}
			set 
			{  
				id = value;
			}
		}

		public string Name
		{
			get 
			{
				return name;
			}
			set 
			{  
				name = value;
			}
		}

		public string InternalValue
		{
			get 
			{
				return internalValue;
			}
			set 
			{  
				internalValue = value;
			}
		}

		public override string ToString()
		{
			return name;
		}
	}
}
