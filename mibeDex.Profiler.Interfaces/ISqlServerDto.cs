using System;
using System.Collections.Generic;

namespace mibeDex.Profiler.Interfaces
{
    /// <summary>
    /// A monitored SQL Server with its databases.
    /// </summary>
    public interface ISqlServerDto
    {
        string Name { get; set; }
        string ServerName { get; set; }
        string Password { get; set; }
        bool UseWindowsAuthentication { get; set; }
        string TracePath { get; set; }
        string LoadDataTracePath { get; set; }
        Guid Id { get; set; }
        string Username { get; set; }
        bool IncludeAllDatabases { get; set; }
        List<IDatabaseDto> Databases { get; set; }
        ISqlServerVersionDto Version { get; set; }
        int? DefaultLoadIntervalInSeconds { get; set; }
    }
}
