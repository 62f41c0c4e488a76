/*
 * Converts event definition filters between SDK entities and interface DTOs, in both directions.
 * CreateNewDto builds a DTO tree and links every item DTO back to its parent DTO. CreateNewEntity
 * and UpdateEntity work inside the caller's SessionManager: they load the referenced event column
 * by Id and pass item creation to EventDefinitionFilterItemAssembler together with the parent
 * filter. UpdateEntity reconciles the entity's item collection with the DTO's list by key,
 * removing and adding items but leaving existing items unchanged.
 */
using System;
using System.Collections.Generic;

namespace mibeDex.Profiler.Service
{
	internal class EventDefinitionFilterAssembler 
	{
	
		#region CreateNewDto
		//Create Dto
		internal mibeDex.Profiler.Interfaces.IEventDefinitionFilterDto CreateNewDto(mibeDex.Profiler.SDK.EventDefinitionFilter entity)
		{ 
			EventDefinitionFilterDto dto = new EventDefinitionFilterDto();
			// The entity Key is unboxed to Guid, so the DTO carries the same identity that
			// UpdateEntity later loads by.
			dto.Id = (System.Guid)entity.Key;

            EventColumnAssembler eventColumn = new EventColumnAssembler();
            dto.EventColumn = eventColumn.CreateNewDto(entity.EventColumn);
            // The enum is stored as its integer value.
            // EventDefinitionFilterItemDto.LogicalOperator reads 0 as AND and 1 as OR.
            dto.LogicalOperator = (int)entity.LogicalOperator;
            
			EventDefinitionFilterItemAssembler eventDefinitionFilterItems = new EventDefinitionFilterItemAssembler();
			dto.EventDefinitionFilterItems = new List<mibeDex.Profiler.Interfaces.IEventDefinitionFilterItemDto>();
			for (int i = 0; i < entity.EventDefinitionFilterItems.Count; i++) 
			{
				mibeDex.Profiler.Interfaces.IEventDefinitionFilterItemDto dtoEventDefinitionFilterItem = eventDefinitionFilterItems.CreateNewDto(entity.EventDefinitionFilterItems[i]);
				// This back-reference is needed by the item DTO's EventColumnName and
				// LogicalOperator getters, which read through EventDefinitionFilter.
				dtoEventDefinitionFilterItem.EventDefinitionFilter = dto;
				dto.EventDefinitionFilterItems.Add(dtoEventDefinitionFilterItem);
			}

			return dto;	
		}
		#endregion //CreateNewDto

		#region CreateNewEntity
		internal mibeDex.Profiler.SDK.EventDefinitionFilter CreateNewEntity(Ixrovia.Business.SessionManager session, mibeDex.Profiler.Interfaces.IEventDefinitionFilterDto dto) 
		{
			mibeDex.Profiler.SDK.EventDefinitionFilter filter = session.CreateEntity<mibeDex.Profiler.SDK.EventDefinitionFilter>();
            filter.LogicalOperator = (mibeDex.Profiler.SDK.LogicalOperator)dto.LogicalOperator;
            // The column is loaded by Id rather than created, so dto.EventColumn must be non-null
            // and must name an existing column.
            filter.EventColumn = session.LoadEntity<mibeDex.Profiler.SDK.EventColumn>(dto.EventColumn.Id);

			EventDefinitionFilterItemAssembler eventDefinitionFilterItemAssembler = new EventDefinitionFilterItemAssembler();
			foreach (mibeDex.Profiler.Interfaces.IEventDefinitionFilterItemDto eventDefinitionFilterItem in dto.EventDefinitionFilterItems) 
			{
				// The new filter is passed as the parent argument, and the returned item is then
				// added to that filter's collection.
				mibeDex.Profiler.SDK.EventDefinitionFilterItem eventDefinitionFilter = eventDefinitionFilterItemAssembler.CreateNewEntity(session, eventDefinitionFilterItem, filter);
				filter.EventDefinitionFilterItems.Add(eventDefinitionFilter);
			}

			return filter;	
		}
		#endregion //CreateNewEntity
		
		#region UpdateEntity
		internal mibeDex.Profiler.SDK.EventDefinitionFilter UpdateEntity(Ixrovia.Business.SessionManager session, mibeDex.Profiler.Interfaces.IEventDefinitionFilterDto dto) 
		{
			mibeDex.Profiler.SDK.EventDefinitionFilter filter = null;
			if(!dto.IsNew)
			{
				filter = session.LoadEntity<mibeDex.Profiler.SDK.EventDefinitionFilter>(dto.Id);
            }
			filter.EventColumn = session.LoadEntity<mibeDex.Profiler.SDK.EventColumn>(dto.EventColumn.Id);
            // The column and the operator are overwritten from the DTO on every update, whatever
            // they held before.
            filter.LogicalOperator = (mibeDex.Profiler.SDK.LogicalOperator)dto.LogicalOperator;

			//remove deleted eventDefinitionFilters
			List<string> itensRemove = new List<string>();
			// Keys to drop are gathered first and removed in a second pass, because removing
			// inside this index loop would shift later items down and skip one. Matching compares
			// Guid strings: an entity item whose key appears in no DTO item is queued for removal.
			for(int j = 0; j < filter.EventDefinitionFilterItems.Count; j++)
			{
				bool itemExists = false;
				foreach (mibeDex.Profiler.Interfaces.IEventDefinitionFilterItemDto eventDefinitionFilterItem in dto.EventDefinitionFilterItems) {
					if (eventDefinitionFilterItem.Id.ToString() == filter.EventDefinitionFilterItems[j].Key.ToString())
					{
						itemExists = true;
						break;
					}
				}

				if(!itemExists)
					//remove eventDefinitionFilter
					itensRemove.Add(filter.EventDefinitionFilterItems[j].Key.ToString());
			}
			
			// Removal goes by full key, rebuilt from the item type and the Guid parsed back from
			// its string form.
			foreach (string it in itensRemove)
				filter.EventDefinitionFilterItems.Remove(Ixrovia.Business.PrimaryKey.GetFullKey(typeof(mibeDex.Profiler.SDK.EventDefinitionFilterItem), new Guid(it)));
			
			//create/update eventDefinitionFilters
			EventDefinitionFilterItemAssembler eventDefinitionFilterAssembler = new EventDefinitionFilterItemAssembler();
			foreach (mibeDex.Profiler.Interfaces.IEventDefinitionFilterItemDto eventDefinitionFilter in dto.EventDefinitionFilterItems) 
			{
				// Only DTO items whose key is not already in the collection are created. Items
				// already present keep their stored values.
				if(!filter.EventDefinitionFilterItems.Contains(Ixrovia.Business.PrimaryKey.GetFullKey(typeof(mibeDex.Profiler.SDK.EventDefinitionFilterItem), eventDefinitionFilter.Id))) 
				{
					mibeDex.Profiler.SDK.EventDefinitionFilterItem eventDefFilter = eventDefinitionFilterAssembler.CreateNewEntity(session, eventDefinitionFilter, filter);
					filter.EventDefinitionFilterItems.Add(eventDefFilter);
				}
			}
			
			return filter;	
		}
		#endregion //UpdateEntity
	}
}
