/*
 * Shows one tree node per server held in the shared Oracle workspace and keeps that workspace in
 * step when a node is deleted. LoadData rebuilds the tree from OracleWorkspace.Instance.Servers.
 * Pressing Delete, or calling RemoveSelectedNode, removes the selected node's server from the
 * workspace, removes the node from the tree and then raises OracleDatabaseNodeRemoved with that
 * server.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using mibeDex.DataCompare.UI.Workspace;
using mibeDex.DataCompare.Oracle.UI.Workspace;

namespace mibeDex.DataCompare.Oracle.UI {
    /// <summary>
    /// Summary description for DatabaseTreeView.
    /// </summary>
    internal sealed class DatabaseTreeView : TreeView {
        /// <summary>
        /// Gets fired when a database has been removed from the database tree
        /// </summary>
        public event EventHandler<OracleDatabaseEventArgs> OracleDatabaseNodeRemoved;

        public DatabaseTreeView () {
            Init();
        }

        //***********************************************************************/
        #region Overrides

        private void Init () {
            // Takes its image list from the shared image manager, so the image indexes the
            // database nodes use resolve against it.
            ImageList = OracleImageManager.Instance.DatabaseTreeImageList;
            BorderStyle = BorderStyle.FixedSingle;
            Font = new Font( "Arial", 9f, FontStyle.Regular );
        }


        /// <summary>
        /// The server leaves the workspace before the node leaves the tree, so handlers of the
        /// event already see a workspace without it.
        /// </summary>
        private void RemoveOracleDatabaseTreeNode ( OracleDatabaseTreeNode databaseNode ) {
            OracleWorkspace.Instance.RemoveServer(databaseNode.Server );

            Nodes.Remove ( databaseNode );
            OnOracleDatabaseNodeRemoved( databaseNode.Server );
        }

        /// <summary>
        /// With no subscribers nothing is raised; the event arguments carry the removed server.
        /// </summary>
        private void OnOracleDatabaseNodeRemoved ( ServerStorage server ) {
            if ( this.OracleDatabaseNodeRemoved != null ) {
                OracleDatabaseNodeRemoved ( this, new OracleDatabaseEventArgs( server ) );
            }
        }

        protected override void OnKeyUp(KeyEventArgs e) {
            base.OnKeyUp(e);

            // The base handler runs first, so KeyUp subscribers get the key before a Delete press
            // removes the selection.
            if ( e.KeyCode == Keys.Delete ) {
                RemoveSelectedNode();
            }
        }


        #endregion

        //***********************************************************************/
        #region Public Methods

        public void LoadData () {
            // BeginUpdate and EndUpdate hold back repainting while the whole node list is cleared
            // and rebuilt.
            BeginUpdate();
            Nodes.Clear();
            foreach ( ServerStorage server in OracleWorkspace.Instance.Servers ) {
                OracleDatabaseTreeNode databaseNode = new OracleDatabaseTreeNode ( server );
                Nodes.Add ( databaseNode );
            }

            // An empty workspace leaves the tree with no selected node.
            if ( Nodes.Count > 0 ) {
                SelectedNode = Nodes[0];
            }
            EndUpdate();
        }


        public void RemoveSelectedNode() {
            // With nothing selected, removal does nothing.
            if ( SelectedNode == null ) {
                return;
            }
            RemoveOracleDatabaseTreeNode( SelectedNode as OracleDatabaseTreeNode );
        }


        #endregion
    }
}
