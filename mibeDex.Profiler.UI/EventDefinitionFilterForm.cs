/*
 * Lets the user build filters on a profiler event's columns and keeps them in EventFilterDtos for
 * the caller. On load the column list is filled and the first column is selected. Selecting a
 * column makes its filter current, or creates a new one, and shows that filter's items and AND/OR
 * choice. Add and Delete edit the current filter's own item list and then rebind the grid to fresh
 * clones of it. A new filter joins EventFilterDtos only when its first item is added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using mibeDex.Profiler.Interfaces;
using mibeDex.Profiler.UI.Properties;

namespace mibeDex.Profiler.UI
{
   public class EventDefinitionFilterForm : BaseDialogForm
   {
      #region Constants

      /// <summary>
      /// A column whose Value equals this or DATABASEID_VALUE is left out of the list by
      /// LoadEventColumns.
      /// </summary>
      private const int DATABASENAME_VALUE = 35;
      private const int DATABASEID_VALUE = 3;

      #endregion
      #region Fields

      /// <summary>
      /// All candidate columns passed to the constructor. Each listed column is stored as its
      /// ListViewItem's Tag and matched to filters by Id.
      /// </summary>
      private List<IEventColumnDto> eventColumnDtos;
      private List<IEventDefinitionFilterDto> eventnFilterDtos;
      /// <summary>
      /// Clones of the current filter's items that the grid is bound to. The list is replaced on
      /// every rebind, so it never holds the items that are saved.
      /// </summary>
      private List<IEventDefinitionFilterItemDto> eventFilterItems;
      /// <summary>
      /// Filter of the selected column. Add, Delete, the radio handlers and FillComparisonOperators
      /// all read it. It is null until ChangeSelectedEventColumn first runs with a selection.
      /// </summary>
      private IEventDefinitionFilterDto currentFilter;
      private DialogResult answer;

      #endregion
      #region Enums

      /// <summary>
      /// Integer values 0 to 8 are stored in an item's ComparisonOperator. RegEx (8) has no
      /// counterpart in SqlComparisonOperators.
      /// </summary>
      private enum ComparisonOperators
      {
         Equal,
         NotEqual,
         GreaterThan,
         LessThan,
         GreaterThanOrEqual,
         LessThanOrEqual,
         Like,
         NotLike,
         RegEx
      }

      /// <summary>
      /// Used only to work out which ComparisonOperators values have no SQL equivalent. Matching is
      /// by integer value, not by name.
      /// </summary>
      private enum SqlComparisonOperators
      {
         Equal,
         NotEqual,
         GreaterThan,
         LessThan,
         GreaterThanOrEqual,
         LessThanOrEqual,
         Like,
         NotLike
      }

      private enum LogicalOperator
      {
         And,
         Or
      }
      #endregion
      #region Struct

      /// <summary>
      /// Combo box entry. ToString returns Name, so the combo shows the name while Value carries
      /// the operator number.
      /// </summary>
      private struct CmbItem
      {
         public string Name;
         public int Value;

         public CmbItem(int value, string name)
         {
            Name = name;
            Value = value;
         }

         public override string ToString()
         {
            return Name;
         }
      }

      #endregion

      #region Vývojár grafického dizajnéra generované kód

      /// <summary> 
      /// Uvoľňuje všetky používané zdroje.
      /// </summary>
      /// <param name="disposing">hodnota true v prípade, že by sa mali spravované zdroje uvoľniť; inak false.</param>
      protected override void Dispose(bool disposing)
      {
         // Frees the designer-created components container before the base dispose.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Kód generovaný pomocou Návrhára komponentov

      /// <summary> 
      /// Vyžaduje sa premenná návrhára - nepoužívajte ju na žiadnom inom mieste.
      /// </summary>
      private System.ComponentModel.IContainer components;

      /// <summary> 
      /// Metóda vyžaduje inicializáciu Návrhára komponentu - nepoužívajte editor kódu 
      /// na úpravu ani na zmenu obsahu tejto metódy.
      /// </summary>
      private void InitializeComponent()
      {
            Janus.Windows.GridEX.GridEXLayout gridEXLayout2 = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventDefinitionFilterForm));
            this.lstColumns = new System.Windows.Forms.ListView();
            this.eventColumnName = new System.Windows.Forms.ColumnHeader();
            this.dgFilterItems = new Janus.Windows.GridEX.GridEX();
            this.cmbComparisonOperators = new System.Windows.Forms.ComboBox();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblCriteria = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbLogicalOperator = new System.Windows.Forms.GroupBox();
            this.rdbOr = new System.Windows.Forms.RadioButton();
            this.rdbAnd = new System.Windows.Forms.RadioButton();
            this.lblEventColumnDescription = new System.Windows.Forms.Label();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgFilterItems)).BeginInit();
            this.gbLogicalOperator.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Size = new System.Drawing.Size(568, 51);
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(78, 13);
            this.lblHeaderTitle.Text = "Event Filters";
            // 
            // pbObject
            // 
            this.pbObject.Image = global::mibeDex.Profiler.UI.Properties.Resources.form_add_filter32x32;
            this.pbObject.Location = new System.Drawing.Point(531, 9);
            this.pbObject.Size = new System.Drawing.Size(34, 41);
            // 
            // lblObject
            // 
            this.lblObject.Text = "Add or edit filters for the defined event";
            // 
            // gbHeaderLine
            // 
            this.gbHeaderLine.Location = new System.Drawing.Point(-6, 50);
            this.gbHeaderLine.Size = new System.Drawing.Size(723, 3);
            // 
            // gbContent
            // 
            this.gbContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.gbContent.Location = new System.Drawing.Point(-6, 379);
            this.gbContent.Size = new System.Drawing.Size(714, 3);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(405, 389);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(486, 389);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lstColumns
            // 
            this.lstColumns.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.eventColumnName});
            this.lstColumns.FullRowSelect = true;
            this.lstColumns.HideSelection = false;
            this.lstColumns.Location = new System.Drawing.Point(1, 57);
            this.lstColumns.MultiSelect = false;
            this.lstColumns.Name = "lstColumns";
            this.lstColumns.Size = new System.Drawing.Size(194, 322);
            this.lstColumns.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstColumns.TabIndex = 21;
            this.lstColumns.UseCompatibleStateImageBehavior = false;
            this.lstColumns.View = System.Windows.Forms.View.Details;
            this.lstColumns.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstColumns_MouseUp);
            this.lstColumns.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstColumns_KeyUp);
            // 
            // eventColumnName
            // 
            this.eventColumnName.Text = "EventColumnName";
            this.eventColumnName.Width = 170;
            // 
            // dgFilterItems
            // 
            gridEXLayout2.LayoutReferences.AddRange(new Janus.Windows.Common.Layouts.JanusLayoutReference[] {
            new Janus.Windows.Common.Layouts.JanusLayoutReference("GridEXLayoutData.RootTable.Columns.Column3.ButtonImage", ((object)(resources.GetObject("gridEXLayout2.LayoutReferences"))))});
            gridEXLayout2.LayoutString = resources.GetString("gridEXLayout2.LayoutString");
            this.dgFilterItems.DesignTimeLayout = gridEXLayout2;
            this.dgFilterItems.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Default;
            this.dgFilterItems.FocusCellFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;
            this.dgFilterItems.FocusCellFormatStyle.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgFilterItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgFilterItems.FrozenColumns = 3;
            this.dgFilterItems.GroupByBoxVisible = false;
            this.dgFilterItems.Location = new System.Drawing.Point(201, 235);
            this.dgFilterItems.Name = "dgFilterItems";
            this.dgFilterItems.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.dgFilterItems.Size = new System.Drawing.Size(364, 144);
            this.dgFilterItems.TabIndex = 22;
            this.dgFilterItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgFilterItems_MouseUp);
            // 
            // cmbComparisonOperators
            // 
            this.cmbComparisonOperators.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComparisonOperators.FormattingEnabled = true;
            this.cmbComparisonOperators.Location = new System.Drawing.Point(201, 208);
            this.cmbComparisonOperators.Name = "cmbComparisonOperators";
            this.cmbComparisonOperators.Size = new System.Drawing.Size(147, 21);
            this.cmbComparisonOperators.TabIndex = 23;
            this.cmbComparisonOperators.SelectedIndexChanged += new System.EventHandler(this.cmbComparisonOperators_SelectedIndexChanged);
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(354, 208);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(155, 20);
            this.txtValue.TabIndex = 24;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(516, 205);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(49, 23);
            this.btnAdd.TabIndex = 26;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblCriteria
            // 
            this.lblCriteria.AutoSize = true;
            this.lblCriteria.Location = new System.Drawing.Point(198, 192);
            this.lblCriteria.Name = "lblCriteria";
            this.lblCriteria.Size = new System.Drawing.Size(39, 13);
            this.lblCriteria.TabIndex = 29;
            this.lblCriteria.Text = "Criteria";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(354, 191);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 30;
            this.label1.Text = "Value";
            // 
            // gbLogicalOperator
            // 
            this.gbLogicalOperator.Controls.Add(this.rdbOr);
            this.gbLogicalOperator.Controls.Add(this.rdbAnd);
            this.gbLogicalOperator.Location = new System.Drawing.Point(201, 141);
            this.gbLogicalOperator.Name = "gbLogicalOperator";
            this.gbLogicalOperator.Size = new System.Drawing.Size(364, 44);
            this.gbLogicalOperator.TabIndex = 31;
            this.gbLogicalOperator.TabStop = false;
            this.gbLogicalOperator.Text = "Logical Operator";
            // 
            // rdbOr
            // 
            this.rdbOr.AutoSize = true;
            this.rdbOr.Checked = true;
            this.rdbOr.Location = new System.Drawing.Point(314, 19);
            this.rdbOr.Name = "rdbOr";
            this.rdbOr.Size = new System.Drawing.Size(41, 17);
            this.rdbOr.TabIndex = 30;
            this.rdbOr.TabStop = true;
            this.rdbOr.Text = "OR";
            this.rdbOr.UseVisualStyleBackColor = true;
            this.rdbOr.Click += new System.EventHandler(this.rdbOr_CheckedChanged);
            // 
            // rdbAnd
            // 
            this.rdbAnd.AutoSize = true;
            this.rdbAnd.Location = new System.Drawing.Point(6, 20);
            this.rdbAnd.Name = "rdbAnd";
            this.rdbAnd.Size = new System.Drawing.Size(48, 17);
            this.rdbAnd.TabIndex = 29;
            this.rdbAnd.Text = "AND";
            this.rdbAnd.UseVisualStyleBackColor = true;
            this.rdbAnd.Click += new System.EventHandler(this.rdbAnd_CheckedChanged);
            // 
            // lblEventColumnDescription
            // 
            this.lblEventColumnDescription.Location = new System.Drawing.Point(201, 70);
            this.lblEventColumnDescription.Name = "lblEventColumnDescription";
            this.lblEventColumnDescription.Size = new System.Drawing.Size(364, 68);
            this.lblEventColumnDescription.TabIndex = 32;
            this.lblEventColumnDescription.Text = "lblEventColumnDescription";
            // 
            // EventDefinitionFilterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 418);
            this.Controls.Add(this.lblEventColumnDescription);
            this.Controls.Add(this.gbLogicalOperator);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblCriteria);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.cmbComparisonOperators);
            this.Controls.Add(this.dgFilterItems);
            this.Controls.Add(this.lstColumns);
            this.MinimizeBox = false;
            this.Name = "EventDefinitionFilterForm";
            this.Text = "Edit Filter";
            this.Load += new System.EventHandler(this.TraceFilterForm_Load);
            this.Controls.SetChildIndex(this.lstColumns, 0);
            this.Controls.SetChildIndex(this.pnlHeader, 0);
            this.Controls.SetChildIndex(this.gbHeaderLine, 0);
            this.Controls.SetChildIndex(this.gbContent, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.dgFilterItems, 0);
            this.Controls.SetChildIndex(this.cmbComparisonOperators, 0);
            this.Controls.SetChildIndex(this.txtValue, 0);
            this.Controls.SetChildIndex(this.btnAdd, 0);
            this.Controls.SetChildIndex(this.lblCriteria, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.gbLogicalOperator, 0);
            this.Controls.SetChildIndex(this.lblEventColumnDescription, 0);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgFilterItems)).EndInit();
            this.gbLogicalOperator.ResumeLayout(false);
            this.gbLogicalOperator.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

      }

      #endregion

      private System.Windows.Forms.ListView lstColumns;
      private System.Windows.Forms.ColumnHeader eventColumnName;
      /// <summary>
      /// The layout comes from resources. dgFilterItems_MouseUp depends on its column keyed
      /// "Delete".
      /// </summary>
      private Janus.Windows.GridEX.GridEX dgFilterItems;
      private System.Windows.Forms.ComboBox cmbComparisonOperators;
      private System.Windows.Forms.TextBox txtValue;
      private System.Windows.Forms.Button btnAdd;
      private System.Windows.Forms.Label lblCriteria;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.GroupBox gbLogicalOperator;
      private System.Windows.Forms.RadioButton rdbOr;
      private System.Windows.Forms.RadioButton rdbAnd;
      private System.Windows.Forms.Label lblEventColumnDescription;
      #endregion

      #region Properties

      /// <summary>
      /// Set to OK by the OK button and to Cancel by the Cancel button. The caller reads it to
      /// decide whether to keep EventFilterDtos.
      /// </summary>
      public DialogResult Answer
      {
         get
         {
            return answer;
         }
         set
         {
            answer = value;
         }
      }

      /// <summary>
      /// Read at load to bold filtered columns and to find each column's filter, so the caller must
      /// assign it before the form loads.
      /// </summary>
      public List<IEventDefinitionFilterDto> EventFilterDtos
      {
         get
         {
            return eventnFilterDtos;
         }
         set
         {
            eventnFilterDtos = value;
         }
      }

      #endregion

      #region Constructor

      /// <summary>
      /// Starts with an empty filter list. Assigning EventFilterDtos afterwards supplies existing
      /// filters.
      /// </summary>
      public EventDefinitionFilterForm(List<IEventColumnDto> eventColumns)
      {
         InitializeComponent();
         eventColumnDtos = eventColumns;
         EventFilterDtos = new List<IEventDefinitionFilterDto>();
      }

      #endregion
      #region Event Handlers

      /// <summary>
      /// Columns must be loaded before bolding, because bolding searches the list items. The list
      /// sorts ascending, so Items[0] is the alphabetically first column.
      /// </summary>
      private void TraceFilterForm_Load(object sender, EventArgs e)
      {
         LoadEventColumns();
         MakeBoldColumnsWithFilters();
         lblEventColumnDescription.Text = "";
         if (lstColumns.Items.Count > 0)
         {
            lstColumns.Items[0].Selected = true;
         }
         // Runs the same path as a click, so a current filter and its operators exist from the
         // start.
         ChangeSelectedEventColumn();
      }

      private void btnOk_Click(object sender, EventArgs e)
      {
         Answer = DialogResult.OK;
      }

      private void btnCancel_Click(object sender, EventArgs e)
      {
         Answer = DialogResult.Cancel;
         Close();
      }

      private void btnAdd_Click(object sender, EventArgs e)
      {
         // SelectedIndex is checked first because IsFilterValid casts SelectedItem and would fail
         // on null.
         if (cmbComparisonOperators.SelectedIndex != -1 && IsFilterValid())
         {
            IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();

            IEventDefinitionFilterItemDto eventDefinitionFilterItem = profilerFactory.CreateEventDefinitionFilterItem();
            // Stores the operator's integer value, for example 8 when RegEx is chosen.
            eventDefinitionFilterItem.ComparisonOperator = ((CmbItem)cmbComparisonOperators.SelectedItem).Value;
            eventDefinitionFilterItem.Value = txtValue.Text;
            eventDefinitionFilterItem.EventDefinitionFilter = currentFilter;
            // Adds to the filter's real list. The grid list below is rebuilt from it as clones.
            currentFilter.EventDefinitionFilterItems.Add(eventDefinitionFilterItem);

            eventFilterItems = new List<IEventDefinitionFilterItemDto>();
            CopyEventDefinitionFilterItems(currentFilter.EventDefinitionFilterItems, eventFilterItems);
            dgFilterItems.DataSource = eventFilterItems;
            dgFilterItems.Refetch();
            txtValue.Text = String.Empty;

            bool eventFilterExists = false;
            // Matches filters by Id. A filter created in ChangeSelectedEventColumn is added here
            // on its first item, and later adds find it and skip.
            for (int i = 0; i < EventFilterDtos.Count && !eventFilterExists; i++)
            {
               if (EventFilterDtos[i].Id == currentFilter.Id)
               {
                  eventFilterExists = true;
               }
            }
            if (!eventFilterExists)
            {
               EventFilterDtos.Add(currentFilter);
            }
            // Bolds the column so it is marked as filtered without reloading.
            ChangeColumnFont(currentFilter, FontStyle.Bold);
         }
      }

      /// <summary>
      /// Mouse and key handlers both re-read the selection, so arrow-key moves also switch the
      /// current filter.
      /// </summary>
      private void lstColumns_MouseUp(object sender, MouseEventArgs e)
      {
         if (lstColumns.SelectedItems.Count > 0)
         {
            ChangeSelectedEventColumn();
         }
      }

      /// <summary>
      /// Wired to the radio's Click in InitializeComponent. It writes the choice straight into the
      /// current filter, so the operator is kept even if no item is added.
      /// </summary>
      private void rdbOr_CheckedChanged(object sender, EventArgs e)
      {
         if (currentFilter != null)
         {
            if (rdbOr.Checked)
            {
               currentFilter.LogicalOperator = (int)LogicalOperator.Or;
            }
            else
            {
               currentFilter.LogicalOperator = (int)LogicalOperator.And;
            }
            // Redraws the grid without rebinding its data.
            dgFilterItems.Refresh();
         }
      }

      private void rdbAnd_CheckedChanged(object sender, EventArgs e)
      {
         if (currentFilter != null)
         {
            if (rdbAnd.Checked)
            {
               currentFilter.LogicalOperator = (int)LogicalOperator.And;
            }
            else
            {
               currentFilter.LogicalOperator = (int)LogicalOperator.Or;
            }
            dgFilterItems.Refresh();
         }
      }

      private void lstColumns_KeyUp(object sender, KeyEventArgs e)
      {
         if (lstColumns.SelectedItems.Count > 0)
         {
            ChangeSelectedEventColumn();
         }
      }

      private void dgFilterItems_MouseUp(object sender, MouseEventArgs e)
      {
         // Acts only when the click lands in the column keyed "Delete".
         if (dgFilterItems.CurrentColumn != null && dgFilterItems.CurrentColumn.Key == "Delete")
         {
            Janus.Windows.GridEX.GridEXRow row = dgFilterItems.GetRow();
            // The row holds a clone, so the original item is found in the current filter by Id and
            // removed.
            IEventDefinitionFilterItemDto itemDto = (IEventDefinitionFilterItemDto)row.DataRow;

            bool isFilterItemRemoved = false;
            // The loop stops after the first removal, so only one item with a given Id is removed.
            for (int i = 0; i < currentFilter.EventDefinitionFilterItems.Count && !isFilterItemRemoved; i++)
            {
               if (currentFilter.EventDefinitionFilterItems[i].Id == itemDto.Id)
               {
                  isFilterItemRemoved = true;
                  currentFilter.EventDefinitionFilterItems.RemoveAt(i);
               }
            }

            // An emptied filter loses its bold mark but stays in EventFilterDtos with no items.
            if (currentFilter.EventDefinitionFilterItems.Count == 0) {
               ChangeColumnFont(currentFilter, FontStyle.Regular);
            }

            eventFilterItems = new List<IEventDefinitionFilterItemDto>();
            CopyEventDefinitionFilterItems(currentFilter.EventDefinitionFilterItems, eventFilterItems);
            dgFilterItems.DataSource = eventFilterItems;
            dgFilterItems.Refetch();
         }
      }

      private void cmbComparisonOperators_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (cmbComparisonOperators.SelectedItem != null)
         {
            // Like and NotLike start with "%" in the value box. Any other operator clears it.
            if (((CmbItem)cmbComparisonOperators.SelectedItem).Value == (int)ComparisonOperators.Like ||
                    ((CmbItem)cmbComparisonOperators.SelectedItem).Value == (int)ComparisonOperators.NotLike)
            {
               txtValue.Text = "%";
            }
            else
            {
               txtValue.Text = "";
            }
         }
      }

      private bool IsFilterValid()
      {
         // For RegEx, the value must compile as a .NET Regex. If it does not, ArgumentException
         // shows its message and the item is not added. Other operators accept any text, including
         // empty.
         if (((CmbItem)cmbComparisonOperators.SelectedItem).Value == (int)ComparisonOperators.RegEx)
         {
            try
            {
               Regex regEx = new Regex(txtValue.Text);
               return true;
            }
            catch (ArgumentException e)
            {
               MessageBox.Show(e.Message, Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
               return false;
            }
         }
         else
         {
            return true;
         }
      }

      #endregion
      #region Utilities

      /// <summary>
      /// Restyles the first listed column whose Id equals the filter's column Id. A new Font is
      /// built from the item's current font with only the style changed.
      /// </summary>
      private void ChangeColumnFont(IEventDefinitionFilterDto eventDefinitionFilter, FontStyle fontStyle)
      {
         bool found = false;
         for (int i = 0; i < lstColumns.Items.Count && !found; i++)
         {
            if (((IEventColumnDto)lstColumns.Items[i].Tag).Id == eventDefinitionFilter.EventColumn.Id)
            {
               found = true;
               lstColumns.Items[i].Font = new Font(lstColumns.Items[i].Font, fontStyle);
            }
         }
      }

      /// <summary>
      /// Bolds the column of every filter that has at least one item. Filters with no items leave
      /// their column in its regular font.
      /// </summary>
      private void MakeBoldColumnsWithFilters()
      {
         foreach (IEventDefinitionFilterDto eventFilterDto in EventFilterDtos)
         {
            if (eventFilterDto.EventDefinitionFilterItems.Count > 0)
            {
               bool found = false;
               for (int i = 0; i < lstColumns.Items.Count && !found; i++)
               {
                  if (((IEventColumnDto)lstColumns.Items[i].Tag).Id == eventFilterDto.EventColumn.Id)
                  {
                     found = true;
                     lstColumns.Items[i].Font = new Font(lstColumns.Items[i].Font, FontStyle.Bold);
                  }
               }
            }
         }
      }

      /// <summary>
      /// Appends one clone per source item, in order, to dest. The copy's EventDefinitionFilter is
      /// set to the same object the source item points to.
      /// </summary>
      private void CopyEventDefinitionFilterItems(List<IEventDefinitionFilterItemDto> source, List<IEventDefinitionFilterItemDto> dest)
      {
         for (int i = 0; i < source.Count; i++)
         {
            IEventDefinitionFilterItemDto itemDto = (IEventDefinitionFilterItemDto)source[i].Clone();
            itemDto.EventDefinitionFilter = source[i].EventDefinitionFilter;
            dest.Add(itemDto);
         }
      }

      /// <summary>
      /// Makes the selected column's filter current. It reuses the matching filter in
      /// EventFilterDtos or creates an unsaved one, then rebinds the grid, refills operators,
      /// clears the value and shows the column description.
      /// </summary>
      private void ChangeSelectedEventColumn()
      {
         if (lstColumns.SelectedItems.Count == 0)
         {
            return;
         }

         bool itemFound = false;
         for (int i = 0; i < EventFilterDtos.Count && !itemFound; i++)
         {
            if (((IEventColumnDto)lstColumns.SelectedItems[0].Tag).Id == EventFilterDtos[i].EventColumn.Id)
            {
               itemFound = true;
               currentFilter = EventFilterDtos[i];

               // A stored filter may arrive with a null item list. It is replaced with an empty
               // one so Add and the copy below can run.
               if (EventFilterDtos[i].EventDefinitionFilterItems == null)
               {
                  EventFilterDtos[i].EventDefinitionFilterItems = new List<IEventDefinitionFilterItemDto>();
               }

               eventFilterItems = new List<IEventDefinitionFilterItemDto>();
               CopyEventDefinitionFilterItems(EventFilterDtos[i].EventDefinitionFilterItems, eventFilterItems);
               

               // Any LogicalOperator value other than And (0) selects OR.
               if (EventFilterDtos[i].LogicalOperator == (int)LogicalOperator.And)
               {
                  rdbAnd.Checked = true;
               }
               else
               {
                  rdbOr.Checked = true;
               }
            }
         }

         if (!itemFound)
         {
            // A new filter takes the column and the AND/OR choice currently showing. It stays out
            // of EventFilterDtos until btnAdd_Click adds its first item.
            IProfilerFactory profilerFactory = FactoryProvider.GetProfilerFactory();
            IEventDefinitionFilterDto currentEventFilter = profilerFactory.CreateEventDefinitionFilter();
            currentEventFilter.EventDefinitionFilterItems = new List<IEventDefinitionFilterItemDto>();
            currentEventFilter.EventColumn = (IEventColumnDto)lstColumns.SelectedItems[0].Tag;
            currentEventFilter.LogicalOperator = rdbAnd.Checked ? (int)LogicalOperator.And : (int)LogicalOperator.Or;
            currentFilter = currentEventFilter;

            eventFilterItems = new List<IEventDefinitionFilterItemDto>();            
         }

         dgFilterItems.DataSource = eventFilterItems;
         dgFilterItems.Refetch();
         FillComparisonOperators();
         txtValue.Text = "";

         lblEventColumnDescription.Text = ((IEventColumnDto)lstColumns.SelectedItems[0].Tag).Description;
      }

      /// <summary>
      /// Lists the column's supported operators with duplicate Values removed, in their given
      /// order, then appends the operators with no SQL counterpart.
      /// </summary>
      private void FillComparisonOperators()
      {
         cmbComparisonOperators.Items.Clear();

         for (int i = 0; i < currentFilter.EventColumn.SupportedOperators.Count; i++)
         {
            if (!AlreadyAdded(currentFilter.EventColumn.SupportedOperators[i]))
            {
                 CmbItem cmbItem = new CmbItem(currentFilter.EventColumn.SupportedOperators[i].Value, currentFilter.EventColumn.SupportedOperators[i].Name);
                 cmbComparisonOperators.Items.Add(cmbItem);
            }
         }

         List<int> comparisonOperatorsNotSqlOperators = GetComparisonOperatorsNotSqlOperators();
         foreach (int value in comparisonOperatorsNotSqlOperators)
         {
            // Names come from the enum, so the appended RegEx entry shows "RegEx".
            CmbItem cmbItem = new CmbItem(value, Enum.GetName(typeof(ComparisonOperators), value));
            cmbComparisonOperators.Items.Add(cmbItem);
         }

      }

      /// <summary>
      /// Compares only Value, so two supported operators with the same Value but different names
      /// show once, under the first name.
      /// </summary>
      private bool AlreadyAdded(IEventColumnOperatorDto comparisonOperator)
      {
         bool alreadyAdded = false;
         for (int i = 0; i < cmbComparisonOperators.Items.Count && !alreadyAdded; i++)
         {
            if (((CmbItem)cmbComparisonOperators.Items[i]).Value == comparisonOperator.Value)
            {
               alreadyAdded = true;
            }
         }

         return alreadyAdded;
      }

      /// <summary>
      /// Keeps the order of eventColumnDtos, but the ListView then sorts items by name.
      /// </summary>
      private void LoadEventColumns()
      {
         for (int i = 0; i < eventColumnDtos.Count; i++)
         {
            if (eventColumnDtos[i].Value != DATABASENAME_VALUE && eventColumnDtos[i].Value != DATABASEID_VALUE)
            {
               ListViewItem listViewItem = new ListViewItem(eventColumnDtos[i].Name);
               listViewItem.Tag = eventColumnDtos[i];
               lstColumns.Items.Add(listViewItem);
            }
         }
      }

      /// <summary>
      /// Gives every ComparisonOperators value with no equal integer in SqlComparisonOperators.
      /// Values 0 to 7 match Equal to NotLike, so the result is [8], which is RegEx.
      /// </summary>
      private List<int> GetComparisonOperatorsNotSqlOperators()
      {
         List<int> comparisonOperators = new List<int>();
         Array allComparisonOperatorsValues = Enum.GetValues(typeof(ComparisonOperators));
         Array sqlComparisonOperatorValues = Enum.GetValues(typeof(SqlComparisonOperators));

         foreach (var value in allComparisonOperatorsValues)
         {
            bool contains = false;
            foreach (var sqlValue in sqlComparisonOperatorValues)
            {
               // Values are compared as integers because the two enum types differ and cannot be
               // compared directly.
               if (Convert.ToInt32(value) == Convert.ToInt32(sqlValue))
               {
                  contains = true;
                  break;
               }
            }
            if (!contains)
            {
               comparisonOperators.Add(Convert.ToInt32(value));
            }
         }

         return comparisonOperators;
      }

      #endregion     
   }
}
