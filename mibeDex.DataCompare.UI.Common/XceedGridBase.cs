/*
 * Serves as a shared base for data grids: derived classes supply appearance, unbound columns, data
 * binding and bound-column setup through abstract hooks, and Init and LoadData call those hooks in
 * a fixed order. Columns registered as ResizableColumn entries share the free width in proportion
 * to their design widths, which is recomputed on every resize. The grid also scales its font
 * together with listed cell overrides, searches rows with wrap-around, and handles current-row and
 * selection changes. Exports and reports work on a clone with excluded columns removed, so the
 * visible grid keeps all its columns.
 */
namespace mibeDex.DataCompare.UI.Common
{
   using Xceed.Grid;
   using Xceed.Grid.Exporting;
   using Xceed.Grid.Reporting;
   using System;
   using System.Collections.Generic;
   using System.Collections.ObjectModel;
   using System.Drawing;
   using System.Windows.Forms;
   using Xceed.Utils.Collections;

   public abstract class XceedGridBase : GridControl
   {
      private const int MIN_FONT_SIZE = 6;
      private const int MAX_FONT_SIZE = 16;

      /// <summary>
      /// Matching mode for SearchInternal; None, like StartsWith, falls to the default StartsWith
      /// branch there.
      /// </summary>
      public enum SearchTypeEnum : byte
      {
         StartsWith,
         Contains,
         EndsWidth,
         None
      }
      /// <summary>
      /// Static, so one setting applies to searches in every grid instance.
      /// </summary>
      public static SearchTypeEnum SEARCH_TYPE = SearchTypeEnum.StartsWith;

      protected ColumnManagerRow columnManager;
      private float defaultFontSize;

      /// <summary>
      /// When false, resizing leaves column widths untouched even if resizableColumns has entries.
      /// </summary>
      protected bool resizeColumns;
      protected int minColumnsWidth;
      /// <summary>
      /// Sum of the widths of fixed-width entries, set by UpdateResizableColumnsCoef and subtracted
      /// from the space that proportional columns share.
      /// </summary>
      private int fixedColumnsWidth;
      protected Collection<ResizableColumn> resizableColumns;
      protected Collection<FontOverrideColumn> fontOverrideColumns;
      protected List<string> excludedFromExportColumns;
      protected List<string> excludedFromReportColumns;

      protected bool selectRowOnRightClick;

      protected abstract void InitCustomAppearance(bool beginInit);
      protected abstract void CreateUnboundColumns();
      protected abstract void FinalizeBoundColumns();
      protected abstract void PerformDataBinding();

      /// <summary>
      /// Runs once, before the first grid of any derived type is built, so the licence is set up
      /// before any grid works.
      /// </summary>
      static XceedGridBase()
      {
         XceedLicenseKeys.InitLicense();
      }

      /// <summary>
      /// InitMembers is virtual and runs first, so a derived override can fill resizableColumns
      /// before the coefficients are computed from it.
      /// </summary>
      protected XceedGridBase()
      {
         InitMembers();

         UpdateResizableColumnsCoef();
      }

      #region Private Methods

      /// <summary>
      /// Subtracts the row selector (when visible), the fixed columns and a 5-pixel margin from the
      /// display width, then takes the column's share of the rest. Example: 600 wide, 20 selector,
      /// 80 fixed gives 495; a coefficient of 0.4 gives 198. Math.Round rounds midpoints to even,
      /// and results below minColumnsWidth are raised to it.
      /// </summary>
      private int CalculateColumnWidth(ResizableColumn col)
      {
         int totalWidth = DisplayRectangle.Width - (RowSelectorPane.Visible ? RowSelectorPane.Width : 0) - fixedColumnsWidth - 5;
         int newColumnWidth = (int)System.Math.Round((col.WidthCoef * totalWidth), 0);
         return newColumnWidth < minColumnsWidth ? minColumnsWidth : newColumnWidth;
      }

      private void ResizeColumnsInternal()
      {
         // Skips the work when resizing is off or there is nothing to size, so resizes before
         // columns exist are harmless.
         if (!resizeColumns || resizableColumns.Count == 0 || Columns.Count == 0)
         {
            return;
         }

         foreach (ResizableColumn col in resizableColumns)
         {
            if (!col.FixedWidth)
            {
               Columns[col.Name].Width = CalculateColumnWidth(col);
            }
         }
      }

