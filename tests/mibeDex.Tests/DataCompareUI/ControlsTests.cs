using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using mibeDex.DataCompare.UI.Common;
using Xunit;

namespace mibeDex.Tests.DataCompareUI
{
    // Opens the UI Common controls the Oracle data compare program uses, with data, on a form
    // under Xvfb (tests/run.sh), and works them as the program does.
    [Collection("WinForms")]
    public class ControlsTests
    {
        public class Entity
        {
            public string Name { get; set; }
            public string DataType { get; set; }
            public bool Included { get; set; }
        }

        // Bound like the program's ColumnGrid: unbound columns first, then the data source.
        private sealed class EntityListGrid : XceedGridBase
        {
            public List<Entity> Items;
            protected override void InitCustomAppearance(bool beginInit) { columnManager.AllowSort = true; RowSelectorPane.Visible = false; }
            protected override void CreateUnboundColumns() { }
            protected override void PerformDataBinding() { DataSource = Items; }
            protected override void FinalizeBoundColumns() { Columns["Name"].Title = "Column"; Columns["DataType"].ReadOnly = true; }
            public void Search(string text) { SearchInternal(text, new[] { "Name" }); }
        }

        private sealed class ConnectionDialog : DialogBaseForm
        {
            public TextBox NameBox = new TextBox();
            public int Accepted;
            protected override void LoadLayout() { Caption = "Add Connection"; Title = "Connection"; centerPanel.Controls.Add(NameBox); }
            protected override bool ValidateEntry()
            {
                if (NameBox.Text.Length > 0) return true;
                UpdateStatus("Name missing", StatusMessageSeverityEnum.Error);
                return false;
            }
            protected override void Accept() { Accepted++; }
            public void ClickOk() { UIOkButton.PerformClick(); }
            public string Status { get { return statusLabel.Text; } }
        }

        private sealed class OutputDockManager : DockManager
        {
            public OutputDockManager(Form form) : base(form, (byte)DockingStyleEnum.Office2007, new ImageList()) { }
            public void Dock(UserControl control) { dockManager.DockControl(control, dockingForm, Syncfusion.Windows.Forms.Tools.DockingStyle.Bottom, 120); }
            public void Collapse(UserControl control, bool collapsed) { dockManager.SetAutoHideMode(control, collapsed); }
            public bool Collapsed(UserControl control) { return dockManager.GetAutoHideMode(control); }
            public int Height(UserControl control) { return dockManager.GetControlSize(control).Height; }
        }

        // Like the program's MissingRowGrid: an include check box column, then the row values.
        private sealed class RowGrid : VirtualGrid
        {
            public object[][] Rows = { new object[] { true, 1, "Ann" }, new object[] { false, 2, "Bob" } };
            public int Details = -1;
            protected override ColumnDescriptorCollection GetColumnDescriptors()
            {
                ColumnDescriptorCollection list = new ColumnDescriptorCollection();
                list.Add(ColumnDescriptor.CreateIncludeColumn());
                list.Add(new ColumnDescriptor("ID") { IsKeyColumn = true });
                list.Add(new ColumnDescriptor("NAME"));
                return list;
            }
            protected override void PerformCustomGridInit() { }
            protected override object GetCellData(int rowIndex, int colIndex, out bool colored) { colored = false; return colIndex == 0 ? ((bool)Rows[rowIndex][0] ? "true" : "false") : Rows[rowIndex][colIndex]; }
            protected override int GetRowCount() { return Rows.Length; }
            protected override void ToggleIncludedFlag(bool included) { foreach (object[] row in Rows) row[0] = included; }
            protected override void ShowRowDetails(int itemIndex) { Details = itemIndex; }
            public override void Export() { }
            protected override void OnSaveCellInfo(Syncfusion.Windows.Forms.Grid.GridSaveCellInfoEventArgs e)
            {
                base.OnSaveCellInfo(e);
                if (dataMode && e.ColIndex == 1) Rows[e.RowIndex - 1][0] = (bool)e.Style.CellValue;
            }
            public void Load() { Init(); BeginDataMode(); Refresh(); }
        }

        private static void Pump()
        {
            for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(5); }
        }

