using System;
using System.Collections.Generic;
using System.Data.OracleClient;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using mibeDex.DataCompare.Oracle.UI;
using mibeDex.Licensing.Oracle;

namespace mibeDex.Tests.DataCompareUI
{
    /// <summary>
    /// The Oracle data compare program running in the test process as its Main starts it
    /// (licence store, then the main window), over two schemas this class makes in the Oracle
    /// client stand-in. The program's singletons (workspace, manager, renderer) live once a
    /// process, so one main window serves every test (the test class's fixture). Modal dialogs are answered by handlers a
    /// timer runs while they are open; message boxes are recorded and answered by button text.
    /// The program keeps its workspace under CommonApplicationData: the folder is set aside
    /// while the tests run and put back afterwards.
    /// </summary>
    public sealed class DataCompareProgram : IDisposable
    {
        private const string MESSAGE_BOX = "MessageBoxForm";

        private sealed class Handler
        {
            public Func<Form, bool> Match;
            public Action<Form> Act;
        }

        private readonly string root = Path.Combine(Path.GetTempPath(), "dcprog_" + Guid.NewGuid().ToString("N"));
        private readonly string workspaceFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "mibeDex Software" + Path.DirectorySeparatorChar + "Oracle Data Compare" + Path.DirectorySeparatorChar + "Workspace");
        private readonly string workspaceBackup;
        private readonly List<Handler> handlers = new List<Handler>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private Exception handlerFailure;

        public readonly List<string> Messages = new List<string>();
        public readonly MainForm Main;

        public string Root { get { return root; } }

        public string WorkspaceFolder { get { return workspaceFolder; } }

