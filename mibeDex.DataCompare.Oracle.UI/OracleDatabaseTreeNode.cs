/*
 * A tree node for one server: its text is the server's NativeName, and image index 0 serves for
 * both normal and selected states.
 */
using System.Windows.Forms;
using mibeDex.DataCompare.UI.Workspace;

namespace mibeDex.DataCompare.Oracle.UI
{
	sealed class OracleDatabaseTreeNode : TreeNode
	{
		#region Fields

		private const int IMAGE_INDEX = 0;

		private ServerStorage server;

		#endregion

		public OracleDatabaseTreeNode(ServerStorage server)
			: base(server.NativeName, IMAGE_INDEX, IMAGE_INDEX)
		{
			this.server = server;
		}

		#region Properties

		public ServerStorage Server
		{
			get { return this.server; }
			// Replacing the server does not update the node's text.
			set { this.server = value; }
		}

		#endregion

	}

}
