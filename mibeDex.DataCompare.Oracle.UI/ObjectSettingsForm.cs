/*
 * A dialog for viewing and saving the comparison settings of one paired table or one paired view,
 * hosting an ObjectSettingsUserControl that fills the center panel. The constructor that receives
 * a table pair or a view pair stores it and sets the other field to null. LoadLayout builds the
 * caption and title from the full names of the left and right entities. LoadData hands both pair
 * fields to the control and has it load them. ValidateEntry and Accept pass the validation and
 * saving work on to the control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using mibeDex.DataCompare.Oracle.UI.Resources.Text;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common;

namespace mibeDex.DataCompare.Oracle.UI
{
	public class ObjectSettingsForm : DialogBaseForm
	{
		private IContainer components;
		private ObjectSettingsUserControl objectSettingsUserControl;
		private PairedTable pairedTable;
		private PairedView pairedView;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.objectSettingsUserControl = new ObjectSettingsUserControl();
			this.centerPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// centerPanel
			// 
			this.centerPanel.Controls.Add(this.objectSettingsUserControl);
			this.centerPanel.Size = new System.Drawing.Size(844, 505);
			// 
			// objectSettingsUserControl
			// 
			this.objectSettingsUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.objectSettingsUserControl.Location = new System.Drawing.Point(5, 5);
			this.objectSettingsUserControl.Name = "objectSettingsUserControl";
			this.objectSettingsUserControl.Padding = new System.Windows.Forms.Padding(3);
			this.objectSettingsUserControl.Size = new System.Drawing.Size(834, 495);
			this.objectSettingsUserControl.TabIndex = 0;
			// 
			// ObjectSettingsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Caption = "ObjectSettingsForm";
			this.ClientSize = new System.Drawing.Size(844, 621);
			this.Name = "ObjectSettingsForm";
			this.StatusLabelVisible = true;
			this.Text = "ObjectSettingsForm";
			this.centerPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public ObjectSettingsForm()
		{
			this.InitializeComponent();
		}

		public ObjectSettingsForm(PairedTable pairedTable) : this()
		{
			this.pairedTable = pairedTable;
			this.pairedView = null;
		}

		public ObjectSettingsForm(PairedView pairedView) : this()
		{
			this.pairedTable = null;
			this.pairedView = pairedView;
		}

		protected override void InitMembers()
		{
			base.InitMembers();

			this.FormBorderStyle = FormBorderStyle.Sizable;
		}

		protected override void LoadLayout()
		{
			this.Icon = OracleImageManager.Instance.Icon;

			TableViewBase left, right;
			// The table pair takes precedence, and when it is null the view pair supplies the
			// entities, so one of the two must have been set through a constructor.
			if (this.pairedTable != null)
			{
				left = this.pairedTable.LeftEntity;
				right = this.pairedTable.RightEntity;
			}
			else
			{
				left = this.pairedView.LeftEntity;
				right = this.pairedView.RightEntity;
			}
			this.Caption = string.Format(UILabelResource.DIALOG_OBJECT_SETTINGS_FORM_CAPTION, left.FullNameDelimited, right.FullNameDelimited);
			this.Title = string.Format(UILabelResource.DIALOG_OBJECT_SETTINGS_FORM_TITLE, left.FullNameDelimited, right.FullNameDelimited);
		}

		protected override void LoadData()
		{
			// Both fields are always assigned, and one of them is null, which lets the control
			// tell a table pair from a view pair.
			this.objectSettingsUserControl.PairedTable = this.pairedTable;
			this.objectSettingsUserControl.PairedView = this.pairedView;
			this.objectSettingsUserControl.LoadData();
		}

		protected override bool ValidateEntry()
		{
			return this.objectSettingsUserControl.ValidateEntry();
		}

		protected override void Accept()
		{
			// Only saving happens here, because the entry check is done separately in
			// ValidateEntry.
			this.objectSettingsUserControl.SaveSettings();
		}
	}
}
