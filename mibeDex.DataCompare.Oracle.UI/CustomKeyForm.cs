using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// Makes a key of the user's own for a table or view: a name that no key of the object has yet,
    /// and the columns, in the order they are checked.
    /// </summary>
    public class CustomKeyForm : DialogBaseForm
    {
        #region Fields

        private TableViewBase entity;
        private KeyGrid.KeyGridEntityCollection keys;
        private List<string> checkedColumns;
        private CustomIndex index;

        private Label nameLabel;
        private TextBox nameTextBox;
        private Label columnsLabel;
        private CheckedListBox columnsListBox;

        #endregion

        #region Constructor

        public CustomKeyForm(TableViewBase entity, KeyGrid.KeyGridEntityCollection keys)
        {
            this.entity = entity;
            this.keys = keys;
            this.checkedColumns = new List<string>();
            this.index = null;
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The key made; null until the dialog is accepted.
        /// </summary>
        public CustomIndex Index
        {
            get { return this.index; }
        }

        #endregion

        #region Overrides

        protected override void LoadLayout()
        {
            this.Caption = UILabelResource.DIALOG_OBJECT_SETTINGS_ADD_KEY_LABEL;
            this.Title = this.entity.FullNameDelimited;
            this.Icon = OracleImageManager.Instance.Icon;
            this.nameLabel.Text = UILabelResource.DIALOG_CUSTOM_KEY_NAME;
            this.columnsLabel.Text = UILabelResource.GRID_COLUMN + ":";
            this.StatusLabelVisible = true;
        }

        protected override void LoadData()
        {
            this.nameTextBox.Text = "CK_" + this.entity.Name;
            this.columnsListBox.Items.Clear();
            foreach (Column column in this.entity.Columns)
            {
                this.columnsListBox.Items.Add(column.Name);
            }
        }

        protected override bool ValidateEntry()
        {
            string name = this.nameTextBox.Text.Trim();
            if (name.Length == 0)
            {
                this.UpdateStatus("Please enter the name of the key.", StatusMessageSeverityEnum.Error);
                return false;
            }
            foreach (KeyGrid.KeyGridEntity key in this.keys)
            {
                if (StringHelper.Compare(key.KeyName, name) == 0)
                {
                    this.UpdateStatus(string.Format("The object already has a key named {0}.", name), StatusMessageSeverityEnum.Error);
                    return false;
                }
            }
            if (this.checkedColumns.Count == 0)
            {
                this.UpdateStatus("Please check the columns of the key.", StatusMessageSeverityEnum.Error);
                return false;
            }
            return true;
        }

        protected override void Accept()
        {
            this.index = new CustomIndex(this.entity, this.nameTextBox.Text.Trim());
            for (int i = 0; i < this.checkedColumns.Count; i++)
            {
                this.index.Columns.Add(new OracleIndexColumn(i + 1, this.checkedColumns[i], DataIndexColumnSortOrder.Asc));
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Keeps the columns in the order the user checks them, which is the order of the key.
        /// </summary>
        private void columnsListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            string column = (string)this.columnsListBox.Items[e.Index];
            this.checkedColumns.Remove(column);
            if (e.NewValue == CheckState.Checked)
            {
                this.checkedColumns.Add(column);
            }
        }

        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.nameLabel = new Label();
            this.nameTextBox = new TextBox();
            this.columnsLabel = new Label();
            this.columnsListBox = new CheckedListBox();
            this.centerPanel.SuspendLayout();
            this.SuspendLayout();

            this.nameLabel.Location = new Point(15, 15);
            this.nameLabel.Size = new Size(80, 20);
            this.nameTextBox.Location = new Point(100, 12);
            this.nameTextBox.Size = new Size(280, 20);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.TabIndex = 0;
            this.columnsLabel.Location = new Point(15, 45);
            this.columnsLabel.Size = new Size(80, 20);
            this.columnsListBox.Location = new Point(100, 42);
            this.columnsListBox.Size = new Size(280, 180);
            this.columnsListBox.CheckOnClick = true;
            this.columnsListBox.Name = "columnsListBox";
            this.columnsListBox.TabIndex = 1;
            this.columnsListBox.ItemCheck += new ItemCheckEventHandler(this.columnsListBox_ItemCheck);

            this.centerPanel.Controls.Add(this.nameLabel);
            this.centerPanel.Controls.Add(this.nameTextBox);
            this.centerPanel.Controls.Add(this.columnsLabel);
            this.centerPanel.Controls.Add(this.columnsListBox);
            this.ClientSize = new Size(400, 340);
            this.Name = "CustomKeyForm";
            this.SetButtonsTabIndex(2, 3);
            this.centerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
