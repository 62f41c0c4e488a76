using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using mibeDex.Profiler.Interfaces;
using mibeDex.Profiler.Service;
using mibeDex.Profiler.UI;
using mibeDex.Tests.Profiler;
using SqlServerStandIn;
using Xunit;

namespace mibeDex.Tests.ProfilerUI
{
    /// <summary>
    /// The profiler UI's screens as the program joins them: the main window and its dialogs on the
    /// service's own factory (in this process instead of over Remoting) and the profiler database on
    /// the SQL Server stand-in. The trial is the machine's: the README install step must have run.
    /// </summary>
    [Collection("WinForms")]
    public class ProfilerUITests : IClassFixture<ProfilerDatabaseFixture>, IDisposable
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        private readonly ProfilerDatabaseFixture fixture;
        private readonly IProfilerFactory factory;
        private readonly MainForm main;

        public ProfilerUITests(ProfilerDatabaseFixture fixture)
        {
            this.fixture = fixture;
            ForgetTableAdapters();
            factory = new ProfilerFactory();
            typeof(FactoryProvider).GetField("profilerFactory", Any).SetValue(null, factory);
            main = new MainForm();
            typeof(MainForm).Assembly.GetType("mibeDex.Profiler.UI.Program").GetField("mainForm", Any).SetValue(null, main);
            main.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            main.Dispose();
            ForgetTableAdapters();
        }

