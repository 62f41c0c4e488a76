/*
 * Lets the user pick a folder on the SQL Server machine by browsing its disks with xp_fixeddrives
 * and xp_dirtree over one shared connection. On load, the drive list becomes the tree's roots, and
 * each root gets its first level of folders. Expanding a node then loads its children's folders,
 * so the tree stays one level ahead of what is visible. Selecting a node writes its full path into
 * the public txtServerPath box. If no drives come back, the form closes itself and sets
 * NotEnoughPermissions for the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace mibeDex.Profiler.UI
{
    public class ServerPathForm : BaseDialogForm
    {
        private IContainer components;
        private TreeView trvServerPath;
        private Label label1;
        private ImageList imglServerPath;
        public TextBox txtServerPath;
        private SqlConnection cnnServer;
        /// <summary>
        /// Set on load: true when xp_fixeddrives returned no drives and the dialog closed itself.
        /// </summary>
        private bool notEnoughPermissions;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The connection goes back when the dialog closes; the queries open it again when needed.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            cnnServer.Close();
            base.OnClosed(e);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerPathForm));
            this.trvServerPath = new System.Windows.Forms.TreeView();
            this.imglServerPath = new System.Windows.Forms.ImageList(this.components);
            this.txtServerPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Size = new System.Drawing.Size(423, 51);
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(111, 13);
            this.lblHeaderTitle.Text = "Select server path";
            // 
            // pbObject
            // 
            this.pbObject.Location = new System.Drawing.Point(386, 19);
            // 
            // lblObject
            // 
            this.lblObject.Size = new System.Drawing.Size(321, 22);
            this.lblObject.Text = "Select the path on the server where trace files will be created.";
            // 
            // gbHeaderLine
            // 
            this.gbHeaderLine.Location = new System.Drawing.Point(-6, 50);
            this.gbHeaderLine.Size = new System.Drawing.Size(470, 3);
            // 
            // gbContent
            // 
            this.gbContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.gbContent.Location = new System.Drawing.Point(-7, 532);
            this.gbContent.Size = new System.Drawing.Size(450, 3);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(262, 542);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(343, 542);
            // 
            // trvServerPath
            // 
            this.trvServerPath.ImageIndex = 0;
            this.trvServerPath.ImageList = this.imglServerPath;
            this.trvServerPath.Location = new System.Drawing.Point(1, 55);
            this.trvServerPath.Name = "trvServerPath";
            this.trvServerPath.SelectedImageIndex = 0;
            this.trvServerPath.Size = new System.Drawing.Size(422, 451);
            this.trvServerPath.TabIndex = 21;
            this.trvServerPath.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.trvServerPath_BeforeExpand);
            this.trvServerPath.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvServerPath_AfterSelect);
            // 
            // imglServerPath
            // 
            this.imglServerPath.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglServerPath.ImageStream")));
            this.imglServerPath.TransparentColor = System.Drawing.Color.Transparent;
            this.imglServerPath.Images.SetKeyName(0, "folder.png");
            // 
            // txtServerPath
            // 
            this.txtServerPath.Location = new System.Drawing.Point(79, 510);
            this.txtServerPath.Name = "txtServerPath";
            this.txtServerPath.ReadOnly = true;
            this.txtServerPath.Size = new System.Drawing.Size(344, 20);
            this.txtServerPath.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-2, 513);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "Trace file path";
            // 
            // ServerPathForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 571);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtServerPath);
            this.Controls.Add(this.trvServerPath);
            this.MinimizeBox = false;
            this.Name = "ServerPathForm";
            this.Text = "Server Path";
            this.Load += new System.EventHandler(this.ServerPathForm_Load);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.gbContent, 0);
            this.Controls.SetChildIndex(this.pnlHeader, 0);
            this.Controls.SetChildIndex(this.gbHeaderLine, 0);
            this.Controls.SetChildIndex(this.trvServerPath, 0);
            this.Controls.SetChildIndex(this.txtServerPath, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Lets the caller tell an empty-drive close apart from a user cancel; it stays false until
        /// the form has loaded.
        /// </summary>
        public bool NotEnoughPermissions
        {
            get
            {
                return this.notEnoughPermissions;
            }
        }

        /// <summary>
        /// Only stores the connection string; nothing is sent to the server until the form loads.
        /// </summary>
        public ServerPathForm( string sqlConnectionString)
        {
            InitializeComponent();
            this.cnnServer = new SqlConnection();
            cnnServer.ConnectionString = sqlConnectionString;
        }

        private void ServerPathForm_Load(object sender, EventArgs e)
        {
            List<string> fixedDrives = GetFixedDrives();

            // An empty drive list is treated as a lack of permissions, and the form closes before
            // any tree is built.
            if (fixedDrives.Count == 0)
            {
                this.notEnoughPermissions = true;
                this.Close();
                return;
            }

            this.notEnoughPermissions = false;

            LoadServerTrees(fixedDrives);
        }

        private void trvServerPath_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            Program.MainWindow.Cursor = Cursors.WaitCursor;
            // Loads the next level under each child that has none yet, so children with subfolders
            // show an expand mark; a child whose folder is empty stays childless and is queried
            // again on every expand.
            for (int i = 0; i < e.Node.Nodes.Count; i++)
            {
                if (e.Node.Nodes[i].Nodes.Count == 0)
                {
                    FillDirTree(e.Node.Nodes[i]);
                }
            }

            Program.MainWindow.Cursor = Cursors.Arrow;
        }

        private void LoadServerTrees(List<string> fixedDrives)
        {
            TreeNode tn;
            for (int i = 0; i < fixedDrives.Count; i++)
            {
                // The drive column holds bare letters such as C, so the colon is added here and
                // the root's path becomes C:\.
                tn = new TreeNode(fixedDrives[i] + ":");
                tn.ImageIndex = 0;
                trvServerPath.Nodes.Add(tn);
                FillDirTree(tn);
            }
        }

        private void FillDirTree(TreeNode treeNode)
        {
            string path = GetFullTreeNodePath(treeNode);
            List<string> dirTree = GetDirTree(path);

            TreeNode newNode;
            for (int i = 0; i < dirTree.Count; i++)
            {
                newNode = new TreeNode(dirTree[i]);
                newNode.ImageIndex = 0;
                treeNode.Nodes.Add(newNode);
            }
        }

        /// <summary>
        /// Walks from the node up to its root, prepending each node's text and a backslash; for
        /// example, root C:, child Data and grandchild Trace give C:\Data\Trace\, always ending in
        /// a backslash.
        /// </summary>
        private string GetFullTreeNodePath(TreeNode treeNode)
        {
            StringBuilder path = new StringBuilder();
            while (treeNode.Parent != null)
            {
                path.Insert(0, treeNode.Text + @"\");
                treeNode = treeNode.Parent;
            }
            path.Insert(0, treeNode.Text + @"\");
            return path.ToString();
        }

        private List<string>  GetDirTree(string path)
        {
            List<string> dirList = new List<string>();

            SqlCommand cmd = new SqlCommand();
            // Opens the shared connection on first use; later queries reuse it until OnClosed.
            if(cnnServer.State != System.Data.ConnectionState.Open)
            {
                cnnServer.Open();
            }
            cmd.Connection = cnnServer;
            // Depth 1 limits xp_dirtree to the immediate subfolders; the first column holds each
            // folder name.
            cmd.CommandText = "exec xp_dirtree @path, 1";
            cmd.Parameters.AddWithValue("@path", path);

            SqlDataReader rdr = cmd.ExecuteReader();
            while (rdr.Read())
            {
                if (!rdr.IsDBNull(0))
                {
                    dirList.Add(rdr[0].ToString());
                }
            }
            rdr.Close();
            return dirList;
        }

        private List<string> GetFixedDrives()
        {
            List<string> fixedDrivesList = new List<string>();

            SqlCommand cmd = new SqlCommand();
            if(cnnServer.State != System.Data.ConnectionState.Open)
            {
                cnnServer.Open();
            }
            cmd.Connection = cnnServer;
            cmd.CommandText = "exec xp_fixeddrives";

            SqlDataReader rdr = cmd.ExecuteReader();
            while (rdr.Read())
            {
                // Reads by the drive column name and skips null values.
                if (!rdr.IsDBNull(rdr.GetOrdinal("drive")))
                {
                    fixedDrivesList.Add(rdr["drive"].ToString());
                }
            }
            rdr.Close();
            return fixedDrivesList;
        }

        private void trvServerPath_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The box is public so the caller can read the chosen path after the dialog closes.
            txtServerPath.Text = GetFullTreeNodePath(trvServerPath.SelectedNode);
        }
    }
}
