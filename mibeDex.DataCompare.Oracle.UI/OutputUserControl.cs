using System;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// The output panel docked at the bottom of the main window. It shows the messages of the
    /// workspace and of the comparisons, which may arrive from a background thread.
    /// </summary>
    public class OutputUserControl : UserControl, IMessageWriter
    {
        #region Fields

        private TextBox outputTextBox;

        #endregion

        #region Constructor

        public OutputUserControl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region IMessageWriter Members

        public void Write(string message)
        {
            this.Append(message);
        }

        public void WriteLine(string message)
        {
            this.Append(message + Environment.NewLine);
        }

        #endregion

        #region Private Methods

        private delegate void AppendDelegate(string text);

        /// <summary>
        /// Messages from another thread are handed to the control's thread.
        /// </summary>
        private void Append(string text)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AppendDelegate(this.Append), new object[] { text });
                return;
            }
            this.outputTextBox.AppendText(text);
        }

        private void InitializeComponent()
        {
            this.outputTextBox = new TextBox();
            this.SuspendLayout();
            this.outputTextBox.Dock = DockStyle.Fill;
            this.outputTextBox.Multiline = true;
            this.outputTextBox.ReadOnly = true;
            this.outputTextBox.ScrollBars = ScrollBars.Both;
            this.outputTextBox.WordWrap = false;
            this.outputTextBox.BackColor = Color.White;
            this.outputTextBox.BorderStyle = BorderStyle.None;
            this.outputTextBox.Font = new Font("Courier New", 9F, FontStyle.Regular);
            this.outputTextBox.Name = "outputTextBox";
            this.Controls.Add(this.outputTextBox);
            this.Name = "OutputUserControl";
            this.Size = new Size(600, 200);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
