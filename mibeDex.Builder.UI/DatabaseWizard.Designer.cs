namespace mibeDex.Builder.UI
{
    partial class DatabaseWizard
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseWizard));
            this.panHeader = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.btnEnd = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.panScripts = new System.Windows.Forms.Panel();
            this.panSource = new System.Windows.Forms.Panel();
            this.panStartPage = new System.Windows.Forms.Panel();
            this.lblVersion = new System.Windows.Forms.Label();
            this.panLoggings = new System.Windows.Forms.Panel();
            this.panDestinationExisting = new System.Windows.Forms.Panel();
            this.panEmail = new System.Windows.Forms.Panel();
            this.panFinal = new System.Windows.Forms.Panel();
            this.btnBuild = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.panDestinationType = new System.Windows.Forms.Panel();
            this.panNewDestBlank = new System.Windows.Forms.Panel();
            this.panNewDestBackup = new System.Windows.Forms.Panel();
            this.panNewDestScript = new System.Windows.Forms.Panel();
            this.ucDestinationCreateFromScript1 = new mibeDex.Builder.UI.ucDestinationCreateFromScript();
            this.ucDestinationCreateFromBackup1 = new mibeDex.Builder.UI.ucDestinationCreateFromBackup();
            this.ucDestinationCreateBlank1 = new mibeDex.Builder.UI.ucDestinationCreateBlank();
            this.ucDestinationType1 = new mibeDex.Builder.UI.ucDestinationType();
            this.ucPreferences1 = new mibeDex.Builder.UI.ucPreferences();
            this.ucEmailSettings1 = new mibeDex.Builder.UI.ucEmailSettings();
            this.ucDestinationDatabase1 = new mibeDex.Builder.UI.ucDestinationDatabase();
            this.ucLoggingOptions1 = new mibeDex.Builder.UI.WizardPages.ucLoggingOptions();
            this.ucCustomScripts1 = new mibeDex.Builder.UI.WizardPages.ucCustomScripts();
            this.ucSourceDatabase1 = new mibeDex.Builder.UI.ucSourceDatabase();
            this.ucStartPage1 = new mibeDex.Builder.UI.ucStartPage();
            this.panHeader.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panScripts.SuspendLayout();
            this.panSource.SuspendLayout();
            this.panStartPage.SuspendLayout();
            this.panLoggings.SuspendLayout();
            this.panDestinationExisting.SuspendLayout();
            this.panEmail.SuspendLayout();
            this.panFinal.SuspendLayout();
            this.panDestinationType.SuspendLayout();
            this.panNewDestBlank.SuspendLayout();
            this.panNewDestBackup.SuspendLayout();
            this.panNewDestScript.SuspendLayout();
            this.SuspendLayout();
            // 
            // panHeader
            // 
            this.panHeader.BackColor = System.Drawing.Color.White;
            this.panHeader.Controls.Add(this.label1);
            this.panHeader.Controls.Add(this.tableLayoutPanel1);
            this.panHeader.Controls.Add(this.panel2);
            this.panHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panHeader.Location = new System.Drawing.Point(0, 0);
            this.panHeader.Name = "panHeader";
            this.panHeader.Size = new System.Drawing.Size(614, 67);
            this.panHeader.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.DarkGray;
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Location = new System.Drawing.Point(0, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(614, 1);
            this.label1.TabIndex = 6;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.lblTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblDescription, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(8, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(399, 34);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(11, 13);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = "-";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(3, 17);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(10, 13);
            this.lblDescription.TabIndex = 5;
            this.lblDescription.Text = "-";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackgroundImage = global::mibeDex.Builder.UI.Properties.Resources.Wizard;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel2.Location = new System.Drawing.Point(541, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(70, 56);
            this.panel2.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnEnd);
            this.panel1.Controls.Add(this.btnBack);
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 573);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(614, 49);
            this.panel1.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.DarkGray;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(614, 1);
            this.label2.TabIndex = 12;
            // 
            // btnEnd
            // 
            this.btnEnd.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnEnd.Location = new System.Drawing.Point(527, 14);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(75, 23);
            this.btnEnd.TabIndex = 10;
            this.btnEnd.Text = "&Exit";
            this.btnEnd.UseVisualStyleBackColor = true;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(346, 14);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 8;
            this.btnBack.Text = "< &Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(427, 14);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 9;
            this.btnNext.Text = "&Next >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // panScripts
            // 
            this.panScripts.Controls.Add(this.ucCustomScripts1);
            this.panScripts.Location = new System.Drawing.Point(-1000, 70);
            this.panScripts.Name = "panScripts";
            this.panScripts.Size = new System.Drawing.Size(610, 500);
            this.panScripts.TabIndex = 6;
            // 
            // panSource
            // 
            this.panSource.Controls.Add(this.ucSourceDatabase1);
            this.panSource.Location = new System.Drawing.Point(-1000, 70);
            this.panSource.Name = "panSource";
            this.panSource.Size = new System.Drawing.Size(610, 500);
            this.panSource.TabIndex = 5;
            // 
            // panStartPage
            // 
            this.panStartPage.Controls.Add(this.lblVersion);
            this.panStartPage.Controls.Add(this.ucStartPage1);
            this.panStartPage.Location = new System.Drawing.Point(2, 70);
            this.panStartPage.Name = "panStartPage";
            this.panStartPage.Size = new System.Drawing.Size(610, 500);
            this.panStartPage.TabIndex = 4;
            // 
            // lblVersion
            // 
            this.lblVersion.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblVersion.Location = new System.Drawing.Point(0, 483);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(610, 17);
            this.lblVersion.TabIndex = 3;
            this.lblVersion.Text = "Version:";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panLoggings
            // 
            this.panLoggings.Controls.Add(this.ucLoggingOptions1);
            this.panLoggings.Location = new System.Drawing.Point(-1000, 70);
            this.panLoggings.Name = "panLoggings";
            this.panLoggings.Size = new System.Drawing.Size(610, 500);
            this.panLoggings.TabIndex = 7;
            // 
            // panDestinationExisting
            // 
            this.panDestinationExisting.Controls.Add(this.ucDestinationDatabase1);
            this.panDestinationExisting.Location = new System.Drawing.Point(-1000, 70);
            this.panDestinationExisting.Name = "panDestinationExisting";
            this.panDestinationExisting.Size = new System.Drawing.Size(610, 500);
            this.panDestinationExisting.TabIndex = 8;
            // 
            // panEmail
            // 
            this.panEmail.Controls.Add(this.ucEmailSettings1);
            this.panEmail.Location = new System.Drawing.Point(-1000, 70);
            this.panEmail.Name = "panEmail";
            this.panEmail.Size = new System.Drawing.Size(610, 500);
            this.panEmail.TabIndex = 9;
            // 
            // panFinal
            // 
            this.panFinal.Controls.Add(this.ucPreferences1);
            this.panFinal.Controls.Add(this.btnBuild);
            this.panFinal.Controls.Add(this.btnSave);
            this.panFinal.Location = new System.Drawing.Point(-1000, 70);
            this.panFinal.Name = "panFinal";
            this.panFinal.Size = new System.Drawing.Size(610, 500);
            this.panFinal.TabIndex = 10;
            // 
            // btnBuild
            // 
            this.btnBuild.Location = new System.Drawing.Point(433, 262);
            this.btnBuild.Name = "btnBuild";
            this.btnBuild.Size = new System.Drawing.Size(167, 23);
            this.btnBuild.TabIndex = 2;
            this.btnBuild.Text = "&Build Executable Package";
            this.btnBuild.UseVisualStyleBackColor = true;
            this.btnBuild.Click += new System.EventHandler(this.btnBuild_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(433, 233);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(167, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "&Save Settings to File...";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panDestinationType
            // 
            this.panDestinationType.Controls.Add(this.ucDestinationType1);
            this.panDestinationType.Location = new System.Drawing.Point(-1000, 70);
            this.panDestinationType.Name = "panDestinationType";
            this.panDestinationType.Size = new System.Drawing.Size(610, 500);
            this.panDestinationType.TabIndex = 11;
            // 
            // panNewDestBlank
            // 
            this.panNewDestBlank.Controls.Add(this.ucDestinationCreateBlank1);
            this.panNewDestBlank.Location = new System.Drawing.Point(-1000, 70);
            this.panNewDestBlank.Name = "panNewDestBlank";
            this.panNewDestBlank.Size = new System.Drawing.Size(610, 500);
            this.panNewDestBlank.TabIndex = 12;
            // 
            // panNewDestBackup
            // 
            this.panNewDestBackup.Controls.Add(this.ucDestinationCreateFromBackup1);
            this.panNewDestBackup.Location = new System.Drawing.Point(-1000, 70);
            this.panNewDestBackup.Name = "panNewDestBackup";
            this.panNewDestBackup.Size = new System.Drawing.Size(610, 500);
            this.panNewDestBackup.TabIndex = 13;
            // 
            // panNewDestScript
            // 
            this.panNewDestScript.Controls.Add(this.ucDestinationCreateFromScript1);
            this.panNewDestScript.Location = new System.Drawing.Point(-1000, 70);
            this.panNewDestScript.Name = "panNewDestScript";
            this.panNewDestScript.Size = new System.Drawing.Size(610, 500);
            this.panNewDestScript.TabIndex = 14;
            // 
            // ucDestinationCreateFromScript1
            // 
            this.ucDestinationCreateFromScript1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDestinationCreateFromScript1.Location = new System.Drawing.Point(0, 0);
            this.ucDestinationCreateFromScript1.Name = "ucDestinationCreateFromScript1";
            this.ucDestinationCreateFromScript1.Size = new System.Drawing.Size(610, 500);
            this.ucDestinationCreateFromScript1.TabIndex = 0;
            // 
            // ucDestinationCreateFromBackup1
            // 
            this.ucDestinationCreateFromBackup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDestinationCreateFromBackup1.Location = new System.Drawing.Point(0, 0);
            this.ucDestinationCreateFromBackup1.Name = "ucDestinationCreateFromBackup1";
            this.ucDestinationCreateFromBackup1.Size = new System.Drawing.Size(610, 500);
            this.ucDestinationCreateFromBackup1.TabIndex = 0;
            // 
            // ucDestinationCreateBlank1
            // 
            this.ucDestinationCreateBlank1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDestinationCreateBlank1.Location = new System.Drawing.Point(0, 0);
            this.ucDestinationCreateBlank1.Name = "ucDestinationCreateBlank1";
            this.ucDestinationCreateBlank1.Size = new System.Drawing.Size(610, 500);
            this.ucDestinationCreateBlank1.TabIndex = 0;
            // 
            // ucDestinationType1
            // 
            this.ucDestinationType1.Location = new System.Drawing.Point(10, 40);
            this.ucDestinationType1.Name = "ucDestinationType1";
            this.ucDestinationType1.Size = new System.Drawing.Size(590, 383);
            this.ucDestinationType1.TabIndex = 0;
            // 
            // ucPreferences1
            // 
            this.ucPreferences1.Location = new System.Drawing.Point(5, 8);
            this.ucPreferences1.Name = "ucPreferences1";
            this.ucPreferences1.Size = new System.Drawing.Size(600, 209);
            this.ucPreferences1.TabIndex = 3;
            // 
            // ucEmailSettings1
            // 
            this.ucEmailSettings1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEmailSettings1.Location = new System.Drawing.Point(0, 0);
            this.ucEmailSettings1.Name = "ucEmailSettings1";
            this.ucEmailSettings1.Size = new System.Drawing.Size(610, 500);
            this.ucEmailSettings1.TabIndex = 0;
            // 
            // ucDestinationDatabase1
            // 
            this.ucDestinationDatabase1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDestinationDatabase1.Location = new System.Drawing.Point(0, 0);
            this.ucDestinationDatabase1.Name = "ucDestinationDatabase1";
            this.ucDestinationDatabase1.Size = new System.Drawing.Size(610, 500);
            this.ucDestinationDatabase1.TabIndex = 0;
            // 
            // ucLoggingOptions1
            // 
            this.ucLoggingOptions1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucLoggingOptions1.Location = new System.Drawing.Point(0, 0);
            this.ucLoggingOptions1.Name = "ucLoggingOptions1";
            this.ucLoggingOptions1.Size = new System.Drawing.Size(610, 500);
            this.ucLoggingOptions1.TabIndex = 0;
            // 
            // ucCustomScripts1
            // 
            this.ucCustomScripts1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucCustomScripts1.Location = new System.Drawing.Point(0, 0);
            this.ucCustomScripts1.Name = "ucCustomScripts1";
            this.ucCustomScripts1.Size = new System.Drawing.Size(610, 500);
            this.ucCustomScripts1.TabIndex = 0;
            // 
            // ucSourceDatabase1
            // 
            this.ucSourceDatabase1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucSourceDatabase1.Location = new System.Drawing.Point(0, 0);
            this.ucSourceDatabase1.Name = "ucSourceDatabase1";
            this.ucSourceDatabase1.Size = new System.Drawing.Size(610, 500);
            this.ucSourceDatabase1.TabIndex = 0;
            // 
            // ucStartPage1
            // 
            this.ucStartPage1.Location = new System.Drawing.Point(10, 57);
            this.ucStartPage1.Name = "ucStartPage1";
            this.ucStartPage1.Size = new System.Drawing.Size(595, 199);
            this.ucStartPage1.TabIndex = 0;
            this.ucStartPage1.FirstPage += new mibeDex.Builder.UI.FirstPageEventHandler(this.FirstPageCompleted);
            // 
            // DatabaseWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnEnd;
            this.ClientSize = new System.Drawing.Size(614, 622);
            this.Controls.Add(this.panNewDestScript);
            this.Controls.Add(this.panNewDestBackup);
            this.Controls.Add(this.panNewDestBlank);
            this.Controls.Add(this.panDestinationType);
            this.Controls.Add(this.panFinal);
            this.Controls.Add(this.panEmail);
            this.Controls.Add(this.panDestinationExisting);
            this.Controls.Add(this.panLoggings);
            this.Controls.Add(this.panScripts);
            this.Controls.Add(this.panSource);
            this.Controls.Add(this.panStartPage);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "DatabaseWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "mibeDex Builder - Package Configuration";
            this.Load += new System.EventHandler(this.DatabaseWizard_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DatabaseWizard_FormClosing);
            this.panHeader.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panScripts.ResumeLayout(false);
            this.panSource.ResumeLayout(false);
            this.panStartPage.ResumeLayout(false);
            this.panLoggings.ResumeLayout(false);
            this.panDestinationExisting.ResumeLayout(false);
            this.panEmail.ResumeLayout(false);
            this.panFinal.ResumeLayout(false);
            this.panDestinationType.ResumeLayout(false);
            this.panNewDestBlank.ResumeLayout(false);
            this.panNewDestBackup.ResumeLayout(false);
            this.panNewDestScript.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panHeader;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Panel panScripts;
        private System.Windows.Forms.Panel panSource;
        private System.Windows.Forms.Panel panStartPage;
        private System.Windows.Forms.Panel panLoggings;
        private System.Windows.Forms.Panel panDestinationExisting;
        private System.Windows.Forms.Panel panEmail;
        private ucStartPage ucStartPage1;
        private ucDestinationDatabase ucDestinationDatabase1;
        private mibeDex.Builder.UI.WizardPages.ucCustomScripts ucCustomScripts1;
        private mibeDex.Builder.UI.WizardPages.ucLoggingOptions ucLoggingOptions1;
        private System.Windows.Forms.Panel panFinal;
        private ucEmailSettings ucEmailSettings1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Panel panDestinationType;
        private ucDestinationType ucDestinationType1;
        private System.Windows.Forms.Panel panNewDestBlank;
        private System.Windows.Forms.Panel panNewDestBackup;
        private System.Windows.Forms.Panel panNewDestScript;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private ucDestinationCreateBlank ucDestinationCreateBlank1;
        private ucDestinationCreateFromBackup ucDestinationCreateFromBackup1;
        private ucDestinationCreateFromScript ucDestinationCreateFromScript1;
        private System.Windows.Forms.Button btnBuild;
        private ucSourceDatabase ucSourceDatabase1;
        private ucPreferences ucPreferences1;
    }
}
