/*
 * Session event data that adds one ScriptContainer, set at construction and read through Script,
 * to the session Guid.
 */
using System;
using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.UI.Common
{
	public sealed class SessionScriptContainerEventArgs : SessionEventArgs
	{
		private ScriptContainer script;

		public SessionScriptContainerEventArgs(ScriptContainer script, Guid sessionId) : base(sessionId)
		{
			this.script = script;
		}

		public ScriptContainer Script
		{
			get
			{
				return script;
			}
		}
	}
}
