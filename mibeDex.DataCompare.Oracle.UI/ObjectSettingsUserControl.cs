/*
 * Hosts a tab control of settings pages for one paired table or view, each page a bordered panel
 * filled by an editor control. The constructor builds the fixed pages for mapped columns, data key
 * and where clause in that order. Assigning PairedTable or PairedView passes the pair to each
 * editor, and adds an excluded columns page when either side has excluded columns. Callers then
 * use LoadData to fill the editors, ValidateEntry to check them in page order, and SaveSettings to
 * write the three fixed editors back.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
 using mibeDex.DataCompare.Core;

namespace mibeDex.DataCompare.Oracle.UI
{
	/// <summary>
	/// This user control displays object-related settings.
	/// </summary>
 public class ObjectSettingsUserControl : UserControl
	{
		/// <summary>
		/// The three fixed editors are created in CompleteLayout, so they are non-null once the
		/// constructor returns; unsupportedColumnsControl stays null until a pair with excluded
		/// columns is assigned.
		/// </summary>
		PairedColumnGrid pairedColumnGrid;
		ExcludedColumnsUserControl unsupportedColumnsControl;
		KeyUserControl keySelectionControl;
		WhereClauseUserControl whereClauseControl;

		Panel pairedColumnPanel;
		Panel keysPanel;
		Panel whereClausesPanel;
		Panel unsupportedPanel;

		private IContainer components;
		private TabControl tabControl;
        
		public ObjectSettingsUserControl()
		{
			InitializeComponent();
			InitMembers();
			InitLabels();
			// InitLabels must run before CompleteLayout, because the image indexes passed to
			// AddPage refer to the image list it assigns.
			CompleteLayout();
		}

		private void InitMembers()
		{
			pairedColumnGrid = null;
			unsupportedColumnsControl = null;
			keySelectionControl = null;
			whereClauseControl = null;
		}

		private void InitLabels()
		{
			tabControl.ImageList = OracleImageManager.Instance.ObjectSettingsTabImageList;
		}

		/// <summary>
		/// Appends a tab page titled text, puts a bordered panel in it and docks userControl to
		/// fill that panel; an imageIndex of -1 leaves the page without an image.
		/// </summary>
		private void AddPage(string text, int imageIndex, out Panel panel, Control userControl)
		{
			panel = new Panel();
			panel.BorderStyle = BorderStyle.FixedSingle;
			// TabPages.Add appends, so the new page is the last one, at Count - 1.
			tabControl.TabPages.Add(text);

			// Set tab properties

			int newIndex = tabControl.TabPages.Count - 1;
			
			if (imageIndex != -1)
			{
				tabControl.TabPages[newIndex].ImageIndex = imageIndex;
			}
			
			tabControl.TabPages[newIndex].Padding = new Padding(10);
			tabControl.TabPages[newIndex].BackColor = Color.White;
			tabControl.TabPages[newIndex].BorderStyle = BorderStyle.None;
			tabControl.TabPages[newIndex].Controls.Add(panel);

			// Add control to panel.
			panel.Dock = DockStyle.Fill;
			panel.Controls.Add(userControl);
			userControl.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// The order of these pages fixes the indexes ValidateEntry selects: mapped columns 0, data
		/// key 1, where clause 2.
		/// </summary>
		private void CompleteLayout()
		{
			// Add column grid
			pairedColumnGrid = new PairedColumnGrid();
			AddPage(Resources.Text.UILabelResource.DIALOG_OBJECT_SETTINGS_TAB_CONTROL_MAPPED_COLUMNS,
				OracleImageManager.Instance.ObjectSettingsColumnTabImageIndex, out pairedColumnPanel, pairedColumnGrid);

			// Add keys
			keySelectionControl = new KeyUserControl();
			AddPage(Resources.Text.UILabelResource.DIALOG_OBJECT_SETTINGS_TAB_CONTROL_DATA_KEY,
				OracleImageManager.Instance.ObjectSettingsKeyTabImageIndex, out keysPanel, keySelectionControl);

			// Add filters
			whereClauseControl = new WhereClauseUserControl();
			AddPage(Resources.Text.UILabelResource.DIALOG_OBJECT_SETTINGS_TAB_CONTROL_WHERE_CLAUSE,
				-1, out whereClausesPanel, whereClauseControl);
		}

		/// <summary>
		/// Adds the page when at least one side has excluded columns: counts 0 and 2 add it and
		/// return true, while 0 and 0 add nothing and return false.
		/// </summary>
		private bool AttemptCreateUnsupportedColumnsPage(ColumnCollection xUnSupportedColumns, ColumnCollection yUnSupportedColumns)
		{
			if (xUnSupportedColumns.Count > 0 || yUnSupportedColumns.Count > 0)
			{
				unsupportedColumnsControl = new ExcludedColumnsUserControl();
				AddPage(Resources.Text.UILabelResource.DIALOG_OBJECT_SETTINGS_TAB_CONTROL_EXCLUDED_COLUMNS,
					-1, out unsupportedPanel, unsupportedColumnsControl);

				return true;
			}

			return false;
		}

		/// <summary>
		/// This property specifies the paired pair to assign in the form.
		/// </summary>
		public PairedTable PairedTable
		{
			set
			{
				// A null pair is ignored, and the editors keep whatever pair they had.
				if (value == null)
        {
          return;
        }

				pairedColumnGrid.PairedTable = value;
				keySelectionControl.PairedTable = value;
				whereClauseControl.PairedTable = value;

        
				// The excluded columns editor exists only after this call returns true, so it is
				// given the pair only in that case.
				if (AttemptCreateUnsupportedColumnsPage(value.LeftEntity.ExcludedColumns, value.RightEntity.ExcludedColumns))
				{
					unsupportedColumnsControl.PairedTable = value;
				}
			}
		}

		/// <summary>
		/// This property specifies the paired view to assign in the form.
		/// </summary>
		public PairedView PairedView
		{
			set
			{
				if (value == null)
				{
					return;
				}

				pairedColumnGrid.PairedView = value;
				keySelectionControl.PairedView = value;
				whereClauseControl.PairedView = value;

				if (AttemptCreateUnsupportedColumnsPage(value.LeftEntity.ExcludedColumns, value.RightEntity.ExcludedColumns))
				{
					unsupportedColumnsControl.PairedView = value;
				}
			}
		}

		/// <summary>
		/// This method can be used to load settings to their correspond controls.
		/// </summary>
		public void LoadData()
		{
			pairedColumnGrid.LoadData(true);
			pairedColumnGrid.ResizeColumns();
			keySelectionControl.LoadKeys();
			whereClauseControl.LoadWhereClauses();

			// Null when no excluded columns page was added.
			if (unsupportedColumnsControl != null)
			{
				unsupportedColumnsControl.LoadData();
			}
		}

		/// <summary>
		/// This method can be used to validate user-entered values.
		/// </summary>
		/// <returns>True if entry is valid.</returns>
		public bool ValidateEntry()
		{
			// Checks stop at the first failing editor and switch to its tab; if the key editor
			// fails, tab 1 is selected and the where clause is not checked.
			if (!pairedColumnGrid.ValidateEntry())
			{
				tabControl.SelectedIndex = 0;
				return false;
			}

			if (!keySelectionControl.ValidateEntry())
			{
				tabControl.SelectedIndex = 1;
				return false;
			}

			if (!whereClauseControl.ValidateEntry())
			{
				tabControl.SelectedIndex = 2;
				return false;
			}
            
			return true;
		}

		/// <summary>
		/// This method can be used to save contro value to the underlying objects.
		/// </summary>
		public void SaveSettings()
		{
			pairedColumnGrid.SavePairColumns();
			keySelectionControl.SaveKeys();
			whereClauseControl.SaveWhereClauses();
		}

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
			this.tabControl = new TabControl();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Dock = DockStyle.Fill;
			this.tabControl.Location = new Point(3, 3);
			this.tabControl.Multiline = true;
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new Size(744, 541);
			this.tabControl.TabIndex = 0;
			// 
			// ObjectSettingsUserControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tabControl);
			this.Name = "ObjectSettingsUserControl";
			this.Padding = new Padding(3);
			this.Size = new Size(750, 547);
			this.ResumeLayout(false);
		}
	}
}
