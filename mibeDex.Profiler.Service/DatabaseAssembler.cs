/*
 * Converts between Database entities and IDatabaseDto objects, and can look up a database's
 * server-side id. CreateNewDto copies the name and key into a new dto. CreateEmptyDto returns a
 * blank placeholder. CreateNewEntity builds a Database as a child of a given SqlServer inside a
 * session. RemoveChildEntity drops a database from its server's collection by key.
 * GetDatabaseIdByName opens its own connection to the entity's SQL Server and reads the dbid from
 * master.dbo.sysdatabases.
 */
using System;
using System.Collections.Generic;

namespace mibeDex.Profiler.Service
{
    using System.Data.SqlClient;
    using System.Data;
    using Microsoft.Win32;
    using Ixrovia.Common;
    using Ixrovia.Business;
    using mibeDex.Profiler.Interfaces;
    using mibeDex.Profiler.SDK;

    /// <summary>
    /// ServiceObject for Database class
    /// </summary>
    internal class DatabaseAssembler
    {
        internal IDatabaseDto CreateNewDto(Database entity)
        {
            DatabaseDto dto = new DatabaseDto();
            dto.Name = entity.Name;
            // The entity key is cast to Guid, so the dto carries the entity's identity. DatabaseId
            // is not copied from the entity here.
            dto.Id = (Guid)entity.Key;

            return dto;
        }

        internal IDatabaseDto CreateEmptyDto()
        {
            DatabaseDto dto = new DatabaseDto();

            dto.Name = "";
            dto.Id = Guid.Empty;
            dto.DatabaseId = 0;

            return dto;
        }

        internal Database CreateNewEntity(IDatabaseDto dto, SqlServer server, SessionManager session)
        {
            // The session creates the Database as a child of the server. Only Name is copied from
            // the dto; the dto's Id is not applied.
            Database entity = session.CreateChildEntity<Database>(server);
            entity.Name = dto.Name;
            return entity;
        }

        internal void RemoveChildEntity(IDatabaseDto dto, SqlServer server)
        {
            // The dto Id is cast to a PrimaryKey and qualified with the Database type, giving the
            // full key that the server's Databases collection is keyed by.
            server.Databases.Remove(PrimaryKey.GetFullKey(typeof(Database), (PrimaryKey)dto.Id));
        }

        private Int32 GetDatabaseIdByName(Database entity)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "select dbid from master.dbo.sysdatabases where name = @name";
            // The name is passed as a parameter rather than concatenated into the SQL. A null name
            // becomes an empty string.
            cmd.Parameters.AddWithValue("@name", entity.Name ?? string.Empty);
            cmd.CommandType = CommandType.Text;
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder();
            sb.DataSource = entity.SqlServer.ServerName;
            sb.IntegratedSecurity = entity.SqlServer.UseWindowsAuthentication;
            sb.Password = entity.SqlServer.Password ?? string.Empty;
            sb.UserID = entity.SqlServer.Username ?? string.Empty;
            // A one-second connect timeout makes an unreachable server fail quickly instead of
            // blocking the caller.
            sb.ConnectTimeout = 1;
            cmd.Connection = new SqlConnection();
            cmd.Connection.ConnectionString = sb.ConnectionString;

            using (SqlConnection conn = cmd.Connection)
            {
                cmd.Connection.Open();
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    Int32 dbid = 0;
                    if (rdr.Read())
                    {
                        // The value is read through its string form. If no row matches the name,
                        // dbid stays 0 and 0 is returned.
                        dbid = Convert.ToInt32(rdr["dbid"].ToString());
                    }

                    rdr.Close();
                    return dbid;
                }
            }
        }

    }
}
