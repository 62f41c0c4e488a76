/*
 * Copies a stored trace schedule into a client DTO, handling the nullable end date and converting
 * the interval to its integer code.
 */
using System;
using mibeDex.Profiler.SDK;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Business;
using Ixrovia.Common;

namespace mibeDex.Profiler.Service
{
    internal class TraceScheduleAssembler
    {
        internal ITraceScheduleDto CreateNewDto(TraceSchedule entity)
        {
            TraceScheduleDto dto = new TraceScheduleDto();
            dto.Id = (Guid)entity.Key;
            dto.Active = entity.Active;
            dto.StartDate = entity.StartDate;
            // An open-ended schedule has no stored end date, so EndDate is set only when one is
            // stored.
            if (entity.EndDate.HasValue)
                dto.EndDate = entity.EndDate.Value;
            dto.FromTime = entity.FromTime;
            dto.ToTime = entity.ToTime;
            dto.RepeatMask = entity.RepeatMask;
            dto.RepeatPeriod = entity.RepeatPeriod;
            // The cast keeps the raw code, and TraceScheduleDto.ScheduleIntervalName turns codes 0
            // to 3 into Daily, Weekly, Monthly or One time only.
            dto.ScheduleInterval = (int)entity.Interval;

            return dto;
        }
    }
}
