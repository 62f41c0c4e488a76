using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using mibeDex.DataCompare.Oracle.UI;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Oracle;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.UI.Workspace;
using Xunit;
using P = mibeDex.Tests.DataCompareUI.DataCompareProgram;

namespace mibeDex.Tests.DataCompareUI
{
    /// <summary>
    /// The jobs of the Oracle data compare program, driven through its own windows as a
    /// user drives them: ribbon buttons, landing page links, dialogs and grids.
    /// </summary>
    [Collection("WinForms")]
    public class DataCompareProgramTests : IClassFixture<P>
    {
        private readonly P program;

        public DataCompareProgramTests(P program)
        {
            this.program = program;
            program.Reset();
        }

        #region Helpers

        private LandingForm Landing
        {
            get { return program.Main.MdiChildren.OfType<LandingForm>().Single(); }
        }

        private string Output
        {
            get { return P.Field<TextBox>(P.Find<OutputUserControl>(program.Main), "outputTextBox").Text; }
        }

        /// <summary>Fills the connection dialog for a Basic connection to service ORCL.</summary>
        private static void FillConnection(AddDatabaseForm form, string name, string user)
        {
            P.Field<TextBox>(form, "connectionNameTextBox").Text = name;
            P.Field<RadioButton>(form, "oracleAuthRadioButton").Checked = true;
            P.Field<TextBox>(form, "userIdTextBox").Text = user;
            P.Field<TextBox>(form, "passwordTextBox").Text = "x";
            P.Field<TextBox>(form, "hostNameTextBox").Text = "localhost";
            P.Field<TextBox>(form, "serviceNameTextBox").Text = "ORCL";
        }

        private static string Status(Form form)
        {
            return P.Field<Label>(form, "statusLabel").Text;
        }

        /// <summary>Adds a connection through the landing page after testing it.</summary>
        private void AddConnection(string name, string user)
        {
            program.On<AddDatabaseForm>(f =>
            {
                FillConnection(f, name, user);
                P.Click(P.Field<LinkLabel>(f, "testConnectionLabel"));
            });
            program.On<AddDatabaseForm>(P.Ok, f => Status(f).Contains("succeeded"));
            P.Click(P.Find<LinkLabel>(Landing, "addDatabasesTextHref"));
            program.Pump(() => true);
        }

        /// <summary>The landing page's Edit link of a connection.</summary>
        private LinkLabel EditLink(string connection)
        {
            return P.All<FlowLayoutPanel>(Landing).First(r => r.Controls.Cast<Control>().Any(c => !(c is LinkLabel) && c.Text == connection))
                .Controls.OfType<LinkLabel>().First(l => l.Name.StartsWith("edit_"));
        }

        private LinkLabel LandingLink(string text)
        {
            return P.Find<LinkLabel>(Landing, text);
        }

        /// <summary>The connections Dev (SALES_DEV) and Prod (SALES_PROD), added once.</summary>
        private void EnsureConnections()
        {
            if (!P.All<Label>(Landing).Any(l => l.Text == "Dev"))
            {
                AddConnection("Dev", "SALES_DEV");
            }
            if (!P.All<Label>(Landing).Any(l => l.Text == "Prod"))
            {
                AddConnection("Prod", "SALES_PROD");
            }
        }

        private static void SelectServer(ListBox list, string name)
        {
            for (int i = 0; i < list.Items.Count; i++)
            {
                if (((ServerStorage)list.Items[i]).NativeName == name)
                {
                    list.SelectedIndex = i;
                    return;
                }
            }
            throw new InvalidOperationException("No connection " + name);
        }

        /// <summary>Compares the default schemas of Dev and Prod from the ribbon; the comparison window once pairing ended.</summary>
        private ComparisonForm CompareSchemas()
        {
            program.On<DatabaseSelectionForm>(f =>
            {
                SelectServer(P.Field<ListBox>(f, "xDatabasesListBox"), "Dev");
                SelectServer(P.Field<ListBox>(f, "yDatabasesListBox"), "Prod");
                P.Ok(f);
            });
            program.RibbonButton("Compare Schemas").PerformClick();
            program.Pump(() => program.Main.ActiveMdiChild is ComparisonForm && Comparer((ComparisonForm)program.Main.ActiveMdiChild) != null);
            return (ComparisonForm)program.Main.ActiveMdiChild;
        }

