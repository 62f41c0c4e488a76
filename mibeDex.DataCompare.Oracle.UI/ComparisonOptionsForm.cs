/*
 * Hosts a shared data-options user control in a dialog for editing Oracle data-compare options.
 * The constructors store the options, a list of disabled option properties and a disabled tab
 * index. The overridden layout, data, validation and accept hooks pass these to the control and
 * delegate to it. The control reaches the options through an OracleDataOptionManager. Options
 * reads the result back through that manager, and closing the form purges the control's option
 * collections.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using mibeDex.DataCompare.UI.Common.DataOptions;
using mibeDex.DataCompare.Oracle.UI.DataOptions;

namespace mibeDex.DataCompare.Oracle.UI {    
    public class ComparisonOptionsForm : mibeDex.DataCompare.UI.Common.DialogBaseForm {
        protected ComparisonOptionsForm() : this(null, null, -1) {
          
        }

        public ComparisonOptionsForm(OracleDataCompareOptions options) : this(options, null, -1) {
        }

        public ComparisonOptionsForm(OracleDataCompareOptions options, string[] disabledOptionsByProperty) : this(options, disabledOptionsByProperty, -1) {
        }

        public ComparisonOptionsForm(OracleDataCompareOptions options, int disabledTabPageIndex) : this(options, null, disabledTabPageIndex) {
        }

        /// <summary>
        /// Every other constructor chains here, passing -1 when no tab page is disabled and null
        /// when no option list is given.
        /// </summary>
        protected ComparisonOptionsForm(OracleDataCompareOptions options, string[] disabledOptionsByProperty, int disabledTabPageIndex) {
            InitializeComponent();

            this.options = options;
            this.disabledOptionsByProperty = disabledOptionsByProperty;
            this.disabledTabPageIndex = disabledTabPageIndex;
        }

        protected override void LoadLayout() {
            base.Caption = UI.Resources.Text.UILabelResource.DIALOG_OPTIONS_CAPTION;
            base.Title = Resources.Text.UILabelResource.DIALOG_OPTIONS_TITLE;
            base.FormBorderStyle = FormBorderStyle.Sizable;
            base.Icon = OracleImageManager.Instance.Icon;

            // -1 is the sentinel the shorter constructors pass, so no tab is disabled in that
            // case.
            if (disabledTabPageIndex != -1) {
                this.dataOptionsUserControl.DisableTabPage(disabledTabPageIndex);
            }
        }

        protected override void LoadData() {
            // A new manager is built around the stored options on each load, and the control keeps
            // it as its DataOptionManager.
            this.dataOptionsUserControl.LoadOptions(new OracleDataOptionManager(options), disabledOptionsByProperty);
        }

        protected override void OnFormClosed(FormClosedEventArgs e) {
            // Base close handling runs before the control's option collections are purged.
            base.OnFormClosed(e);
            dataOptionsUserControl.PurgeOptionCollections();
        }

        protected override bool ValidateEntry() {
            return this.dataOptionsUserControl.ValidateOptions();
        }

        protected override void Accept() {
            this.dataOptionsUserControl.UpdateOptions();
        }

        public OracleDataCompareOptions Options {
            get {
                // Reads through the manager the control holds, the one LoadData supplied, rather
                // than the stored options field.
                OracleDataOptionManager manager = this.dataOptionsUserControl.DataOptionManager as OracleDataOptionManager;
                return manager.Options;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.dataOptionsUserControl = new DataOptionsUserControl();

            this.centerPanel.SuspendLayout();
            this.SuspendLayout();

            this.centerPanel.Controls.Add(this.dataOptionsUserControl);
            this.centerPanel.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.centerPanel.Size = new System.Drawing.Size(764, 437);

            this.statusLabel.Size = new System.Drawing.Size(558, 49);

            this.dataOptionsUserControl.BackColor = Color.Transparent;
            this.dataOptionsUserControl.Dock = DockStyle.Fill;
            this.dataOptionsUserControl.Location = new Point(5, 0);
            this.dataOptionsUserControl.Margin = new Padding(0);
            this.dataOptionsUserControl.Name = "dataOptionsUserControl";
            this.dataOptionsUserControl.Size = new System.Drawing.Size(754, 437);
            this.dataOptionsUserControl.TabIndex = 0;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "ComparisonOptionsForm";
            this.ClientSize = new System.Drawing.Size(764, 543);
            this.Name = "ComparisonOptionsForm";
            this.StatusLabelVisible = true;
            this.Text = "ComparisonOptionsForm";
            
            this.centerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DataOptionsUserControl dataOptionsUserControl;
        private int disabledTabPageIndex;
        private string[] disabledOptionsByProperty;
        private OracleDataCompareOptions options;
        private IContainer components;
    }
}
