using System;
using System.Drawing;
using System.Windows.Forms;

namespace mibeDex.DataCompare.UI.Common
{
    /// <summary>
    /// A search box with a search button; Enter or the button raises Search with the text.
    /// </summary>
    public class SearchUserControl : UserControl
    {
        private TextBox searchTextBox;
        private Button searchButton;

        public event EventHandler<SearchTextEventArgs> Search;

        public SearchUserControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.searchTextBox = new StyledTextBox();
            this.searchButton = new Button();
            this.SuspendLayout();

            this.searchButton.Dock = DockStyle.Right;
            this.searchButton.Width = 26;
            this.searchButton.FlatStyle = FlatStyle.Flat;
            this.searchButton.FlatAppearance.BorderSize = 0;
            this.searchButton.Image = SharedImageManager.Instance.SearchImage;
            this.searchButton.Click += new EventHandler(searchButton_Click);

            this.searchTextBox.Dock = DockStyle.Fill;
            this.searchTextBox.KeyDown += new KeyEventHandler(searchTextBox_KeyDown);

            this.Controls.Add(this.searchTextBox);
            this.Controls.Add(this.searchButton);
            this.Size = new Size(200, 24);
            this.ResumeLayout(false);
        }

        private void OnSearch()
        {
            if (this.Search != null)
            {
                this.Search(this, new SearchTextEventArgs(this.searchTextBox.Text));
            }
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            OnSearch();
        }

        private void searchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                OnSearch();
            }
        }
    }
}
