namespace mibeDex.Profiler.UI
{
    partial class DaysOfMonthForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tltExtra = new System.Windows.Forms.ToolTip(this.components);
            this.chkDay31 = new System.Windows.Forms.CheckBox();
            this.chkDay30 = new System.Windows.Forms.CheckBox();
            this.chkDay29 = new System.Windows.Forms.CheckBox();
            this.chkDay28 = new System.Windows.Forms.CheckBox();
            this.chkDay27 = new System.Windows.Forms.CheckBox();
            this.chkDay26 = new System.Windows.Forms.CheckBox();
            this.chkDay25 = new System.Windows.Forms.CheckBox();
            this.chkDay24 = new System.Windows.Forms.CheckBox();
            this.chkDay23 = new System.Windows.Forms.CheckBox();
            this.chkDay22 = new System.Windows.Forms.CheckBox();
            this.chkDay21 = new System.Windows.Forms.CheckBox();
            this.chkDay20 = new System.Windows.Forms.CheckBox();
            this.chkDay19 = new System.Windows.Forms.CheckBox();
            this.chkDay18 = new System.Windows.Forms.CheckBox();
            this.chkDay17 = new System.Windows.Forms.CheckBox();
            this.chkDay16 = new System.Windows.Forms.CheckBox();
            this.chkDay15 = new System.Windows.Forms.CheckBox();
            this.chkDay14 = new System.Windows.Forms.CheckBox();
            this.chkDay13 = new System.Windows.Forms.CheckBox();
            this.chkDay12 = new System.Windows.Forms.CheckBox();
            this.chkDay11 = new System.Windows.Forms.CheckBox();
            this.chkDay10 = new System.Windows.Forms.CheckBox();
            this.chkDay9 = new System.Windows.Forms.CheckBox();
            this.chkDay8 = new System.Windows.Forms.CheckBox();
            this.chkDay7 = new System.Windows.Forms.CheckBox();
            this.chkDay6 = new System.Windows.Forms.CheckBox();
            this.chkDay5 = new System.Windows.Forms.CheckBox();
            this.chkDay4 = new System.Windows.Forms.CheckBox();
            this.chkDay3 = new System.Windows.Forms.CheckBox();
            this.chkDay2 = new System.Windows.Forms.CheckBox();
            this.chkDay1 = new System.Windows.Forms.CheckBox();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Size = new System.Drawing.Size(391, 51);
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(89, 13);
            this.lblHeaderTitle.Text = "Days of Month";
            // 
            // lblObject
            // 
            this.lblObject.Text = "Select days when schedule will be executed.";
            // 
            // gbHeaderLine
            // 
            this.gbHeaderLine.Location = new System.Drawing.Point(-5, 51);
            this.gbHeaderLine.Size = new System.Drawing.Size(430, 3);
            // 
            // gbContent
            // 
            this.gbContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbContent.Location = new System.Drawing.Point(-6, 244);
            this.gbContent.Size = new System.Drawing.Size(430, 3);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(231, 254);
            this.tltExtra.SetToolTip(this.btnOk, "Define scheduling days");
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(311, 254);
            this.tltExtra.SetToolTip(this.btnCancel, "Close the form");
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkDay31
            // 
            this.chkDay31.AutoSize = true;
            this.chkDay31.Location = new System.Drawing.Point(118, 224);
            this.chkDay31.Name = "chkDay31";
            this.chkDay31.Size = new System.Drawing.Size(38, 17);
            this.chkDay31.TabIndex = 61;
            this.chkDay31.Text = "31";
            this.chkDay31.UseVisualStyleBackColor = true;
            this.chkDay31.CheckedChanged += new System.EventHandler(this.chkDay31_CheckedChanged);
            // 
            // chkDay30
            // 
            this.chkDay30.AutoSize = true;
            this.chkDay30.Location = new System.Drawing.Point(63, 224);
            this.chkDay30.Name = "chkDay30";
            this.chkDay30.Size = new System.Drawing.Size(38, 17);
            this.chkDay30.TabIndex = 60;
            this.chkDay30.Text = "30";
            this.chkDay30.UseVisualStyleBackColor = true;
            this.chkDay30.CheckedChanged += new System.EventHandler(this.chkDay30_CheckedChanged);
            // 
            // chkDay29
            // 
            this.chkDay29.AutoSize = true;
            this.chkDay29.Location = new System.Drawing.Point(8, 224);
            this.chkDay29.Name = "chkDay29";
            this.chkDay29.Size = new System.Drawing.Size(38, 17);
            this.chkDay29.TabIndex = 59;
            this.chkDay29.Text = "29";
            this.chkDay29.UseVisualStyleBackColor = true;
            this.chkDay29.CheckedChanged += new System.EventHandler(this.chkDay29_CheckedChanged);
            // 
            // chkDay28
            // 
            this.chkDay28.AutoSize = true;
            this.chkDay28.Location = new System.Drawing.Point(338, 183);
            this.chkDay28.Name = "chkDay28";
            this.chkDay28.Size = new System.Drawing.Size(38, 17);
            this.chkDay28.TabIndex = 58;
            this.chkDay28.Text = "28";
            this.chkDay28.UseVisualStyleBackColor = true;
            this.chkDay28.CheckedChanged += new System.EventHandler(this.chkDay28_CheckedChanged);
            // 
            // chkDay27
            // 
            this.chkDay27.AutoSize = true;
            this.chkDay27.Location = new System.Drawing.Point(283, 183);
            this.chkDay27.Name = "chkDay27";
            this.chkDay27.Size = new System.Drawing.Size(38, 17);
            this.chkDay27.TabIndex = 57;
            this.chkDay27.Text = "27";
            this.chkDay27.UseVisualStyleBackColor = true;
            this.chkDay27.CheckedChanged += new System.EventHandler(this.chkDay27_CheckedChanged);
            // 
            // chkDay26
            // 
            this.chkDay26.AutoSize = true;
            this.chkDay26.Location = new System.Drawing.Point(228, 183);
            this.chkDay26.Name = "chkDay26";
            this.chkDay26.Size = new System.Drawing.Size(38, 17);
            this.chkDay26.TabIndex = 56;
            this.chkDay26.Text = "26";
            this.chkDay26.UseVisualStyleBackColor = true;
            this.chkDay26.CheckedChanged += new System.EventHandler(this.chkDay26_CheckedChanged);
            // 
            // chkDay25
            // 
            this.chkDay25.AutoSize = true;
            this.chkDay25.Location = new System.Drawing.Point(173, 183);
            this.chkDay25.Name = "chkDay25";
            this.chkDay25.Size = new System.Drawing.Size(38, 17);
            this.chkDay25.TabIndex = 55;
            this.chkDay25.Text = "25";
            this.chkDay25.UseVisualStyleBackColor = true;
            this.chkDay25.CheckedChanged += new System.EventHandler(this.chkDay25_CheckedChanged);
            // 
            // chkDay24
            // 
            this.chkDay24.AutoSize = true;
            this.chkDay24.Location = new System.Drawing.Point(118, 183);
            this.chkDay24.Name = "chkDay24";
            this.chkDay24.Size = new System.Drawing.Size(38, 17);
            this.chkDay24.TabIndex = 54;
            this.chkDay24.Text = "24";
            this.chkDay24.UseVisualStyleBackColor = true;
            this.chkDay24.CheckedChanged += new System.EventHandler(this.chkDay24_CheckedChanged);
            // 
            // chkDay23
            // 
            this.chkDay23.AutoSize = true;
            this.chkDay23.Location = new System.Drawing.Point(63, 183);
            this.chkDay23.Name = "chkDay23";
            this.chkDay23.Size = new System.Drawing.Size(38, 17);
            this.chkDay23.TabIndex = 53;
            this.chkDay23.Text = "23";
            this.chkDay23.UseVisualStyleBackColor = true;
            this.chkDay23.CheckedChanged += new System.EventHandler(this.chkDay23_CheckedChanged);
            // 
            // chkDay22
            // 
            this.chkDay22.AutoSize = true;
            this.chkDay22.Location = new System.Drawing.Point(8, 183);
            this.chkDay22.Name = "chkDay22";
            this.chkDay22.Size = new System.Drawing.Size(38, 17);
            this.chkDay22.TabIndex = 52;
            this.chkDay22.Text = "22";
            this.chkDay22.UseVisualStyleBackColor = true;
            this.chkDay22.CheckedChanged += new System.EventHandler(this.chkDay22_CheckedChanged);
            // 
            // chkDay21
            // 
            this.chkDay21.AutoSize = true;
            this.chkDay21.Location = new System.Drawing.Point(338, 142);
            this.chkDay21.Name = "chkDay21";
            this.chkDay21.Size = new System.Drawing.Size(38, 17);
            this.chkDay21.TabIndex = 51;
            this.chkDay21.Text = "21";
            this.chkDay21.UseVisualStyleBackColor = true;
            this.chkDay21.CheckedChanged += new System.EventHandler(this.chkDay21_CheckedChanged);
            // 
            // chkDay20
            // 
            this.chkDay20.AutoSize = true;
            this.chkDay20.Location = new System.Drawing.Point(283, 142);
            this.chkDay20.Name = "chkDay20";
            this.chkDay20.Size = new System.Drawing.Size(38, 17);
            this.chkDay20.TabIndex = 50;
            this.chkDay20.Text = "20";
            this.chkDay20.UseVisualStyleBackColor = true;
            this.chkDay20.CheckedChanged += new System.EventHandler(this.chkDay20_CheckedChanged);
            // 
            // chkDay19
            // 
            this.chkDay19.AutoSize = true;
            this.chkDay19.Location = new System.Drawing.Point(228, 142);
            this.chkDay19.Name = "chkDay19";
            this.chkDay19.Size = new System.Drawing.Size(38, 17);
            this.chkDay19.TabIndex = 49;
            this.chkDay19.Text = "19";
            this.chkDay19.UseVisualStyleBackColor = true;
            this.chkDay19.CheckedChanged += new System.EventHandler(this.chkDay19_CheckedChanged);
            // 
            // chkDay18
            // 
            this.chkDay18.AutoSize = true;
            this.chkDay18.Location = new System.Drawing.Point(173, 142);
            this.chkDay18.Name = "chkDay18";
            this.chkDay18.Size = new System.Drawing.Size(38, 17);
            this.chkDay18.TabIndex = 48;
            this.chkDay18.Text = "18";
            this.chkDay18.UseVisualStyleBackColor = true;
            this.chkDay18.CheckedChanged += new System.EventHandler(this.chkDay18_CheckedChanged);
            // 
            // chkDay17
            // 
            this.chkDay17.AutoSize = true;
            this.chkDay17.Location = new System.Drawing.Point(118, 142);
            this.chkDay17.Name = "chkDay17";
            this.chkDay17.Size = new System.Drawing.Size(38, 17);
            this.chkDay17.TabIndex = 47;
            this.chkDay17.Text = "17";
            this.chkDay17.UseVisualStyleBackColor = true;
            this.chkDay17.CheckedChanged += new System.EventHandler(this.chkDay17_CheckedChanged);
            // 
            // chkDay16
            // 
            this.chkDay16.AutoSize = true;
            this.chkDay16.Location = new System.Drawing.Point(63, 142);
            this.chkDay16.Name = "chkDay16";
            this.chkDay16.Size = new System.Drawing.Size(38, 17);
            this.chkDay16.TabIndex = 46;
            this.chkDay16.Text = "16";
            this.chkDay16.UseVisualStyleBackColor = true;
            this.chkDay16.CheckedChanged += new System.EventHandler(this.chkDay16_CheckedChanged);
            // 
            // chkDay15
            // 
            this.chkDay15.AutoSize = true;
            this.chkDay15.Location = new System.Drawing.Point(8, 142);
            this.chkDay15.Name = "chkDay15";
            this.chkDay15.Size = new System.Drawing.Size(38, 17);
            this.chkDay15.TabIndex = 45;
            this.chkDay15.Text = "15";
            this.chkDay15.UseVisualStyleBackColor = true;
            this.chkDay15.CheckedChanged += new System.EventHandler(this.chkDay15_CheckedChanged);
            // 
            // chkDay14
            // 
            this.chkDay14.AutoSize = true;
            this.chkDay14.Location = new System.Drawing.Point(338, 101);
            this.chkDay14.Name = "chkDay14";
            this.chkDay14.Size = new System.Drawing.Size(38, 17);
            this.chkDay14.TabIndex = 44;
            this.chkDay14.Text = "14";
            this.chkDay14.UseVisualStyleBackColor = true;
            this.chkDay14.CheckedChanged += new System.EventHandler(this.chkDay14_CheckedChanged);
            // 
            // chkDay13
            // 
            this.chkDay13.AutoSize = true;
            this.chkDay13.Location = new System.Drawing.Point(283, 101);
            this.chkDay13.Name = "chkDay13";
            this.chkDay13.Size = new System.Drawing.Size(38, 17);
            this.chkDay13.TabIndex = 43;
            this.chkDay13.Text = "13";
            this.chkDay13.UseVisualStyleBackColor = true;
            this.chkDay13.CheckedChanged += new System.EventHandler(this.chkDay13_CheckedChanged);
            // 
            // chkDay12
            // 
            this.chkDay12.AutoSize = true;
            this.chkDay12.Location = new System.Drawing.Point(228, 101);
            this.chkDay12.Name = "chkDay12";
            this.chkDay12.Size = new System.Drawing.Size(38, 17);
            this.chkDay12.TabIndex = 42;
            this.chkDay12.Text = "12";
            this.chkDay12.UseVisualStyleBackColor = true;
            this.chkDay12.CheckedChanged += new System.EventHandler(this.chkDay12_CheckedChanged);
            // 
            // chkDay11
            // 
            this.chkDay11.AutoSize = true;
            this.chkDay11.Location = new System.Drawing.Point(173, 101);
            this.chkDay11.Name = "chkDay11";
            this.chkDay11.Size = new System.Drawing.Size(38, 17);
            this.chkDay11.TabIndex = 41;
            this.chkDay11.Text = "11";
            this.chkDay11.UseVisualStyleBackColor = true;
            this.chkDay11.CheckedChanged += new System.EventHandler(this.chkDay11_CheckedChanged);
            // 
            // chkDay10
            // 
            this.chkDay10.AutoSize = true;
            this.chkDay10.Location = new System.Drawing.Point(118, 101);
            this.chkDay10.Name = "chkDay10";
            this.chkDay10.Size = new System.Drawing.Size(38, 17);
            this.chkDay10.TabIndex = 40;
            this.chkDay10.Text = "10";
            this.chkDay10.UseVisualStyleBackColor = true;
            this.chkDay10.CheckedChanged += new System.EventHandler(this.chkDay10_CheckedChanged);
            // 
            // chkDay9
            // 
            this.chkDay9.AutoSize = true;
            this.chkDay9.Location = new System.Drawing.Point(63, 101);
            this.chkDay9.Name = "chkDay9";
            this.chkDay9.Size = new System.Drawing.Size(32, 17);
            this.chkDay9.TabIndex = 39;
            this.chkDay9.Text = "9";
            this.chkDay9.UseVisualStyleBackColor = true;
            this.chkDay9.CheckedChanged += new System.EventHandler(this.chkDay9_CheckedChanged);
            // 
            // chkDay8
            // 
            this.chkDay8.AutoSize = true;
            this.chkDay8.Location = new System.Drawing.Point(8, 101);
            this.chkDay8.Name = "chkDay8";
            this.chkDay8.Size = new System.Drawing.Size(32, 17);
            this.chkDay8.TabIndex = 38;
            this.chkDay8.Text = "8";
            this.chkDay8.UseVisualStyleBackColor = true;
            this.chkDay8.CheckedChanged += new System.EventHandler(this.chkDay8_CheckedChanged);
            // 
            // chkDay7
            // 
            this.chkDay7.AutoSize = true;
            this.chkDay7.Location = new System.Drawing.Point(338, 60);
            this.chkDay7.Name = "chkDay7";
            this.chkDay7.Size = new System.Drawing.Size(32, 17);
            this.chkDay7.TabIndex = 37;
            this.chkDay7.Text = "7";
            this.chkDay7.UseVisualStyleBackColor = true;
            this.chkDay7.CheckedChanged += new System.EventHandler(this.chkDay7_CheckedChanged);
            // 
            // chkDay6
            // 
            this.chkDay6.AutoSize = true;
            this.chkDay6.Location = new System.Drawing.Point(283, 60);
            this.chkDay6.Name = "chkDay6";
            this.chkDay6.Size = new System.Drawing.Size(32, 17);
            this.chkDay6.TabIndex = 36;
            this.chkDay6.Text = "6";
            this.chkDay6.UseVisualStyleBackColor = true;
            this.chkDay6.CheckedChanged += new System.EventHandler(this.chkDay6_CheckedChanged);
            // 
            // chkDay5
            // 
            this.chkDay5.AutoSize = true;
            this.chkDay5.Location = new System.Drawing.Point(228, 60);
            this.chkDay5.Name = "chkDay5";
            this.chkDay5.Size = new System.Drawing.Size(32, 17);
            this.chkDay5.TabIndex = 35;
            this.chkDay5.Text = "5";
            this.chkDay5.UseVisualStyleBackColor = true;
            this.chkDay5.CheckedChanged += new System.EventHandler(this.chkDay5_CheckedChanged);
            // 
            // chkDay4
            // 
            this.chkDay4.AutoSize = true;
            this.chkDay4.Location = new System.Drawing.Point(173, 60);
            this.chkDay4.Name = "chkDay4";
            this.chkDay4.Size = new System.Drawing.Size(32, 17);
            this.chkDay4.TabIndex = 34;
            this.chkDay4.Text = "4";
            this.chkDay4.UseVisualStyleBackColor = true;
            this.chkDay4.CheckedChanged += new System.EventHandler(this.chkDay4_CheckedChanged);
            // 
            // chkDay3
            // 
            this.chkDay3.AutoSize = true;
            this.chkDay3.Location = new System.Drawing.Point(118, 60);
            this.chkDay3.Name = "chkDay3";
            this.chkDay3.Size = new System.Drawing.Size(32, 17);
            this.chkDay3.TabIndex = 33;
            this.chkDay3.Text = "3";
            this.chkDay3.UseVisualStyleBackColor = true;
            this.chkDay3.CheckedChanged += new System.EventHandler(this.chkDay3_CheckedChanged);
            // 
            // chkDay2
            // 
            this.chkDay2.AutoSize = true;
            this.chkDay2.Location = new System.Drawing.Point(63, 60);
            this.chkDay2.Name = "chkDay2";
            this.chkDay2.Size = new System.Drawing.Size(32, 17);
            this.chkDay2.TabIndex = 32;
            this.chkDay2.Text = "2";
            this.chkDay2.UseVisualStyleBackColor = true;
            this.chkDay2.CheckedChanged += new System.EventHandler(this.chkDay2_CheckedChanged);
            // 
            // chkDay1
            // 
            this.chkDay1.AutoSize = true;
            this.chkDay1.Location = new System.Drawing.Point(8, 60);
            this.chkDay1.Name = "chkDay1";
            this.chkDay1.Size = new System.Drawing.Size(32, 17);
            this.chkDay1.TabIndex = 31;
            this.chkDay1.Text = "1";
            this.chkDay1.UseVisualStyleBackColor = true;
            this.chkDay1.CheckedChanged += new System.EventHandler(this.chkDay1_CheckedChanged);
            // 
            // DaysOfMonthForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(391, 285);
            this.Controls.Add(this.chkDay31);
            this.Controls.Add(this.chkDay30);
            this.Controls.Add(this.chkDay29);
            this.Controls.Add(this.chkDay28);
            this.Controls.Add(this.chkDay27);
            this.Controls.Add(this.chkDay26);
            this.Controls.Add(this.chkDay25);
            this.Controls.Add(this.chkDay24);
            this.Controls.Add(this.chkDay23);
            this.Controls.Add(this.chkDay22);
            this.Controls.Add(this.chkDay21);
            this.Controls.Add(this.chkDay20);
            this.Controls.Add(this.chkDay19);
            this.Controls.Add(this.chkDay18);
            this.Controls.Add(this.chkDay17);
            this.Controls.Add(this.chkDay16);
            this.Controls.Add(this.chkDay15);
            this.Controls.Add(this.chkDay14);
            this.Controls.Add(this.chkDay13);
            this.Controls.Add(this.chkDay12);
            this.Controls.Add(this.chkDay11);
            this.Controls.Add(this.chkDay10);
            this.Controls.Add(this.chkDay9);
            this.Controls.Add(this.chkDay8);
            this.Controls.Add(this.chkDay7);
            this.Controls.Add(this.chkDay6);
            this.Controls.Add(this.chkDay5);
            this.Controls.Add(this.chkDay4);
            this.Controls.Add(this.chkDay3);
            this.Controls.Add(this.chkDay2);
            this.Controls.Add(this.chkDay1);
            this.MinimizeBox = false;
            this.Name = "DaysOfMonthForm";
            this.Text = "Days Of Month";
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.gbContent, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.pnlHeader, 0);
            this.Controls.SetChildIndex(this.gbHeaderLine, 0);
            this.Controls.SetChildIndex(this.chkDay1, 0);
            this.Controls.SetChildIndex(this.chkDay2, 0);
            this.Controls.SetChildIndex(this.chkDay3, 0);
            this.Controls.SetChildIndex(this.chkDay4, 0);
            this.Controls.SetChildIndex(this.chkDay5, 0);
            this.Controls.SetChildIndex(this.chkDay6, 0);
            this.Controls.SetChildIndex(this.chkDay7, 0);
            this.Controls.SetChildIndex(this.chkDay8, 0);
            this.Controls.SetChildIndex(this.chkDay9, 0);
            this.Controls.SetChildIndex(this.chkDay10, 0);
            this.Controls.SetChildIndex(this.chkDay11, 0);
            this.Controls.SetChildIndex(this.chkDay12, 0);
            this.Controls.SetChildIndex(this.chkDay13, 0);
            this.Controls.SetChildIndex(this.chkDay14, 0);
            this.Controls.SetChildIndex(this.chkDay15, 0);
            this.Controls.SetChildIndex(this.chkDay16, 0);
            this.Controls.SetChildIndex(this.chkDay17, 0);
            this.Controls.SetChildIndex(this.chkDay18, 0);
            this.Controls.SetChildIndex(this.chkDay19, 0);
            this.Controls.SetChildIndex(this.chkDay20, 0);
            this.Controls.SetChildIndex(this.chkDay21, 0);
            this.Controls.SetChildIndex(this.chkDay22, 0);
            this.Controls.SetChildIndex(this.chkDay23, 0);
            this.Controls.SetChildIndex(this.chkDay24, 0);
            this.Controls.SetChildIndex(this.chkDay25, 0);
            this.Controls.SetChildIndex(this.chkDay26, 0);
            this.Controls.SetChildIndex(this.chkDay27, 0);
            this.Controls.SetChildIndex(this.chkDay28, 0);
            this.Controls.SetChildIndex(this.chkDay29, 0);
            this.Controls.SetChildIndex(this.chkDay30, 0);
            this.Controls.SetChildIndex(this.chkDay31, 0);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolTip tltExtra;
        private System.Windows.Forms.CheckBox chkDay31;
        private System.Windows.Forms.CheckBox chkDay30;
        private System.Windows.Forms.CheckBox chkDay29;
        private System.Windows.Forms.CheckBox chkDay28;
        private System.Windows.Forms.CheckBox chkDay27;
        private System.Windows.Forms.CheckBox chkDay26;
        private System.Windows.Forms.CheckBox chkDay25;
        private System.Windows.Forms.CheckBox chkDay24;
        private System.Windows.Forms.CheckBox chkDay23;
        private System.Windows.Forms.CheckBox chkDay22;
        private System.Windows.Forms.CheckBox chkDay21;
        private System.Windows.Forms.CheckBox chkDay20;
        private System.Windows.Forms.CheckBox chkDay19;
        private System.Windows.Forms.CheckBox chkDay18;
        private System.Windows.Forms.CheckBox chkDay17;
        private System.Windows.Forms.CheckBox chkDay16;
        private System.Windows.Forms.CheckBox chkDay15;
        private System.Windows.Forms.CheckBox chkDay14;
        private System.Windows.Forms.CheckBox chkDay13;
        private System.Windows.Forms.CheckBox chkDay12;
        private System.Windows.Forms.CheckBox chkDay11;
        private System.Windows.Forms.CheckBox chkDay10;
        private System.Windows.Forms.CheckBox chkDay9;
        private System.Windows.Forms.CheckBox chkDay8;
        private System.Windows.Forms.CheckBox chkDay7;
        private System.Windows.Forms.CheckBox chkDay6;
        private System.Windows.Forms.CheckBox chkDay5;
        private System.Windows.Forms.CheckBox chkDay4;
        private System.Windows.Forms.CheckBox chkDay3;
        private System.Windows.Forms.CheckBox chkDay2;
        private System.Windows.Forms.CheckBox chkDay1;
    }
}
