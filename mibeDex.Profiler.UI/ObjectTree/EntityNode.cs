/*
 * Extends a Windows Forms tree node with a database reference and the names of images for its
 * collapsed and expanded states; the database reference is left null here and only derived classes
 * can set it, through the protected field.
 */
using System;
using System.Windows.Forms;
using mibeDex.Profiler.Interfaces;

namespace mibeDex.Profiler.UI.ObjectTree
{
    public class EntityNode : TreeNode
    {
        protected IDatabaseDto database;
        private string imageNameCollapsed;
        private string imageNameExpanded;

        /// <summary>
        /// Every constructor calls this first, so a node built without image names reports empty
        /// strings rather than null.
        /// </summary>
        private void InitializeMembers()
        {
            this.database = null;
            this.imageNameCollapsed = String.Empty;
            this.imageNameExpanded = String.Empty;
        }

        public EntityNode() : base(String.Empty)
        {
            InitializeMembers();
        }

        public EntityNode(String text) : base(text)
        {
            InitializeMembers();
        }

        /// <summary>
        /// The one image name is used for both the collapsed and expanded states.
        /// </summary>
        public EntityNode(String text, String imageCollapsedExpanded) : base(text)
        {
            InitializeMembers();
            this.imageNameCollapsed = imageCollapsedExpanded;
            this.imageNameExpanded = imageCollapsedExpanded;
        }

        public EntityNode(String text, String imageCollapsed, String imageExpanded) : base(text)
        {
            // The image names passed in then overwrite these empty defaults.
            InitializeMembers();
            this.imageNameCollapsed = imageCollapsed;
            this.imageNameExpanded = imageExpanded;
        }

        public IDatabaseDto Database
        {
            get { return this.database; }
        }

        public String ImageNameCollapsed
        {
            get { return this.imageNameCollapsed; }
        }

        public String ImageNameExpanded
        {
            get { return this.imageNameExpanded; }
        }
    }
}
