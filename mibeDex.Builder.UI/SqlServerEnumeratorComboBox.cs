/*
 * A combo box that lists SQL Server names under a fixed "<refresh>" entry at index 0. Selecting
 * that entry starts a background scan. While the scan runs, the control is disabled, and the
 * starting and ended events bracket the work. On success the items are rebuilt from the found
 * servers and the first server is selected; on failure the previous list is shown again. Callers
 * can read or supply the list through discoveredServers, which RefreshServerCombo redraws.
 */
namespace mibeDex.Builder.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using mibeDex.DataCompare.UI.Common;

    public class SqlServerEnumeratorComboBox : ImageComboBox
    {
        private const string REFRESH_ITEM = "<refresh>";

        /// <summary>
        /// Holds the last successful scan result or the list passed to SetDiscoveredServers;
        /// GetDiscoveredServers hands out this same object, not a copy.
        /// </summary>
        private List<string> discoveredServers;

        private BackgroundWorker bgWorker;

        public event EventHandler ServerDiscoveryStarting;

        public event EventHandler ServerDiscoveryEnded;

        public SqlServerEnumeratorComboBox()
            : base()
        {
        }

        private void StartBusyState()
        {
            this.Enabled = false;
        }

        private void EndBusyState()
        {
            this.Enabled = true;
        }

        private void StartEnumThread()
        {
            // Each scan creates a new worker, and the handlers are attached only to that instance.
            bgWorker = new BackgroundWorker();
            bgWorker.WorkerReportsProgress = false;
            bgWorker.WorkerSupportsCancellation = false;
            bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);

            // Disabling the control first stops the user from picking the refresh entry again
            // while a scan is running.
            this.StartBusyState();
            OnServerDiscoveryStarting();
            bgWorker.RunWorkerAsync();
        }

        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Any exception becomes a null result, and the completion handler treats null as a
                // failed scan.
                e.Result = mibeDex.Utils.SqlServerEnumerator.EnumerateSqlServer(false);
            }
            catch (Exception)
            {
                e.Result = null;
            }
        }

        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null)
            {
                this.BeginUpdate();

                this.Items.Clear();
                this.Items.Add(REFRESH_ITEM);

                foreach (string server in (List<string>)e.Result)
                {
                    this.Items.Add(server);
                }

                // A count above one means at least one server was found, so index 1, the first
                // server, is selected; this does not start another scan. With no servers, the text
                // is cleared.
                if (this.Items.Count > 1)
                {
                    this.SelectedIndex = 1;
                }
                else
                {
                    this.Text = string.Empty;
                }

                this.EndUpdate();
                // The list is stored only after a successful scan, so an empty result also
                // replaces the previous list.
                this.discoveredServers = e.Result as List<string>;
            }
            else
            {
                // Rebuilds the items from the previous servers so the refresh entry is no longer
                // selected and can be chosen again.
                this.RefreshServerCombo();
            }

            this.EndBusyState();
            OnServerDiscoveryEnded();
        }

        private void OnServerDiscoveryStarting()
        {
            if (ServerDiscoveryStarting != null)
            {
                ServerDiscoveryStarting(this, new EventArgs());
            }
        }

        private void OnServerDiscoveryEnded()
        {
            if (ServerDiscoveryEnded != null)
            {
                ServerDiscoveryEnded(this, new EventArgs());
            }
        }

        protected override void Init()
        {
            base.Init();

            this.discoveredServers = new List<string>();
            this.FirstItemExcluded = true;
            this.Image = ImageManager.Instance.SqlServer;

            RefreshServerCombo();        
        }

        private void RefreshServerCombo()
        {
            this.BeginUpdate();

            this.Items.Clear();
            this.Items.Add(REFRESH_ITEM);

            foreach (string server in this.discoveredServers)
            {
                this.Items.Add(server);
            }

            // With no servers the selection is left alone, so after Clear nothing is selected.
            // Landing on the refresh entry would start a scan.
            if (this.Items.Count > 1)
            {
                this.SelectedIndex = 1;
            }

            this.EndUpdate();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);

            // In every list this class builds, index 0 holds the refresh entry, so selecting it,
            // by the user or from code, starts a scan.
            if (this.SelectedIndex == 0)
            {
                this.StartEnumThread();
            }
        }

        public List<string> GetDiscoveredServers()
        {
            return this.discoveredServers;
        }

        public void SetDiscoveredServers(List<string> servers)
        {
            // A null list is ignored, and the current items stay as they are.
            if (servers == null)
            {
                return;
            }

            this.discoveredServers = servers;

            RefreshServerCombo();
        }
    }
}
