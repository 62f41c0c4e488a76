/*
 * A plain, changeable record for one data option: its display text, the property it maps to, the
 * kind of control shown for it, its category and a sort index. The constructor gives every string
 * field an empty value, the category ComparisonOption and the index zero, so a new instance
 * returns no null until a setter stores one.
 */
using System;

namespace mibeDex.DataCompare.UI.Common.DataOptions
{
	public sealed class DataOptionDescriptor
	{
		/// <summary>
		/// The enum is byte-backed with values 1 and 2, so its default of zero matches neither
		/// member; the constructor sets ComparisonOption explicitly for that reason.
		/// </summary>
		public enum OptionCategoryEnum : byte
		{
			ComparisonOption = 1,
			ScriptingOption = 2
		};

		#region Fields (6) 

		private String name;
		private String propertyName;
		private String description;
		private String remarks;
		private String optionControlType;
		private OptionCategoryEnum optionCategory;
		private int index;

		#endregion Fields 

		#region Constructors (1) 

		public DataOptionDescriptor()
		{
			this.name = String.Empty;
			this.description = String.Empty;
			this.remarks = String.Empty;
			this.propertyName = String.Empty;
			this.optionControlType = String.Empty;
			this.optionCategory = OptionCategoryEnum.ComparisonOption;
			this.index = 0;
		}

		#endregion Constructors 

		#region Properties (6) 

		public String Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		public String PropertyName
		{
			get
			{
				return this.propertyName;
			}
			set
			{
				this.propertyName = value;
			}
		}

		public String Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		public String Remarks
		{
			get
			{
				return this.remarks;
			}
			set
			{
				this.remarks = value;
			}
		}

		public String OptionControlType
		{
			get
			{
				return this.optionControlType;
			}
			set
			{
				this.optionControlType = value;
			}
		}

		public OptionCategoryEnum OptionCategory
		{
			get
			{
				return this.optionCategory;
			}
			set
			{
				this.optionCategory = value;
			}
		}

		public int Index
		{
			get
			{
				return this.index;
			}
			set
			{
				this.index = value;
			}
		}

		#endregion Properties 
	}
}
