using System;
using System.Drawing;
using System.Windows.Forms;

namespace mibeDex.DataCompare.UI.Common
{
    /// <summary>
    /// Read-only text under a header line, searchable and printable (PrintManager).
    /// </summary>
    public class TextViewerUserControl : UserControl, ISearchable, IPrintable
    {
        private static readonly Font TEXT_FONT = new Font("Courier New", 9f, FontStyle.Regular);

        private Label headerLabel;
        private TextBox textBox;

        public TextViewerUserControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.headerLabel = new Label();
            this.textBox = new TextBox();
            this.SuspendLayout();

            this.headerLabel.Dock = DockStyle.Top;
            this.headerLabel.Height = 22;
            this.headerLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.headerLabel.Font = new Font("Arial", 9f, FontStyle.Bold);

            this.textBox.Dock = DockStyle.Fill;
            this.textBox.Multiline = true;
            this.textBox.ReadOnly = true;
            this.textBox.ScrollBars = ScrollBars.Both;
            this.textBox.WordWrap = false;
            this.textBox.HideSelection = false;
            this.textBox.BackColor = Color.White;
            this.textBox.Font = TEXT_FONT;

            this.Controls.Add(this.textBox);
            this.Controls.Add(this.headerLabel);
            this.ResumeLayout(false);
        }

        public string Header
        {
            get { return this.headerLabel.Text; }
            set { this.headerLabel.Text = value; }
        }

        public override string Text
        {
            get { return this.textBox.Text; }
            set { this.textBox.Text = value; }
        }

        /// <summary>
        /// Selects the next occurrence after the selection, wrapping to the start.
        /// </summary>
        public void Search(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            int start = this.textBox.SelectionStart + this.textBox.SelectionLength;
            int index = start < this.textBox.TextLength ? this.textBox.Text.IndexOf(text, start, StringComparison.OrdinalIgnoreCase) : -1;
            if (index < 0)
            {
                index = this.textBox.Text.IndexOf(text, StringComparison.OrdinalIgnoreCase);
            }
            if (index >= 0)
            {
                this.textBox.Select(index, text.Length);
                this.textBox.ScrollToCaret();
            }
        }

        public void Print()
        {
            new PrintManager(this).Print();
        }

        public void Preview()
        {
            new PrintManager(this).Preview();
        }

        public string GetHeader()
        {
            return this.Header;
        }

        public string GetText()
        {
            return this.Text;
        }

        public Font GetFont()
        {
            return this.textBox.Font;
        }
    }
}