        private static int Center(Syncfusion.Windows.Forms.Grid.GridControl grid, int row)
        {
            for (int y = 0; y < grid.Height; y++)
            {
                int r, c;
                if (grid.PointToRowCol(new System.Drawing.Point(grid.ColWidths[0] + 2, y), out r, out c) && r == row) return y + 3;
            }
            return -1;
        }

        private static void Click(Control control, System.Drawing.Point point)
        {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            typeof(Control).GetMethod("OnMouseDown", flags).Invoke(control, new object[] { e });
            control.GetType().GetMethod("OnMouseUp", flags).Invoke(control, new object[] { e });
        }

        [Fact]
        public void GridAndDialogWorkWithData()
        {
            using (Form form = new Form { Width = 600, Height = 400 })
            {
                EntityListGrid grid = new EntityListGrid { Dock = DockStyle.Fill };
                grid.Items = new List<Entity>
                {
                    new Entity { Name = "SALARY", DataType = "NUMBER", Included = true },
                    new Entity { Name = "ID", DataType = "NUMBER", Included = true },
                    new Entity { Name = "NAME", DataType = "VARCHAR2", Included = false },
                };
                form.Controls.Add(grid);
                form.Show();
                grid.LoadData(true);
                Pump();

                Assert.Equal(3, grid.DataRows.Count);
                Assert.Equal("Column", grid.Columns["Name"].Title);
                grid.Search("na");
                Assert.Equal(2, grid.GetCurrentRowIndex());
                Assert.Equal("NAME", ((Xceed.Grid.DataRow)grid.CurrentRow).Cells["Name"].Value);
                // A bound cell writes through to the item.
                grid.DataRows[2].Cells["Included"].Value = true;
                Assert.True(grid.Items[2].Included);

                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
                grid.ExportToExcel(file);
                string xml = File.ReadAllText(file);
                File.Delete(file);
                Assert.Contains("SALARY", xml);
                Assert.Contains("VARCHAR2", xml);

                float size = grid.Font.Size;
                grid.IncreaseFontSize();
                Assert.Equal(size + 1, grid.Font.Size);
                grid.SetDefaultFontSize();
                Assert.Equal(size, grid.Font.Size);
            }

            using (Form form = new Form { Width = 500, Height = 300 })
            {
                RowGrid rows = new RowGrid { Dock = DockStyle.Fill };
                form.Controls.Add(rows);
                form.Show();
                rows.Load();
                Pump();
                Assert.Equal("NAME", rows.GetCellStyle(0, 3).CellValue);
                Assert.Equal("Bob", rows.GetCellStyle(2, 3).CellValue);
                // Clicking the include box of the second row saves it through SaveCellInfo.
                int row = 2, y = Center(rows, row);
                Assert.NotEqual(-1, y);
                Click(rows, new System.Drawing.Point(rows.ColWidths[0] + rows.ColWidths[1] / 2, y));
                Assert.True((bool)rows.Rows[row - 1][0]);
                // The row becomes the selection, and the context menu shows its details.
                Assert.Equal(row, rows.Selections.Ranges[0].Top);
                rows.ContextMenuStrip.Items[rows.ContextMenuStrip.Items.Count - 1].PerformClick();
                Assert.Equal(row - 1, rows.Details);
                rows.ContextMenuStrip.Items[1].PerformClick();
                Assert.False((bool)rows.Rows[0][0]);
            }

            using (ConnectionDialog dialog = new ConnectionDialog())
            {
                dialog.Show();
                Pump();
                Assert.Equal("Add Connection", dialog.Caption);
                dialog.ClickOk();
                Assert.Equal(0, dialog.Accepted);
                Assert.Equal("Name missing", dialog.Status.Trim());
                dialog.NameBox.Text = "Sales";
                dialog.ClickOk();
                Assert.Equal(1, dialog.Accepted);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
        }

        [Fact]
        public void PagesScriptSearchAndDockingWorkWithData()
        {
            using (Form form = new Form { Width = 800, Height = 600 })
            {
                StyledSplitContainerAdv split = new StyledSplitContainerAdv();
                ComparisonPageUserControl pages = new ComparisonPageUserControl { Dock = DockStyle.Fill };
                ScriptViewer script = new ScriptViewer("<scheme/>") { Dock = DockStyle.Fill };
                TextViewerUserControl log = new TextViewerUserControl { Dock = DockStyle.Fill, Header = "Log", Text = "started\r\nrow 1 failed\r\ndone" };
                SearchUserControl search = new SearchUserControl { Dock = DockStyle.Top };
                ImageComboBox schemas = new ImageComboBox { Dock = DockStyle.Top, FirstItemExcluded = true };
                UserControl output = new UserControl();
                split.Panel1.Controls.Add(pages);
                split.Panel2.Controls.Add(log);
                form.Controls.Add(split);
                form.Controls.Add(search);
                form.Controls.Add(schemas);
                OutputDockManager dock = new OutputDockManager(form);
                dock.Initialize();
                dock.Dock(output);
                form.Show();

                pages.AddMappingPage("Mappings", new UserControl());
                UserControl scriptPage = new UserControl();
                scriptPage.Controls.Add(script);
                pages.AddLeftTargetPage("Left", scriptPage);
                pages.SelectLeftTargetPage();
                Assert.True(pages.IsLeftTargetPageSelected);

                script.LoadScript("INSERT INTO EMP VALUES (1);\r\nUPDATE EMP SET SALARY = 2;\r\nCOMMIT;");
                Pump();
                Assert.Equal(3, script.Source.Lines.Count);
                script.Search("salary");
                Assert.Equal("SALARY", script.SelectedText);
                string html = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".html");
                script.ExportToHtml(html);
                Assert.Contains("UPDATE EMP", File.ReadAllText(html));
                File.Delete(html);

                string searched = null;
                search.Search += (s, e) => searched = e.Text;
                search.Controls[0].Text = "row";
                search.Controls[0].Focus();
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(search.Controls[0], new object[] { new KeyEventArgs(Keys.Enter) });
                Assert.Equal("row", searched);
                log.Search(searched);
                Assert.Equal("row 1 failed", log.GetText().Split('\n')[1].Trim());

                schemas.Items.AddRange(new object[] { "<refresh>", "HR", "SCOTT" });
                schemas.SelectedIndex = 2;
                Assert.Equal("SCOTT", schemas.Text);

                // The landing and ribbon pieces: action links, link labels, list and ribbon buttons.
                ActionUserControl action = new ActionUserControl { Dock = DockStyle.Bottom };
                action.InitAction("Compare", "Compare two schemas", null);
                ImageListBox list = new ImageListBox { Dock = DockStyle.Bottom };
                list.Items.Add("HR");
                ToolStrip strip = new ToolStrip { Dock = DockStyle.Bottom };
                strip.Items.AddRange(new ToolStripItem[] { new VerticallyStackedToolStripButton("Compare"), new HorizontallyStackedToolStripButton("Refresh"), new StyledToolStripDropDownButton("Font", null) });
                form.Controls.AddRange(new Control[] { action, list, strip, new StyledLinkLabel { Text = "Add", Dock = DockStyle.Bottom } });
                Pump();
                Assert.Equal("HR", list.Items[0]);

                dock.Collapse(output, true);
                Assert.True(dock.Collapsed(output));
                Assert.Equal(120, dock.Height(output));
                Pump();
            }

            // Progress and wait windows are updated from the worker thread, as the comparison does.
            using (WaitWithProgressForm progress = new WaitWithProgressForm("left", "HR", "right", "HR2"))
            using (WaitForm wait = new WaitForm())
            {
                progress.Show();
                wait.Show();
                System.Threading.Thread worker = new System.Threading.Thread(() => { progress.UpdateProgress(40); progress.UpdateMessage("Comparing EMP"); wait.RefreshMessage("Pairing"); });
                worker.Start();
                worker.Join();
                Pump();
                Assert.Contains(progress.Controls.Cast<Control>(), c => c.Text == "Comparing EMP");
                Assert.Equal(40, progress.Controls.OfType<ProgressBar>().Single().Value);
                Assert.False(progress.Cancelled);
                progress.Controls.OfType<Button>().Single().PerformClick();
                Assert.True(progress.Cancelled);
                Assert.Contains(wait.Controls.Cast<Control>(), c => c.Text == "Pairing");
            }
        }
    }
}
