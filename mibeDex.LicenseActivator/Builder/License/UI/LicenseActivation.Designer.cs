namespace mibeDex.Builder.License.UI
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.ComponentModel.Design.Serialization;
    using global::System.Drawing;
    using global::System.Windows.Forms;

    public partial class LicenseActivation : global::System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::mibeDex.Builder.License.UI.LicenseActivation));
            this.groupBox1 = new global::System.Windows.Forms.GroupBox();
            this.lblStatus = new global::System.Windows.Forms.Label();
            this.btnCancel = new global::System.Windows.Forms.Button();
            this.groupBox2 = new global::System.Windows.Forms.GroupBox();
            this.label3 = new global::System.Windows.Forms.Label();
            this.label2 = new global::System.Windows.Forms.Label();
            this.pictureBox1 = new global::System.Windows.Forms.PictureBox();
            this.groupBox3 = new global::System.Windows.Forms.GroupBox();
            this.label4 = new global::System.Windows.Forms.Label();
            this.txtNewLicense = new global::System.Windows.Forms.TextBox();
            this.label1 = new global::System.Windows.Forms.Label();
            this.optFile = new global::System.Windows.Forms.RadioButton();
            this.optWeb = new global::System.Windows.Forms.RadioButton();
            this.btnOK = new global::System.Windows.Forms.Button();
            this.txtFilename = new global::System.Windows.Forms.TextBox();
            this.btnFromFile = new global::System.Windows.Forms.Button();
            this.groupBox4 = new global::System.Windows.Forms.GroupBox();
            this.txtGuidlines = new global::System.Windows.Forms.RichTextBox();
            this.btnSave = new global::System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblStatus);
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Location = new global::System.Drawing.Point(-32, 503);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new global::System.Drawing.Size(677, 148);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new global::System.Drawing.Point(40, 24);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new global::System.Drawing.Size(0, 13);
            this.lblStatus.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new global::System.Drawing.Point(419, 14);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new global::System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Close";
            this.btnCancel.Click += new global::System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = global::System.Drawing.Color.White;
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.pictureBox1);
            this.groupBox2.Location = new global::System.Drawing.Point(-32, -8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new global::System.Drawing.Size(592, 72);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new global::System.Drawing.Font("Arial", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new global::System.Drawing.Point(178, 41);
            this.label3.Name = "label3";
            this.label3.Size = new global::System.Drawing.Size(163, 14);
            this.label3.TabIndex = 2;
            this.label3.Text = "Activate a mibeDex Builder License";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new global::System.Drawing.Font("Arial", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new global::System.Drawing.Point(159, 22);
            this.label2.Name = "label2";
            this.label2.Size = new global::System.Drawing.Size(108, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "License Activation";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = global::System.Drawing.Color.White;
            this.pictureBox1.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Location = new global::System.Drawing.Point(32, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new global::System.Drawing.Size(103, 58);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.txtNewLicense);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.optFile);
            this.groupBox3.Controls.Add(this.optWeb);
            this.groupBox3.Controls.Add(this.btnOK);
            this.groupBox3.Controls.Add(this.txtFilename);
            this.groupBox3.Controls.Add(this.btnFromFile);
            this.groupBox3.Location = new global::System.Drawing.Point(11, 73);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new global::System.Drawing.Size(457, 202);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "License Information";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new global::System.Drawing.Point(29, 129);
            this.label4.Name = "label4";
            this.label4.Size = new global::System.Drawing.Size(63, 13);
            this.label4.TabIndex = 19;
            this.label4.Text = "License File";
            // 
            // txtNewLicense
            // 
            this.txtNewLicense.Location = new global::System.Drawing.Point(119, 48);
            this.txtNewLicense.MaxLength = 50;
            this.txtNewLicense.Name = "txtNewLicense";
            this.txtNewLicense.Size = new global::System.Drawing.Size(332, 20);
            this.txtNewLicense.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new global::System.Drawing.Point(29, 51);
            this.label1.Name = "label1";
            this.label1.Size = new global::System.Drawing.Size(84, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "License Number";
            // 
            // optFile
            // 
            this.optFile.AutoSize = true;
            this.optFile.Location = new global::System.Drawing.Point(11, 106);
            this.optFile.Name = "optFile";
            this.optFile.Size = new global::System.Drawing.Size(124, 17);
            this.optFile.TabIndex = 3;
            this.optFile.Text = "Load license from file";
            this.optFile.UseVisualStyleBackColor = true;
            this.optFile.CheckedChanged += new global::System.EventHandler(this.optFile_CheckedChanged);
            // 
            // optWeb
            // 
            this.optWeb.AutoSize = true;
            this.optWeb.Checked = true;
            this.optWeb.Location = new global::System.Drawing.Point(11, 28);
            this.optWeb.Name = "optWeb";
            this.optWeb.Size = new global::System.Drawing.Size(142, 17);
            this.optWeb.TabIndex = 2;
            this.optWeb.TabStop = true;
            this.optWeb.Text = "Validate license via Web";
            this.optWeb.UseVisualStyleBackColor = true;
            this.optWeb.CheckedChanged += new global::System.EventHandler(this.optFile_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new global::System.Drawing.Point(307, 171);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new global::System.Drawing.Size(144, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "&Activate";
            this.btnOK.Click += new global::System.EventHandler(this.btnOK_Click);
            // 
            // txtFilename
            // 
            this.txtFilename.Enabled = false;
            this.txtFilename.Location = new global::System.Drawing.Point(98, 126);
            this.txtFilename.MaxLength = 1000;
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.Size = new global::System.Drawing.Size(353, 20);
            this.txtFilename.TabIndex = 4;
            // 
            // btnFromFile
            // 
            this.btnFromFile.Enabled = false;
            this.btnFromFile.Location = new global::System.Drawing.Point(363, 100);
            this.btnFromFile.Name = "btnFromFile";
            this.btnFromFile.Size = new global::System.Drawing.Size(88, 23);
            this.btnFromFile.TabIndex = 5;
            this.btnFromFile.Text = "Browse ...";
            this.btnFromFile.Click += new global::System.EventHandler(this.btnFromFile_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtGuidlines);
            this.groupBox4.Controls.Add(this.btnSave);
            this.groupBox4.Location = new global::System.Drawing.Point(11, 284);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new global::System.Drawing.Size(457, 213);
            this.groupBox4.TabIndex = 12;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Generate Activation Request File";
            // 
            // txtGuidlines
            // 
            this.txtGuidlines.BorderStyle = BorderStyle.None;
            this.txtGuidlines.Font = new global::System.Drawing.Font("Arial", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGuidlines.Location = new global::System.Drawing.Point(11, 19);
            this.txtGuidlines.Name = "txtGuidlines";
            this.txtGuidlines.ReadOnly = true;
            this.txtGuidlines.Size = new global::System.Drawing.Size(440, 159);
            this.txtGuidlines.TabIndex = 9;
            this.txtGuidlines.Text = "";
            // 
            // btnSave
            // 
            this.btnSave.Location = new global::System.Drawing.Point(307, 184);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new global::System.Drawing.Size(144, 23);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "Generate Request File";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new global::System.EventHandler(this.btnSave_Click);
            // 
            // LicenseActivation
            // 
            this.AutoScaleBaseSize = new global::System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new global::System.Drawing.Size(480, 552);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseActivation";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "mibeDex Builder - License Activation";
            this.Load += new global::System.EventHandler(this.LicenseActivation_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
