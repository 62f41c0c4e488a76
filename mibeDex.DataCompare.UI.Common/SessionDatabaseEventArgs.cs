/*
 * Session event data that carries a session's left and right Database along with its Guid. The
 * private x and y fields back LeftDatabase and RightDatabase.
 */
using System;
using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.UI.Common
{
	public sealed class SessionDatabaseEventArgs : SessionEventArgs
	{
		private Database xDatabase;
		private Database yDatabase;
 
		public SessionDatabaseEventArgs(Database leftDatabase, Database rightDatabase, Guid sessionId) : base(sessionId)
		{
			xDatabase = leftDatabase;
			yDatabase = rightDatabase;
		}

		public Database LeftDatabase
		{
			get
			{
				return xDatabase;
			}
		}

		public Database RightDatabase
		{
			get
			{
				return yDatabase;
			}
		}
	}
}