      private enum FontSizeEnum
      {
         Increase,
         Decrease,
         Default
      }

      /// <summary>
      /// Steps the grid font by one point up or down, or sets it back to defaultFontSize, keeping
      /// its name and style. Each listed override cell is rebuilt the same way from its own font,
      /// but on reset it also gets defaultFontSize, not its earlier size. The BeginInit/EndInit
      /// pair groups all the font changes into one update.
      /// </summary>
      private void SetFontSize(FontSizeEnum fontSize)
      {
         int delta = fontSize == FontSizeEnum.Increase ? 1 : (fontSize == FontSizeEnum.Decrease ? -1 : 0);

         BeginInit();

         this.Font = new Font(this.Font.Name, fontSize == FontSizeEnum.Default ? defaultFontSize : this.Font.Size + delta, this.Font.Style);

         Font cloneFont;

         foreach (FontOverrideColumn col in this.fontOverrideColumns)
         {
            cloneFont = DataRows[col.RowIndex].Cells[col.CellName].Font;
            DataRows[col.RowIndex].Cells[col.CellName].Font = new Font(cloneFont.Name, fontSize == FontSizeEnum.Default ? defaultFontSize : cloneFont.Size + delta, cloneFont.Style);
         }

         EndInit();
      }

      #endregion

      #region Protected Methods

      /// <summary>
      /// Splits the entries: fixed widths add up into fixedColumnsWidth (truncated to int), the
      /// others into a total that each of them divides by to get its share. Example: proportional
      /// 100 and 300 plus fixed 50 gives coefficients 0.25 and 0.75 with 50 fixed. When all entries
      /// are fixed the second loop updates nothing, so no division by zero occurs.
      /// </summary>
      protected void UpdateResizableColumnsCoef()
      {
         double totalWidth = 0.0;
         fixedColumnsWidth = 0;
         foreach (ResizableColumn col in resizableColumns)
         {
            if (col.FixedWidth)
            {
               fixedColumnsWidth += (int)(col.Width);
            }
            else
            {
               totalWidth += col.Width;
            }
         }

         foreach (ResizableColumn col in resizableColumns)
         {
            if (!col.FixedWidth)
            {
               col.UpdateWidthCoef(totalWidth);
            }
         }
      }

      /// <summary>
      /// Base defaults; the 8.5 font size is replaced whenever SetStyleSheet runs.
      /// </summary>
      protected virtual void InitMembers()
      {
         columnManager = null;

         this.defaultFontSize = 8.5F;

         this.minColumnsWidth = 30;

         this.resizeColumns = false;
         this.fixedColumnsWidth = 0;
         this.resizableColumns = new Collection<ResizableColumn>();

         this.fontOverrideColumns = new Collection<FontOverrideColumn>();

         this.excludedFromExportColumns = new List<string>();
         this.excludedFromReportColumns = new List<string>();

         this.selectRowOnRightClick = false;
      }

      protected virtual void SubscribeToEvents()
      {
      }

      /// <summary>
      /// The flag lets a caller that is not already inside BeginInit/EndInit have this method add
      /// one; Init and LoadData both pass false.
      /// </summary>
      protected void InitCoreAppearance(bool beginInit)
      {
         if (beginInit)
         {
            BeginInit();
         }

         // Column Maneager Row
         // Adds the column manager row only when the grid does not already hold it, since Init and
         // LoadData each call this method.
         if (columnManager == null || !FixedHeaderRows.Contains(columnManager))
         {
            columnManager = new ColumnManagerRow();
            FixedHeaderRows.Add(columnManager);
         }

         // AutoCreatColumns
         AutoCreateColumns = true;

         // AllowDrop
         AllowDrop = false;

         // RowSelectorPane
         RowSelectorPane.Visible = true;

         // ShowFocusRectangle
         ShowFocusRectangle = false;

         // SelectionMode
         SelectionMode = SelectionMode.One;

         // SingleClickEdit
         SingleClickEdit = true;

         // AutoHeightMode for DataRows
         this.DataRowTemplate.AutoHeightMode = AutoHeightMode.None;

         // Color Style
         SetStyleSheet();

         if (beginInit)
         {
            EndInit();
         }
      }

