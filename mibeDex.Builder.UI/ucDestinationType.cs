/*
 * Wizard page where the user chooses whether the destination database already exists or must be
 * created. If it must be created, the user picks blank, from a backup or from a script. The choice
 * writes nothing to the context and only decides which page GetNextPage returns. ReadFromContext
 * sets the radios from the stored action type.
 */
using System;
using System.Windows.Forms;
using mibeDex.Builder.Core;

namespace mibeDex.Builder.UI
{
    public partial class ucDestinationType : UserControl, IWizardPage
    {
        #region Constructor

        public ucDestinationType()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            // Set default
            optExisting.Checked = true;
            optNewBlank.Checked = true;
        }

        #endregion

        #region Events

        private void optExisting_CheckedChanged(object sender, EventArgs e)
        {
            // The creation sub-options can be used only when optExisting is cleared, which happens
            // when optCreate is picked.
            if (optExisting.Checked)
            {
                panNewOptions.Enabled = false;
            }
            else
            {
                panNewOptions.Enabled = true;
            }
        }

        #endregion

        #region IWizardPage Members

        public void WriteToContext(BuilderContext context)
        {
        }

        public void ReadFromContext(BuilderContext context)
        {
            if (context.DestinationServer.Database.ActionType == DatabaseActionType.DestinationExists)
            {
                optExisting.Checked = true;
                optCreate.Checked = false;
                // Now look at type
                optNewBlank.Checked = true;
                optNewBackup.Checked = false;
                optNewScript.Checked = false;
            }
            else
            {
                optExisting.Checked = false;
                optCreate.Checked = true;
                // Each create radio is checked only for its own action type; if none matches, all
                // three stay cleared and GetNextPage falls through to the script page.
                optNewBlank.Checked = context.DestinationServer.Database.ActionType == DatabaseActionType.DestinationCreateBlank;
                optNewBackup.Checked = context.DestinationServer.Database.ActionType == DatabaseActionType.DestinationCreateBackup;
                optNewScript.Checked = context.DestinationServer.Database.ActionType == DatabaseActionType.DestinationCreateScript;
            }
        }

        public bool ValidateEntry(bool quiet)
        {
            // Do sanity check of the entries on this page
            // Note: if quiet is true, no messages should be displayed

            return true;
        }

        public void Reset()
        {
            // Reset repeats the construction defaults: existing database, with blank creation
            // preselected.
            InitMembers();
        }

        public void MoveNext()
        {
            if (PageNext != null) PageNext(this, new PageNextEventArgs());
        }

        public void MoveBack()
        {
            if (PageBack != null) PageBack(this, new PageBackEventArgs());
        }

        public void PrepareToShow(WizardPageCollection pages)
        {
        }

        public PageHelper GetNextPage(WizardPageCollection pages)
        {
            // The existing-database choice is checked first. Among the create options, blank is
            // checked before backup, and any other state goes to the script page.
            if (optExisting.Checked)
                return pages["DestinationDatabaseExisting"];
            else
            {
                if (optNewBlank.Checked)
                    return pages["DestinationDatabaseCreateBlank"];
                else if (optNewBackup.Checked)
                    return pages["DestinationDatabaseCreateFromBackup"];
                else
                    return pages["DestinationDatabaseCreateFromScript"];
            }
        }

        public string PageName
        {
            get { return "DestinationDatabaseCreateChoice"; }
        }

        public event PageNextEventHandler PageNext;

        public event PageBackEventHandler PageBack;


        #endregion

    }
}
