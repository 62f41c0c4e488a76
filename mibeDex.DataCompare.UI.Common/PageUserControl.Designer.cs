namespace mibeDex.DataCompare.UI.Common
{
    partial class PageUserControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.topPanel = new System.Windows.Forms.Panel();
            this.headerTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.page1LinePanel = new System.Windows.Forms.Panel();
            this.page1LineLabel = new System.Windows.Forms.Label();
            this.page2LinePanel = new System.Windows.Forms.Panel();
            this.page2LineLabel = new System.Windows.Forms.Label();
            this.page3LinePanel = new System.Windows.Forms.Panel();
            this.page3LineLabel = new System.Windows.Forms.Label();
            this.page4LinePanel = new System.Windows.Forms.Panel();
            this.page4LineLabel = new System.Windows.Forms.Label();
            this.lineFillerPanel = new System.Windows.Forms.Panel();
            this.fillerLineLabel = new System.Windows.Forms.Label();
            this.page4CaptionPanel = new System.Windows.Forms.Panel();
            this.page3CaptionPanel = new System.Windows.Forms.Panel();
            this.page2CaptionPanel = new System.Windows.Forms.Panel();
            this.page1CaptionPanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.headerTableLayoutPanel.SuspendLayout();
            this.page1LinePanel.SuspendLayout();
            this.page2LinePanel.SuspendLayout();
            this.page3LinePanel.SuspendLayout();
            this.page4LinePanel.SuspendLayout();
            this.lineFillerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.bottomPanel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.topPanel, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(921, 373);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomPanel.Location = new System.Drawing.Point(0, 42);
            this.bottomPanel.Margin = new System.Windows.Forms.Padding(0);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(921, 331);
            this.bottomPanel.TabIndex = 1;
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.headerTableLayoutPanel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Margin = new System.Windows.Forms.Padding(0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(921, 42);
            this.topPanel.TabIndex = 0;
            // 
            // headerTableLayoutPanel
            // 
            this.headerTableLayoutPanel.ColumnCount = 5;
            this.headerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.headerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.headerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.headerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.headerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.headerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.headerTableLayoutPanel.Controls.Add(this.page1LinePanel, 0, 1);
            this.headerTableLayoutPanel.Controls.Add(this.page2LinePanel, 1, 1);
            this.headerTableLayoutPanel.Controls.Add(this.page3LinePanel, 2, 1);
            this.headerTableLayoutPanel.Controls.Add(this.page4LinePanel, 3, 1);
            this.headerTableLayoutPanel.Controls.Add(this.lineFillerPanel, 4, 1);
            this.headerTableLayoutPanel.Controls.Add(this.page4CaptionPanel, 3, 0);
            this.headerTableLayoutPanel.Controls.Add(this.page3CaptionPanel, 2, 0);
            this.headerTableLayoutPanel.Controls.Add(this.page2CaptionPanel, 1, 0);
            this.headerTableLayoutPanel.Controls.Add(this.page1CaptionPanel, 0, 0);
            this.headerTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.headerTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.headerTableLayoutPanel.Name = "headerTableLayoutPanel";
            this.headerTableLayoutPanel.RowCount = 3;
            this.headerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.headerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.headerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.headerTableLayoutPanel.Size = new System.Drawing.Size(921, 42);
            this.headerTableLayoutPanel.TabIndex = 0;
            // 
            // page1LinePanel
            // 
            this.page1LinePanel.Controls.Add(this.page1LineLabel);
            this.page1LinePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.page1LinePanel.Location = new System.Drawing.Point(0, 26);
            this.page1LinePanel.Margin = new System.Windows.Forms.Padding(0);
            this.page1LinePanel.Name = "page1LinePanel";
            this.page1LinePanel.Size = new System.Drawing.Size(150, 6);
            this.page1LinePanel.TabIndex = 23;
            // 
            // page1LineLabel
            // 
            this.page1LineLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.page1LineLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.page1LineLabel.Location = new System.Drawing.Point(0, 2);
            this.page1LineLabel.Name = "page1LineLabel";
            this.page1LineLabel.Size = new System.Drawing.Size(150, 4);
            this.page1LineLabel.TabIndex = 5;
            // 
            // page2LinePanel
            // 
            this.page2LinePanel.Controls.Add(this.page2LineLabel);
            this.page2LinePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.page2LinePanel.Location = new System.Drawing.Point(150, 26);
            this.page2LinePanel.Margin = new System.Windows.Forms.Padding(0);
            this.page2LinePanel.Name = "page2LinePanel";
            this.page2LinePanel.Size = new System.Drawing.Size(150, 6);
            this.page2LinePanel.TabIndex = 24;
            // 
            // page2LineLabel
            // 
            this.page2LineLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.page2LineLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.page2LineLabel.Location = new System.Drawing.Point(0, 2);
            this.page2LineLabel.Name = "page2LineLabel";
            this.page2LineLabel.Size = new System.Drawing.Size(150, 4);
            this.page2LineLabel.TabIndex = 4;
            // 
            // page3LinePanel
            // 
            this.page3LinePanel.Controls.Add(this.page3LineLabel);
            this.page3LinePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.page3LinePanel.Location = new System.Drawing.Point(300, 26);
            this.page3LinePanel.Margin = new System.Windows.Forms.Padding(0);
            this.page3LinePanel.Name = "page3LinePanel";
            this.page3LinePanel.Size = new System.Drawing.Size(150, 6);
            this.page3LinePanel.TabIndex = 9;
            // 
            // page3LineLabel
            // 
            this.page3LineLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.page3LineLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.page3LineLabel.Location = new System.Drawing.Point(0, 2);
            this.page3LineLabel.Name = "page3LineLabel";
            this.page3LineLabel.Size = new System.Drawing.Size(150, 4);
            this.page3LineLabel.TabIndex = 3;
            // 
            // page4LinePanel
            // 
            this.page4LinePanel.Controls.Add(this.page4LineLabel);
            this.page4LinePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.page4LinePanel.Location = new System.Drawing.Point(450, 26);
            this.page4LinePanel.Margin = new System.Windows.Forms.Padding(0);
            this.page4LinePanel.Name = "page4LinePanel";
            this.page4LinePanel.Size = new System.Drawing.Size(150, 6);
            this.page4LinePanel.TabIndex = 19;
            // 
            // page4LineLabel
            // 
            this.page4LineLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.page4LineLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.page4LineLabel.Location = new System.Drawing.Point(0, 2);
            this.page4LineLabel.Name = "page4LineLabel";
            this.page4LineLabel.Size = new System.Drawing.Size(150, 4);
            this.page4LineLabel.TabIndex = 2;
            // 
            // lineFillerPanel
            // 
            this.lineFillerPanel.Controls.Add(this.fillerLineLabel);
            this.lineFillerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineFillerPanel.Location = new System.Drawing.Point(600, 26);
            this.lineFillerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.lineFillerPanel.Name = "lineFillerPanel";
            this.lineFillerPanel.Size = new System.Drawing.Size(321, 6);
            this.lineFillerPanel.TabIndex = 25;
            // 
            // fillerLineLabel
            // 
            this.fillerLineLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.fillerLineLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.fillerLineLabel.Location = new System.Drawing.Point(0, 2);
            this.fillerLineLabel.Name = "fillerLineLabel";
            this.fillerLineLabel.Size = new System.Drawing.Size(321, 4);
            this.fillerLineLabel.TabIndex = 4;
            // 
            // page4CaptionPanel
            // 
            this.page4CaptionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.page4CaptionPanel.Location = new System.Drawing.Point(450, 0);
            this.page4CaptionPanel.Margin = new System.Windows.Forms.Padding(0);
            this.page4CaptionPanel.Name = "page4CaptionPanel";
            this.page4CaptionPanel.Size = new System.Drawing.Size(150, 26);
            this.page4CaptionPanel.TabIndex = 22;
            // 
            // page3CaptionPanel
            // 
            this.page3CaptionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.page3CaptionPanel.Location = new System.Drawing.Point(300, 0);
            this.page3CaptionPanel.Margin = new System.Windows.Forms.Padding(0);
            this.page3CaptionPanel.Name = "page3CaptionPanel";
            this.page3CaptionPanel.Size = new System.Drawing.Size(150, 26);
            this.page3CaptionPanel.TabIndex = 21;
            // 
            // page2CaptionPanel
            // 
            this.page2CaptionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.page2CaptionPanel.Location = new System.Drawing.Point(150, 0);
            this.page2CaptionPanel.Margin = new System.Windows.Forms.Padding(0);
            this.page2CaptionPanel.Name = "page2CaptionPanel";
            this.page2CaptionPanel.Size = new System.Drawing.Size(150, 26);
            this.page2CaptionPanel.TabIndex = 20;
            // 
            // page1CaptionPanel
            // 
            this.page1CaptionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.page1CaptionPanel.Location = new System.Drawing.Point(0, 0);
            this.page1CaptionPanel.Margin = new System.Windows.Forms.Padding(0);
            this.page1CaptionPanel.Name = "page1CaptionPanel";
            this.page1CaptionPanel.Size = new System.Drawing.Size(150, 26);
            this.page1CaptionPanel.TabIndex = 12;
            // 
            // PageUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "PageUserControl";
            this.Size = new System.Drawing.Size(921, 373);
            this.tableLayoutPanel.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.headerTableLayoutPanel.ResumeLayout(false);
            this.page1LinePanel.ResumeLayout(false);
            this.page2LinePanel.ResumeLayout(false);
            this.page3LinePanel.ResumeLayout(false);
            this.page4LinePanel.ResumeLayout(false);
            this.lineFillerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.TableLayoutPanel headerTableLayoutPanel;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Panel page1CaptionPanel;
        private System.Windows.Forms.Panel page2CaptionPanel;
        private System.Windows.Forms.Panel page3CaptionPanel;
        private System.Windows.Forms.Panel page4CaptionPanel;
        private System.Windows.Forms.Label page4LineLabel;
        private System.Windows.Forms.Panel page1LinePanel;
        private System.Windows.Forms.Panel page2LinePanel;
        private System.Windows.Forms.Panel page3LinePanel;
        private System.Windows.Forms.Panel page4LinePanel;
        private System.Windows.Forms.Label page1LineLabel;
        private System.Windows.Forms.Label page2LineLabel;
        private System.Windows.Forms.Label page3LineLabel;
        private System.Windows.Forms.Panel lineFillerPanel;
        private System.Windows.Forms.Label fillerLineLabel;
    }
}
