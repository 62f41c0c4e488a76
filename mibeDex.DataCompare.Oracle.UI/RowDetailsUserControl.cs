/*
 * Shows the column values of one compared row in a WinForms control. A list of mapped columns sits
 * on the left, and the right side holds either one read-only text box (a single Row shown as its
 * left or right side) or two text boxes splitting the area by height (a DifferentRow's paired left
 * and right values). Callers pick the mode through one of the two LoadData overloads, which store
 * the column collections and row, build the matching right-hand layout, then fill the list with
 * one ListItem per column index. Selecting an entry asks that ListItem for formatted strings and
 * writes them into the text boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common;
using Syncfusion.Windows.Forms.Tools;

namespace mibeDex.DataCompare.Oracle.UI
{
    public class RowDetailsUserControl : UserControl
    {
        /// <summary>
        /// LeftRow and RightRow show one value per column taken from a Row; DoubleRow shows both
        /// sides of a DifferentRow.
        /// </summary>
        private enum DisplayMode { LeftRow, RightRow, DoubleRow };

        /// <summary>
        /// One list entry per mapped column index, pairing the left (x) and right (y) columns at
        /// that index with their values and formatters; the list box shows ToString and the
        /// selection handler calls GetValues.
        /// </summary>
        private class ListItem
        {
            public Column xColumn;
            public Column yColumn;
            public object xValue;
            public object yValue;
            public ITypeFormatter xTypeFormatter;
            public ITypeFormatter yTypeFormatter;
            public DisplayMode displayMode;

            /// <summary>
            /// Reads TypeFormatterAttribute from the runtime type of the column's PlatformDataType,
            /// resolves its Formatter name and creates it with the parameterless constructor. A
            /// missing attribute, an unresolvable name, or any exception (a failed cast included)
            /// gives null, which GetValues treats as "use PlatformDataType.ToString".
            /// </summary>
            private ITypeFormatter GetTypeFormatter(Column column)
            {
                try
                {
                    Attribute attr = Attribute.GetCustomAttribute(column.PlatformDataType.GetType(), typeof(TypeFormatterAttribute));
                    if (attr == null)
                        return null;
                    TypeFormatterAttribute formatterAttr = attr as TypeFormatterAttribute;
                    // Type.GetType returns null rather than throwing when the name cannot be
                    // resolved, so that case takes the null return below.
                    Type formatterType = Type.GetType(formatterAttr.Formatter);
                    if (formatterType == null)
                        return null;

                    return (ITypeFormatter)Activator.CreateInstance(formatterType);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Both formatters are resolved here in every mode, so building the list may create up
            /// to two formatter instances per column; values are assigned later by LoadColumns.
            /// </summary>
            public ListItem(Column xColumn, Column yColumn, DisplayMode displayMode)
            {
                this.xColumn = xColumn;
                this.yColumn = yColumn;
                this.xTypeFormatter = GetTypeFormatter(this.xColumn);
                this.yTypeFormatter = GetTypeFormatter(this.yColumn);
                this.displayMode = displayMode;
            }

            /// <summary>
            /// Label shown in the list box; DoubleRow uses the left column's name.
            /// </summary>
            public override string ToString()
            {
                switch (displayMode)
                {
                    case DisplayMode.LeftRow:
                        return xColumn.Name;
                    case DisplayMode.RightRow:
                        return yColumn.Name;
                    default:
                        return xColumn.Name;
                }
            }

            /// <summary>
            /// Returns one string in the single-row modes and two, left then right, in DoubleRow,
            /// matching how the selection handler indexes the result. In DoubleRow each side falls
            /// back to ToString on its own, so a left formatter with no right formatter gives
            /// [formatted left, right ToString].
            /// </summary>
            public string[] GetValues()
            {
                switch (displayMode)
                {
                    case DisplayMode.LeftRow:
                        {
                            if (xTypeFormatter == null)
                                return new string[] { xColumn.PlatformDataType.ToString(xValue) };
                            return new string[] { xTypeFormatter.GetFormatted(xColumn.PlatformDataType, xValue) };
                        }
                    case DisplayMode.RightRow:
                        {
                            if (yTypeFormatter == null)
                                return new string[] { yColumn.PlatformDataType.ToString(yValue) };
                            return new string[] { yTypeFormatter.GetFormatted(yColumn.PlatformDataType, yValue) };
                        }
                    default:
                        {
                            if (xTypeFormatter == null && yTypeFormatter == null)
                                return new string[] { xColumn.PlatformDataType.ToString(xValue), yColumn.PlatformDataType.ToString(yValue) };
                            if (xTypeFormatter != null && yTypeFormatter != null)
                                return new string[] { xTypeFormatter.GetFormatted(xColumn.PlatformDataType, xValue), yTypeFormatter.GetFormatted(yColumn.PlatformDataType, yValue) };
                            if (xTypeFormatter != null)
                                return new string[] { xTypeFormatter.GetFormatted(xColumn.PlatformDataType, xValue), yColumn.PlatformDataType.ToString(yValue) };
                            return new string[] { xColumn.PlatformDataType.ToString(xValue), yTypeFormatter.GetFormatted(yColumn.PlatformDataType, yValue) };
                        }
                }
            }
           
        }

        /// <summary>
        /// Parallel collections read by the same index in LoadColumns, which loops to
        /// xMappedColumns.Count, so yMappedColumns and row.Values or PairedValues must line up with
        /// it by index.
        /// </summary>
        ColumnCollection xMappedColumns;
        ColumnCollection yMappedColumns;
        /// <summary>
        /// Only row is read in LeftRow and RightRow, only differentRow in DoubleRow.
        /// </summary>
        Row row;
        DifferentRow differentRow;
        DisplayMode displayMode;

        /// <summary>
        /// Stays null until InitDoubleRowLayout runs; OnResize uses that null to tell the single
        /// layout from the double one.
        /// </summary>
        StyledSplitContainerAdv doubleRowSpliContainer = null;
        /// <summary>
        /// panel1 and textBox1 are created by either layout, panel2 and textBox2 only by the double
        /// layout, and textBox2 is written only in DoubleRow.
        /// </summary>
        private Panel panel1;
        private Panel panel2;
        private RichTextBox textBox1;
        private RichTextBox textBox2;

        private System.ComponentModel.IContainer components = null;
        private StyledSplitContainerAdv splitContainer;
        private Panel leftPanel;
        private Panel rightPanel;
        private ImageListBox columnsListBox;

        public RowDetailsUserControl()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Must follow InitializeComponent, which creates columnsListBox.
        /// </summary>
        private void Init()
        {
            doubleRowSpliContainer = null;
            columnsListBox.Image = SharedImageManager.Instance.ColumnImage;
            columnsListBox.SelectedIndexChanged += new EventHandler(columnsListBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Nests the text box in its bordered panel inside the target panel, all filling their
        /// parents; Courier New keeps characters aligned in columns.
        /// </summary>
        private void InitTextBox(Panel topPanel, Panel textBoxPanel, RichTextBox textBox)
        {
            topPanel.Controls.Add(textBoxPanel);
            
            textBoxPanel.Dock = DockStyle.Fill;
            textBoxPanel.Controls.Add(textBox);

            textBox.BackColor = Color.White;
            textBox.ReadOnly = true;
            textBox.Dock = DockStyle.Fill;
            textBox.Font = new Font("Courier New", 9F, FontStyle.Regular);
            textBox.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// BeginUpdate and EndUpdate hold off repainting while the items are added.
        /// </summary>
        private void LoadColumns()
        {
            columnsListBox.BeginUpdate();
            columnsListBox.Items.Clear();
            {
                ListItem item;
                for (int i = 0; i < xMappedColumns.Count; i++)
                {
                    item = new ListItem(xMappedColumns[i], yMappedColumns[i], displayMode);
                    // Only the side matching the mode gets a value, which is the only side
                    // GetValues reads in that mode.
                    switch (displayMode)
                    {
                        case DisplayMode.LeftRow:
                            item.xValue = row.Values[i];
                            break;
                        case DisplayMode.RightRow:
                            item.yValue = row.Values[i];
                            break;                            
                        default:
                            item.xValue = differentRow.PairedValues[i].LeftValue;
                            item.yValue = differentRow.PairedValues[i].RightValue;
                            break;
                    }

                    columnsListBox.Items.Add(item);
                }
            }
            columnsListBox.EndUpdate();
            // Setting index 0 raises SelectedIndexChanged, so the first column's value shows at
            // once; with no columns the text boxes stay empty.
            if (columnsListBox.Items.Count > 0)
            {
                columnsListBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// One bordered text box placed straight into rightPanel.
        /// </summary>
        private void InitSingleRowLayout()
        {
            panel1 = new System.Windows.Forms.Panel();
            panel1.BorderStyle = BorderStyle.FixedSingle;
            textBox1 = new System.Windows.Forms.RichTextBox();
            InitTextBox(rightPanel, panel1, textBox1);
        }

        /// <summary>
        /// Builds a split container inside rightPanel with one bordered text box in each half: left
        /// values in Panel1, right values in Panel2.
        /// </summary>
        private void InitDoubleRowLayout()
        {
            doubleRowSpliContainer = new StyledSplitContainerAdv();

            doubleRowSpliContainer.Orientation = System.Windows.Forms.Orientation.Vertical;
            (doubleRowSpliContainer.Panel1).Padding = new System.Windows.Forms.Padding(5);
            (doubleRowSpliContainer.Panel2).Padding = new System.Windows.Forms.Padding(5);
            doubleRowSpliContainer.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Color.Transparent);
            doubleRowSpliContainer.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Color.Transparent);

            this.rightPanel.Controls.Add(doubleRowSpliContainer);
           
            doubleRowSpliContainer.BeginInit();

            doubleRowSpliContainer.Dock = DockStyle.Fill;
            // Halves the right panel by height; a 388-pixel rightPanel gives a distance of 194.
            doubleRowSpliContainer.SplitterDistance = rightPanel.Height / 2;
            doubleRowSpliContainer.SplitterWidth = 4;
            panel1 = new System.Windows.Forms.Panel();
            panel1.BorderStyle = BorderStyle.FixedSingle;
            textBox1 = new System.Windows.Forms.RichTextBox();
            InitTextBox(doubleRowSpliContainer.Panel1, panel1, textBox1);

            panel2 = new System.Windows.Forms.Panel();
            panel2.BorderStyle = BorderStyle.FixedSingle;
            textBox2 = new System.Windows.Forms.RichTextBox();
            InitTextBox(doubleRowSpliContainer.Panel2, panel2, textBox2);
            doubleRowSpliContainer.EndInit();
        }   

        /// <summary>
        /// Keeps the two halves even when the control is resized; it does nothing in the single
        /// layout.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (doubleRowSpliContainer == null)
                return;
            doubleRowSpliContainer.SplitterDistance = rightPanel.Height / 2;
        }

        private void columnsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (columnsListBox.SelectedItem == null)
                return;

            // Shows a wait cursor while formatting, since a formatter may be slow, then restores
            // the earlier cursor.
            Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            string[] values = (columnsListBox.SelectedItem as ListItem).GetValues();

            if (displayMode != DisplayMode.DoubleRow)
            {
                textBox1.Text = values[0];
            }
            else
            {
                textBox1.Text = values[0];
                textBox2.Text = values[1];
            }

            this.Cursor = oldCursor;
        }   

        /// <summary>
        /// leftRows true selects LeftRow, so row's values fill the x side; false fills the y side.
        /// </summary>
        public void LoadData(ColumnCollection leftMappedColumns, ColumnCollection rightMappedColumns, Row row, bool leftRows)
        {
            this.xMappedColumns = leftMappedColumns;
            this.yMappedColumns = rightMappedColumns;
            this.row = row;
            this.displayMode = leftRows ? DisplayMode.LeftRow : DisplayMode.RightRow;
            InitSingleRowLayout();
            LoadColumns();
        }

        /// <summary>
        /// DoubleRow mode: left and right values come from differentRow.PairedValues at each column
        /// index.
        /// </summary>
        public void LoadData(ColumnCollection leftMappedColumns, ColumnCollection rightMappedColumns, DifferentRow differentRow)
        {
            this.xMappedColumns = leftMappedColumns;
            this.yMappedColumns = rightMappedColumns;
            this.differentRow = differentRow;
            this.displayMode = DisplayMode.DoubleRow;
            InitDoubleRowLayout();
            LoadColumns();
        }

        /// <summary>
        /// Disposes the designer container when present, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed frame: a split container whose left panel keeps its width on resize and
        /// holds the column list, and whose right panel is empty until a LoadData layout fills it.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer = new StyledSplitContainerAdv();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.columnsListBox = new ImageListBox();
            this.rightPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.leftPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = Syncfusion.Windows.Forms.Tools.Enums.FixedPanel.Panel1;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(179, 209, 252), System.Drawing.Color.FromArgb(231, 242, 255));
            this.splitContainer.Panel1.Controls.Add(this.leftPanel);
            this.splitContainer.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(179, 209, 252), System.Drawing.Color.FromArgb(231, 242, 255));
            this.splitContainer.Panel2.Controls.Add(this.rightPanel);
            this.splitContainer.Size = new System.Drawing.Size(782, 388);
            this.splitContainer.SplitterDistance = 231;
            this.splitContainer.SplitterIncrement = 2;
            this.splitContainer.SplitterWidth = 5;
            this.splitContainer.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Office2007Blue;
            this.splitContainer.TabIndex = 0;
            this.splitContainer.Text = "styledSplitContainerAdv1";
            // 
            // leftPanel
            // 
            this.leftPanel.Controls.Add(this.columnsListBox);
            this.leftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftPanel.Location = new System.Drawing.Point(0, 0);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Padding = new System.Windows.Forms.Padding(5);
            this.leftPanel.Size = new System.Drawing.Size(231, 388);
            this.leftPanel.TabIndex = 1;
            // 
            // columnsListBox
            // 
            this.columnsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.columnsListBox.Font = new System.Drawing.Font("Arial", 9F);
            this.columnsListBox.FormattingEnabled = true;
            this.columnsListBox.ItemHeight = 15;
            this.columnsListBox.Location = new System.Drawing.Point(5, 5);
            this.columnsListBox.Name = "columnsListBox";
            this.columnsListBox.Size = new System.Drawing.Size(221, 378);
            this.columnsListBox.TabIndex = 0;
            // 
            // rightPanel
            // 
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightPanel.Location = new System.Drawing.Point(0, 0);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Padding = new System.Windows.Forms.Padding(5);
            this.rightPanel.Size = new System.Drawing.Size(546, 388);
            this.rightPanel.TabIndex = 3;
            // 
            // RowDetailsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "RowDetailsUserControl";
            this.Size = new System.Drawing.Size(782, 388);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.leftPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
