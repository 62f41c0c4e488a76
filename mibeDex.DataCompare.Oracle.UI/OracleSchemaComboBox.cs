using System;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.Core;
using System.ComponentModel;
using System.Windows.Forms;
using mibeDex.DataCompare.UI.Workspace;
using mibeDex.DataCompare.Oracle.UI.Workspace;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// Represnting a Combo Box that displays the schema of an instance of Oracle.
    /// </summary>
    internal sealed class OracleSchemaComboBox : ImageComboBox
    {
        #region Private Helper Class
    
        /// <summary>
        /// Represents the argument that is passed around to a thread that reads schema of an instance of Oracle.
        /// </summary>
        private class ThreadData
        {
            /// <summary>
            /// An instance of <see cref="ServerStorage"/> class represents an instance of Oracle whose 
            /// schema will be read.
            /// </summary>
            public ServerStorage Server;

            /// <summary>
            /// An instance of <see cref="OracleDatabase"/> class represents a container of schema of an 
            /// instance of Oracle.
            /// </summary>
            public OracleDatabase Database;

            /// <summary>
            /// Any exception that occurred within the code executed by the thread will be stored here.
            /// </summary>
            public Exception Exception;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="server">An instance of an instance of Oracle to be read.</param>
            public ThreadData(ServerStorage server)
            {
                // Database and Exception both start null. The completion handler treats a null
                // Database with no Exception as a failed read.
                Server = server;
                Database = null;
                Exception = null;
            }

        }

        #endregion

        #region Private Constants

        /// <summary>
        /// For internal use only. The name of the default schema.
        /// </summary>
        private const string DEFAULT_SCHEMA_ITEM = "<default>";

        /// <summary>
        /// For internal use only. Whenthe user select this item in the combo box, he will be able to refresh the content of the combo box.
        /// </summary>
        private const string REFRESH_ITEM = "<refresh>";

        #endregion

        #region Private Variables

        /// <summary>
        /// Local storage for <see cref="Server"/> property.
        /// </summary>
        private ServerStorage server;

        /// <summary>
        /// Determines whether the combo box should be refreshed.
        /// </summary>
        private bool refreshable;

        /// <summary>
        /// Indicates that child processes is updating the state of this object and thus events' handler of this object 
        /// should cease its normal activity.
        /// </summary>
        private bool updating;

        /// <summary>
        /// Provides a mechanism to manage thread.
        /// </summary>
        private BackgroundWorker bgWorker;
        
        #endregion

        #region Event Declarations

        /// <summary>
        /// Raised when reading schema of an instance of Oracle has started.
        /// </summary>
        public event EventHandler SchemaReadStarting;

        /// <summary>
        /// Raised when reading schema of an instance of Oracle has ended.
        /// </summary>
        public event EventHandler SchemaReadEnded;

        #endregion

        #region Constructors

        /// <summary>
        /// Class constructor.
        /// </summary>
        public OracleSchemaComboBox()
            : base()
        {
            Init();
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets an instance of an instance of Oracle whose schema will be read.
        /// </summary>
        public ServerStorage Server
        {
            get { return server; }
            set { server = value; }
        }

        /// <summary>
        /// Returns the selected schema.
        /// </summary>
        public string SelectedSchema
        {
            get 
            {
                // The <default> pseudo item is reported as an empty string, meaning no explicit
                // schema is selected.
                if (SelectedItem.ToString() == DEFAULT_SCHEMA_ITEM)
                    return string.Empty;

                return SelectedItem.ToString(); 
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Safely notifies subscribers of <see cref="SchemaReadStarting"/> event to indicate that reading schema 
        /// of an instance of Oracle has started.
        /// </summary>
        private void OnSchemaReadStarting()
        {
            if (SchemaReadStarting != null)
                SchemaReadStarting(this, new EventArgs());
        }

        /// <summary>
        /// Safely notifies subscribers of <see cref="SchemaReadEnded"/> event to indicate that reading schema 
        /// of an instance of Oracle has ended.
        /// </summary>
        private void OnSchemaReadEnded()
        {
            if (SchemaReadEnded != null)
                SchemaReadEnded(this, new EventArgs());
        }

        /// <summary>
        /// Brings the combo box into busy state. 
        /// </summary>
        private void StartBusyState()
        {
            // Disabling the control stops the user from changing the selection, and so from
            // starting a second read, while one is running.
            Enabled = false;
        }

        /// <summary>
        /// Brings the combo box into non-busy state.
        /// </summary>
        private void EndBusyState()
        {
            Enabled = true;
        }

        /// <summary>
        /// Starts a thread that reads the schema of an instance of Oracle.
        /// </summary>
        private void StartSchemaThread()
        {
            // A new worker is built for each read. Handlers are attached before RunWorkerAsync, so
            // the completion event cannot be missed.
            bgWorker = new BackgroundWorker();
            bgWorker.WorkerReportsProgress = false;
            bgWorker.WorkerSupportsCancellation = false;
            bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);

            // The server is captured when the read starts. Changing Server afterwards does not
            // affect a read already in progress.
            ThreadData td = new ThreadData(server);
            
            // The control becomes busy and subscribers are notified before the work starts. Both
            // steps run on the calling thread.
            StartBusyState();
            OnSchemaReadStarting();
            bgWorker.RunWorkerAsync(td);
        }

        #endregion

        #region Private Event Methods

        /// <summary>
        /// Reads the schema of an instance of Oracle.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Contains state about the event.</param>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread. Only ThreadData is touched here, never the control.
            ThreadData td = e.Argument as ThreadData;

            try
            {
                td.Database = OracleWorkspace.Instance.CreateOracleDatabase(td.Server);
                // If creation throws, ReadSchemas is skipped and Database stays null.
                td.Database.ReadSchemas();
            }
            catch (Exception ex)
            {
                // The exception is stored instead of rethrown, so it reaches the completion
                // handler through e.Result rather than e.Error. The handler depends on e.Result
                // being set.
                td.Exception = ex;
            }

            e.Result = td;
        }

        /// <summary>
        /// Indicates that the thread that is reading schema of an instance of Oracle has completed thus displaying its result 
        /// to <see cref="OracleSchemaComboBox"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Contains state about the event.</param>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // BackgroundWorker raises this event on the thread that started it. When that is the
            // UI thread, the control can be updated here.
            ThreadData td = e.Result as ThreadData;
            if (td.Exception != null)
            {
                DialogHelper.ShowWarningDialog(String.Format(TextResource.SCHEMA_READ_FAILED, Environment.NewLine, td.Exception.Message));
                // After a failed read the list is reset to the pseudo items, so the user can
                // choose <refresh> again.
                InitCombo();
            }
            else if (td.Database == null)
            {
                // With no exception there is no message, so both format placeholders are filled
                // with empty strings.
                DialogHelper.ShowWarningDialog(String.Format(TextResource.SCHEMA_READ_FAILED, String.Empty, String.Empty));
                InitCombo();
            }
            else
            {
                // The updating flag stops OnSelectedIndexChanged from starting another read while
                // items are replaced and selected.
                updating = true;
                BeginUpdate();
                // The real schema list has no pseudo first item, so nothing is excluded.
                FirstItemExcluded = false;
                Items.Clear();
                foreach (Schema schema in td.Database.Schemas)
                {
                    Items.Add(schema.Name);
                }

                // An empty schema list leaves nothing selected.
                if (Items.Count > 0)
                {
                    // The default schema is looked up by name. If it is not found, or none is set,
                    // the first schema is selected.
                    if (td.Database.DefaultSchema != string.Empty)
                    {
                        Schema ds = td.Database.Schemas[td.Database.DefaultSchema];
                        if (ds != null)
                        {
                            SelectedItem = ds.Name;
                            // SelectedIndex is checked in case setting the item by name did not
                            // select anything.
                            if (SelectedIndex == -1)
                                SelectedIndex = 0;
                        }
                        else
                            SelectedIndex = 0;
                    }
                    else
                        SelectedIndex = 0;
                }
                EndUpdate();
                // Index 0 is now a real schema, so selecting it must no longer start a read.
                refreshable = false;
            }

            // Runs in every branch, so the control is always re-enabled and the updating flag
            // cleared after a read, whether it succeeded or failed.
            EndBusyState();
            updating = false;
            OnSchemaReadEnded();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Initialize this control to default values.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            updating = false;
            base.DropDownStyle = ComboBoxStyle.DropDownList;
            // The schema list is loaded only outside the designer, where a control is either
            // unsited or sited with DesignMode false.
            base.Image = OracleImageManager.Instance.SchemaImage;
            
            if ((Site == null) ||
                (Site.DesignMode == false))
                InitCombo();
        }

        #endregion

        #region Overidden Protected Methods

        /// <summary>
        /// Overidden to handle selection change.
        /// </summary>
        /// <param name="e">Contains state about the event.</param>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);

            // Selection changes made while the list is being filled are ignored.
            if (updating == true)
                return;

            // Index 0 stands for <refresh> only while refreshable is true, and a read also needs a
            // server.
            if ((SelectedIndex == 0) &&
                (refreshable == true) &&
                (Server != null))
            {
                StartSchemaThread();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initialize the contents of this obejct by inserting the pseudo schema name into the first and the second place. 
        /// </summary>
        public void InitCombo()
        {
            // FirstItemExcluded is true while the pseudo items are shown. It is set to false once
            // a real schema list is loaded.
            FirstItemExcluded = true;
            BeginUpdate();
            Items.Clear();
            Items.Add(REFRESH_ITEM);
            Items.Add(DEFAULT_SCHEMA_ITEM);
            EndUpdate();
            // Selecting <default> at index 1 avoids index 0. refreshable is set only afterwards,
            // so this selection change can never start a read by itself.
            SelectedIndex = 1;
            refreshable = true;
        }

        #endregion
    }
}
