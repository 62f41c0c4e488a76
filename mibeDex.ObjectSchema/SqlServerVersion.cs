/*
 * Holds the version strings reported for a SQL Server instance and derives two things from them: a
 * numeric platform value from the major version, and a dotted display string.
 */
using System;

namespace mibeDex.ObjectSchema
{
  /// <summary>Major and minor SQL Server version.</summary>
  public class SqlServerVersion
  {
    // Major version numbers, as kept in Entity.SqlServerVersion.
    public const int SQL2000 = 8;
    /// <summary>
    /// GetTargetPlatform returns these numbers when MajorVersion parses, so a major version of "9"
    /// compares equal to SQL2005.
    /// </summary>
    public const int SQL2005 = 9;

    private string sMajorVersion;
    private string sMinorVersion;
    private string sBuildNumber;
    private string sFullVersion;
    private string sEdition;

    /// <summary>
    /// Starts with all version parts empty, which GetTargetPlatform reports as 0 and ToString shows
    /// as an empty string.
    /// </summary>
    public SqlServerVersion()
    {
      sFullVersion                      = string.Empty;
      sMajorVersion                     = string.Empty;
      sMinorVersion                     = string.Empty;
      sBuildNumber                      = string.Empty;
    }

    public SqlServerVersion(string fullVersion, string majorVersion, string minorVersion, 
      string buildNumber, string edition)
    {
      sFullVersion                      = fullVersion;
      sMajorVersion                     = majorVersion;
      sMinorVersion                     = minorVersion;
      sBuildNumber                      = buildNumber;
      sEdition                          = edition;
    }

    /// <summary>Sql Server version.</summary>
    public string Version
    {
      get
      {
        return sFullVersion;
      }
    }

    /// <summary>The major version as a licence platform (8 = SQL Server 2000, 9 = 2005, ...); 0 when unknown.</summary>
    public uint GetTargetPlatform()
    {
      uint major;
      // TryParse rejects an empty, non-numeric or negative string as well as a value above
      // UInt32.MaxValue, and each of these gives 0; a string such as "9" gives 9.
      if (!UInt32.TryParse(sMajorVersion, out major))
      {
        return 0;
      }
      return major;
    }

    /// <summary>Sql Server major version.</summary>
    public string MajorVersion
    {
      get
      {
        return sMajorVersion;
      }
    }
    
    /// <summary>Sql Server service pack version.</summary>
    public string MinorVersion
    {
      get
      {
        return sMinorVersion;
      }
    }    
    
    /// <summary>Sql Server build version.</summary>
    public string BuildNumber
    {
      get
      {
        return sBuildNumber;
      }
    }    

    /// <summary>Sql Server edition.</summary>
    public string Edition
    {
      get
      {
        return sEdition;
      }
    }    
    
    override public string ToString()
    {
      // With a minor version present, major, minor and build are joined by dots, so "9", "00" and
      // "1399" give "9.00.1399". With an empty minor, only the major string is returned and the
      // build is left out.
      if (sMinorVersion != string.Empty)
        return sMajorVersion + "." + sMinorVersion + "." + BuildNumber;
      else
        return sMajorVersion;
    }
  }
}
