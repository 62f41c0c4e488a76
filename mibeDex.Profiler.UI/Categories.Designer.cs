namespace mibeDex.Profiler.UI
{
    partial class Categories
    {        
        private System.ComponentModel.IContainer components;
        private Janus.Windows.GridEX.GridEX dgCategories;
        private TD.SandBar.MenuBar mnuTraces;
        private TD.SandBar.ContextMenuBarItem mnuChangeCategory;
        private TD.SandBar.MenuButtonItem mniEditCategory;
        private TD.SandBar.MenuButtonItem mniAddCategory;
        private TD.SandBar.MenuButtonItem mniDeleteCategory;
        private TD.SandBar.MenuButtonItem mniRefresh;
        
        #region Component Designer generated code
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
                        
        private void InitializeComponent()
        {
            Janus.Windows.GridEX.GridEXLayout gridEXLayout5 = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Categories));
            this.dgCategories = new Janus.Windows.GridEX.GridEX();
            this.mnuTraces = new TD.SandBar.MenuBar();
            this.mnuChangeCategory = new TD.SandBar.ContextMenuBarItem();
            this.mniEditCategory = new TD.SandBar.MenuButtonItem();
            this.mniAddCategory = new TD.SandBar.MenuButtonItem();
            this.mniDeleteCategory = new TD.SandBar.MenuButtonItem();
            this.mniRefresh = new TD.SandBar.MenuButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgCategories)).BeginInit();
            this.SuspendLayout();
            // 
            // dgCategories
            // 
            gridEXLayout5.LayoutString = resources.GetString("gridEXLayout5.LayoutString");
            this.dgCategories.DesignTimeLayout = gridEXLayout5;
            this.dgCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgCategories.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.dgCategories.FocusCellFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;
            this.dgCategories.FocusCellFormatStyle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgCategories.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgCategories.FrozenColumns = 3;
            this.dgCategories.GroupByBoxVisible = false;
            this.dgCategories.Location = new System.Drawing.Point(0, 0);
            this.dgCategories.Name = "dgCategories";
            this.dgCategories.SelectionMode = Janus.Windows.GridEX.SelectionMode.SingleSelection;
            this.dgCategories.Size = new System.Drawing.Size(816, 451);
            this.dgCategories.TabIndex = 4;
            this.dgCategories.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgCategories_MouseUp);
            this.dgCategories.DoubleClick += new System.EventHandler(this.dgCategories_DoubleClick);
            // 
            // mnuTraces
            // 
            this.mnuTraces.Dock = System.Windows.Forms.DockStyle.None;
            this.mnuTraces.Guid = new System.Guid("470c9af9-e58a-44bf-9b3e-55692973e379");
            this.mnuTraces.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mnuChangeCategory});
            this.mnuTraces.Location = new System.Drawing.Point(0, 215);
            this.mnuTraces.Name = "mnuTraces";
            this.mnuTraces.OwnerForm = null;
            this.mnuTraces.Size = new System.Drawing.Size(816, 21);
            this.mnuTraces.TabIndex = 5;
            this.mnuTraces.Text = "";
            this.mnuTraces.Visible = false;
            // 
            // mnuChangeCategory
            // 
            this.mnuChangeCategory.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.mniEditCategory,
            this.mniAddCategory,
            this.mniDeleteCategory,
            this.mniRefresh});
            // 
            // mniEditCategory
            // 
            this.mniEditCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mniEditCategory.Text = "Edit Category";
            this.mniEditCategory.Activate += new System.EventHandler(this.mniEditCategory_Activate);
            // 
            // mniAddCategory
            // 
            this.mniAddCategory.Text = "Add Category";
            this.mniAddCategory.Activate += new System.EventHandler(this.mniAddCategory_Activate);
            // 
            // mniDeleteCategory
            // 
            this.mniDeleteCategory.Text = "Delete Category";
            this.mniDeleteCategory.Activate += new System.EventHandler(this.mniDeleteCategory_Activate);
            // 
            // mniRefresh
            // 
            this.mniRefresh.BeginGroup = true;
            this.mniRefresh.Image = global::mibeDex.Profiler.UI.Properties.Resources.menu_refresh_trace_list16x16;
            this.mniRefresh.Text = "Refresh";
            this.mniRefresh.Activate += new System.EventHandler(this.mniRefresh_Activate);
            // 
            // Categories
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mnuTraces);
            this.Controls.Add(this.dgCategories);
            this.Name = "Categories";
            this.Size = new System.Drawing.Size(816, 451);
            ((System.ComponentModel.ISupportInitialize)(this.dgCategories)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
