using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using mibeDex.DataCompare.UI.Common;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// Edits the name rule by which the tables (or views) of the two schemas are paired: equal
    /// names, or names equal apart from a prefix or a suffix that differs between the sides.
    /// </summary>
    public class NameMappingRulesUserControl : UserControl, IMappingRuleControl
    {
        #region Fields

        private IContainer components = null;
        private OracleDataCompare comparer;
        private OracleMappingManager mappingManager;
        private bool tableObjects;

        private RadioButton exactRadioButton;
        private RadioButton prefixRadioButton;
        private RadioButton suffixRadioButton;
        private Label leftLabel;
        private TextBox leftTextBox;
        private Label rightLabel;
        private TextBox rightTextBox;

        #endregion

        #region Constructor

        public NameMappingRulesUserControl()
        {
            this.InitializeComponent();
            this.exactRadioButton.Text = UILabelResource.DIALOG_MAPPING_NAME_EXACT;
            this.prefixRadioButton.Text = UILabelResource.DIALOG_MAPPING_NAME_IGNORE_PREFIX;
            this.suffixRadioButton.Text = UILabelResource.DIALOG_MAPPING_NAME_IGNORE_POSTFIX;
            this.leftLabel.Text = UILabelResource.DIALOG_MAPPING_NAME_LEFT;
            this.rightLabel.Text = UILabelResource.DIALOG_MAPPING_NAME_RIGHT;
        }

        #endregion

        #region Properties

        public OracleDataCompare Comparer
        {
            get { return this.comparer; }
            set { this.comparer = value; }
        }

        public OracleMappingManager MappingManager
        {
            get { return this.mappingManager; }
            set { this.mappingManager = value; }
        }

        /// <summary>
        /// True edits the rule of the tables, false the rule of the views.
        /// </summary>
        public bool TableObjects
        {
            get { return this.tableObjects; }
            set { this.tableObjects = value; }
        }

        #endregion

        #region IMappingRuleControl Members

        public void LoadRules()
        {
            OracleMappingRule rule = this.GetRule();
            NameMappingRule nameRule = rule == null ? null : rule.NameMapping;
            if (nameRule == null)
            {
                this.exactRadioButton.Checked = true;
                return;
            }
            switch (nameRule.MappingRule)
            {
                case NameMappingRuleEnum.Prefix:
                    this.prefixRadioButton.Checked = true;
                    break;
                case NameMappingRuleEnum.Suffix:
                    this.suffixRadioButton.Checked = true;
                    break;
                default:
                    this.exactRadioButton.Checked = true;
                    break;
            }
            this.leftTextBox.Text = nameRule.LeftPart;
            this.rightTextBox.Text = nameRule.RightPart;
        }

        /// <summary>
        /// A prefix or suffix rule needs the part of at least one side.
        /// </summary>
        public bool ValidateEntry()
        {
            if (!this.exactRadioButton.Checked && this.leftTextBox.Text.Length == 0 && this.rightTextBox.Text.Length == 0)
            {
                DialogHelper.ShowWarningDialog(string.Format("Please enter the {0} of the left or the right names.",
                    this.prefixRadioButton.Checked ? "prefix" : "suffix"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the rule into the mapping manager; the schema rule is kept as it is.
        /// </summary>
        public void SaveRules()
        {
            OracleMappingRule rule = this.GetRule();
            if (rule == null)
            {
                rule = new OracleMappingRule();
            }

            NameMappingRule nameRule;
            if (this.prefixRadioButton.Checked)
            {
                nameRule = new NameMappingRule(NameMappingRuleEnum.Prefix);
            }
            else if (this.suffixRadioButton.Checked)
            {
                nameRule = new NameMappingRule(NameMappingRuleEnum.Suffix);
            }
            else
            {
                nameRule = new NameMappingRule(NameMappingRuleEnum.ExactMatch);
            }
            if (nameRule.MappingRule != NameMappingRuleEnum.ExactMatch)
            {
                nameRule.LeftPart = this.leftTextBox.Text;
                nameRule.RightPart = this.rightTextBox.Text;
            }
            rule.NameMapping = nameRule;

            if (this.tableObjects)
            {
                this.mappingManager.TableMappingRule = rule;
            }
            else
            {
                this.mappingManager.ViewMappingRule = rule;
            }
        }

        #endregion

        #region Private Methods

        private OracleMappingRule GetRule()
        {
            return this.tableObjects ? this.mappingManager.TableMappingRule : this.mappingManager.ViewMappingRule;
        }

        #endregion

        #region Event Handlers

        private void ruleRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            bool parts = !this.exactRadioButton.Checked;
            this.leftTextBox.Enabled = parts;
            this.rightTextBox.Enabled = parts;
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.exactRadioButton = new RadioButton();
            this.prefixRadioButton = new RadioButton();
            this.suffixRadioButton = new RadioButton();
            this.leftLabel = new Label();
            this.leftTextBox = new TextBox();
            this.rightLabel = new Label();
            this.rightTextBox = new TextBox();
            this.SuspendLayout();

            this.exactRadioButton.Location = new Point(10, 10);
            this.exactRadioButton.Size = new Size(320, 22);
            this.exactRadioButton.Name = "exactRadioButton";
            this.exactRadioButton.CheckedChanged += new EventHandler(this.ruleRadioButton_CheckedChanged);
            this.prefixRadioButton.Location = new Point(10, 35);
            this.prefixRadioButton.Size = new Size(320, 22);
            this.prefixRadioButton.Name = "prefixRadioButton";
            this.prefixRadioButton.CheckedChanged += new EventHandler(this.ruleRadioButton_CheckedChanged);
            this.suffixRadioButton.Location = new Point(10, 60);
            this.suffixRadioButton.Size = new Size(320, 22);
            this.suffixRadioButton.Name = "suffixRadioButton";
            this.suffixRadioButton.CheckedChanged += new EventHandler(this.ruleRadioButton_CheckedChanged);
            this.leftLabel.Location = new Point(30, 95);
            this.leftLabel.Size = new Size(60, 20);
            this.leftTextBox.Location = new Point(95, 92);
            this.leftTextBox.Size = new Size(180, 20);
            this.leftTextBox.Name = "leftTextBox";
            this.rightLabel.Location = new Point(30, 122);
            this.rightLabel.Size = new Size(60, 20);
            this.rightTextBox.Location = new Point(95, 119);
            this.rightTextBox.Size = new Size(180, 20);
            this.rightTextBox.Name = "rightTextBox";

            this.Controls.AddRange(new Control[] { this.exactRadioButton, this.prefixRadioButton, this.suffixRadioButton,
                this.leftLabel, this.leftTextBox, this.rightLabel, this.rightTextBox });
            this.BackColor = Color.White;
            this.Name = "NameMappingRulesUserControl";
            this.Size = new Size(400, 200);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
