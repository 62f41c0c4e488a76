/*
 * Copies application settings between the stored ApplicationSettings entity and its dto in both
 * directions, carrying the same four settings each way, while only the entity-to-dto direction
 * also carries the key and writes verbose start and finish log lines.
 */
using System;
using mibeDex.Profiler.SDK;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Business;
using Ixrovia.Common;

namespace mibeDex.Profiler.Service
{
    public class ApplicationSettingsAssembler
    {
        internal IApplicationSettingsDto CreateNewDto(ApplicationSettings entity)
        {
            LogUtils.Write(System.Diagnostics.TraceLevel.Verbose, string.Format("Starting creation of new ApplicationSettings dto for entity key {0}", entity.Key));
            ApplicationSettingsDto dto = new ApplicationSettingsDto();
            // The entity key is cast to Guid, so the dto id equals the stored key.
            dto.Id = (Guid)entity.Key;
            dto.MaximumFileSize = entity.MaximumFileSize;
            dto.MaximumFileCount = entity.MaximumFileCount;
            dto.LoadInterval = entity.LoadInterval;
            dto.AutomaticallyDeleteTraceFiles = entity.AutomaticallyDeleteTraceFiles;
            LogUtils.Write(System.Diagnostics.TraceLevel.Verbose, string.Format("Finished creation of new ApplicationSettings dto for entity key {0}", entity.Key)); 
            return dto;
        }

        /// <summary>
        /// The dto's Id is not copied: the entity comes from the session's CreateEntity, so its key
        /// is whatever that call assigns.
        /// </summary>
        internal ApplicationSettings CreateNewEntity(SessionManager session, IApplicationSettingsDto dto)
        {
            ApplicationSettings appSettings = session.CreateEntity<ApplicationSettings>();

            appSettings.MaximumFileSize = dto.MaximumFileSize;
            appSettings.MaximumFileCount = dto.MaximumFileCount;
            appSettings.LoadInterval = dto.LoadInterval;
            appSettings.AutomaticallyDeleteTraceFiles = dto.AutomaticallyDeleteTraceFiles;
            return appSettings;
        }

    }
}
