/*
 * Carries one SessionHeaderStorage instance to event handlers; the constructor stores it and
 * Session returns it unchanged.
 */
using System;

namespace mibeDex.DataCompare.UI.Workspace
{
  public sealed class SessionHeaderStorageEventArgs : EventArgs
  {
    private SessionHeaderStorage session;

    public SessionHeaderStorageEventArgs(SessionHeaderStorage session)
    {
      this.session = session;
    }

    public SessionHeaderStorage Session
    {
      get { return session; }
    }
  }
}
