using System;
using System.Data.OracleClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Oracle;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.UI.Common.DataOptions;
using Xunit;

namespace mibeDex.Tests.DataCompareUI
{
    // The UI Common grids and option controls that need the engine, over a schema of the Oracle
    // client stand-in, opened on a form under Xvfb as the program's dialogs use them.
    [Collection("WinForms")]
    public class SchemaGridsTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "dcgrid-" + Guid.NewGuid().ToString("N"));

        // Like the program's OracleDataOptionManager: only the shared options.
        private sealed class SharedOptionManager : DataOptionManager
        {
            public SharedOptionManager(DataCompareOptions options) : base(options) { }
            protected override Stream GetCustomOptionsResourceStream() { return null; }
            protected override IDataOptionControl CreateCustomOptionType(string typeName) { return null; }
            protected override void ResetOptionsToDefault() { options = new OracleDataCompareOptions(); }
            public override string SerializeOptionsToString() { return ConvertBaseOptionsToString(options); }
        }

        public SchemaGridsTests()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, "HR.db"), new byte[0]);
            using (OracleConnection connection = new OracleConnection("Data Source=" + folder + ";User ID=HR;Password=x"))
            {
                connection.Open();
                foreach (string sql in new[] { "CREATE TABLE HR.EMP (ID NUMBER(10) PRIMARY KEY, NAME VARCHAR2(30))", "CREATE TABLE HR.DEPT (ID NUMBER(10) PRIMARY KEY)" })
                    using (OracleCommand command = new OracleCommand(sql, connection))
                        command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private static void Pump()
        {
            for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(5); }
        }

        private static void Click(Control control, System.Drawing.Point point)
        {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            control.GetType().GetMethod("OnMouseDown", flags).Invoke(control, new object[] { e });
            control.GetType().GetMethod("OnMouseUp", flags).Invoke(control, new object[] { e });
        }

        [Fact]
        public void GridsListSchemaObjectsAndMappings()
        {
            OracleDatabase database = new OracleDatabase("hr", folder, "HR", "x", OracleDbaPrivilegeEnum.None, 5, true);
            database.ReadSchemas();
            database.CollectSchema();

            using (Form form = new Form { Width = 700, Height = 500 })
            {
                EntityGrid entities = new EntityGrid(database, string.Empty, true) { Dock = DockStyle.Left, Width = 300 };
                SchemaGrid schemas = new SchemaGrid(database, true) { Dock = DockStyle.Top };
                MappedSchemaGrid mappings = new MappedSchemaGrid { Dock = DockStyle.Fill };
                form.Controls.AddRange(new Control[] { mappings, schemas, entities });
                form.Show();

                entities.LoadData(true);
                Assert.Equal(2, entities.DataRows.Count);
                entities.Search("DE");
                Assert.Equal("DEPT", entities.GetSelectedRow().Name);
                Assert.Equal(GridEntityTypeEnum.Table, entities.GetSelectedRow().EntityType);

                schemas.Init(true, true, true);
                foreach (mibeDex.DataCompare.Schema schema in database.Schemas)
                    schemas.AddSchema(schema);
                Assert.Single(schemas.DataRows);

                ManuallyPairedEntityGrid pairs = new ManuallyPairedEntityGrid { Dock = DockStyle.Bottom };
                form.Controls.Add(pairs);
                pairs.LoadData(true);
                pairs.AddItem(new ManuallyPairedEntityGrid.GridItem("HR", "EMP", "HR.EMP", "HR", "STAFF", "HR.STAFF", GridEntityTypeEnum.Table));
                Assert.Equal("STAFF", pairs.GetSelectedMappedEntities().RightName);
                pairs.RemoveCurrentMappedEntities();
                Assert.Empty(pairs.DataRows);

                mappings.Init(true, true, true);
                var hr = database.Schemas["HR"];
                mappings.AddMappedSchema(new MappedSchema(hr, hr));
                MappedSchema removed = null;
                mappings.MappedSchemaRemoved += (s, e) => removed = e.MappedSchema;
                Pump();
                mappings.Refresh();
                Xceed.Grid.Cell unmap = mappings.DataRows[0].Cells["Unmap"];
                Click(mappings, new System.Drawing.Point(unmap.DisplayRectangle.X + 5, unmap.DisplayRectangle.Y + 5));
                Assert.Same(hr, removed.LeftSchema);
                Assert.Empty(mappings.GetMappedSchemas());
            }
        }

        [Fact]
        public void SharedOptionControlsReadAndWriteTheOptions()
        {
            OracleDataCompareOptions options = new OracleDataCompareOptions();
            options.IgnoreCharCase = false;
            SharedOptionManager manager = new SharedOptionManager(options);
            manager.LoadOptions();

            using (Form form = new Form())
            {
                FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
                foreach (IDataOptionControl control in manager.ComparisonOptionControls)
                    panel.Controls.Add((Control)control);
                foreach (IDataOptionControl control in manager.ScriptingOptionControls)
                    panel.Controls.Add((Control)control);
                form.Controls.Add(panel);
                form.Show();
                Pump();

                DataOptionCheckBox ignoreCase = null;
                foreach (IDataOptionControl control in manager.ComparisonOptionControls)
                    if (control is DataOptionCheckBox && control.Descriptor.PropertyName == "IgnoreCharCase")
                        ignoreCase = (DataOptionCheckBox)control;
                Assert.False(ignoreCase.Checked);
                ignoreCase.Checked = true;
                Assert.True(manager.ValidateOptions());
                manager.UpdateOptions();
                Assert.True(options.IgnoreCharCase);
                Assert.StartsWith("1,", manager.SerializeOptionsToString());
                // Controls come in the order of their index.
                Assert.Equal("CompareTables", manager.ComparisonOptionControls[0].Descriptor.PropertyName);
                Assert.Contains(manager.ScriptingOptionControls, c => c is ForeingKeyDataOptionUserControl);
            }
        }
    }
}