      public virtual void SetStyleSheet()
      {
         XceedGridStyleSheetHelper.ApplyCustomStyleSheet(this);
         this.defaultFontSize = this.Font.Size;
      }

      /// <summary>
      /// Leaves the freshly loaded grid with no current row and an empty selection.
      /// </summary>
      protected virtual void FinalizeDataLoad()
      {
         CurrentRow = null;
         SelectedRows.Clear();
      }

      /// <summary>
      /// Indexes outside the data rows are ignored. Otherwise the current row and selection are
      /// cleared first and then both point to the chosen row, which is scrolled into view.
      /// </summary>
      protected void SetSelectedRow(int rowIndex)
      {
         if (rowIndex >= DataRows.Count || rowIndex < 0)
         {
            return;
         }

         this.CurrentRow = null;
         this.SelectedRows.Clear();

         this.CurrentRow = this.DataRows[rowIndex];
         this.SelectedRows.Add(this.CurrentRow);
         this.CurrentRow.BringIntoView();
      }

      /// <summary>
      /// Inserts a read-only, unsortable spacer column at the given position; equal min and max
      /// widths keep it at 2 pixels.
      /// </summary>
      protected void InitSeparatorColumn(string colName, int colIndex)
      {
         Column colSepar = new Column(colName, typeof(SpacerCell));
         colSepar.Title = String.Empty;
         colSepar.Width = 2;
         colSepar.MinWidth = 2;
         colSepar.MaxWidth = 2;
         colSepar.ReadOnly = true;
         colSepar.CanBeSorted = false;
         this.Columns.Insert(colIndex, colSepar);
      }

      /// <summary>
      /// Rows are visited at most once each, starting after the current row, so the current row
      /// comes last. Example: with 5 rows and row 3 current the order is 4, 0, 1, 2, 3; with no
      /// current row it starts at 0. Null cells are skipped, matching ignores case by ordinal
      /// comparison, and the first matching cell ends the search. If nothing matches, the selection
      /// is left as it was.
      /// </summary>
      protected void SearchInternal(string text, params string[] cellNames)
      {
         // search starts after the current row and wraps around
         int startIndex = GetCurrentRowIndex();
         if (startIndex < 0)
         {
            startIndex = -1;
         }

         int rowIndex = startIndex + 1;
         // Wraps to the first row when the current row is the last; with no rows this keeps 0 and
         // the loop below never runs.
         if (rowIndex == DataRows.Count)
         {
            rowIndex = 0;
         }

         DataRow foundRow = null;
         for (int count = 0; count < DataRows.Count && foundRow == null; count++)
         {
            DataRow row = this.DataRows[rowIndex];
            foreach (string colName in cellNames)
            {
               Object cellValue = row.Cells[colName].Value;
               if (cellValue != null)
               {
                  bool match;
                  switch (SEARCH_TYPE)
                  {
                     case SearchTypeEnum.Contains:
                        match = cellValue.ToString().IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
                        break;

                     case SearchTypeEnum.EndsWidth:
                        match = cellValue.ToString().EndsWith(text, StringComparison.OrdinalIgnoreCase);
                        break;

                     default:
                        match = cellValue.ToString().StartsWith(text, StringComparison.OrdinalIgnoreCase);
                        break;
                  }

                  if (match)
                  {
                     foundRow = row;
                     break;
                  }
               }
            }

            rowIndex++;
            if (rowIndex == DataRows.Count)
            {
               rowIndex = 0;
            }
         }

         if (foundRow != null)
         {
            CurrentRow = foundRow;
            SelectedRows.Clear();
            SelectedRows.Add(foundRow);
            foundRow.BringIntoView();
         }
      }

