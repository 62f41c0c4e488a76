using System.Windows.Forms;
namespace mibeDex.DataCompare.UI.Common
{
    partial class ActionUserControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            mainPanel = new System.Windows.Forms.Panel();
            mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            rightTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            sepLabel = new System.Windows.Forms.Label();
            contentPanel = new System.Windows.Forms.Panel();
            descriptionPanel = new System.Windows.Forms.Panel();
            linkPanel = new System.Windows.Forms.Panel();
            picturePanel = new System.Windows.Forms.Panel();
            pictureBox = new System.Windows.Forms.PictureBox();
            actionDescrTextBox = new System.Windows.Forms.RichTextBox();
            actionLinkLabel = new mibeDex.DataCompare.UI.Common.StyledLinkLabel();
            mainPanel.SuspendLayout();
            mainTableLayoutPanel.SuspendLayout();
            rightTableLayoutPanel.SuspendLayout();
            contentPanel.SuspendLayout();
            descriptionPanel.SuspendLayout();
            linkPanel.SuspendLayout();
            picturePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            SuspendLayout();
            // 
            // mainPanel
            // 
            mainPanel.BackColor = System.Drawing.Color.White;
            mainPanel.Controls.Add(mainTableLayoutPanel);
            mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            mainPanel.Location = new System.Drawing.Point(0, 0);
            mainPanel.Margin = new System.Windows.Forms.Padding(0);
            mainPanel.Name = "mainPanel";
            mainPanel.Size = new System.Drawing.Size(453, 112);
            mainPanel.TabIndex = 0;
            // 
            // mainTableLayoutPanel
            // 
            mainTableLayoutPanel.ColumnCount = 2;
            mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48f));
            mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            mainTableLayoutPanel.Controls.Add(rightTableLayoutPanel, 1, 0);
            mainTableLayoutPanel.Controls.Add(picturePanel, 0, 0);
            mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            mainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            mainTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            mainTableLayoutPanel.RowCount = 1;
            mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            mainTableLayoutPanel.Size = new System.Drawing.Size(453, 112);
            mainTableLayoutPanel.TabIndex = 2;
            // 
            // rightTableLayoutPanel
            // 
            rightTableLayoutPanel.ColumnCount = 1;
            rightTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            rightTableLayoutPanel.Controls.Add(sepLabel, 0, 1);
            rightTableLayoutPanel.Controls.Add(contentPanel, 0, 0);
            rightTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            rightTableLayoutPanel.Location = new System.Drawing.Point(51, 3);
            rightTableLayoutPanel.Name = "rightTableLayoutPanel";
            rightTableLayoutPanel.RowCount = 2;
            rightTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            rightTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            rightTableLayoutPanel.Size = new System.Drawing.Size(399, 106);
            rightTableLayoutPanel.TabIndex = 2;
            // 
            // sepLabel
            // 
            sepLabel.BackColor = System.Drawing.Color.LightGray;
            sepLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            sepLabel.Location = new System.Drawing.Point(3, 105);
            sepLabel.Name = "sepLabel";
            sepLabel.Size = new System.Drawing.Size(393, 1);
            sepLabel.TabIndex = 6;
            sepLabel.Visible = false;
            // 
            // contentPanel
            // 
            contentPanel.Controls.Add(descriptionPanel);
            contentPanel.Controls.Add(linkPanel);
            contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            contentPanel.Location = new System.Drawing.Point(0, 0);
            contentPanel.Margin = new System.Windows.Forms.Padding(0);
            contentPanel.Name = "contentPanel";
            contentPanel.Size = new System.Drawing.Size(399, 104);
            contentPanel.TabIndex = 7;
            // 
            // descriptionPanel
            // 
            descriptionPanel.Controls.Add(actionDescrTextBox);
            descriptionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            descriptionPanel.Location = new System.Drawing.Point(0, 32);
            descriptionPanel.Name = "descriptionPanel";
            descriptionPanel.Padding = new System.Windows.Forms.Padding(3);
            descriptionPanel.Size = new System.Drawing.Size(399, 72);
            descriptionPanel.TabIndex = 1;
            // 
            // linkPanel
            // 
            linkPanel.Controls.Add(actionLinkLabel);
            linkPanel.Dock = System.Windows.Forms.DockStyle.Top;
            linkPanel.Location = new System.Drawing.Point(0, 0);
            linkPanel.Name = "linkPanel";
            linkPanel.Padding = new System.Windows.Forms.Padding(3);
            linkPanel.Size = new System.Drawing.Size(399, 32);
            linkPanel.TabIndex = 0;
            // 
            // picturePanel
            // 
            picturePanel.BackColor = System.Drawing.Color.Transparent;
            picturePanel.Controls.Add(pictureBox);
            picturePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            picturePanel.Location = new System.Drawing.Point(0, 0);
            picturePanel.Margin = new System.Windows.Forms.Padding(0);
            picturePanel.Name = "picturePanel";
            picturePanel.Size = new System.Drawing.Size(48, 112);
            picturePanel.TabIndex = 3;
            // 
            // pictureBox
            // 
            pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            pictureBox.Dock = System.Windows.Forms.DockStyle.Top;
            pictureBox.Location = new System.Drawing.Point(0, 0);
            pictureBox.Margin = new System.Windows.Forms.Padding(0);
            pictureBox.Name = "pictureBox";
            pictureBox.Size = new System.Drawing.Size(48, 48);
            pictureBox.TabIndex = 2;
            pictureBox.TabStop = false;            
            // 
            // actionDescrTextBox
            // 
            actionDescrTextBox.BackColor = System.Drawing.Color.White;
            actionDescrTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            actionDescrTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            actionDescrTextBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            actionDescrTextBox.Location = new System.Drawing.Point(3, 3);
            actionDescrTextBox.Name = "actionDescrTextBox";
            actionDescrTextBox.ReadOnly = true;
            actionDescrTextBox.Size = new System.Drawing.Size(393, 66);
            actionDescrTextBox.TabIndex = 4;
            actionDescrTextBox.Text = "";
            // 
            // actionLinkLabel
            // 
            actionLinkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            actionLinkLabel.Font = new System.Drawing.Font("Arial", 9F);
            actionLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            actionLinkLabel.Location = new System.Drawing.Point(3, 3);
            actionLinkLabel.Name = "actionLinkLabel";
            actionLinkLabel.Size = new System.Drawing.Size(393, 26);
            actionLinkLabel.TabIndex = 5;
            actionLinkLabel.TabStop = true;
            actionLinkLabel.Text = "-";
            actionLinkLabel.ToolTipText = "";
            // 
            // ActionUserControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(mainPanel);
            Name = "ActionUserControl";
            Size = new System.Drawing.Size(453, 112);
            mainPanel.ResumeLayout(false);
            mainTableLayoutPanel.ResumeLayout(false);
            rightTableLayoutPanel.ResumeLayout(false);
            contentPanel.ResumeLayout(false);
            descriptionPanel.ResumeLayout(false);
            linkPanel.ResumeLayout(false);
            picturePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            ResumeLayout(false);
        }
        private Panel mainPanel;
        private Panel picturePanel;
        private Label sepLabel;
        private PictureBox pictureBox;
        private TableLayoutPanel mainTableLayoutPanel;
        private TableLayoutPanel rightTableLayoutPanel;
        private Panel contentPanel;
        private Panel descriptionPanel;
        private Panel linkPanel;
        private RichTextBox actionDescrTextBox;
        private StyledLinkLabel actionLinkLabel;

        #endregion
    }
}
