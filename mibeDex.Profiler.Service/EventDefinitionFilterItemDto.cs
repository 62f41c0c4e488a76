/*
 * Serializable DTO for one filter condition: a value, a numeric comparison operator and a link to
 * the owning filter DTO. Display getters turn the operator codes into names and read the column
 * name and AND/OR from the parent, so the parent link must be set before those getters are read.
 */
using System;
using Ixrovia.Business;
using Ixrovia.Common;
using mibeDex.Profiler.Interfaces;

namespace mibeDex.Profiler.Service
{
	[Serializable()]
	public class EventDefinitionFilterItemDto : IEventDefinitionFilterItemDto, ICloneable
	{
		private Guid id;
		private string valueField;
		private int comparisonOperator;
		private IEventDefinitionFilterDto eventFilter;
		
		public EventDefinitionFilterItemDto()
		{
			LogUtils.Write(System.Diagnostics.TraceLevel.Verbose, "Creating new instance of type EventDefinitionFilterItemDto...");	
			this.id = (Guid)PrimaryKey.NewKey();
		}

		#region Properties

		public Guid Id
		{
			get { return this.id; }
			set { this.id = value; }
		}

		public string Value
		{
			get { return this.valueField; }
			set { this.valueField = value; }
		}

		public int ComparisonOperator
		{
			get { return this.comparisonOperator; }
			set { this.comparisonOperator = value; }
		}

		public string ComparisonOperatorName
		{
			get
			{
				// Any code outside 0 to 8, such as 9 or -1, yields an empty string.
				switch (this.ComparisonOperator)
				{
					case 0:
						return "Equal";
					case 2:
						return "GreaterThan";
					case 4:
						return "GreaterThanOrEqual";
					case 3:
						return "LessThan";
					case 5:
						return "LessThanOrEqual";
					case 6:
						return "Like";
					case 1:
						return "NotEqual";
					case 7:
						return "NotLike";
					case 8:
						return "RegEx";
					default:
						return "";
				}
			}
		}
		
		public IEventDefinitionFilterDto EventDefinitionFilter
		{
			get { return this.eventFilter; }
			set { this.eventFilter = value; }
		}

		public string EventColumnName
		{
			// Throws NullReferenceException when the parent filter or its column is missing. The
			// assembler's CreateNewDto sets the parent link.
			get { return this.EventDefinitionFilter.EventColumn.Name;  }
		}
		
		public string LogicalOperator
		{
			get
			{
				// The parent's integer operator maps 0 to AND and 1 to OR; any other value gives
				// an empty string.
				switch (this.EventDefinitionFilter.LogicalOperator)
				{
					case 0:
						return "AND";
					case 1:
						return "OR";
					default:
						return "";
				}
			}
		}
		#endregion //Properties

		#region ICloneable Members

		/// <summary>
		/// The copy keeps Id, ComparisonOperator and Value but does not copy the parent link, so
		/// its EventColumnName and LogicalOperator getters need a parent assigned. Because the copy
		/// shares the Id, UpdateEntity can match it to the stored item.
		/// </summary>
		public object Clone()
		{
			ProfilerFactory factory = new ProfilerFactory();
			IEventDefinitionFilterItemDto clone = factory.CreateEventDefinitionFilterItem();
			clone.Id = this.Id;
			clone.ComparisonOperator = this.ComparisonOperator;
			clone.Value = this.Value;
			return clone;
		}

		#endregion
	}
}