      /// <summary>
      /// The index is read before removal, so after it the next row has moved into that position
      /// and becomes current. When the last row was removed the position equals the new count and
      /// wraps to 0. Example: removing row 2 of 3 selects row 0. With no rows left, only the
      /// selection is cleared.
      /// </summary>
      protected void RemoveCurrentRow()
      {
         if (this.CurrentRow == null)
         {
            return;
         }

         int position = GetCurrentRowIndex();

         this.DataRows.Remove(this.CurrentRow as DataRow);

         this.SelectedRows.Clear();
         if (DataRows.Count > 0)
         {
            if (position == DataRows.Count)
            {
               position = 0;
            }
            this.CurrentRow = this.DataRows[position];
            this.SelectedRows.Add(this.CurrentRow);
         }
      }
      #endregion

      #region Event Handlers

      /// <summary>
      /// Every size change recomputes the proportional widths.
      /// </summary>
      protected override void OnResize(EventArgs e)
      {
         base.OnResize(e);
         ResizeColumnsInternal();
      }

      /// <summary>
      /// When selectRowOnRightClick is on, a right-click on a data cell makes that cell's row
      /// current and the only selected row. Clicks on other grid elements, or with other buttons,
      /// change nothing beyond the base handling.
      /// </summary>
      protected override void OnMouseDown(MouseEventArgs e)
      {
         base.OnMouseDown(e);

         if (!selectRowOnRightClick)
         {
            return;
         }

         if (e.Button != MouseButtons.Right)
         {
            return;
         }

         VisualGridElement element = GetVisualGridElementAtPoint(e.Location);
         if (element == null)
         {
            return;
         }

         DataCell cell = element as DataCell;
         if (cell == null)
         {
            return;
         }

         CellRow row = cell.ParentRow;
         this.CurrentRow = row;

         this.CurrentRow.BringIntoView();

         this.SelectedRows.Clear();
         this.CurrentRow.IsSelected = true;
      }
      #endregion


      #region Public Methods

      /// <summary>
      /// Sets up appearance, unbound columns and event handlers without binding any data; LoadData
      /// adds the binding.
      /// </summary>
      public void Init(bool clearContent, bool initUnboundColumns, bool attachEventHandlers)
      {
         // clear grind
         if (clearContent)
         {
            Clear();
         }

         // setting appearance before loading data
         InitCoreAppearance(false);
         InitCustomAppearance(false);

         // if the grid contains unbound columns init their appearance
         if (initUnboundColumns)
         {
            CreateUnboundColumns();
         }

         if (attachEventHandlers)
         {
            SubscribeToEvents();
         }
      }

      /// <summary>
      /// The order matters: appearance comes before binding, and FinalizeBoundColumns runs after
      /// PerformDataBinding so that the columns the binding creates are present. FinalizeDataLoad
      /// and ResizeColumns run after EndInit, once the grid holds its final rows and columns.
      /// </summary>
      public virtual void LoadData(bool clearContent)
      {
         BeginInit();

         // clear grind
         if (clearContent)
         {
            Clear();
         }

         // setting appearance before loading data
         InitCoreAppearance(false);
         InitCustomAppearance(false);

         // load data
         PerformDataBinding();

         // register event handlers 
         SubscribeToEvents();

         // init bound columns
         FinalizeBoundColumns();

         EndInit();

         FinalizeDataLoad();

         ResizeColumns();
      }

      /// <summary>
      /// Works on a clone without the excluded columns and shows the report form modally.
      /// </summary>
      public void GenerateReport()
      {
         GridControl clone = this.Clone() as GridControl;
         foreach (string colName in excludedFromReportColumns)
         {
            clone.Columns.Remove(clone.Columns[colName]);
         }

         GenerateReportForm rep = new GenerateReportForm(clone);
         rep.ShowDialog();
      }

      /// <summary>
      /// Asks for a file name and reports success or failure in a dialog. An exception thrown by
      /// the dialog or the export is shown as a warning with its message; cancelling does nothing.
      /// </summary>
      public void ExportToExcel()
      {
         try
         {
            SaveFileDialog fd = new SaveFileDialog();
            fd.Filter = "xml file (*.xml)|*.xml|All files (*.*)|*.*";
            fd.FilterIndex = 0;
            fd.RestoreDirectory = true;
            fd.Title = "Excel XML file";

            if (fd.ShowDialog() == DialogResult.OK)
            {
               ExportToExcel(fd.FileName);
               DialogHelper.ShowInfoDialog(Resources.Text.TextResource.EXPORT_EXCEL_SUCCEEDED);
            }
         }
         catch (Exception ex)
         {
            DialogHelper.ShowWarningDialog(Resources.Text.TextResource.EXPORT_EXCEL_FAILED + Environment.NewLine + ex.Message);
         }
      }

