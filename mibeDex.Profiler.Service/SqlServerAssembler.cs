/*
 * Converts SQL server registrations between entity and DTO, and finds or removes a server among
 * those belonging to Workspace.CurrentUser. CreateNewDto copies the connection and trace settings
 * and nests a version DTO plus one database DTO per attached database. CreateNewEntity and
 * UpdateEntity copy the same settings back, stamp the current user as creator and recompute the
 * version from the entity itself. RemoveSqlServer detaches a server and returns its session, so
 * persisting the removal is left to the caller.
 */
using System;
using System.Collections.Generic;
using mibeDex.Profiler.SDK;
using mibeDex.Profiler.Interfaces;
using Ixrovia.Business;
using Ixrovia.Common;
using System.Diagnostics;

namespace mibeDex.Profiler.Service
{
    internal class SqlServerAssembler
    {
        internal ISqlServerDto CreateNewDto(SqlServer entity)
        {
            LogUtils.Write(TraceLevel.Verbose, String.Format("Starting creation of new server dto for entity key {0}", entity.Key));

            SqlServerDto sqlServerDto = new SqlServerDto();
            sqlServerDto.Id = (Guid) entity.Key;
            sqlServerDto.Name = entity.Name;
            sqlServerDto.Password = entity.Password;
            sqlServerDto.ServerName = entity.ServerName;
            sqlServerDto.Username = entity.Username;
            sqlServerDto.TracePath = entity.TracePath;
            sqlServerDto.UseWindowsAuthentication = entity.UseWindowsAuthentication;
            sqlServerDto.LoadDataTracePath = entity.LoadDataTracePath;
            sqlServerDto.DefaultLoadIntervalInSeconds = entity.DefaultLoadIntervalInSeconds;
            SqlServerVersionAssembler sqlServerVersionAssembler = new SqlServerVersionAssembler();
            // The version and each database are converted by their own assemblers, so the DTO
            // holds a full snapshot of the server's nested data.
            sqlServerDto.Version = sqlServerVersionAssembler.CreateNewDto(entity.Version);

            DatabaseAssembler databaseAssembler = new DatabaseAssembler();
            IDatabaseDto newDto = null;
            
           
            foreach (Database database in entity.Databases)
            {
       
                newDto = databaseAssembler.CreateNewDto(database);
                // Items are added straight into sqlServerDto.Databases, which depends on
                // SqlServerDto creating that list itself.
                sqlServerDto.Databases.Add(newDto);               
            }
            return sqlServerDto;

        }

        /// <summary>
        /// Builds a placeholder with Guid.Empty and empty strings instead of nulls. Version is left
        /// unset and DefaultLoadIntervalInSeconds keeps its type default.
        /// </summary>
        internal ISqlServerDto CreateEmptyDto()
        {
            SqlServerDto sqlServerDto = new SqlServerDto();
            sqlServerDto.Id = Guid.Empty;
            sqlServerDto.Name = "";
            sqlServerDto.Password = "";
            sqlServerDto.ServerName = "";
            sqlServerDto.Username = "";
            sqlServerDto.TracePath = "";
            sqlServerDto.LoadDataTracePath = string.Empty;
            sqlServerDto.UseWindowsAuthentication = false;
            return sqlServerDto;
        }

        internal SqlServer CreateNewEntity(SessionManager session, ISqlServerDto dto)
        {
            SqlServer sqlServer = session.CreateEntity<SqlServer>();
            sqlServer.Name = dto.Name;
            sqlServer.Password = dto.Password;
            sqlServer.ServerName = dto.ServerName;
            sqlServer.Username = dto.Username;
            sqlServer.TracePath = dto.TracePath;
            sqlServer.LoadDataTracePath = dto.LoadDataTracePath;
            sqlServer.UseWindowsAuthentication = dto.UseWindowsAuthentication;
            sqlServer.DefaultLoadIntervalInSeconds = dto.DefaultLoadIntervalInSeconds;
            sqlServer.CreatedBy = Workspace.CurrentUser;
            // Version is derived from the entity only after every connection field is set. Moving
            // this line up would compute it from unset values.
            sqlServer.Version = SqlServer.GetSqlServerVersion(sqlServer);
            
            return sqlServer;
        }

        internal void UpdateEntity(SqlServer entity, ISqlServerDto dto)
        {
            entity.Name = dto.Name;
            entity.Password = dto.Password;
            entity.ServerName = dto.ServerName;
            entity.Username = dto.Username;
            entity.TracePath = dto.TracePath;
            entity.LoadDataTracePath = dto.LoadDataTracePath;
            entity.UseWindowsAuthentication = dto.UseWindowsAuthentication;
            entity.DefaultLoadIntervalInSeconds = dto.DefaultLoadIntervalInSeconds;
            entity.CreatedBy = Workspace.CurrentUser;
            // Each update also reassigns CreatedBy to the current user and derives Version again
            // from the updated connection fields.
            entity.Version = SqlServer.GetSqlServerVersion(entity);
        }

        internal SqlServer GetServerEntityByName(string serverName)
        {
            // Returns the first of the current user's servers whose ServerName matches exactly,
            // case-sensitive, or null if none does. Name is not compared.
            foreach (SqlServer server in SqlServer.GetForUser(Workspace.CurrentUser))
            {
                if (server.ServerName == serverName)
                {
                    return server;
                }
            }
            return null;
        }

        internal SessionManager RemoveSqlServer(ISqlServerDto server)
        {
            SqlServer sqlServer = null;
            foreach (SqlServer candidate in SqlServer.GetForUser(Workspace.CurrentUser))
            {
                // A server must match on both ServerName and Name, so two registrations of the
                // same server under different names stay distinct.
                if (candidate.ServerName == server.ServerName && candidate.Name == server.Name)
                {
                    sqlServer = candidate;
                    break;
                }
            }
            // The session is taken from the entity before anything is removed, and it is returned
            // so the caller can commit the removal through it.
            SessionManager session = sqlServer.CurrentSession;

            //remove all databases first
            for (int i = sqlServer.Databases.Count; i > 0; i--)
            {
                // Removal runs from the last index down to 0, so RemoveAt never shifts an item
                // still to be visited. With three databases it removes index 2, then 1, then 0.
                sqlServer.Databases.RemoveAt(i - 1);
            }

            // The server is removed from a newly fetched collection of the user's servers only
            // after its databases are cleared, and nothing is saved in this method.
            EntityCollection<SqlServer> usersSqlServers = SqlServer.GetForUser(Workspace.CurrentUser);
            usersSqlServers.Remove(sqlServer);
            return session;             
        }
    }
}
