/*
 * Converts SQL Server version records between entities and client DTOs. CreateNewDto copies the
 * key, name and version string, converts each supported event column through one shared
 * EventColumnAssembler, and logs at the start and at the finish. CreateNewEntity creates a new
 * entity in the given session from the DTO's name and version only, so the supported columns are
 * not carried across.
 */
using System;
using mibeDex.Profiler.SDK;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Business;
using Ixrovia.Common;

namespace mibeDex.Profiler.Service
{
    /// <summary>
    /// This is used as a bridge to create dto's from entities, and entities from dto's.
    /// </summary>
    internal class SqlServerVersionAssembler
    {
        internal ISqlServerVersionDto CreateNewDto(SqlServerVersion entity)
        {
            LogUtils.Write(System.Diagnostics.TraceLevel.Verbose, string.Format("Starting creation of new ServerVersion dto for entity key {0}", entity.Key));
            SqlServerVersionDto versionDto = new SqlServerVersionDto();

            versionDto.Id = (Guid)entity.Key;
            versionDto.Name = entity.Name;
            versionDto.Version = entity.Version;

            EventColumnAssembler eventColumnAssembler = new EventColumnAssembler();
            foreach (EventColumn eventColumn in entity.SupportedEventColumns)
            {
                IEventColumnDto eventColumnDto = eventColumnAssembler.CreateNewDto(eventColumn);
                // Adding directly to SupportedEventColumns works because that getter creates the
                // list on first read.
                versionDto.SupportedEventColumns.Add(eventColumnDto);
            }
            LogUtils.Write(System.Diagnostics.TraceLevel.Verbose, string.Format("Finished creation of new ServerVersion dto for entity key {0}", entity.Key));
            return versionDto;
        }

        internal SqlServerVersion CreateNewEntity(SessionManager session, ISqlServerVersionDto dto)
        {
            SqlServerVersion serverVersion = session.CreateEntity<SqlServerVersion>();
            serverVersion.Name = dto.Name;
            serverVersion.Version = dto.Version;
            return serverVersion;
        }
    }
}
