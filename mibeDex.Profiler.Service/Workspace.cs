/*
 * Static, lazily filled access to the current profiler, a default user and the session that loaded
 * that user.
 */
using mibeDex.Profiler.SDK;
using Ixrovia.Business;
using mibeDex.Profiler.Service.Properties;

namespace mibeDex.Profiler.Service
{
	public class Workspace
	{	
		private static User currentUser;
		
		private static SessionManager session;

		#region CurrentProfiler
		public static SDK.Profiler CurrentProfiler
		{
			get { return SDK.Profiler.Current; }
		}
		#endregion

		#region CurrentUser
		public static User CurrentUser
		{
			get
			{
				if (currentUser == null)
				{
					session = new SessionManager();
					// The first read creates the shared session and loads the user whose Id is in
					// Settings.Default.DefaultUserId. CurrentSession stays null until then.
					currentUser = session.LoadEntity<User>(Settings.Default.DefaultUserId);	
				}
				
				return currentUser;
			}
		}
		#endregion

		#region CurrentSession
		public static Ixrovia.Business.SessionManager CurrentSession
		{
			get { return session; }
		}
		#endregion
	}
}