        private static OracleDataCompare Comparer(ComparisonForm form)
        {
            return P.Field<OracleDataCompare>(form, "comparer");
        }

        private static PairedTable Customer(ComparisonForm form)
        {
            return Comparer(form).PairedTables["SALES_DEV", "CUSTOMER", "SALES_PROD", "CUSTOMER"];
        }

        /// <summary>Saves through the program's save dialog to the file.</summary>
        private void AnswerSaveDialog(string file)
        {
            program.On<Form>(f =>
            {
                P.All<ComboBox>(f).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                P.Find<Button>(f, "Save").PerformClick();
            }, f => f.GetType().FullName.Contains("CommonDialog") && P.Find<Button>(f, "Save") != null);
        }

        /// <summary>Runs an action once the current handler returned (for one that opens another dialog).</summary>
        private static void Later(Control control, Action action)
        {
            control.BeginInvoke(new MethodInvoker(action));
        }

        private static PairingResultGrid PairingGrid(ComparisonForm form)
        {
            return P.Find<PairingResultGrid>(form);
        }

        /// <summary>Opens the mapping settings of a pair as its grid button does.</summary>
        private void CustomizeMapping(ComparisonForm form, string leftName)
        {
            PairingResultGrid grid = PairingGrid(form);
            grid.CurrentRow = grid.DataRows.Cast<Xceed.Grid.DataRow>().First(r => (string)r.Cells["LeftName"].Value == leftName);
            typeof(PairingResultGrid).GetMethod("ShowMappingDetails", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(grid, null);
            program.Pump(() => true);
        }

        private void CompareData(ComparisonForm form)
        {
            foreach (PairedTable pair in Comparer(form).PairedTables)
            {
                pair.Compared = false;
            }
            program.RibbonButton("Compare Data").PerformClick();
            program.Pump(() => Comparer(form).PairedTables.Cast<PairedTable>().Any(p => p.Compared));
        }

        private void CloseComparisons()
        {
            foreach (ComparisonForm form in program.Main.MdiChildren.OfType<ComparisonForm>())
            {
                form.Close();
            }
            program.Pump(() => true);
        }

        #endregion

        [Fact]
        public void StartsInTrialOnTheLandingPage()
        {
            Assert.StartsWith("mibeDex Data Compare for Oracle", program.Main.Text);
            Assert.NotNull(LandingLink("newWorkspaceTextHref"));
            Assert.Contains("Workspace", Output);

            string licence = null;
            program.On<AboutForm>(f => { licence = P.Field<Label>(f, "licenseLabel").Text; f.Close(); });
            program.RibbonButton("About").PerformClick();
            program.Pump(() => licence != null);
            Assert.Contains("day(s) left", licence);
        }

        [Fact]
        public void AnExpiredTrialEndsTheStartAndALateOneReminds()
        {
            string store = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "mibeDex Software", "Oracle Data Compare", "License", "licenses.700.xml");
            string saved = File.ReadAllText(store);
            System.Reflection.MethodInfo shouldExit = typeof(MainForm).Assembly.GetType("mibeDex.DataCompare.Oracle.UI.Program")
                .GetMethod("ShouldExitOnLicenseExpiration", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            try
            {
                // 30 days after the trial began: the expired dialog, and the program does not start.
                WriteTrialStart(store, DateTime.UtcNow.AddDays(-30));
                mibeDex.Licensing.Oracle.OracleLicenseStore.CreateInstance(new mibeDex.Licensing.Oracle.OracleDataUIProduct());
                string expired = null;
                program.On<TrialForm>(f => { expired = f.Text; f.Close(); });
                Assert.True((bool)shouldExit.Invoke(null, null));
                program.Pump(() => expired != null);
                Assert.Equal("Evaluation Expired", expired);

                // 10 days in, the program starts; with 4 days left the main form reminds.
                WriteTrialStart(store, DateTime.UtcNow.AddDays(-10));
                mibeDex.Licensing.Oracle.OracleLicenseStore.CreateInstance(new mibeDex.Licensing.Oracle.OracleDataUIProduct());
                Assert.False((bool)shouldExit.Invoke(null, null));
                string reminder = null;
                program.On<TrialForm>(f => { reminder = P.Field<Label>(P.Find<TrialUserControl>(f), "trialInfoLabel").Text; f.Close(); });
                typeof(MainForm).GetMethod("CheckTrial", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(program.Main, null);
                program.Pump(() => reminder != null);
                Assert.Equal("4 day(s) left in the evaluation period.", reminder);
            }
            finally
            {
                File.WriteAllText(store, saved);
                mibeDex.Licensing.Oracle.OracleLicenseStore.CreateInstance(new mibeDex.Licensing.Oracle.OracleDataUIProduct());
            }
        }

        private static void WriteTrialStart(string store, DateTime start)
        {
            File.WriteAllText(store, "<LicenseStore product=\"700\"><Trial start=\"" + System.Xml.XmlConvert.ToString(start, System.Xml.XmlDateTimeSerializationMode.Utc) + "\" /></LicenseStore>");
        }

        [Fact]
        public void ConnectionsAreAddedTestedEditedAndRemoved()
        {
            AddConnection("Staging", "SALES_DEV");
            LinkLabel edit = EditLink("Staging");
            Assert.NotNull(edit);

            // OK without a name is refused with its message; a schema (user) the database does not
            // have is refused by the connection test.
            program.On<AddDatabaseForm>(P.Ok);
            program.OnMessage("OK");
            program.On<AddDatabaseForm>(f =>
            {
                FillConnection(f, "Nobody", "NOBODY");
                P.Click(P.Field<LinkLabel>(f, "testConnectionLabel"));
            });
            program.OnMessage("OK");
            program.On<AddDatabaseForm>(f => f.Close(), f => Status(f).Contains("failed"));
            P.Click(LandingLink("addDatabasesTextHref"));
            program.Pump(() => true);
            Assert.Equal("Please enter a name for the connection.", program.Messages[program.Messages.Count - 2]);
            Assert.Contains("ORA-01017", program.Messages.Last());

            // Edit: the port changes and stays.
            program.On<AddDatabaseForm>(f =>
            {
                Assert.Equal("Staging", P.Field<TextBox>(f, "connectionNameTextBox").Text);
                P.Field<NumericUpDown>(f, "portNumericUpDown").Value = 1522;
                P.Ok(f);
            });
            P.Click(edit);
            program.Pump(() => true);
            // The workspace file keeps the credentials encrypted, and reads back with them and the new port.
            Assert.DoesNotContain("SALES_DEV", File.ReadAllText(Path.Combine(program.WorkspaceFolder, "OracleDataCompare.Workspace.xml")));
            Workspace workspace = (Workspace)typeof(MainForm).Assembly.GetType("mibeDex.DataCompare.Oracle.UI.Workspace.OracleWorkspace").GetField("Instance").GetValue(null);
            workspace.Load();
            Assert.Equal("SALES_DEV", workspace.Servers.GetByName("Staging").Connection.UserId);
            Assert.Equal("1522", workspace.Servers.GetByName("Staging").Connection.Port.Value);
            decimal port = 0;
            program.On<AddDatabaseForm>(f => { port = P.Field<NumericUpDown>(f, "portNumericUpDown").Value; f.Close(); });
            P.Click(EditLink("Staging"));
            program.Pump(() => port != 0);
            Assert.Equal(1522, port);

            // Remove it again.
            program.On<RemoveDatabaseForm>(f =>
            {
                TreeView tree = P.Find<TreeView>(f);
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Staging");
                P.Click(P.Find<LinkLabel>(f, "removeLinkLabel"));
                f.Close();
            });
            program.RibbonButton("Remove Connections").PerformClick();
            program.Pump(() => true);
            Assert.DoesNotContain(P.All<Label>(Landing), l => l.Text == "Staging");
        }

        [Fact]
        public void ComparesTwoSchemasShowsTheRowsScriptsAndSynchronizes()
        {
            program.MakeSchemas();
            EnsureConnections();
            ComparisonForm form = CompareSchemas();
            OracleDataCompare comparer = Comparer(form);
            Assert.Equal("SALES_DEV", comparer.LeftSchema);
            Assert.Equal(2, comparer.PairedTables.Count);
            Assert.False(comparer.PairedTables["SALES_DEV", "PRODUCT", "SALES_PROD", "PRODUCT"].Valid);

            // Compare: one row only left (3), one only right (4), one different (2), one equal (1).
            program.RibbonButton("Compare Data").PerformClick();
            program.Pump(() => Customer(form).Compared);
            PairedTable customer = Customer(form);
            Assert.Equal(1, customer.DifferentRowCount);
            Assert.Equal(1, customer.LeftRowCount);
            Assert.Equal(1, customer.RightRowCount);
            Assert.Equal(1, customer.EqualRowCount);

            // The row view shows the differing pair's rows, and a row's details both values.
            RowUserControl rows = P.Find<RowUserControl>(form);
            Assert.Contains("Different Rows (1)", P.All<TabControl>(rows)[0].TabPages.Cast<TabPage>().Select(p => p.Text));
            string details = null;
            program.On<RowDetailsForm>(f => { details = f.Title; f.Close(); });
            object grid = P.Field(rows, "differentGrid");
            grid.GetType().GetMethod("ShowRowDetails", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(grid, new object[] { 0 });
            program.Pump(() => details != null);
            Assert.Contains("CUSTOMER", details);

            // The script for the right schema: generated, shown, saved and logged.
            MainRibbon ribbon = P.Find<MainRibbon>(program.Main);
            P.Field<ToolStripButton>(ribbon, "rightTargetToolStripButton").PerformClick();
            program.Pump(() => P.All<OracleScriptViewer>(form).Any(v => v.Text.Contains("UPDATE")));
            string script = P.All<OracleScriptViewer>(form).First(v => v.Text.Contains("UPDATE")).Text;
            Assert.Contains("DELETE FROM \"SALES_PROD\".\"CUSTOMER\" WHERE \"ID\" = 4;", script);
            Assert.Contains("INSERT INTO \"SALES_PROD\".\"CUSTOMER\"", script);

            // The script's menu offers Copy once text is selected (the viewer was made empty).
            OracleScriptViewer viewer = P.All<OracleScriptViewer>(form).First(v => v.Text.Contains("UPDATE"));
            viewer.SelectAll();
            viewer.ContextMenuStrip.Show(viewer, System.Drawing.Point.Empty);
            Assert.True(GridMenu(viewer, "Copy").Enabled);
            viewer.ContextMenuStrip.Close();

            string file = Path.Combine(program.Root, "sync.sql");
            AnswerSaveDialog(file);
            program.OnMessage("OK");
            program.RibbonButton("Save Script").PerformClick();
            program.Pump(() => File.Exists(file));
            Assert.Contains("UPDATE \"SALES_PROD\".\"CUSTOMER\"", File.ReadAllText(file));

            string log = null;
            program.On<ScriptLogForm>(f => { log = P.Find<TextViewerUserControl>(f).Text; f.Close(); });
            program.RibbonButton("Script Log").PerformClick();
            program.Pump(() => log != null);
            Assert.Contains("1 deletes, 1 updates, 1 inserts.", log);

            // Run it on the right schema, then compare again: equal.
            program.OnMessage("Yes");
            program.OnMessage("OK");
            program.RibbonButton("Execute Script").PerformClick();
            program.Pump(() => comparer.Session.SynchronizationEndTimeFormatted.Length > 0);
            Assert.Contains("The synchronization finished.", program.Messages.Last());

            form.Close();
            program.Pump(() => true);
            form = CompareSchemas();
            program.RibbonButton("Compare Data").PerformClick();
            program.Pump(() => Customer(form).Compared);
            Assert.True(Customer(form).IsDataEqual);
            Assert.Equal(3, Customer(form).EqualRowCount);
            CloseComparisons();
        }

        [Fact]
        public void ComparesTheTablesChosenByHand()
        {
            program.MakeSchemas();
            EnsureConnections();
            program.On<TableSelectionForm>(f =>
            {
                TableCompareUserControl tables = P.Find<TableCompareUserControl>(f);
                tables.database1ComboBox.SelectedIndex = tables.database1ComboBox.Items.Cast<ServerStorage>().ToList().FindIndex(x => x.NativeName == "Dev");
                tables.database2ComboBox.SelectedIndex = tables.database2ComboBox.Items.Cast<ServerStorage>().ToList().FindIndex(x => x.NativeName == "Prod");
                P.Click(P.Field<LinkLabel>(tables, "refreshLinkLabel"));
            });
            program.On<TableSelectionForm>(f =>
            {
                TableCompareUserControl tables = P.Find<TableCompareUserControl>(f);
                EntityGrid left = P.Field<EntityGrid>(tables, "leftObjectsGrid");
                EntityGrid right = P.Field<EntityGrid>(tables, "rightObjectsGrid");
                left.CurrentRow = left.DataRows.Cast<Xceed.Grid.DataRow>().First(r => RowName(r) == "OLD_REGION");
                right.CurrentRow = right.DataRows.Cast<Xceed.Grid.DataRow>().First(r => RowName(r) == "NEW_REGION");
                P.Field<Button>(tables, "mapButton").PerformClick();
                Assert.Equal(1, tables.GetPairedObjects().Count);
                P.Ok(f);
            }, f => P.Field<EntityGrid>(P.Find<TableCompareUserControl>(f), "leftObjectsGrid") != null
                && P.Field<EntityGrid>(P.Find<TableCompareUserControl>(f), "leftObjectsGrid").DataRows.Count > 0);
            program.RibbonButton("Compare Tables").PerformClick();
            program.Pump(() => program.Main.ActiveMdiChild is ComparisonForm && Comparer((ComparisonForm)program.Main.ActiveMdiChild) != null);
            ComparisonForm form = (ComparisonForm)program.Main.ActiveMdiChild;

            // Only the chosen pair is compared, though its names differ and CUSTOMER matches by name.
            OracleDataCompare comparer = Comparer(form);
            Assert.Equal(1, comparer.PairedTables.Count);
            CompareData(form);
            PairedTable region = comparer.PairedTables["SALES_DEV", "OLD_REGION", "SALES_PROD", "NEW_REGION"];
            Assert.Equal(1, region.LeftRowCount);
            CloseComparisons();
        }

        private static string RowName(Xceed.Grid.DataRow row)
        {
            foreach (Xceed.Grid.Cell cell in row.Cells)
            {
                if (cell.Value is string && ((string)cell.Value).EndsWith("REGION"))
                {
                    return ((string)cell.Value).Split('.').Last().Trim('"');
                }
            }
            return null;
        }

        [Fact]
        public void KeysWhereClausesColumnsMappingRulesAndOptionsChangeTheResult()
        {
            program.MakeSchemas();
            EnsureConnections();
            ComparisonForm form = CompareSchemas();
            OracleDataCompare comparer = Comparer(form);
            PairedTable product = comparer.PairedTables["SALES_DEV", "PRODUCT", "SALES_PROD", "PRODUCT"];
            Assert.False(product.Valid);

            // A key of one's own (CODE on both sides) makes the keyless pair comparable.
            program.On<ObjectSettingsForm>(f =>
            {
                KeyUserControl keys = P.Find<KeyUserControl>(f);
                Later(f, () => P.Click(P.Field<LinkLabel>(keys, "addLeftCustomKeyLabel")));
            });
            program.On<CustomKeyForm>(f => { CheckColumn(f, "CODE"); P.Ok(f); });
            program.On<ObjectSettingsForm>(f =>
            {
                KeyUserControl keys = P.Find<KeyUserControl>(f);
                Later(f, () => P.Click(P.Field<LinkLabel>(keys, "addRightCustomKeyLabel")));
            }, f => P.Find<KeyUserControl>(f).Text != null);
            program.On<CustomKeyForm>(f => { CheckColumn(f, "CODE"); P.Ok(f); });
            program.On<ObjectSettingsForm>(P.Ok);
            CustomizeMapping(form, "PRODUCT");
            Assert.Equal(DataIndexTypeEnum.CustomIndex, product.LeftEntity.SelectedIndex.IndexType);

            // Where clauses (ID < 3) and excluded columns (CITY, BALANCE) on CUSTOMER.
            program.On<ObjectSettingsForm>(f =>
            {
                P.Field<TextBox>(P.Find<WhereClauseUserControl>(f), "leftWhereTextBox").Text = "ID < 3";
                P.Field<TextBox>(P.Find<WhereClauseUserControl>(f), "rightWhereTextBox").Text = "ID < 3";
                PairedColumnGrid columns = P.Find<PairedColumnGrid>(f);
                foreach (Xceed.Grid.DataRow row in columns.DataRows)
                {
                    if ((string)row.Cells["LeftColumn"].Value == "CITY" || (string)row.Cells["LeftColumn"].Value == "BALANCE")
                    {
                        row.Cells["Included"].Value = false;
                    }
                }
                P.Ok(f);
            });
            CustomizeMapping(form, "CUSTOMER");
            CompareData(form);
            Assert.True(product.Compared);
            Assert.Equal(1, product.DifferentRowCount);
            Assert.Equal(1, product.LeftRowCount);
            PairedTable customer = Customer(form);
            Assert.Equal(2, customer.EqualRowCount);
            Assert.Equal(0, customer.LeftRowCount + customer.RightRowCount + customer.DifferentRowCount);

            // Options: without deleting the right side's extra rows the script deletes nothing.
            program.On<ComparisonOptionsForm>(f =>
            {
                P.All<global::mibeDex.DataCompare.UI.Common.DataOptions.DataOptionCheckBox>(f).Single(c => c.Descriptor.PropertyName == "SynchronizeRightRows").Checked = false;
                P.Ok(f);
            });
            program.RibbonButton("Options").PerformClick();
            program.Pump(() => !comparer.Options.SynchronizeRightRows && product.Compared);
            P.Field<ToolStripButton>(P.Find<MainRibbon>(program.Main), "rightTargetToolStripButton").PerformClick();
            program.Pump(() => P.All<OracleScriptViewer>(form).Any(v => v.Text.Contains("COMMIT")));
            string script = P.All<OracleScriptViewer>(form).First(v => v.Text.Contains("COMMIT")).Text;
            Assert.Contains("UPDATE \"SALES_PROD\".\"PRODUCT\"", script);
            Assert.DoesNotContain("DELETE", script);

            // Mapping rules: OLD_ on the left is NEW_ on the right.
            program.On<MappingRulesForm>(f =>
            {
                NameMappingRulesUserControl rules = P.All<NameMappingRulesUserControl>(f).First();
                P.Field<RadioButton>(rules, "prefixRadioButton").Checked = true;
                P.Field<TextBox>(rules, "leftTextBox").Text = "OLD_";
                P.Field<TextBox>(rules, "rightTextBox").Text = "NEW_";
                P.Ok(f);
            });
            P.Find<ComparisonPageUserControl>(form).SelectMappingPage();
            program.RibbonButton("Mapping Rules").PerformClick();
            program.Pump(() => comparer.PairedTables["SALES_DEV", "OLD_REGION", "SALES_PROD", "NEW_REGION"] != null);
            CloseComparisons();
        }

        private static ToolStripItem GridMenu(Control grid, string text)
        {
            return grid.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == text);
        }

        private static void CheckColumn(CustomKeyForm form, string column)
        {
            CheckedListBox columns = P.Field<CheckedListBox>(form, "columnsListBox");
            columns.SetItemChecked(columns.Items.IndexOf(column), true);
        }

        [Fact]
        public void ScriptsFollowTheInlineSizeAndTheSchemaOptions()
        {
            program.MakeSchemas();
            program.Run("SALES_DEV", "CREATE TABLE DOC (ID NUMBER PRIMARY KEY, DATA BLOB)", "INSERT INTO DOC VALUES (1, HEXTORAW('010203'))");
            program.Run("SALES_PROD", "CREATE TABLE DOC (ID NUMBER PRIMARY KEY, DATA BLOB)",
                "CREATE TRIGGER SALES_PROD.CUSTOMER_AUDIT AFTER UPDATE ON CUSTOMER BEGIN SELECT 1; END");
            EnsureConnections();
            ComparisonForm form = CompareSchemas();
            CompareData(form);

            // The main form sets the inline size from its MaxInlineBlobDataSize setting; here it is 2 bytes.
            OracleInternalSettings.BlobInlineDataSize = 2;
            program.On<ComparisonOptionsForm>(f =>
            {
                P.All<global::mibeDex.DataCompare.UI.Common.DataOptions.DataOptionCheckBox>(f).Single(c => c.Descriptor.PropertyName == "DisableTriggers").Checked = true;
                P.Ok(f);
            });
            program.RibbonButton("Options").PerformClick();
            program.Pump(() => Comparer(form).Options.DisableTriggers && Customer(form).Compared);
            ScriptContainer script = Comparer(form).GetRightScript();
            Assert.Contains("HEXTORAW('0102' || '03')", script.GetScript());
            Assert.Contains("ALTER TABLE \"SALES_PROD\".\"CUSTOMER\" DISABLE ALL TRIGGERS;", script.PreDataScripts[1]);
            Assert.DoesNotContain("PRODUCT", script.PreDataScripts[1]);

            // A database read without its triggers (as the table selection reads them) scripts none.
            Comparer(form).RightDatabase.Options.CollectTriggers = false;
            Assert.Equal(string.Empty, Comparer(form).GetRightScript().PreDataScripts[1]);
            OracleInternalSettings.ResetBlobInlineDataSize();
            CloseComparisons();
        }

        [Fact]
        public void ASessionIsSavedOnClosingAndReopensWithItsSettings()
        {
            program.MakeSchemas();
            EnsureConnections();
            ComparisonForm form = CompareSchemas();
            Customer(form).LeftEntity.WhereClause = "ID > 1";
            program.On<SessionNameForm>(f => { f.SessionName = "Nightly"; P.Ok(f); });
            P.Click(P.Find<LinkLabel>(P.Find<ComparisonHeaderUserControl>(form), "nameSessionLinkLabel"));
            program.Pump(() => form.Text == "Nightly");
            form.Close();
            program.Pump(() => P.All<LinkLabel>(Landing).Any(l => l.Text == "Nightly"));

            LinkLabel launch = P.All<LinkLabel>(Landing).Last(l => l.Name.StartsWith("launch_"));
            P.Click(launch);
            program.Pump(() => program.Main.ActiveMdiChild is ComparisonForm && Comparer((ComparisonForm)program.Main.ActiveMdiChild) != null);
            form = (ComparisonForm)program.Main.ActiveMdiChild;
            Assert.Equal("Nightly", form.Text);
            Assert.Equal("ID > 1", Customer(form).LeftEntity.WhereClause);
            CloseComparisons();

            // A session whose file is gone is reported, not opened.
            foreach (string file in Directory.GetFiles(program.WorkspaceFolder, "s_*.xml"))
            {
                File.Delete(file);
            }
            program.OnMessage("OK");
            P.Click(P.All<LinkLabel>(Landing).Last(l => l.Name.StartsWith("launch_")));
            program.Pump(() => true);
            Assert.Contains("Session file not found", program.Messages.Last());
        }

        [Fact]
        public void NewWorkspaceSettingsAndAbout()
        {
            EnsureConnections();
            program.On<SettingsForm>(f =>
            {
                P.Field<CheckBox>(f, "checkUniquenessCheckBox").Checked = true;
                P.Ok(f);
            });
            P.Click(LandingLink("appSettingsHrefText"));
            program.Pump(() => true);
            bool checkUniqueness = false;
            program.On<SettingsForm>(f => { checkUniqueness = P.Field<CheckBox>(f, "checkUniquenessCheckBox").Checked; f.Close(); });
            program.RibbonButton("Settings").PerformClick();
            program.Pump(() => checkUniqueness);

            program.OnMessage("Yes");
            P.Click(LandingLink("newWorkspaceTextHref"));
            program.Pump(() => !P.All<Label>(Landing).Any(l => l.Text == "Dev"));
            Assert.Contains("Workspace created.", Output);
        }

        [Fact]
        public void GridsSearchReportAndExport()
        {
            program.MakeSchemas();
            EnsureConnections();
            ComparisonForm form = CompareSchemas();
            PairingResultGrid grid = PairingGrid(form);
            P.Find<TextBox>(P.Find<SearchUserControl>(form)).Text = "PROD";
            P.Find<Button>(P.Find<SearchUserControl>(form)).PerformClick();
            Assert.Equal("PRODUCT", grid.CurrentRow == null ? null : ((Xceed.Grid.CellRow)grid.CurrentRow).Cells["LeftName"].Value);

            bool reported = false;
            program.On<Form>(f => { reported = P.All<PictureBox>(f).Count > 0; f.Close(); }, f => f.Text == "Report");
            GridMenu(grid, "Report").PerformClick();
            program.Pump(() => reported);

            string file = Path.Combine(program.Root, "pairs.xml");
            AnswerSaveDialog(file);
            program.OnMessage("OK");
            GridMenu(grid, "Export to Excel").PerformClick();
            program.Pump(() => File.Exists(file));
            Assert.Contains("CUSTOMER", File.ReadAllText(file));
            CloseComparisons();
        }

        [Fact]
        public void PrintsTheChosenPagesWithThePageSetupMargins()
        {
            // Mono prints only to an installed printer, so the pages are drawn here as a print job draws them.
            TextViewerUserControl viewer = new TextViewerUserControl();
            viewer.Header = "Script Log";
            viewer.Text = string.Join(Environment.NewLine, Enumerable.Range(1, 300).Select(i => "line " + i));
            PrintDocumentComponent document = new PrintDocumentComponent(viewer);
            Assert.Equal(new Margins(30, 30, 40, 50), P.Field<Margins>(document.DefaultPageSettings, "margins"));
            Margins chosen = new Margins(100, 100, 100, 100);
            document.DefaultPageSettings.Margins = chosen;
            document.PrinterSettings.PrintRange = PrintRange.SomePages;
            document.PrinterSettings.FromPage = 2;
            document.PrinterSettings.ToPage = 3;
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            typeof(PrintDocumentComponent).GetMethod("OnBeginPrint", flags).Invoke(document, new object[] { new PrintEventArgs() });
            Assert.Same(chosen, P.Field<Margins>(document.DefaultPageSettings, "margins"));
            System.Collections.Generic.List<int> printed = new System.Collections.Generic.List<int>();
            using (Bitmap sheet = new Bitmap(850, 1100))
            using (Graphics graphics = Graphics.FromImage(sheet))
            {
                PrintPageEventArgs page;
                do
                {
                    page = new PrintPageEventArgs(graphics, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), document.DefaultPageSettings);
                    typeof(PrintDocumentComponent).GetMethod("OnPrintPage", flags).Invoke(document, new object[] { page });
                    printed.Add(P.Field<int>(document, "currentPageNumber"));
                }
                while (page.HasMorePages && printed.Count < 20);
            }
            Assert.Equal(new[] { 2, 3 }, printed);
        }
    }
}
