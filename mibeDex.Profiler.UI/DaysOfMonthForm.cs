/*
 * Lets the user pick days of the month as one int bit mask, where day d is bit d-1, so days 1 and
 * 3 give 1 | 4 = 5. The caller sets MonthlyMask before the form loads. OnLoad copies it into the
 * 31 boxes through FillExistingDays. While the form is open, each box's CheckedChanged handler
 * sets or clears only its own bit, so MonthlyMask follows the boxes. OK and Cancel only record
 * their choice in Answer, and Cancel also closes the form; the caller then reads Answer and
 * MonthlyMask.
 */
using System;
using System.Windows.Forms;

namespace mibeDex.Profiler.UI
{
    public partial class DaysOfMonthForm : BaseDialogForm
    {
        /// <summary>
        /// One flag per day, each a single bit that doubles the one before it. Day d has the value
        /// 2 to the power d-1, so Fifteen is 2^14 = 16384. Flags are ORed together to build a mask
        /// and ANDed with it to test one day.
        /// </summary>
        public enum Monthdays				
        {
            /// <summary>
            /// Day 1 is bit 0, the lowest bit, so a mask of 1 means only the first day is chosen.
            /// </summary>
            One           =         1,
            Two           =         2,
            Three         =         4,
            Four          =         8,
            Five          =         16,
            Six           =         32,
            Seven         =         64,
            Eight         =         128,
            Nine          =         256,
            Ten           =         512,
            Eleven        =         1024,
            Twelve        =         2048,
            Thirteen      =         4096,
            Fourteen      =         8192,
            Fifteen       =         16384,
            Sixteen       =         32768,
            Seventeen     =         65536,
            Eighteen      =         131072,
            Nineteen      =         262144,
            Twenty        =         524288,
            TwentyOne     =         1048576,
            TwentyTwo     =         2097152,
            TwentyThree   =         4194304,
            TwentyFour    =         8388608,
            TwentyFive    =         16777216,
            TwentySix     =         33554432,
            TwentySeven   =         67108864,
            TwentyEight   =         134217728,
            TwentyNine    =         268435456,
            Thirty        =         536870912,
            /// <summary>
            /// Day 31 uses bit 30 (1073741824), the highest positive power of two in an int. All 31
            /// days fit below the sign bit, and no flag uses bit 31.
            /// </summary>
            ThirtyOne     =         1073741824
        };


        /// <summary>
        /// Holds the chosen days as ORed Monthdays bits, and 0 means no day is chosen. It is the
        /// one piece of state that the boxes, the handlers and the caller share.
        /// </summary>
        private int monthlyMask;
        /// <summary>
        /// Starts as DialogResult.None and changes only in the two button handlers. Closing the
        /// form any other way leaves it at its earlier value, which is None on a new form.
        /// </summary>
        private DialogResult answer;
        /// <summary>
        /// Read by the caller after the form closes to decide whether the edited MonthlyMask should
        /// be kept.
        /// </summary>
        public DialogResult Answer
        {
            get { return answer; }
            set { answer = value; }
        }
        /// <summary>
        /// Must be set before the form loads, because only OnLoad copies it into the boxes. A value
        /// set after load is not shown in the boxes, although later clicks still set or clear bits
        /// in it.
        /// </summary>
        public int MonthlyMask
        {
            get { return monthlyMask; }
            set { monthlyMask = value; }
        }

