/*
 * Typed collections of server, connection and mapping-rule storage objects; only the server
 * collection adds lookup by name and a parameterless sort.
 */
using System;

namespace mibeDex.DataCompare.UI.Workspace
{
  public sealed class ServerStorageCollection : CollectionBase<ServerStorage>
  {
    public ServerStorageCollection()
    {
    }

    /// <summary>
    /// Returns the first server whose NativeName matches using an ordinal, case-insensitive
    /// comparison, or null when none matches.
    /// </summary>
    public ServerStorage GetByName(string serverName)
    {
      foreach (ServerStorage ss in this)
      {
        if (String.Compare(ss.NativeName, serverName, 
          StringComparison.OrdinalIgnoreCase) == 0)
          return ss;
      }

      return null;
    }

    public bool ContainsByName(string serverName)
    {
      // Uses the same comparison as GetByName, so both agree on which names count as equal.
      foreach (ServerStorage ss in this.Items)
      {
        if (String.Compare(ss.NativeName, serverName, 
          StringComparison.OrdinalIgnoreCase) == 0)
          return true;
      }

      return false;
    }

    public void Sort()
    {
      this.Sort(new ServerStorageComparer());
    }
  }
  public sealed class ConnectionStorageCollection : CollectionBase<ConnectionStorage>
  {
    public ConnectionStorageCollection()
      : base()
    { }
  }

  public sealed class MappingRuleStorageCollection : CollectionBase<MappingRuleStorage>
  {
    public MappingRuleStorageCollection()
      : base()
    { }
  }
}