      /// <summary>
      /// Unlike the parameterless overload, exceptions reach the caller here; the clone keeps the
      /// visible grid's columns intact.
      /// </summary>
      public void ExportToExcel(string filename)
      {
         GridControl clone = this.Clone() as GridControl;
         foreach (string colName in excludedFromExportColumns)
         {
            clone.Columns.Remove(clone.Columns[colName]);
         }

         ExcelExporter exp = new ExcelExporter();
         exp.Export(clone, filename);
      }

      /// <summary>
      /// The limit is checked before the one-point step, so the size can end slightly above it.
      /// Example: starting from 8.5, the steps run 9.5 up to 15.5 and then 16.5.
      /// </summary>
      public void IncreaseFontSize()
      {
         if (this.Font.Size >= MAX_FONT_SIZE)
         {
            return;
         }
         SetFontSize(FontSizeEnum.Increase);
      }

      public void DecreaseFontSize()
      {
         if (this.Font.Size <= MIN_FONT_SIZE)
         {
            return;
         }
         SetFontSize(FontSizeEnum.Decrease);
      }

      /// <summary>
      /// Does nothing when the grid font already has the default size; otherwise override cells are
      /// reset too.
      /// </summary>
      public void SetDefaultFontSize()
      {
         if (defaultFontSize == this.Font.Size)
         {
            return;
         }
         SetFontSize(FontSizeEnum.Default);
      }

      public void ResizeColumns()
      {
         ResizeColumnsInternal();
      }

      public void RefreshCurrentRow()
      {
         if (CurrentRow != null)
         {
            CurrentRow.Invalidate();
         }
      }

      /// <summary>
      /// Gives -1 when there is no current row, which SearchInternal uses to start at row 0.
      /// </summary>
      public int GetCurrentRowIndex()
      {
         return CurrentRow == null ? -1 : DataRows.IndexOf(this.CurrentRow as DataRow);
      }

      /// <summary>
      /// Ends the edit on the first row that is being edited and stops there.
      /// </summary>
      public void EndEdit()
      {
         foreach (DataRow row in DataRows)
         {
            if (row.IsBeingEdited)
            {
               row.EndEdit();
               break;
            }
         }
      }
      #endregion

      #region Event Handler

      /// <summary>
      /// On a right-click, makes the clicked cell's row current and the only selected row, unless
      /// it is current already.
      /// </summary>
      private void cell_MouseDown(object sender, MouseEventArgs e)
      {
         if (e.Button == MouseButtons.Right)
         {
            CellRow row = (sender as DataCell).ParentRow;
            if (!row.IsCurrent)
            {
               this.CurrentRow = row;
               this.SelectedRows.Clear();
               this.SelectedRows.Add(row);
            }
         }
      }
      #endregion

      #region Nested Type: FontOverrideColumn

      /// <summary>
      /// Identifies one cell, by data row index and cell name, whose font SetFontSize scales
      /// together with the grid font.
      /// </summary>
      protected class FontOverrideColumn
      {
         public int RowIndex;
         public string CellName;


         public FontOverrideColumn(int rowIndex, string cellName)
         {
            this.RowIndex = rowIndex;
            this.CellName = cellName;
         }
      }
      #endregion

      #region Nested Type: ResizableColumn

      /// <summary>
      /// Width is the design width from the constructor. WidthCoef is the column's share of the
      /// non-fixed total and stays 0 until UpdateWidthCoef runs; fixed columns keep 0.
      /// </summary>
      protected class ResizableColumn
      {
         public string Name;
         public bool FixedWidth;

         public double Width;
         public double WidthCoef;

         public ResizableColumn(string name, int defaultWidth, bool fixedSize)
         {
            this.Name = name;
            this.Width = defaultWidth;
            this.WidthCoef = 0.0;
            this.FixedWidth = fixedSize;
         }

         public void UpdateWidthCoef(double totalWidth)
         {
            this.WidthCoef = this.Width / totalWidth;
         }
      }
      #endregion
   }

}