        /// <summary>
        /// Builds the 31 day boxes and wires their CheckedChanged handlers and the OK and Cancel
        /// clicks. The mask is not read here, so it may be set any time before the form loads.
        /// </summary>
        public DaysOfMonthForm()
        {
            InitializeComponent();
        }
        //##################################################################### event handlers
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, and only then are the boxes filled from the mask the
            // caller set.
            base.OnLoad(e);
            // Ticking or unticking boxes here raises CheckedChanged. The handlers only set bits
            // that are already set and clear bits that are already clear, so loading leaves
            // MonthlyMask unchanged.
            FillExistingDays();
        }
        /// <summary>
        /// Only bit 0 changes here; every other day's bit, and bit 31, passes through untouched.
        /// For example, ticking day 1 on a mask of 6 (days 2 and 3) gives 7.
        /// </summary>
        private void chkDay1_CheckedChanged(object sender, EventArgs e)
        {
            // A check sets the day's bit and an uncheck clears it, whatever the bit was: 5 & ~1 =
            // 4, and 4 & ~1 = 4 (a reused form's load unticks boxes whose bit the new mask lacks).
            // The same rule holds for every day handler below.
            if (chkDay1.Checked) MonthlyMask = MonthlyMask | (int) Monthdays.One;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.One;
        }
        /// <summary>
        /// Day 2 is bit 1 (value 2). Ticking it on a mask of 1 gives 3, and unticking it brings the
        /// mask back to 1.
        /// </summary>
        private void chkDay2_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay2.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.Two;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.Two;
        }
        private void chkDay3_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay3.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.Three;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.Three;
        }
        private void chkDay4_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay4.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.Four;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.Four;
        }
        private void chkDay5_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay5.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.Five;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.Five;
        }
        private void chkDay6_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay6.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.Six;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.Six;
        }
        private void chkDay7_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay7.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.Seven;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.Seven;
        }
        private void chkDay8_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay8.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.Eight;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.Eight;
        }
        private void chkDay9_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay9.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.Nine;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.Nine;
        }
        private void chkDay10_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay10.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.Ten;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.Ten;
        }
        private void chkDay11_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay11.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.Eleven;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.Eleven;
        }
        private void chkDay12_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay12.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.Twelve;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.Twelve;
        }
        private void chkDay13_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay13.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.Thirteen;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.Thirteen;
        }
        private void chkDay14_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay14.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.Fourteen;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.Fourteen;
        }
        /// <summary>
        /// Day 15 is bit 14 (value 16384). Ticking it on a mask of 0 gives exactly 16384.
        /// </summary>
        private void chkDay15_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay15.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.Fifteen;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.Fifteen;
        }
        private void chkDay16_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay16.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.Sixteen;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.Sixteen;
        }
        private void chkDay17_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay17.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.Seventeen;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.Seventeen;
        }
        private void chkDay18_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay18.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.Eighteen;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.Eighteen;
        }
        private void chkDay19_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay19.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.Nineteen;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.Nineteen;
        }
        private void chkDay20_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay20.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.Twenty;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.Twenty;
        }
        private void chkDay21_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay21.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.TwentyOne;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.TwentyOne;
        }
        private void chkDay22_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay22.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.TwentyTwo;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.TwentyTwo;
        }
        private void chkDay23_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay23.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.TwentyThree;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.TwentyThree;
        }
        private void chkDay24_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay24.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.TwentyFour;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.TwentyFour;
        }
        /// <summary>
        /// Day 25 is bit 24 (value 16777216). Ticking it on a mask of 5 gives 16777221.
        /// </summary>
        private void chkDay25_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay25.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.TwentyFive;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.TwentyFive;
        }
        private void chkDay26_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay26.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.TwentySix;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.TwentySix;
        }
        private void chkDay27_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay27.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.TwentySeven;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.TwentySeven;
        }
        private void chkDay28_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay28.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.TwentyEight;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.TwentyEight;
        }
        private void chkDay29_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay29.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.TwentyNine;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.TwentyNine;
        }
        private void chkDay30_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay30.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.Thirty;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.Thirty;
        }
        /// <summary>
        /// Day 31 is bit 30. The result stays a positive int because no handler writes the sign
        /// bit.
        /// </summary>
        private void chkDay31_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDay31.Checked) MonthlyMask = MonthlyMask | (int)Monthdays.ThirtyOne;
            else MonthlyMask = MonthlyMask & ~(int)Monthdays.ThirtyOne;
        }
        /// <summary>
        /// Only records OK. It neither closes the form nor touches MonthlyMask, which already holds
        /// every tick made since load.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Answer = DialogResult.OK;
        }
        /// <summary>
        /// Does not restore the mask the caller set. Boxes changed before Cancel are already in
        /// MonthlyMask, so Answer is the only sign that those edits should be dropped.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Answer = DialogResult.Cancel;
            // Answer is set before Close, so anything that reads it while the form closes already
            // sees Cancel.
            this.Close();
        }
        //##################################################################### private methods
        private void FillExistingDays()
        {
            // Each line tests one day's bit and sets that day's box to match, so every box is
            // written, either ticked or unticked. With a mask of 5, boxes 1 and 3 are ticked (5 &
            // 1 = 1, 5 & 4 = 4) and box 2 is unticked (5 & 2 = 0). A mask of 0 unticks all 31
            // boxes.
            if ((MonthlyMask & (int)Monthdays.One) > 0) chkDay1.Checked = true; else chkDay1.Checked = false;
            if ((MonthlyMask & (int)Monthdays.Two) > 0) chkDay2.Checked = true; else chkDay2.Checked = false;
            if ((MonthlyMask & (int)Monthdays.Three) > 0) chkDay3.Checked = true; else chkDay3.Checked = false;
            if ((MonthlyMask & (int)Monthdays.Four) > 0) chkDay4.Checked = true; else chkDay4.Checked = false;
            if ((MonthlyMask & (int)Monthdays.Five) > 0) chkDay5.Checked = true; else chkDay5.Checked = false;
            if ((MonthlyMask & (int)Monthdays.Six) > 0) chkDay6.Checked = true; else chkDay6.Checked = false;
            if ((MonthlyMask & (int)Monthdays.Seven) > 0) chkDay7.Checked = true; else chkDay7.Checked = false;
            if ((MonthlyMask & (int)Monthdays.Eight) > 0) chkDay8.Checked = true; else chkDay8.Checked = false;
            if ((MonthlyMask & (int)Monthdays.Nine) > 0) chkDay9.Checked = true; else chkDay9.Checked = false;
            if ((MonthlyMask & (int)Monthdays.Ten) > 0) chkDay10.Checked = true; else chkDay10.Checked = false;
            if ((MonthlyMask & (int)Monthdays.Eleven) > 0) chkDay11.Checked = true; else chkDay11.Checked = false;
            if ((MonthlyMask & (int)Monthdays.Twelve) > 0) chkDay12.Checked = true; else chkDay12.Checked = false;
            if ((MonthlyMask & (int)Monthdays.Thirteen) > 0) chkDay13.Checked = true; else chkDay13.Checked = false;
            if ((MonthlyMask & (int)Monthdays.Fourteen) > 0) chkDay14.Checked = true; else chkDay14.Checked = false;
            if ((MonthlyMask & (int)Monthdays.Fifteen) > 0) chkDay15.Checked = true; else chkDay15.Checked = false;
            // Bits above the first fifteen are tested the same way. With a mask of 32768, only box
            // 16 ends up ticked.
            if ((MonthlyMask & (int)Monthdays.Sixteen) > 0) chkDay16.Checked = true; else chkDay16.Checked = false;
            if ((MonthlyMask & (int)Monthdays.Seventeen) > 0) chkDay17.Checked = true; else chkDay17.Checked = false;
            if ((MonthlyMask & (int)Monthdays.Eighteen) > 0) chkDay18.Checked = true; else chkDay18.Checked = false;
            if ((MonthlyMask & (int)Monthdays.Nineteen) > 0) chkDay19.Checked = true; else chkDay19.Checked = false;
            if ((MonthlyMask & (int)Monthdays.Twenty) > 0) chkDay20.Checked = true; else chkDay20.Checked = false;
            if ((MonthlyMask & (int)Monthdays.TwentyOne) > 0) chkDay21.Checked = true; else chkDay21.Checked = false;
            if ((MonthlyMask & (int)Monthdays.TwentyTwo) > 0) chkDay22.Checked = true; else chkDay22.Checked = false;
            if ((MonthlyMask & (int)Monthdays.TwentyThree) > 0) chkDay23.Checked = true; else chkDay23.Checked = false;
            if ((MonthlyMask & (int)Monthdays.TwentyFour) > 0) chkDay24.Checked = true; else chkDay24.Checked = false;
            if ((MonthlyMask & (int)Monthdays.TwentyFive) > 0) chkDay25.Checked = true; else chkDay25.Checked = false;
            if ((MonthlyMask & (int)Monthdays.TwentySix) > 0) chkDay26.Checked = true; else chkDay26.Checked = false;
            if ((MonthlyMask & (int)Monthdays.TwentySeven) > 0) chkDay27.Checked = true; else chkDay27.Checked = false;
            if ((MonthlyMask & (int)Monthdays.TwentyEight) > 0) chkDay28.Checked = true; else chkDay28.Checked = false;
            if ((MonthlyMask & (int)Monthdays.TwentyNine) > 0) chkDay29.Checked = true; else chkDay29.Checked = false;
            if ((MonthlyMask & (int)Monthdays.Thirty) > 0) chkDay30.Checked = true; else chkDay30.Checked = false;
            // The > 0 test also holds for this top day. 1073741824 is positive, and ANDing any
            // mask with it gives either 0 or that value, even when the mask's sign bit is set.
            if ((MonthlyMask & (int)Monthdays.ThirtyOne) > 0) chkDay31.Checked = true; else chkDay31.Checked = false;
        }

    }
}
