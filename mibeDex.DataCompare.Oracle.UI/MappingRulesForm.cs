/*
 * Dialog that hosts a mapping-rules control and hands it a comparer and a mapping manager. The
 * constructor only stores both; the LoadData override passes them to the control and then has it
 * load its rules. Validation and acceptance are handed to the same control, which checks the
 * entries and saves the rules, so this form adds no rule logic of its own.
 */
using System.ComponentModel;
using System.Windows.Forms;
using mibeDex.DataCompare.UI.Common;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;

namespace mibeDex.DataCompare.Oracle.UI {
    /// <summary>
    /// Summary description for MappingRulesForm.
    /// </summary>
    public class MappingRulesForm : DialogBaseForm {
        private System.ComponentModel.IContainer components;
        private MappingRulesUserControl pairingRulesUserControl;

        /// <summary>
        /// Held from construction until LoadData gives them to the rules control.
        /// </summary>
        private OracleDataCompare comparer;
        private OracleMappingManager mappingManager;

        protected override void Dispose(bool disposing) {
            if ( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.pairingRulesUserControl = new MappingRulesUserControl();
            this.centerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // centerPanel
            // 
            this.centerPanel.Controls.Add(this.pairingRulesUserControl);
            this.centerPanel.Size = new System.Drawing.Size(564, 373);
            // 
            // statusLabel
            // 
            this.statusLabel.Size = new System.Drawing.Size(342, 49);
            // 
            // pairingRulesUserControl
            // 
            this.pairingRulesUserControl.Comparer = null;
            this.pairingRulesUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pairingRulesUserControl.Location = new System.Drawing.Point(5, 5);
            this.pairingRulesUserControl.MappingManager = null;
            this.pairingRulesUserControl.Name = "pairingRulesUserControl";
            this.pairingRulesUserControl.Size = new System.Drawing.Size(554, 363);
            this.pairingRulesUserControl.TabIndex = 0;
            // 
            // MappingRulesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "MappingRulesForm";
            this.ClientSize = new System.Drawing.Size(564, 479);
            this.Name = "MappingRulesForm";
            this.StatusLabelVisible = true;
            this.Text = "MappingRulesForm";
            this.centerPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        #region Constructors

        /// <summary>
        /// Passes null for both, so the rules control later receives a null comparer and a null
        /// mapping manager.
        /// </summary>
        public MappingRulesForm() : this( null, null ) {
        }

        public MappingRulesForm( OracleDataCompare comparer, OracleMappingManager mappingManager ) {
            // The control must exist before any base-class hook touches it; the two arguments are
            // only stored here.
            InitializeComponent();
            this.comparer = comparer;
            this.mappingManager = mappingManager;
        }

        #endregion


        /// <summary>
        /// Adds nothing to the base behavior.
        /// </summary>
        protected override void InitMembers() {
            base.InitMembers();
        }

        protected override void LoadLayout() {
            base.LoadLayout();

            Caption = UILabelResource.DIALOG_MAPPING_FORM_CAPTION;
            Title = UILabelResource.DIALOG_MAPPING_FORM_TITLE;
            Icon = OracleImageManager.Instance.Icon;

            FormBorderStyle = FormBorderStyle.Sizable;
            // Tab indexes 10 and 11 are both above the rules control's TabIndex of 0.
            SetButtonsTabIndex( 10, 11 );
        }

        protected override void LoadData() {
            // Both values must be set before LoadRules runs, as the control loads its rules after
            // they are assigned.
            this.pairingRulesUserControl.Comparer = this.comparer;
            this.pairingRulesUserControl.MappingManager = this.mappingManager;
            this.pairingRulesUserControl.LoadRules();
        }

        protected override bool ValidateEntry() {
            // The control's answer alone decides whether the entries are valid.
            return this.pairingRulesUserControl.ValidateEntry();
        }

        protected override void Accept() {
            // Saving is left wholly to the control; the form keeps no copy of the rules.
            this.pairingRulesUserControl.SaveRules();
        }

    }//end class


}//end namespace
