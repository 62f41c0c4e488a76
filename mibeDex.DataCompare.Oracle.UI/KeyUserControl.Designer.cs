using mibeDex.DataCompare.UI.Common;

namespace mibeDex.DataCompare.Oracle.UI
{
    partial class KeyUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Indicates whether the managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.topTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel00 = new System.Windows.Forms.Panel();
            this.addLeftCustomKeyLabel = new StyledLinkLabel();
            this.panel01 = new System.Windows.Forms.Panel();
            this.addRightCustomKeyLabel = new StyledLinkLabel();
            this.bottomTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel31 = new System.Windows.Forms.Panel();
            this.rightKeyLabel = new System.Windows.Forms.Label();
            this.panel30 = new System.Windows.Forms.Panel();
            this.leftKeyLabel = new System.Windows.Forms.Label();
            this.panel20 = new System.Windows.Forms.Panel();
            this.separatorLableComponent2 = new SeparatorLableComponent();
            this.leftKeyHeaderLabel = new System.Windows.Forms.Label();
            this.panel21 = new System.Windows.Forms.Panel();
            this.separatorLableComponent1 = new SeparatorLableComponent();
            this.rightKeyHeaderLabel = new System.Windows.Forms.Label();
            this.panel0 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.defaultKeysLink = new StyledLinkLabel();
            this.validateLink = new StyledLinkLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tipLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel.SuspendLayout();
            this.topTableLayoutPanel.SuspendLayout();
            this.panel00.SuspendLayout();
            this.panel01.SuspendLayout();
            this.bottomTableLayoutPanel.SuspendLayout();
            this.panel31.SuspendLayout();
            this.panel30.SuspendLayout();
            this.panel20.SuspendLayout();
            this.panel21.SuspendLayout();
            this.panel0.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.topTableLayoutPanel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.bottomTableLayoutPanel, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.panel0, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(607, 468);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // topTableLayoutPanel
            // 
            this.topTableLayoutPanel.ColumnCount = 2;
            this.topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.topTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.topTableLayoutPanel.Controls.Add(this.panel11, 1, 1);
            this.topTableLayoutPanel.Controls.Add(this.panel10, 0, 1);
            this.topTableLayoutPanel.Controls.Add(this.panel00, 0, 0);
            this.topTableLayoutPanel.Controls.Add(this.panel01, 1, 0);
            this.topTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topTableLayoutPanel.Location = new System.Drawing.Point(3, 27);
            this.topTableLayoutPanel.Name = "topTableLayoutPanel";
            this.topTableLayoutPanel.RowCount = 2;
            this.topTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.topTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.topTableLayoutPanel.Size = new System.Drawing.Size(601, 241);
            this.topTableLayoutPanel.TabIndex = 0;
            // 
            // panel11
            // 
            this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.Location = new System.Drawing.Point(303, 35);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(295, 203);
            this.panel11.TabIndex = 3;
            // 
            // panel10
            // 
            this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Location = new System.Drawing.Point(3, 35);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(294, 203);
            this.panel10.TabIndex = 1;
            // 
            // panel00
            // 
            this.panel00.Controls.Add(this.addLeftCustomKeyLabel);
            this.panel00.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel00.Location = new System.Drawing.Point(3, 3);
            this.panel00.Name = "panel00";
            this.panel00.Size = new System.Drawing.Size(294, 26);
            this.panel00.TabIndex = 1;
            // 
            // addLeftCustomKeyLabel
            // 
            this.addLeftCustomKeyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addLeftCustomKeyLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.addLeftCustomKeyLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.addLeftCustomKeyLabel.Location = new System.Drawing.Point(0, 0);
            this.addLeftCustomKeyLabel.Name = "addLeftCustomKeyLabel";
            this.addLeftCustomKeyLabel.Size = new System.Drawing.Size(294, 26);
            this.addLeftCustomKeyLabel.TabIndex = 0;
            this.addLeftCustomKeyLabel.TabStop = true;
            this.addLeftCustomKeyLabel.Text = "Add Custom Key";
            this.addLeftCustomKeyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.addLeftCustomKeyLabel.ToolTipText = "";
            this.addLeftCustomKeyLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.addLeftCustomKeyLabel_LinkClicked);
            // 
            // panel01
            // 
            this.panel01.Controls.Add(this.addRightCustomKeyLabel);
            this.panel01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel01.Location = new System.Drawing.Point(303, 3);
            this.panel01.Name = "panel01";
            this.panel01.Size = new System.Drawing.Size(295, 26);
            this.panel01.TabIndex = 0;
            // 
            // addRightCustomKeyLabel
            // 
            this.addRightCustomKeyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addRightCustomKeyLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.addRightCustomKeyLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.addRightCustomKeyLabel.Location = new System.Drawing.Point(0, 0);
            this.addRightCustomKeyLabel.Name = "addRightCustomKeyLabel";
            this.addRightCustomKeyLabel.Size = new System.Drawing.Size(295, 26);
            this.addRightCustomKeyLabel.TabIndex = 2;
            this.addRightCustomKeyLabel.TabStop = true;
            this.addRightCustomKeyLabel.Text = "Add Custom Key";
            this.addRightCustomKeyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.addRightCustomKeyLabel.ToolTipText = "";
            this.addRightCustomKeyLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.addRightCustomKeyLabel_LinkClicked);
            // 
            // bottomTableLayoutPanel
            // 
            this.bottomTableLayoutPanel.ColumnCount = 3;
            this.bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.bottomTableLayoutPanel.Controls.Add(this.panel31, 2, 1);
            this.bottomTableLayoutPanel.Controls.Add(this.panel30, 0, 1);
            this.bottomTableLayoutPanel.Controls.Add(this.panel20, 0, 0);
            this.bottomTableLayoutPanel.Controls.Add(this.panel21, 2, 0);
            this.bottomTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomTableLayoutPanel.Location = new System.Drawing.Point(3, 306);
            this.bottomTableLayoutPanel.Name = "bottomTableLayoutPanel";
            this.bottomTableLayoutPanel.RowCount = 2;
            this.bottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.bottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bottomTableLayoutPanel.Size = new System.Drawing.Size(601, 159);
            this.bottomTableLayoutPanel.TabIndex = 1;
            // 
            // panel31
            // 
            this.panel31.Controls.Add(this.rightKeyLabel);
            this.panel31.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel31.Location = new System.Drawing.Point(306, 27);
            this.panel31.Name = "panel31";
            this.panel31.Size = new System.Drawing.Size(292, 129);
            this.panel31.TabIndex = 3;
            // 
            // rightKeyLabel
            // 
            this.rightKeyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightKeyLabel.Location = new System.Drawing.Point(0, 0);
            this.rightKeyLabel.Name = "rightKeyLabel";
            this.rightKeyLabel.Size = new System.Drawing.Size(292, 129);
            this.rightKeyLabel.TabIndex = 1;
            // 
            // panel30
            // 
            this.panel30.Controls.Add(this.leftKeyLabel);
            this.panel30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel30.Location = new System.Drawing.Point(3, 27);
            this.panel30.Name = "panel30";
            this.panel30.Size = new System.Drawing.Size(292, 129);
            this.panel30.TabIndex = 2;
            // 
            // leftKeyLabel
            // 
            this.leftKeyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftKeyLabel.Location = new System.Drawing.Point(0, 0);
            this.leftKeyLabel.Name = "leftKeyLabel";
            this.leftKeyLabel.Size = new System.Drawing.Size(292, 129);
            this.leftKeyLabel.TabIndex = 0;
            this.leftKeyLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel20
            // 
            this.panel20.Controls.Add(this.separatorLableComponent2);
            this.panel20.Controls.Add(this.leftKeyHeaderLabel);
            this.panel20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel20.Location = new System.Drawing.Point(3, 3);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(292, 18);
            this.panel20.TabIndex = 1;
            // 
            // separatorLableComponent2
            // 
            this.separatorLableComponent2.BackColor = System.Drawing.Color.Silver;
            this.separatorLableComponent2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.separatorLableComponent2.Location = new System.Drawing.Point(0, 17);
            this.separatorLableComponent2.Name = "separatorLableComponent2";
            this.separatorLableComponent2.Size = new System.Drawing.Size(292, 1);
            this.separatorLableComponent2.TabIndex = 4;
            // 
            // leftKeyHeaderLabel
            // 
            this.leftKeyHeaderLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftKeyHeaderLabel.Location = new System.Drawing.Point(0, 0);
            this.leftKeyHeaderLabel.Name = "leftKeyHeaderLabel";
            this.leftKeyHeaderLabel.Size = new System.Drawing.Size(292, 18);
            this.leftKeyHeaderLabel.TabIndex = 3;
            this.leftKeyHeaderLabel.Text = "Key selected on left object";
            this.leftKeyHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel21
            // 
            this.panel21.Controls.Add(this.separatorLableComponent1);
            this.panel21.Controls.Add(this.rightKeyHeaderLabel);
            this.panel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel21.Location = new System.Drawing.Point(306, 3);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(292, 18);
            this.panel21.TabIndex = 0;
            // 
            // separatorLableComponent1
            // 
            this.separatorLableComponent1.BackColor = System.Drawing.Color.Silver;
            this.separatorLableComponent1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.separatorLableComponent1.Location = new System.Drawing.Point(0, 17);
            this.separatorLableComponent1.Name = "separatorLableComponent1";
            this.separatorLableComponent1.Size = new System.Drawing.Size(292, 1);
            this.separatorLableComponent1.TabIndex = 4;
            // 
            // rightKeyHeaderLabel
            // 
            this.rightKeyHeaderLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightKeyHeaderLabel.Location = new System.Drawing.Point(0, 0);
            this.rightKeyHeaderLabel.Name = "rightKeyHeaderLabel";
            this.rightKeyHeaderLabel.Size = new System.Drawing.Size(292, 18);
            this.rightKeyHeaderLabel.TabIndex = 3;
            this.rightKeyHeaderLabel.Text = "Key selected on right object";
            this.rightKeyHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel0
            // 
            this.panel0.Controls.Add(this.panel2);
            this.panel0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel0.Location = new System.Drawing.Point(0, 0);
            this.panel0.Margin = new System.Windows.Forms.Padding(0);
            this.panel0.Name = "panel0";
            this.panel0.Size = new System.Drawing.Size(607, 24);
            this.panel0.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.defaultKeysLink);
            this.panel1.Controls.Add(this.validateLink);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 274);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(601, 26);
            this.panel1.TabIndex = 3;
            // 
            // defaultKeysLink
            // 
            this.defaultKeysLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.defaultKeysLink.AutoSize = true;
            this.defaultKeysLink.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.defaultKeysLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.defaultKeysLink.Location = new System.Drawing.Point(484, 9);
            this.defaultKeysLink.Name = "defaultKeysLink";
            this.defaultKeysLink.Size = new System.Drawing.Size(106, 15);
            this.defaultKeysLink.TabIndex = 5;
            this.defaultKeysLink.TabStop = true;
            this.defaultKeysLink.Text = "Select Default Keys";
            this.defaultKeysLink.ToolTipText = "";
            this.defaultKeysLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.defaultKeysLink_LinkClicked);
            // 
            // validateLink
            // 
            this.validateLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.validateLink.AutoSize = true;
            this.validateLink.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.validateLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.validateLink.Location = new System.Drawing.Point(402, 9);
            this.validateLink.Name = "validateLink";
            this.validateLink.Size = new System.Drawing.Size(76, 15);
            this.validateLink.TabIndex = 4;
            this.validateLink.TabStop = true;
            this.validateLink.Text = "Validate Keys";
            this.validateLink.ToolTipText = "";
            this.validateLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.validateLink_LinkClicked);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.tipLabel);
            this.panel2.Location = new System.Drawing.Point(430, 3);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(163, 18);
            this.panel2.TabIndex = 4;
            // 
            // tipLabel
            // 
            this.tipLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tipLabel.Location = new System.Drawing.Point(0, 0);
            this.tipLabel.Name = "tipLabel";
            this.tipLabel.Size = new System.Drawing.Size(163, 18);
            this.tipLabel.TabIndex = 4;
            this.tipLabel.Text = "Double-click on a key to select it";
            this.tipLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.OrangeRed;
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Location = new System.Drawing.Point(0, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(163, 2);
            this.label1.TabIndex = 5;
            // 
            // KeyUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "KeyUserControl";
            this.Size = new System.Drawing.Size(607, 468);
            this.tableLayoutPanel.ResumeLayout(false);
            this.topTableLayoutPanel.ResumeLayout(false);
            this.panel00.ResumeLayout(false);
            this.panel01.ResumeLayout(false);
            this.bottomTableLayoutPanel.ResumeLayout(false);
            this.panel31.ResumeLayout(false);
            this.panel30.ResumeLayout(false);
            this.panel20.ResumeLayout(false);
            this.panel21.ResumeLayout(false);
            this.panel0.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel topTableLayoutPanel;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel00;
        private System.Windows.Forms.Panel panel01;
        private StyledLinkLabel addLeftCustomKeyLabel;
        private StyledLinkLabel addRightCustomKeyLabel;
        private System.Windows.Forms.TableLayoutPanel bottomTableLayoutPanel;
        private System.Windows.Forms.Panel panel31;
        private System.Windows.Forms.Panel panel30;
        private System.Windows.Forms.Panel panel20;
        private System.Windows.Forms.Panel panel21;
        private System.Windows.Forms.Label leftKeyHeaderLabel;
        private System.Windows.Forms.Label rightKeyHeaderLabel;
        private System.Windows.Forms.Panel panel0;
        private SeparatorLableComponent separatorLableComponent2;
        private SeparatorLableComponent separatorLableComponent1;
        private System.Windows.Forms.Panel panel1;
        private StyledLinkLabel defaultKeysLink;
        private StyledLinkLabel validateLink;
        private System.Windows.Forms.Label leftKeyLabel;
        private System.Windows.Forms.Label rightKeyLabel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label tipLabel;

    }
}
