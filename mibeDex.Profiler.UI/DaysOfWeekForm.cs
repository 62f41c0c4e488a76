/*
 * Edits a seven-bit weekday mask through seven checkboxes on a dialog built on BaseDialogForm. The
 * caller sets WeeklyMask, and on load FillExistingDays ticks the box for each set bit. From then
 * on, each box's CheckedChanged handler sets or clears its own bit, so WeeklyMask follows the
 * boxes while the dialog is open. The two buttons write Answer, which tells the caller whether to
 * keep the edited mask.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace mibeDex.Profiler.UI
{
    /// <summary>
    /// Dialog that edits WeeklyMask, one bit per day. Set WeeklyMask before showing the form, and
    /// read WeeklyMask and Answer after it closes.
    /// </summary>
    public class DaysOfWeekForm : BaseDialogForm
    {
        /// <summary>
        /// Each day is a distinct power of two, so days combine with | and are tested with &amp;.
        /// Example: Monday, Wednesday and Friday give 1 + 4 + 16 = 21, and all seven give 127.
        /// </summary>
        public enum Weekdays
        {
            Monday = 1,
            Tuesday = 2,
            Wednesday = 4,
            Thursday = 8,
            Friday = 16,
            Saturday = 32,
            Sunday = 64
        }
        /// <summary>
        /// Shared by FillExistingDays and the seven handlers. Bits above 64 are never tested or
        /// cleared, so they pass through unchanged: with 129, unticking Monday leaves 128.
        /// </summary>
        private int weeklyMask;
        /// <summary>
        /// Kept apart from the form's DialogResult and set only by the two button handlers.
        /// </summary>
        private DialogResult answer;
        private IContainer components;
        private ToolTip tltExtra;
        private CheckBox chkSunday;
        private CheckBox chkMonday;
        private CheckBox chkSaturday;
        private CheckBox chkThursday;
        private CheckBox chkWednesday;
        private CheckBox chkFriday;
        private CheckBox chkTuesday;
        /// <summary>
        /// Stays at its default, DialogResult.None, until a button is clicked. A reused form keeps
        /// the previous answer.
        /// </summary>
        public DialogResult Answer
        {
            get
            {
                return answer;
            }
            set
            {
                answer = value;
            }
        }
        /// <summary>
        /// Stores any int without a range check, and the handlers read and write through it.
        /// </summary>
        public int WeeklyMask
        {
            get
            {
                return weeklyMask;
            }
            set
            {
                weeklyMask = value;
            }
        }
        public DaysOfWeekForm()
            : base()
        {
            // Creates the checkboxes and hooks their CheckedChanged handlers, which OnLoad's fill
            // relies on.
            InitializeComponent();
        }
        /// <summary>
        /// The checkboxes are filled only here, so a mask assigned after the form has loaded does
        /// not reach them.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FillExistingDays();
        }

        /// <summary>
        /// Each day handler keeps one bit in step with its box. Checking uses |, which changes
        /// nothing if the bit is already set. Unchecking uses &amp; ~, which changes nothing if the
        /// bit is already clear, as when a reused form's load unticks a day the new mask lacks.
        /// </summary>
        private void chkMonday_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMonday.Checked)
            {
                WeeklyMask = WeeklyMask | (int)Weekdays.Monday;
            }
            else
                WeeklyMask = WeeklyMask & ~(int)Weekdays.Monday;
        }

        /// <summary>
        /// Uses the same pattern as Monday with bit 2. For example, mask 5 with Tuesday ticked
        /// becomes 7.
        /// </summary>
        private void chkTuesday_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTuesday.Checked)
            {
                WeeklyMask = WeeklyMask | (int)Weekdays.Tuesday;
            }
            else
                WeeklyMask = WeeklyMask & ~(int)Weekdays.Tuesday;
        }

        private void chkWednesday_CheckedChanged(object sender, EventArgs e)
        {
            if (chkWednesday.Checked)
            {
                WeeklyMask = WeeklyMask | (int)Weekdays.Wednesday;
            }
            else
                WeeklyMask = WeeklyMask & ~(int)Weekdays.Wednesday;
        }

        private void chkThursday_CheckedChanged(object sender, EventArgs e)
        {
            if (chkThursday.Checked)
            {
                WeeklyMask = WeeklyMask | (int)Weekdays.Thursday;
            }
            else
                WeeklyMask = WeeklyMask & ~(int)Weekdays.Thursday;
        }

        private void chkFriday_CheckedChanged(object sender, EventArgs e)
        {
            if (chkFriday.Checked)
            {
                WeeklyMask = WeeklyMask | (int)Weekdays.Friday;
            }
            else
                WeeklyMask = WeeklyMask & ~(int)Weekdays.Friday;
        }

        private void chkSaturday_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSaturday.Checked)
            {
                WeeklyMask = WeeklyMask | (int)Weekdays.Saturday;
            }
            else
                WeeklyMask = WeeklyMask & ~(int)Weekdays.Saturday;
        }

        private void chkSunday_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSunday.Checked)
            {
                WeeklyMask = WeeklyMask | (int)Weekdays.Sunday;
            }
            else
                WeeklyMask = WeeklyMask & ~(int)Weekdays.Sunday;
        }

        /// <summary>
        /// Leaves WeeklyMask alone because the handlers have already applied every tick.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Answer = DialogResult.OK;
        }

        /// <summary>
        /// Close is called here, while btnOk_Click only records the answer.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The mask still holds any changes made before Cancel, and the code does not restore
            // the original value. Callers must check Answer before using WeeklyMask.
            Answer = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// Setting Checked to true fires that day's handler, which ORs the same bit back in, so the
        /// mask is unchanged. Setting false on a box that is still unchecked fires nothing; on a
        /// ticked box it clears the bit, which is already clear.
        /// </summary>
        private void FillExistingDays()
        {
            // Each day value is a positive power of two, so the AND gives either 0 or that bit.
            // With mask 21, 21 & 1 = 1 ticks Monday and 21 & 2 = 0 unticks Tuesday.
            if ((WeeklyMask & (int)Weekdays.Monday) > 0)
            {
                chkMonday.Checked = true;
            }
            else
                chkMonday.Checked = false;

            if ((WeeklyMask & (int)Weekdays.Tuesday) > 0)
            {
                chkTuesday.Checked = true;
            }
            else
                chkTuesday.Checked = false;

            if ((WeeklyMask & (int)Weekdays.Wednesday) > 0)
            {
                chkWednesday.Checked = true;
            }
            else
                chkWednesday.Checked = false;

            if ((WeeklyMask & (int)Weekdays.Thursday) > 0)
            {
                chkThursday.Checked = true;
            }
            else
                chkThursday.Checked = false;

            if ((WeeklyMask & (int)Weekdays.Friday) > 0)
            {
                chkFriday.Checked = true;
            }
            else
                chkFriday.Checked = false;

            if ((WeeklyMask & (int)Weekdays.Saturday) > 0)
            {
                chkSaturday.Checked = true;
            }
            else
                chkSaturday.Checked = false;

            if ((WeeklyMask & (int)Weekdays.Sunday) > 0)
            {
                chkSunday.Checked = true;
            }
            else
                chkSunday.Checked = false;
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns the tooltip. When disposing is false, managed components are left
            // alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header, line and button controls come from BaseDialogForm; this method only resizes
        /// and repositions them and hooks the button clicks. Because CheckedChanged is subscribed
        /// here, any later change to Checked, including the ones in FillExistingDays, runs the day
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tltExtra = new System.Windows.Forms.ToolTip(this.components);
            this.chkSunday = new System.Windows.Forms.CheckBox();
            this.chkMonday = new System.Windows.Forms.CheckBox();
            this.chkSaturday = new System.Windows.Forms.CheckBox();
            this.chkThursday = new System.Windows.Forms.CheckBox();
            this.chkWednesday = new System.Windows.Forms.CheckBox();
            this.chkFriday = new System.Windows.Forms.CheckBox();
            this.chkTuesday = new System.Windows.Forms.CheckBox();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Size = new System.Drawing.Size(446, 51);
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(84, 13);
            this.lblHeaderTitle.Text = "Days of week";
            // 
            // lblObject
            // 
            this.lblObject.Text = "Select days when schedule will be executed.";
            // 
            // gbHeaderLine
            // 
            this.gbHeaderLine.Location = new System.Drawing.Point(-6, 51);
            this.gbHeaderLine.Size = new System.Drawing.Size(476, 3);
            // 
            // gbContent
            // 
            this.gbContent.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.gbContent.Location = new System.Drawing.Point(-6, 116);
            this.gbContent.Size = new System.Drawing.Size(500, 3);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(283, 126);
            this.tltExtra.SetToolTip(this.btnOk, "Define scheduling days");
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(363, 126);
            this.tltExtra.SetToolTip(this.btnCancel, "Close the form");
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkSunday
            // 
            this.chkSunday.AutoSize = true;
            this.chkSunday.Location = new System.Drawing.Point(309, 96);
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.Size = new System.Drawing.Size(62, 17);
            this.chkSunday.TabIndex = 34;
            this.chkSunday.Text = "Sunday";
            this.chkSunday.UseVisualStyleBackColor = true;
            this.chkSunday.CheckedChanged += new System.EventHandler(this.chkSunday_CheckedChanged);
            // 
            // chkMonday
            // 
            this.chkMonday.AutoSize = true;
            this.chkMonday.Location = new System.Drawing.Point(7, 59);
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Size = new System.Drawing.Size(64, 17);
            this.chkMonday.TabIndex = 28;
            this.chkMonday.Text = "Monday";
            this.chkMonday.UseVisualStyleBackColor = true;
            this.chkMonday.CheckedChanged += new System.EventHandler(this.chkMonday_CheckedChanged);
            // 
            // chkSaturday
            // 
            this.chkSaturday.AutoSize = true;
            this.chkSaturday.Location = new System.Drawing.Point(203, 96);
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.Size = new System.Drawing.Size(68, 17);
            this.chkSaturday.TabIndex = 33;
            this.chkSaturday.Text = "Saturday";
            this.chkSaturday.UseVisualStyleBackColor = true;
            this.chkSaturday.CheckedChanged += new System.EventHandler(this.chkSaturday_CheckedChanged);
            // 
            // chkThursday
            // 
            this.chkThursday.AutoSize = true;
            this.chkThursday.Location = new System.Drawing.Point(7, 96);
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.Size = new System.Drawing.Size(70, 17);
            this.chkThursday.TabIndex = 31;
            this.chkThursday.Text = "Thursday";
            this.chkThursday.UseVisualStyleBackColor = true;
            this.chkThursday.CheckedChanged += new System.EventHandler(this.chkThursday_CheckedChanged);
            // 
            // chkWednesday
            // 
            this.chkWednesday.AutoSize = true;
            this.chkWednesday.Location = new System.Drawing.Point(203, 59);
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.Size = new System.Drawing.Size(83, 17);
            this.chkWednesday.TabIndex = 30;
            this.chkWednesday.Text = "Wednesday";
            this.chkWednesday.UseVisualStyleBackColor = true;
            this.chkWednesday.CheckedChanged += new System.EventHandler(this.chkWednesday_CheckedChanged);
            // 
            // chkFriday
            // 
            this.chkFriday.AutoSize = true;
            this.chkFriday.Location = new System.Drawing.Point(110, 96);
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.Size = new System.Drawing.Size(54, 17);
            this.chkFriday.TabIndex = 32;
            this.chkFriday.Text = "Friday";
            this.chkFriday.UseVisualStyleBackColor = true;
            this.chkFriday.CheckedChanged += new System.EventHandler(this.chkFriday_CheckedChanged);
            // 
            // chkTuesday
            // 
            this.chkTuesday.AutoSize = true;
            this.chkTuesday.Location = new System.Drawing.Point(110, 59);
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Size = new System.Drawing.Size(67, 17);
            this.chkTuesday.TabIndex = 29;
            this.chkTuesday.Text = "Tuesday";
            this.chkTuesday.UseVisualStyleBackColor = true;
            this.chkTuesday.CheckedChanged += new System.EventHandler(this.chkTuesday_CheckedChanged);
            // 
            // DaysOfWeekForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 156);
            this.Controls.Add(this.chkSunday);
            this.Controls.Add(this.chkMonday);
            this.Controls.Add(this.chkSaturday);
            this.Controls.Add(this.chkThursday);
            this.Controls.Add(this.chkWednesday);
            this.Controls.Add(this.chkFriday);
            this.Controls.Add(this.chkTuesday);
            this.MinimizeBox = false;
            this.Name = "DaysOfWeekForm";
            this.Text = "Days Of Week";
            this.Controls.SetChildIndex(this.gbContent, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.pnlHeader, 0);
            this.Controls.SetChildIndex(this.gbHeaderLine, 0);
            this.Controls.SetChildIndex(this.chkTuesday, 0);
            this.Controls.SetChildIndex(this.chkFriday, 0);
            this.Controls.SetChildIndex(this.chkWednesday, 0);
            this.Controls.SetChildIndex(this.chkThursday, 0);
            this.Controls.SetChildIndex(this.chkSaturday, 0);
            this.Controls.SetChildIndex(this.chkMonday, 0);
            this.Controls.SetChildIndex(this.chkSunday, 0);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
