using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using mibeDex.DataCompare.UI.Common;
namespace mibeDex.DataCompare.Oracle.UI
{
    partial class PairedObjectActionsUserControl : UserControl
    {
        private IContainer components;

        private TableLayoutPanel tableLayoutPanel;

        private Panel panel1;

        private ActionUserControl compareDataAction;

        private SeparatorLableComponent separatorLableComponent1;

        private Panel panel3;

        private ActionUserControl compareOptionsAction;

        private SeparatorLableComponent separatorLableComponent2;

        private Panel panel4;

        private ActionUserControl mappingRulesAction;

        private SeparatorLableComponent separatorLableComponent3;

        private Panel panel10;

        private Panel panel2;

        private SeparatorLableComponent separatorLableComponent4;

        private StyledLinkLabel decreaseFontLinkLabel;

        private PictureBox decreaseFontPictureBox;

        private StyledLinkLabel increaseFontLinkLabel;

        private StyledLinkLabel reportLinkLabel;

        private PictureBox increaseFontPictureBox;

        private PictureBox reportPictureBox;

        private StyledLinkLabel refreshLinkLabel;

        private PictureBox refreshPictureBox;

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
            tableLayoutPanel = new TableLayoutPanel();
            panel1 = new Panel();
            compareDataAction = new ActionUserControl();
            separatorLableComponent1 = new SeparatorLableComponent();
            panel3 = new Panel();
            compareOptionsAction = new ActionUserControl();
            separatorLableComponent2 = new SeparatorLableComponent();
            panel4 = new Panel();
            mappingRulesAction = new ActionUserControl();
            separatorLableComponent3 = new SeparatorLableComponent();
            panel10 = new Panel();
            panel2 = new Panel();
            separatorLableComponent4 = new SeparatorLableComponent();
            decreaseFontLinkLabel = new StyledLinkLabel();
            decreaseFontPictureBox = new PictureBox();
            increaseFontLinkLabel = new StyledLinkLabel();
            reportLinkLabel = new StyledLinkLabel();
            increaseFontPictureBox = new PictureBox();
            reportPictureBox = new PictureBox();
            refreshLinkLabel = new StyledLinkLabel();
            refreshPictureBox = new PictureBox();
            tableLayoutPanel.SuspendLayout();
            panel1.SuspendLayout();
            panel3.SuspendLayout();
            panel4.SuspendLayout();
            panel10.SuspendLayout();
            panel2.SuspendLayout();
            ((ISupportInitialize)decreaseFontPictureBox).BeginInit();
            ((ISupportInitialize)increaseFontPictureBox).BeginInit();
            ((ISupportInitialize)reportPictureBox).BeginInit();
            ((ISupportInitialize)refreshPictureBox).BeginInit();
            base.SuspendLayout();
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel.Controls.Add(panel1, 0, 0);
            tableLayoutPanel.Controls.Add(panel3, 0, 1);
            tableLayoutPanel.Controls.Add(panel4, 0, 2);
            tableLayoutPanel.Controls.Add(panel10, 0, 3);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 4;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 120f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 120f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 120f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tableLayoutPanel.Size = new Size(381, 594);
            tableLayoutPanel.TabIndex = 0;
            panel1.Controls.Add(compareDataAction);
            panel1.Controls.Add(separatorLableComponent1);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(3, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(375, 114);
            panel1.TabIndex = 9;
            compareDataAction.Dock = DockStyle.Fill;
            compareDataAction.Location = new Point(0, 0);
            compareDataAction.Name = "compareDataAction";
            compareDataAction.Size = new Size(375, 113);
            compareDataAction.TabIndex = 3;
            separatorLableComponent1.BackColor = Color.Silver;
            separatorLableComponent1.Dock = DockStyle.Bottom;
            separatorLableComponent1.Location = new Point(0, 113);
            separatorLableComponent1.Name = "separatorLableComponent1";
            separatorLableComponent1.Size = new Size(375, 1);
            separatorLableComponent1.TabIndex = 0;
            panel3.Controls.Add(compareOptionsAction);
            panel3.Controls.Add(separatorLableComponent2);
            panel3.Dock = DockStyle.Fill;
            panel3.Location = new Point(3, 123);
            panel3.Name = "panel3";
            panel3.Size = new Size(375, 114);
            panel3.TabIndex = 10;
            compareOptionsAction.Dock = DockStyle.Fill;
            compareOptionsAction.Location = new Point(0, 0);
            compareOptionsAction.Name = "compareOptionsAction";
            compareOptionsAction.Size = new Size(375, 113);
            compareOptionsAction.TabIndex = 4;
            separatorLableComponent2.BackColor = Color.Silver;
            separatorLableComponent2.Dock = DockStyle.Bottom;
            separatorLableComponent2.Location = new Point(0, 113);
            separatorLableComponent2.Name = "separatorLableComponent2";
            separatorLableComponent2.Size = new Size(375, 1);
            separatorLableComponent2.TabIndex = 0;
            panel4.Controls.Add(mappingRulesAction);
            panel4.Controls.Add(separatorLableComponent3);
            panel4.Dock = DockStyle.Fill;
            panel4.Location = new Point(3, 243);
            panel4.Name = "panel4";
            panel4.Size = new Size(375, 114);
            panel4.TabIndex = 11;
            mappingRulesAction.Dock = DockStyle.Fill;
            mappingRulesAction.Location = new Point(0, 0);
            mappingRulesAction.Name = "mappingRulesAction";
            mappingRulesAction.Size = new Size(375, 113);
            mappingRulesAction.TabIndex = 8;
            separatorLableComponent3.BackColor = Color.Silver;
            separatorLableComponent3.Dock = DockStyle.Bottom;
            separatorLableComponent3.Location = new Point(0, 113);
            separatorLableComponent3.Name = "separatorLableComponent3";
            separatorLableComponent3.Size = new Size(375, 1);
            separatorLableComponent3.TabIndex = 0;
            panel10.Controls.Add(panel2);
            panel10.Dock = DockStyle.Fill;
            panel10.Location = new Point(3, 363);
            panel10.Name = "panel10";
            panel10.Size = new Size(375, 228);
            panel10.TabIndex = 12;
            panel10.Visible = false;
            panel2.AutoScroll = true;
            panel2.Controls.Add(separatorLableComponent4);
            panel2.Controls.Add(decreaseFontLinkLabel);
            panel2.Controls.Add(decreaseFontPictureBox);
            panel2.Controls.Add(increaseFontLinkLabel);
            panel2.Controls.Add(reportLinkLabel);
            panel2.Controls.Add(increaseFontPictureBox);
            panel2.Controls.Add(reportPictureBox);
            panel2.Controls.Add(refreshLinkLabel);
            panel2.Controls.Add(refreshPictureBox);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(375, 93);
            panel2.TabIndex = 9;
            separatorLableComponent4.BackColor = Color.Silver;
            separatorLableComponent4.Dock = DockStyle.Bottom;
            separatorLableComponent4.Location = new Point(0, 92);
            separatorLableComponent4.Name = "separatorLableComponent4";
            separatorLableComponent4.Size = new Size(375, 1);
            separatorLableComponent4.TabIndex = 17;
            decreaseFontLinkLabel.AutoSize = true;
            decreaseFontLinkLabel.Font = new Font("Segoe UI", 9f);
            decreaseFontLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
            decreaseFontLinkLabel.Location = new Point(71, 69);
            decreaseFontLinkLabel.Name = "decreaseFontLinkLabel";
            decreaseFontLinkLabel.Size = new Size(101, 15);
            decreaseFontLinkLabel.TabIndex = 16;
            decreaseFontLinkLabel.TabStop = true;
            decreaseFontLinkLabel.Text = "Decrease font size";
            decreaseFontLinkLabel.ToolTipText = "";
            decreaseFontPictureBox.BackgroundImageLayout = ImageLayout.Center;
            decreaseFontPictureBox.Location = new Point(51, 68);
            decreaseFontPictureBox.Name = "decreaseFontPictureBox";
            decreaseFontPictureBox.Size = new Size(16, 16);
            decreaseFontPictureBox.TabIndex = 15;
            decreaseFontPictureBox.TabStop = false;
            increaseFontLinkLabel.AutoSize = true;
            increaseFontLinkLabel.Font = new Font("Segoe UI", 9f);
            increaseFontLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
            increaseFontLinkLabel.Location = new Point(71, 48);
            increaseFontLinkLabel.Name = "increaseFontLinkLabel";
            increaseFontLinkLabel.Size = new Size(97, 15);
            increaseFontLinkLabel.TabIndex = 14;
            increaseFontLinkLabel.TabStop = true;
            increaseFontLinkLabel.Text = "Increase font size";
            increaseFontLinkLabel.ToolTipText = "";
            reportLinkLabel.AutoSize = true;
            reportLinkLabel.Font = new Font("Segoe UI", 9f);
            reportLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
            reportLinkLabel.Location = new Point(71, 27);
            reportLinkLabel.Name = "reportLinkLabel";
            reportLinkLabel.Size = new Size(89, 15);
            reportLinkLabel.TabIndex = 12;
            reportLinkLabel.TabStop = true;
            reportLinkLabel.Text = "Generate report";
            reportLinkLabel.ToolTipText = "";
            increaseFontPictureBox.BackgroundImageLayout = ImageLayout.Center;
            increaseFontPictureBox.Location = new Point(51, 47);
            increaseFontPictureBox.Name = "increaseFontPictureBox";
            increaseFontPictureBox.Size = new Size(16, 16);
            increaseFontPictureBox.TabIndex = 10;
            increaseFontPictureBox.TabStop = false;
            reportPictureBox.BackgroundImageLayout = ImageLayout.Center;
            reportPictureBox.Location = new Point(51, 26);
            reportPictureBox.Name = "reportPictureBox";
            reportPictureBox.Size = new Size(16, 16);
            reportPictureBox.TabIndex = 9;
            reportPictureBox.TabStop = false;
            refreshLinkLabel.AutoSize = true;
            refreshLinkLabel.Font = new Font("Segoe UI", 9f);
            refreshLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
            refreshLinkLabel.Location = new Point(71, 6);
            refreshLinkLabel.Name = "refreshLinkLabel";
            refreshLinkLabel.Size = new Size(102, 15);
            refreshLinkLabel.TabIndex = 8;
            refreshLinkLabel.TabStop = true;
            refreshLinkLabel.Text = "Refresh result grid";
            refreshLinkLabel.ToolTipText = "";
            refreshPictureBox.BackgroundImageLayout = ImageLayout.Center;
            refreshPictureBox.Location = new Point(51, 5);
            refreshPictureBox.Name = "refreshPictureBox";
            refreshPictureBox.Size = new Size(16, 16);
            refreshPictureBox.TabIndex = 7;
            refreshPictureBox.TabStop = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackColor = Color.White;
            base.Controls.Add(tableLayoutPanel);
            base.Name = "PairedObjectActionsUserControl";
            base.Size = new Size(381, 594);
            tableLayoutPanel.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel4.ResumeLayout(false);
            panel10.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((ISupportInitialize)decreaseFontPictureBox).EndInit();
            ((ISupportInitialize)increaseFontPictureBox).EndInit();
            ((ISupportInitialize)reportPictureBox).EndInit();
            ((ISupportInitialize)refreshPictureBox).EndInit();
            base.ResumeLayout(false);
        }

        public PairedObjectActionsUserControl()
        {
            InitializeComponent();
            Init();
        }
    }
}