        /// <summary>
        /// The SDK keeps its table adapters in static fields, each with the connection of the database it
        /// first met; this class has its own profiler database, so they are dropped before and after it.
        /// </summary>
        private static void ForgetTableAdapters()
        {
            foreach (Type type in typeof(mibeDex.Profiler.SDK.Trace).Assembly.GetTypes())
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                {
                    if (field.FieldType.Name.EndsWith("TableAdapter") && !field.IsLiteral && !field.IsInitOnly)
                    {
                        field.SetValue(null, null);
                    }
                }
            }
        }

        #region Helpers

        private static object Get(object o, string field)
        {
            return o.GetType().GetField(field, Any).GetValue(o);
        }

        private static object Call(object o, string method, params object[] args)
        {
            Type t = o as Type ?? o.GetType();
            MethodInfo m = null;
            for (; m == null && t != null; t = t.BaseType)
            {
                m = t.GetMethod(method, Any | BindingFlags.DeclaredOnly);
            }
            return m.Invoke(o is Type ? null : o, args);
        }

        private static void Click(object o, string button)
        {
            ((Button)Get(o, button)).PerformClick();
        }

        /// <summary>Runs open, which shows a modal form; once a form of type T shows, act gets it.</summary>
        private static void WithDialog<T>(Action open, Action<T> act) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            bool handled = false;
            Exception error = null;
            T shown = null;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    T dialog = f as T;
                    if (dialog != null && dialog.Visible && !handled)
                    {
                        handled = true;
                        shown = dialog;
                        timer.Stop();
                        try
                        {
                            act(dialog);
                        }
                        catch (Exception ex)
                        {
                            error = ex;
                            dialog.Close();
                        }
                        return;
                    }
                }
            };
            timer.Start();
            open();
            timer.Stop();
            // The program does not dispose its dialogs; a form left to the finalizer breaks Mono's unload.
            if (shown != null)
            {
                shown.Dispose();
            }
            if (error != null)
            {
                throw new InvalidOperationException("The dialog failed: " + error.Message, error);
            }
            Assert.True(handled, typeof(T).Name + " was not shown");
        }

        /// <summary>Runs step once the message loop that is running now has turned again.</summary>
        private static void Later(Action step)
        {
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                timer.Stop();
                timer.Dispose();
                step();
            };
            timer.Start();
        }

        /// <summary>Runs open and answers each message box it shows with Yes (else OK); gives their texts.</summary>
        private static List<string> AnswerMessageBoxes(Action open)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms)
                {
                    // Mono's message box keeps its text and buttons in fields of its own form.
                    FieldInfo text = box.GetType().GetField("msgbox_text", Any);
                    Button[] buttons = text == null ? null : (Button[])box.GetType().GetField("buttons", Any).GetValue(box);
                    if (buttons == null || !box.Visible)
                    {
                        continue;
                    }
                    Button answer = buttons.FirstOrDefault(x => x != null && x.Text.Replace("&", "") == "Yes") ?? buttons.FirstOrDefault(x => x != null && x.Text.Replace("&", "") == "OK");
                    if (answer != null)
                    {
                        texts.Add((string)text.GetValue(box));
                        answer.PerformClick();
                        return;
                    }
                }
            };
            timer.Start();
            open();
            timer.Stop();
            return texts;
        }

        private ISqlServerDto AddServer(string name)
        {
            ISqlServerDto server = factory.CreateSqlServer();
            server.Name = name;
            server.ServerName = "127.0.0.1," + fixture.Server.Port;
            server.Username = "sa";
            server.Password = "x";
            server.TracePath = Path.GetTempPath();
            Assert.True(factory.AddSqlServer(server));
            return server;
        }

        private IEventDefinitionDto AddEventDefinition(string name)
        {
            return AddEventDefinition(name, "SQL:BatchCompleted");
        }

        private IEventDefinitionDto AddEventDefinition(string name, string eventName)
        {
            IEventCategoryDto category = factory.CreateEventCategory();
            category.Name = name + " category";
            factory.SaveEventCategory(category);
            category = factory.GetAllEventCategories().First(c => c.Name == category.Name);
            IEventDefinitionDto definition = factory.CreateEventDefition();
            definition.Name = name;
            definition.Category = category;
            definition.SqlEvents = new List<ISqlEventDto>();
            foreach (ISqlEventDto e in factory.GetAllSqlEvents())
            {
                if (e.Name == eventName) definition.SqlEvents.Add(e);
            }
            definition.EventColumnDtos = factory.GetSqlEventColumns(definition.SqlEvents);
            definition.EventFilters = new List<IEventDefinitionFilterDto>();
            factory.SaveEventDefinition(definition);
            return definition;
        }

        /// <summary>Adds a trace through the trace dialog: its name, the server, every column of the event definition and a daily schedule.</summary>
        private void DefineTrace(string traceName, ISqlServerDto server, string definitionName)
        {
            WithDialog<DefineTrace>(delegate { Call(main, "mnuAddTrace_Activate", main, EventArgs.Empty); }, delegate(DefineTrace dialog)
            {
                Application.DoEvents();
                ((TextBox)Get(dialog, "txTraceName")).Text = traceName;
                TD.SandDock.TabControl tabs = (TD.SandDock.TabControl)Get(dialog, "tabTrace");
                tabs.SelectedPage = (TD.SandDock.TabPage)Get(dialog, "tabProviders");
                Application.DoEvents();
                TreeView all = (TreeView)Get(dialog, "treeAllServers");
                all.SelectedNode = all.Nodes.Cast<TreeNode>().First(n => n.Text == server.Name);
                Click(dialog, "btnAddTrace");
                GridEX events = (GridEX)Get(dialog, "dgEvents");
                GridEXRow row = events.GetRows().SelectMany(g => g.GetChildRows()).First(r => ((ITraceEventDto)r.DataRow).EventDefinitionDto.Name == definitionName);
                events.MoveFirst();
                while (events.GetRow() != row) events.MoveNext();
                Call(events, "ToggleCheck", row, events.RootTable.Columns["Selector"]);
                tabs.SelectedPage = (TD.SandDock.TabPage)Get(dialog, "tabSchedule");
                Application.DoEvents();
                Click(dialog, "btnAdd");
                Click(dialog, "btnOk");
            });

        }

        /// <summary>Stores one recorded batch per text for the trace, as the service's load does (durations 10, 20 ...).</summary>
        private void InsertRawData(ITraceDto trace, string serverName, string definitionName, params string[] texts)
        {
            Guid serverId = factory.GetServers().Single(x => x.Name == serverName).Id;
            Guid eventId = factory.GetAllEventDefitions().Single(d => d.Name == definitionName).Id;
            using (SqlConnection profiler = new SqlConnection(fixture.ConnectionString("Profiler")))
            {
                profiler.Open();
                for (int i = 0; i < texts.Length; i++)
                {
                    SqlCommand insert = new SqlCommand("INSERT INTO RAW_TRACE_DATA (Id, TraceId, SqlServerId, TextData, DatabaseName, StartTime, Duration, EventName, ProfilerEventId) "
                        + "VALUES (@id, @trace, @server, @text, 'Sales', @start, @duration, 'SQL:BatchCompleted', @event)", profiler);
                    insert.Parameters.AddWithValue("@id", Guid.NewGuid());
                    insert.Parameters.AddWithValue("@trace", trace.Id);
                    insert.Parameters.AddWithValue("@server", serverId);
                    insert.Parameters.AddWithValue("@text", texts[i]);
                    insert.Parameters.AddWithValue("@start", DateTime.Now);
                    insert.Parameters.AddWithValue("@duration", (long)(i + 1) * 10);
                    insert.Parameters.AddWithValue("@event", eventId);
                    insert.ExecuteNonQuery();
                }
            }
        }

        private static T Document<T>(MainForm form) where T : Control
        {
            object manager = Get(form, "sdockMainForm");
            foreach (Control doc in (Control[])manager.GetType().GetProperty("Documents").GetValue(manager, null))
            {
                if (doc.Controls[0] is T) return (T)doc.Controls[0];
            }
            return null;
        }

        #endregion

        [Fact]
        public void MainWindow_ShowsTheServerTreeTracesAndEachScreen()
        {
            ISqlServerDto server = AddServer("Main window server");
            main.Tree.RefreshTree();
            Assert.Contains(server.Name, main.Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.NotNull(Document<Traces>(main));

            foreach (string item in new string[] { "mniEventCategories_Activate", "mnuEvents_Activate", "mnuViewTraceData_Activate", "mnuQueryDatabase_Activate", "mnuCustomQueryTemplates_Activate" })
            {
                Call(main, item, main, EventArgs.Empty);
                Application.DoEvents();
            }
            Assert.NotNull(Document<Categories>(main));
            Assert.NotNull(Document<Events>(main));
            Assert.NotNull(Document<TraceData>(main));
            Assert.NotNull(Document<QueryTraceData>(main));
            Assert.NotNull(Document<CustomQueryTemplate>(main));
        }

        [Fact]
        public void DaysDialogs_AReusedDialogKeepsTheMaskItIsGivenNext()
        {
            using (DaysOfMonthForm month = new DaysOfMonthForm())
            using (DaysOfWeekForm week = new DaysOfWeekForm())
            {
                month.MonthlyMask = 5;
                week.WeeklyMask = 5;
                Call(month, "FillExistingDays");
                Call(week, "FillExistingDays");
                // shown again with day 3 (Wednesday) left out: its load unticks that box
                month.MonthlyMask = 1;
                week.WeeklyMask = 1;
                Call(month, "FillExistingDays");
                Call(week, "FillExistingDays");
                Assert.Equal(1, month.MonthlyMask);
                Assert.Equal(1, week.WeeklyMask);
            }
        }

        [Fact]
        public void AddServer_SavesTheServerWithTheDatabaseChosenFromItsList()
        {
            using (SqlConnection master = new SqlConnection(fixture.ConnectionString("master")))
            {
                master.Open();
                new SqlCommand("CREATE DATABASE Sales", master).ExecuteNonQuery();
            }
            string name = "tcp:127.0.0.1," + fixture.Server.Port;
            WithDialog<AddServerForm>(delegate { Call(main, "mniAddServer_Activate", main, EventArgs.Empty); }, delegate(AddServerForm dialog)
            {
                ((ComboBox)Get(dialog, "cmbServers")).Text = name;
                ((TextBox)Get(dialog, "txtName")).Text = "Sales server";
                ((RadioButton)Get(dialog, "rSQLServerAuthentication")).Checked = true;
                ((TextBox)Get(dialog, "txtUsername")).Text = "sa";
                ((TextBox)Get(dialog, "txtPassword")).Text = "x";
                ((TextBox)Get(dialog, "txtTracePath")).Text = Path.GetTempPath();
                Click(dialog, "btnRefreshDatabases");
                ListBox databases = (ListBox)Get(dialog, "lbDatabases");
                databases.ClearSelected();
                databases.SelectedItem = "Sales";
                Click(dialog, "btnOk");
            });

            ISqlServerDto saved = factory.GetServers().Single(s => s.Name == "Sales server");
            Assert.Equal(new string[] { "Sales" }, saved.Databases.Select(d => d.Name).ToArray());
        }

        [Fact]
        public void DefineTrace_SavesEventsColumnsServerAndSchedule()
        {
            ISqlServerDto server = AddServer("Trace server");
            IEventDefinitionDto definition = AddEventDefinition("Batches");

            DefineTrace("Batches trace", server, "Batches");

            ITraceDto trace = factory.GetAllTraces().Single(t => t.Name == "Batches trace");
            List<ITraceEventDto> events2 = factory.GetTraceEvents(trace);
            Assert.Equal("Batches", events2.Single().EventDefinitionDto.Name);
            Assert.Contains(events2.Single().EventColumnDtos, c => c.Name == "TextData");
            Assert.Equal(server.Name, factory.GetTraceSqlServers(trace).Single().SqlServerDto.Name);
            Assert.Single(factory.GetTraceSchedules(trace));
        }

        [Fact]
        public void TraceData_ShowsFiltersAndExportsTheCapturedRows()
        {
            ISqlServerDto server = AddServer("Data server");
            AddEventDefinition("Data batches");
            DefineTrace("Data trace", server, "Data batches");
            ITraceDto trace = factory.GetAllTraces().Single(t => t.Name == "Data trace");
            InsertRawData(trace, "Data server", "Data batches", "SELECT * FROM Orders", "UPDATE Customers SET Name = 'x'");

            typeof(MainForm).GetMethod("FilterTraceData", Any).Invoke(main, new object[] { trace });
            TraceData view = Document<TraceData>(main);
            Application.DoEvents();
            GridEX grid = (GridEX)Get(view, "dgTraces");
            Assert.Equal(2, grid.RowCount);

            ((TextBox)Get(view, "txtTextData")).Text = "Orders";
            Click(view, "btnFilter");
            Assert.Equal("SELECT * FROM Orders", ((IRawTraceDataDto)grid.GetRow().DataRow).TextData);
            Assert.Equal(1, grid.RowCount);

            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
            Call(view, "CreateFile", file);
            string export = File.ReadAllText(file);
            File.Delete(file);
            Assert.Contains("<td><b>" + Environment.NewLine + "TextData" + Environment.NewLine + "</b></td>", export);
            Assert.Contains("SELECT * FROM Orders", export);
            Assert.DoesNotContain("UPDATE Customers", export);

            // Markup in the captured text is exported as text.
            InsertRawData(trace, "Data server", "Data batches", "SELECT Name FROM Products WHERE Price < 5 AND Code = 'R&D'");
            ((TextBox)Get(view, "txtTextData")).Text = "Products";
            Click(view, "btnFilter");
            Call(view, "CreateFile", file);
            export = File.ReadAllText(file);
            File.Delete(file);
            Assert.Contains("WHERE Price &lt; 5 AND Code = ", export);
            Assert.Contains("R&amp;D", export);

            // A trace whose events have other columns: filtering by every trace shows them again.
            List<string> batchColumns = factory.GetAllEventDefitions().Single(d => d.Name == "Data batches").EventColumnDtos.Select(c => c.Name).ToList();
            IEventDefinitionDto deadlocks = AddEventDefinition("Data deadlocks", "Lock:Deadlock");
            DefineTrace("Deadlock trace", server, "Data deadlocks");
            GridEXColumn other = grid.RootTable.Columns.Cast<GridEXColumn>().First(c => c.Index >= 5 && !batchColumns.Contains(c.Caption) && deadlocks.EventColumnDtos.Any(d => d.Name == c.Caption));
            Assert.False(other.Visible);
            ((TextBox)Get(view, "txtTextData")).Text = "";
            ((ComboBox)Get(view, "cmbTraces")).SelectedIndex = -1;
            Click(view, "btnFilter");
            Assert.True(other.Visible);
        }

        /// <summary>Selects the named trace's row in the Traces tab, as a click on it does.</summary>
        private static Traces SelectTrace(MainForm form, string name)
        {
            Traces traces = Document<Traces>(form);
            Call(traces, "RefreshTraceList");
            GridEX grid = (GridEX)Get(traces, "dgTraces");
            grid.MoveFirst();
            while (!(grid.GetRow().DataRow is ITraceDto) || ((ITraceDto)grid.GetRow().DataRow).Name != name) grid.MoveNext();
            return traces;
        }

        [Fact]
        public void Traces_AStartedTraceCapturesTheStatementsRunOnItsDatabase()
        {
            // a traced server of its own, with its trace files in its folder
            string folder = Path.Combine(Path.GetTempPath(), "profiler-ui-traced-" + Guid.NewGuid().ToString("N"));
            StandInServer traced = new StandInServer(0, folder);
            traced.Start();
            string connection = "Data Source=127.0.0.1," + traced.Port + ";User ID=sa;Password=x;Connect Timeout=5;Initial Catalog=";
            try
            {
                using (SqlConnection master = new SqlConnection(connection + "master"))
                {
                    master.Open();
                    new SqlCommand("CREATE DATABASE Capture", master).ExecuteNonQuery();
                }
                ISqlServerDto server = factory.CreateSqlServer();
                server.Name = "Capture server";
                server.ServerName = "127.0.0.1," + traced.Port;
                server.Username = "sa";
                server.Password = "x";
                server.TracePath = folder + "/";
                Assert.True(factory.AddSqlServer(server));
                IDatabaseDto database = factory.CreateDatabase();
                database.Name = "Capture";
                factory.AddDatabaseTo(server, database);
                AddEventDefinition("Capture batches");
                DefineTrace("Capture trace", server, "Capture batches");

                Traces traces = SelectTrace(main, "Capture trace");
                WithDialog<SplashForm>(delegate { Call(traces, "itmStartTrace_Click", traces, EventArgs.Empty); }, delegate(SplashForm splash) { });
                Assert.Equal("Started", factory.GetAllTraces().Single(t => t.Name == "Capture trace").StatusName);
                using (SqlConnection other = new SqlConnection(connection + "Capture"))
                {
                    other.Open();
                    new SqlCommand("CREATE TABLE Orders (Id int PRIMARY KEY)", other).ExecuteNonQuery();
                    new SqlCommand("INSERT INTO Orders (Id) VALUES (7)", other).ExecuteNonQuery();
                }
                traces = SelectTrace(main, "Capture trace");
                Call(traces, "mniLoadTraceData_Activate", traces, EventArgs.Empty);
                Call(SelectTrace(main, "Capture trace"), "mniViewTraceData_Activate", traces, EventArgs.Empty);
                Application.DoEvents();

                GridEX grid = (GridEX)Get(Document<TraceData>(main), "dgTraces");
                List<IRawTraceDataDto> rows = grid.GetRows().Select(r => (IRawTraceDataDto)r.DataRow).ToList();
                Assert.Equal(new string[] { "CREATE TABLE Orders (Id int PRIMARY KEY)", "INSERT INTO Orders (Id) VALUES (7)" }, rows.Select(r => r.TextData).OrderBy(t => t).ToArray());
                Assert.All(rows, r => Assert.Equal("Capture|SQL:BatchCompleted|TSQL", r.DatabaseName + "|" + r.EventName + "|" + r.CategoryName));

                traces = SelectTrace(main, "Capture trace");
                AnswerMessageBoxes(delegate
                {
                    WithDialog<SplashForm>(delegate { Call(traces, "itmStopTrace_Click", traces, EventArgs.Empty); }, delegate(SplashForm splash) { });
                });
                Assert.Equal("Stopped", factory.GetAllTraces().Single(t => t.Name == "Capture trace").StatusName);
            }
            finally
            {
                SqlConnection.ClearAllPools();
                traced.Dispose();
                try { Directory.Delete(folder, true); } catch (IOException) { }
            }
        }

        [Fact]
        public void Traces_DisableEnableAndDeleteATrace()
        {
            ISqlServerDto server = AddServer("States server");
            AddEventDefinition("States batches");
            DefineTrace("States trace", server, "States batches");
            Traces traces = Document<Traces>(main);
            GridEX grid = (GridEX)Get(traces, "dgTraces");
            grid.MoveFirst();
            while (!(grid.GetRow().DataRow is ITraceDto) || ((ITraceDto)grid.GetRow().DataRow).Name != "States trace") grid.MoveNext();
            Guid id = traces.CurrentTrace.Id;

            List<string> messages = AnswerMessageBoxes(delegate
            {
                WithDialog<SplashForm>(delegate { Call(traces, "itmDisableTrace_Click", traces, EventArgs.Empty); }, delegate(SplashForm splash) { });
            });
            Assert.Empty(messages);
            Assert.False(factory.GetTraceById(id).Active);

            Call(traces, "itmEnableTrace_Click", traces, EventArgs.Empty);
            Assert.True(factory.GetTraceById(id).Active);

            AnswerMessageBoxes(delegate
            {
                WithDialog<SplashForm>(delegate { Call(traces, "mniDelete_Activate", traces, EventArgs.Empty); }, delegate(SplashForm splash) { });
            });
            Assert.DoesNotContain(factory.GetAllTraces(), t => t.Id == id);
        }

        [Fact]
        public void AddServer_AWrongPasswordIsRefusedByTheConnectionTest()
        {
            fixture.Server.Logins["sa"] = "x";
            List<string> messages;
            try
            {
                messages = AnswerMessageBoxes(delegate
                {
                    WithDialog<AddServerForm>(delegate { Call(main, "mniAddServer_Activate", main, EventArgs.Empty); }, delegate(AddServerForm dialog)
                    {
                        ((ComboBox)Get(dialog, "cmbServers")).Text = "tcp:127.0.0.1," + fixture.Server.Port;
                        ((TextBox)Get(dialog, "txtName")).Text = "Wrong password server";
                        ((RadioButton)Get(dialog, "rSQLServerAuthentication")).Checked = true;
                        ((TextBox)Get(dialog, "txtUsername")).Text = "sa";
                        ((TextBox)Get(dialog, "txtPassword")).Text = "wrong";
                        ((TextBox)Get(dialog, "txtTracePath")).Text = Path.GetTempPath();
                        Click(dialog, "btnOk");
                        dialog.Close();
                    });
                });
            }
            finally
            {
                fixture.Server.Logins.Remove("sa");
            }
            Assert.DoesNotContain(factory.GetServers(), x => x.Name == "Wrong password server");
            Assert.Contains(messages, m => m.StartsWith("Server Add Failed"));
        }

        [Fact]
        public void AddServer_AServerAlreadyRegisteredIsNotAddedAgain()
        {
            ISqlServerDto server = AddServer("Registered server");
            int count = factory.GetServers().Count;
            WithDialog<AddServerForm>(delegate { Call(main, "mniAddServer_Activate", main, EventArgs.Empty); }, delegate(AddServerForm dialog)
            {
                ((ComboBox)Get(dialog, "cmbServers")).Text = server.ServerName;
                ((TextBox)Get(dialog, "txtName")).Text = "Second name";
                ((TextBox)Get(dialog, "txtTracePath")).Text = Path.GetTempPath();
                Click(dialog, "btnOk");
                dialog.Close();
            });
            Assert.Equal(count, factory.GetServers().Count);
            Assert.Contains(string.Format("Server already exists: {0}", server.ServerName), ((RichTextBox)Get(main, "txtOutput")).Text);
        }

        [Fact]
        public void AddServer_AMissingTracePathKeepsTheDialogOpenAndTheCorrectedServerIsSaved()
        {
            bool correctedInTheSameDialog = false;
            List<string> messages = AnswerMessageBoxes(delegate
            {
                WithDialog<AddServerForm>(delegate { Call(main, "mniAddServer_Activate", main, EventArgs.Empty); }, delegate(AddServerForm dialog)
                {
                    ((ComboBox)Get(dialog, "cmbServers")).Text = "127.0.0.1," + fixture.Server.Port;
                    ((TextBox)Get(dialog, "txtName")).Text = "Corrected server";
                    ((RadioButton)Get(dialog, "rSQLServerAuthentication")).Checked = true;
                    ((TextBox)Get(dialog, "txtUsername")).Text = "sa";
                    ((TextBox)Get(dialog, "txtPassword")).Text = "x";
                    Click(dialog, "btnOk");
                    // The user corrects the field once the dialog is back in its own loop.
                    Later(delegate
                    {
                        correctedInTheSameDialog = true;
                        ((TextBox)Get(dialog, "txtTracePath")).Text = Path.GetTempPath();
                        Click(dialog, "btnOk");
                    });
                });
            });
            Assert.True(correctedInTheSameDialog, "the dialog closed on the missing trace path");
            Assert.Single(messages);
            ISqlServerDto saved = factory.GetServers().Single(s => s.Name == "Corrected server");
            Assert.StartsWith(Path.GetTempPath(), saved.TracePath);
        }

        [Fact]
        public void Categories_ACategoryWithEventDefinitionsIsNotDeleted()
        {
            AddEventDefinition("Kept");
            Call(main, "mniEventCategories_Activate", main, EventArgs.Empty);
            Categories categories = Document<Categories>(main);
            Application.DoEvents();
            GridEX grid = (GridEX)Get(categories, "dgCategories");
            grid.MoveFirst();
            while (((IEventCategoryDto)grid.GetRow().DataRow).Name != "Kept category") grid.MoveNext();

            List<string> messages = AnswerMessageBoxes(delegate { Call(categories, "mniDeleteCategory_Activate", categories, EventArgs.Empty); });
            Assert.Contains(factory.GetAllEventCategories(), c => c.Name == "Kept category");
            Assert.Contains(messages, m => m.Contains("Kept"));
        }

        [Fact]
        public void Settings_AreSavedFromTheSettingsDialog()
        {
            WithDialog<AppSettingsForm>(delegate { Call(main, "mniAppSettings_Activate", main, EventArgs.Empty); }, delegate(AppSettingsForm dialog)
            {
                ((TextBox)Get(dialog, "txtMaxFileCount")).Text = "7";
                Click(dialog, "btnOk");
            });
            Assert.Equal(7, factory.GetApplicationSettings().MaximumFileCount);
        }

        [Fact]
        public void Settings_AWrongFieldKeepsTheDialogOpenAndTheCorrectedValueIsSaved()
        {
            bool correctedInTheSameDialog = false;
            List<string> messages = AnswerMessageBoxes(delegate
            {
                WithDialog<AppSettingsForm>(delegate { Call(main, "mniAppSettings_Activate", main, EventArgs.Empty); }, delegate(AppSettingsForm dialog)
                {
                    ((TextBox)Get(dialog, "txtMaxFileCount")).Text = "seven";
                    Click(dialog, "btnOk");
                    Later(delegate
                    {
                        correctedInTheSameDialog = true;
                        ((TextBox)Get(dialog, "txtMaxFileCount")).Text = "9";
                        Click(dialog, "btnOk");
                    });
                });
            });
            Assert.True(correctedInTheSameDialog, "the dialog closed on the wrong field");
            Assert.Single(messages);
            Assert.Equal(9, factory.GetApplicationSettings().MaximumFileCount);
        }

        [Fact]
        public void About_ShowsTheProgramsVersion()
        {
            string version = null;
            WithDialog<AboutBox>(delegate { Call(main, "mnuAbout_Activate", main, EventArgs.Empty); }, delegate(AboutBox box)
            {
                version = ((Label)Get(box, "lblVersion")).Text;
                Click(box, "btnOk");
            });
            Assert.Equal("Version 1.0.0.0", version);
        }

        [Fact]
        public void QueryDatabase_ShowsTheRowsTheStatementReturns()
        {
            Call(main, "mnuQueryDatabase_Activate", main, EventArgs.Empty);
            QueryTraceData query = Document<QueryTraceData>(main);
            Application.DoEvents();
            ((TextBox)Get(query, "txtQuery")).Text = "SELECT Name FROM SQL_SERVER_VERSIONS ORDER BY Name";
            Click(query, "btnExecute");
            GridEX grid = (GridEX)Get(query, "dgResult");
            Assert.Equal(3, grid.RowCount);
            Assert.Equal("SQL Server 2000", grid.GetRows()[0].Cells["Name"].Text);
        }

        [Fact]
        public void CustomQueryTemplates_RunsTheSeededTemplateOnTheTraceData()
        {
            ISqlServerDto server = AddServer("Template server");
            AddEventDefinition("Template batches");
            DefineTrace("Template trace", server, "Template batches");
            ITraceDto trace = factory.GetAllTraces().Single(t => t.Name == "Template trace");
            InsertRawData(trace, "Template server", "Template batches", "SELECT 1", "SELECT 2", "SELECT 2");

            Call(main, "mnuCustomQueryTemplates_Activate", main, EventArgs.Empty);
            CustomQueryTemplate view = Document<CustomQueryTemplate>(main);
            Application.DoEvents();
            Assert.Equal("Top statements by total duration", ((IQueryTemplateDto)((ComboBox)Get(view, "cmbTemplates")).SelectedItem).Description);
            ComboBox traces = (ComboBox)Get(view, "cmbTraces");
            traces.SelectedItem = traces.Items.Cast<ITraceDto>().Single(t => t.Name == "Template trace");
            Click(view, "btnRun");

            GridEX grid = (GridEX)Get(view, "dgResult");
            Assert.Equal(new string[] { "SELECT 2|2|50", "SELECT 1|1|10" }, grid.GetRows().Select(r => r.Cells["TextData"].Text + "|" + r.Cells["Executions"].Text + "|" + r.Cells["TotalDuration"].Text).ToArray());
        }
    }
}