        public DataCompareProgram()
        {
            Environment.SetEnvironmentVariable(OracleConnection.ROOT_VARIABLE, root);
            // Mono's file dialogs open on the desktop folder and refuse every file name while it is missing (a new machine has none).
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop, Environment.SpecialFolderOption.DoNotVerify));
            MakeSchemas();
            workspaceBackup = workspaceFolder + ".tests-" + Guid.NewGuid().ToString("N");
            if (Directory.Exists(workspaceFolder))
            {
                Directory.Move(workspaceFolder, workspaceBackup);
            }

            timer.Interval = 50;
            timer.Tick += Tick;
            timer.Start();

            OracleLicenseStore.CreateInstance(new OracleDataUIProduct());
            Main = new MainForm();
            Main.Show();
            Pump(() => Main.Visible);
        }

        /// <summary>The schemas of the jobs, made again: SALES_DEV (left) and SALES_PROD (right) of service ORCL.</summary>
        public void MakeSchemas()
        {
            string folder = Path.Combine(root, "ORCL");
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            Directory.CreateDirectory(folder);
            Run(folder, "SALES_DEV",
                "CREATE TABLE CUSTOMER (ID NUMBER(10) PRIMARY KEY, NAME VARCHAR2(40), CITY VARCHAR2(30), BALANCE NUMBER(10,2))",
                "INSERT INTO CUSTOMER VALUES (1, 'Ann', 'Oslo', 100.5)",
                "INSERT INTO CUSTOMER VALUES (2, 'Bob', 'Rome', 200)",
                "INSERT INTO CUSTOMER VALUES (3, 'Cid', 'Lima', 300)",
                "CREATE TABLE PRODUCT (CODE VARCHAR2(10), TITLE VARCHAR2(40), PRICE NUMBER(8,2))",
                "INSERT INTO PRODUCT VALUES ('A1', 'Chair', 10)",
                "INSERT INTO PRODUCT VALUES ('B2', 'Table', 50)",
                "CREATE TABLE OLD_REGION (ID NUMBER PRIMARY KEY, NAME VARCHAR2(20))",
                "INSERT INTO OLD_REGION VALUES (1, 'North')");
            Run(folder, "SALES_PROD",
                "CREATE TABLE CUSTOMER (ID NUMBER(10) PRIMARY KEY, NAME VARCHAR2(40), CITY VARCHAR2(30), BALANCE NUMBER(10,2))",
                "INSERT INTO CUSTOMER VALUES (1, 'Ann', 'Oslo', 100.5)",
                "INSERT INTO CUSTOMER VALUES (2, 'Bob', 'Paris', 250)",
                "INSERT INTO CUSTOMER VALUES (4, 'Dan', 'Kiev', 400)",
                "CREATE TABLE PRODUCT (CODE VARCHAR2(10), TITLE VARCHAR2(40), PRICE NUMBER(8,2))",
                "INSERT INTO PRODUCT VALUES ('A1', 'Chair', 12)",
                "CREATE TABLE NEW_REGION (ID NUMBER PRIMARY KEY, NAME VARCHAR2(20))");
        }

        /// <summary>Runs statements on a schema of service ORCL.</summary>
        public void Run(string schema, params string[] statements)
        {
            Run(Path.Combine(root, "ORCL"), schema, false, statements);
        }

        private static void Run(string folder, string schema, params string[] statements)
        {
            Run(folder, schema, true, statements);
        }

        private static void Run(string folder, string schema, bool create, params string[] statements)
        {
            if (create)
            {
                File.WriteAllBytes(Path.Combine(folder, schema + ".db"), new byte[0]);
            }
            using (OracleConnection connection = new OracleConnection("Data Source=" + folder + ";User ID=" + schema + ";Password=x"))
            {
                connection.Open();
                foreach (string sql in statements)
                {
                    using (OracleCommand command = new OracleCommand(sql, connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        #region Dialogs

        /// <summary>Answers the next open dialog of type T (once ready says so) with act.</summary>
        public void On<T>(Action<T> act, Func<T, bool> ready = null) where T : Form
        {
            handlers.Add(new Handler
            {
                Match = f => f is T && (ready == null || ready((T)f)),
                Act = f => act((T)f)
            });
        }

        /// <summary>Records the next message box's text and presses the button of that text.</summary>
        public void OnMessage(string button)
        {
            handlers.Add(new Handler
            {
                Match = f => f.GetType().Name == MESSAGE_BOX,
                Act = f =>
                {
                    Messages.Add((string)Field(f, "msgbox_text"));
                    foreach (Control c in f.Controls)
                    {
                        if (c is Button && c.Text.Replace("&", string.Empty) == button)
                        {
                            ((Button)c).PerformClick();
                            return;
                        }
                    }
                    throw new InvalidOperationException("No button " + button + " on: " + Field(f, "msgbox_text"));
                }
            });
        }

        private DateTime unansweredSince = DateTime.MaxValue;
        private bool acting;

        /// <summary>Drops what a failed test left queued, and the errors other tests left in the engine's repository.</summary>
        public void Reset()
        {
            handlers.Clear();
            handlerFailure = null;
            mibeDex.DataCompare.Core.ErrorRepository.Instance.Clear();
        }

        private void Tick(object sender, EventArgs e)
        {
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                if (form.Visible && form.Modal)
                {
                    forms.Add(form);
                }
            }
            if (acting)
            {
                return;
            }
            if (handlers.Count > 0)
            {
                Handler handler = handlers[0];
                for (int i = forms.Count - 1; i >= 0; i--)
                {
                    if (handler.Match(forms[i]))
                    {
                        handlers.RemoveAt(0);
                        unansweredSince = DateTime.MaxValue;
                        // Acted on from the message loop, not from this tick: a dialog the act opens is answered by later ticks.
                        Form form = forms[i];
                        acting = true;
                        form.BeginInvoke(new MethodInvoker(delegate
                        {
                            acting = false;
                            try
                            {
                                handler.Act(form);
                            }
                            catch (Exception ex)
                            {
                                handlerFailure = ex;
                                handlers.Clear();
                                form.Close();
                            }
                        }));
                        return;
                    }
                }
            }
            // A dialog nobody answers would block the test for good: it is closed after a while.
            if (forms.Count == 0)
            {
                unansweredSince = DateTime.MaxValue;
            }
            else if (unansweredSince == DateTime.MaxValue)
            {
                unansweredSince = DateTime.Now;
            }
            else if (DateTime.Now - unansweredSince > TimeSpan.FromSeconds(20))
            {
                Form form = forms[forms.Count - 1];
                handlerFailure = new TimeoutException("Unanswered dialog: " + form.Text + " "
                    + (form.GetType().Name == MESSAGE_BOX ? Field(form, "msgbox_text") : form.GetType().Name));
                handlers.Clear();
                unansweredSince = DateTime.MaxValue;
                form.Close();
            }
        }

        /// <summary>Runs the message loop until the condition holds and every queued dialog was answered.</summary>
        public void Pump(Func<bool> done, int timeout = 60000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            while (!done() || handlers.Count > 0)
            {
                if (handlerFailure != null)
                {
                    Exception failure = handlerFailure;
                    handlerFailure = null;
                    throw new InvalidOperationException("A dialog handler failed.", failure);
                }
                if (DateTime.Now > end)
                {
                    handlers.Clear();
                    throw new TimeoutException("The program did not get there in time.");
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            CheckHandlers();
        }

        /// <summary>Throws what a handler threw while the code under test ran a modal dialog.</summary>
        public void CheckHandlers()
        {
            if (handlerFailure != null)
            {
                Exception failure = handlerFailure;
                handlerFailure = null;
                handlers.Clear();
                throw new InvalidOperationException("A dialog handler failed.", failure);
            }
        }

        #endregion

        #region Controls

        public static object Field(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return field.GetValue(target);
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)Field(target, name);
        }

        /// <summary>The first control of type T (and the text, when given) below parent.</summary>
        public static T Find<T>(Control parent, string text = null) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T && (text == null || child.Text.Replace("&", string.Empty) == text || child.Name == text))
                {
                    return (T)child;
                }
                T found = Find<T>(child, text);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>Every control of type T below parent.</summary>
        public static List<T> All<T>(Control parent) where T : Control
        {
            List<T> found = new List<T>();
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                {
                    found.Add((T)child);
                }
                found.AddRange(All<T>(child));
            }
            return found;
        }

        /// <summary>The ribbon button (or application menu item) of the text, on any tab.</summary>
        public ToolStripItem RibbonButton(string text)
        {
            MainRibbon ribbon = Find<MainRibbon>(Main);
            ToolStripItem item = FindItem(ribbon, text) ?? FindItem(ribbon.OfficeMenu, text);
            if (item == null)
            {
                throw new InvalidOperationException("No ribbon button " + text);
            }
            return item;
        }

        private static ToolStripItem FindItem(Control control, string text)
        {
            ToolStrip strip = control as ToolStrip;
            if (strip != null)
            {
                foreach (ToolStripItem item in strip.Items)
                {
                    if (item.Text != null && item.Text.Replace(Environment.NewLine, " ") == text)
                    {
                        return item;
                    }
                    ToolStripControlHost host = item as ToolStripControlHost;
                    ToolStripItem inner = host == null ? null : FindItem(host.Control, text);
                    if (inner != null)
                    {
                        return inner;
                    }
                }
            }
            foreach (Control child in control.Controls)
            {
                ToolStripItem found = FindItem(child, text);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public static void Click(LinkLabel link)
        {
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links.Count > 0 ? link.Links[0] : null) });
        }

        /// <summary>Clicks the OK button of a dialog of the program.</summary>
        public static void Ok(Form dialog)
        {
            Field<Button>(dialog, "UIOkButton").PerformClick();
        }

        #endregion

        /// <summary>
        /// Closes the program and gives the workspace set aside back.
        /// </summary>
        public void Dispose()
        {
            timer.Stop();
            Main.Close();
            Application.DoEvents();
            if (Directory.Exists(workspaceFolder))
            {
                Directory.Delete(workspaceFolder, true);
            }
            if (Directory.Exists(workspaceBackup))
            {
                Directory.Move(workspaceBackup, workspaceFolder);
            }
            if (Directory.Exists(root))
            {
                Directory.Delete(root, true);
            }
        }
    }
}
