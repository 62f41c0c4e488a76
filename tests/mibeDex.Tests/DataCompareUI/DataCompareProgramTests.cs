using System;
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
    /// The jobs of the Oracle data compare program (006), driven through its own windows as a
    /// user drives them: ribbon buttons, landing page links, dialogs and grids.
    /// </summary>
    [Collection("WinForms")]
    public class DataCompareProgramTests
    {
        private readonly P program = P.Instance;

        #region Helpers

        private LandingForm Landing
        {
            get { return program.Main.MdiChildren.OfType<LandingForm>().Single(); }
        }

        private string Output
        {
            get { return P.Find<OutputUserControl>(program.Main).OutputText; }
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
            }, f => f.Text == "Save As");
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
            program.On<AboutForm>(f => { licence = f.LicenseText; f.Close(); });
            program.RibbonButton("About").PerformClick();
            program.Pump(() => licence != null);
            Assert.Contains("day(s) left", licence);
        }

        [Fact]
        public void ConnectionsAreAddedTestedEditedAndRemoved()
        {
            AddConnection("Dev", "SALES_DEV");
            LinkLabel edit = P.All<LinkLabel>(Landing).First(l => l.Name.StartsWith("edit_"));
            Assert.NotNull(edit);

            // A schema (user) the database does not have is refused by the connection test.
            program.On<AddDatabaseForm>(f =>
            {
                FillConnection(f, "Nobody", "NOBODY");
                P.Click(P.Field<LinkLabel>(f, "testConnectionLabel"));
            });
            program.OnMessage("OK");
            program.On<AddDatabaseForm>(f => f.Close(), f => Status(f).Contains("failed"));
            P.Click(LandingLink("addDatabasesTextHref"));
            program.Pump(() => true);
            Assert.Contains("ORA-01017", program.Messages.Last());

            // Edit: the port changes and stays.
            program.On<AddDatabaseForm>(f =>
            {
                Assert.Equal("Dev", P.Field<TextBox>(f, "connectionNameTextBox").Text);
                P.Field<NumericUpDown>(f, "portNumericUpDown").Value = 1522;
                P.Ok(f);
            });
            P.Click(edit);
            program.Pump(() => true);
            decimal port = 0;
            program.On<AddDatabaseForm>(f => { port = P.Field<NumericUpDown>(f, "portNumericUpDown").Value; f.Close(); });
            P.Click(P.All<LinkLabel>(Landing).First(l => l.Name.StartsWith("edit_")));
            program.Pump(() => port != 0);
            Assert.Equal(1522, port);

            // Remove it again.
            program.On<RemoveDatabaseForm>(f =>
            {
                TreeView tree = P.Find<TreeView>(f);
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Dev");
                P.Click(P.Find<LinkLabel>(f, "removeLinkLabel"));
                f.Close();
            });
            program.RibbonButton("Remove Connections").PerformClick();
            program.Pump(() => true);
            Assert.DoesNotContain(P.All<Label>(Landing), l => l.Text == "Dev");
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
    }
}
