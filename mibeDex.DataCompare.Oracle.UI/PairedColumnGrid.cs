using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using mibeDex.DataCompare.Core;
using mibeDex.DataCompare.UI.Common;

namespace mibeDex.DataCompare.Oracle.UI
{
    /// <summary>
    /// The paired columns of a table or view pair with their data types; unchecking a column
    /// leaves it out of the comparison. The check boxes work on copies, which SavePairColumns
    /// hands to the pair.
    /// </summary>
    public class PairedColumnGrid : XceedGridBase
    {
        #region Constants

        private const int COLUMNS_MIN_WIDTH = 30;
        private const int INCLUDE_COLUMN_WIDTH = 70;
        private const int NAME_COLUMN_WIDTH = 150;
        private const int DATA_TYPE_COLUMN_WIDTH = 110;

        private const string INCLUDE_FIELD = "Included";
        private const string LEFT_COLUMN_FIELD = "LeftColumn";
        private const string LEFT_DATA_TYPE_FIELD = "LeftDataType";
        private const string RIGHT_COLUMN_FIELD = "RightColumn";
        private const string RIGHT_DATA_TYPE_FIELD = "RightDataType";

        #endregion

        #region Fields

        private PairedColumnCollection pairedColumns;
        private PairedColumnGridEntityCollection entities;

        #endregion

        #region Constructor

        public PairedColumnGrid()
        {
        }

        #endregion

        #region Properties

        public PairedTable PairedTable
        {
            set
            {
                if (value != null)
                {
                    this.SetPairedColumns(value.PairedColumns);
                }
            }
        }

        public PairedView PairedView
        {
            set
            {
                if (value != null)
                {
                    this.SetPairedColumns(value.PairedColumns);
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// At least one column must stay in the comparison.
        /// </summary>
        public bool ValidateEntry()
        {
            this.EndEdit();
            foreach (PairedColumnGridEntity entity in this.entities)
            {
                if (entity.Included)
                {
                    return true;
                }
            }
            DialogHelper.ShowWarningDialog("Please include at least one column in the comparison.");
            return false;
        }

        /// <summary>
        /// Hands the check boxes to the pair's columns.
        /// </summary>
        public void SavePairColumns()
        {
            this.EndEdit();
            foreach (PairedColumnGridEntity entity in this.entities)
            {
                entity.Save();
            }
        }

        #endregion

        #region Overrides

        protected override void InitMembers()
        {
            base.InitMembers();
            this.pairedColumns = null;
            this.entities = new PairedColumnGridEntityCollection();
            this.resizeColumns = true;
            this.minColumnsWidth = COLUMNS_MIN_WIDTH;
            this.resizableColumns.Add(new ResizableColumn(INCLUDE_FIELD, INCLUDE_COLUMN_WIDTH, true));
            this.resizableColumns.Add(new ResizableColumn(LEFT_COLUMN_FIELD, NAME_COLUMN_WIDTH, false));
            this.resizableColumns.Add(new ResizableColumn(LEFT_DATA_TYPE_FIELD, DATA_TYPE_COLUMN_WIDTH, false));
            this.resizableColumns.Add(new ResizableColumn(RIGHT_COLUMN_FIELD, NAME_COLUMN_WIDTH, false));
            this.resizableColumns.Add(new ResizableColumn(RIGHT_DATA_TYPE_FIELD, DATA_TYPE_COLUMN_WIDTH, false));
            this.UpdateResizableColumnsCoef();
        }

        protected override void InitCustomAppearance(bool issueBeginInit)
        {
            if (issueBeginInit)
            {
                this.BeginInit();
            }
            this.columnManager.AllowSort = true;
            this.FixedColumnSplitter.Visible = false;
            this.DataRowTemplateStyles.Clear();
            this.RowSelectorPane.Visible = false;
            this.SingleClickEdit = true;
            if (issueBeginInit)
            {
                this.EndInit();
            }
        }

        protected override void CreateUnboundColumns()
        {
        }

        protected override void PerformDataBinding()
        {
            this.DataSource = this.entities;
        }

        protected override void FinalizeBoundColumns()
        {
            this.InitColumn(INCLUDE_FIELD, Resources.Text.UILabelResource.GRID_INCLUDE_COMPARE, INCLUDE_COLUMN_WIDTH, false);
            this.InitColumn(LEFT_COLUMN_FIELD, Resources.Text.UILabelResource.GRID_LEFT_COLUMN, NAME_COLUMN_WIDTH, true);
            this.InitColumn(LEFT_DATA_TYPE_FIELD, Resources.Text.UILabelResource.GRID_LEFT_DATA_TYPE, DATA_TYPE_COLUMN_WIDTH, true);
            this.InitColumn(RIGHT_COLUMN_FIELD, Resources.Text.UILabelResource.GRID_RIGHT_COLUMN, NAME_COLUMN_WIDTH, true);
            this.InitColumn(RIGHT_DATA_TYPE_FIELD, Resources.Text.UILabelResource.GRID_RIGHT_DATA_TYPE, DATA_TYPE_COLUMN_WIDTH, true);
        }

        #endregion

        #region Private Methods

        private void SetPairedColumns(PairedColumnCollection pairedColumns)
        {
            this.pairedColumns = pairedColumns;
            this.entities = new PairedColumnGridEntityCollection();
            foreach (PairedColumn pairedColumn in pairedColumns)
            {
                this.entities.Add(new PairedColumnGridEntity(pairedColumn));
            }
        }

        private void InitColumn(string field, string title, int width, bool readOnly)
        {
            Xceed.Grid.Column column = this.Columns[field];
            column.Title = title;
            column.Width = width;
            column.MinWidth = COLUMNS_MIN_WIDTH;
            column.ReadOnly = readOnly;
            column.HorizontalAlignment = readOnly ? Xceed.Grid.HorizontalAlignment.Left : Xceed.Grid.HorizontalAlignment.Center;
        }

        private static string GetDataType(Column column)
        {
            return column.PlatformDataType == null ? "unknown" : column.PlatformDataType.GetCondensedName();
        }

        #endregion

        #region Helper Classes

        /// <summary>
        /// One paired column; Included is a copy of the column's flag until Save.
        /// </summary>
        private sealed class PairedColumnGridEntity
        {
            private PairedColumn pairedColumn;
            private bool included;

            public PairedColumnGridEntity(PairedColumn pairedColumn)
            {
                this.pairedColumn = pairedColumn;
                this.included = pairedColumn.Included;
            }

            public bool Included
            {
                get { return this.included; }
                set { this.included = value; }
            }

            public string LeftColumn
            {
                get { return this.pairedColumn.LeftEntity.Name; }
            }

            public string LeftDataType
            {
                get { return GetDataType(this.pairedColumn.LeftEntity); }
            }

            public string RightColumn
            {
                get { return this.pairedColumn.RightEntity.Name; }
            }

            public string RightDataType
            {
                get { return GetDataType(this.pairedColumn.RightEntity); }
            }

            public void Save()
            {
                this.pairedColumn.Included = this.included;
            }
        }

        /// <summary>
        /// Gives the grid its columns in a fixed order.
        /// </summary>
        private sealed class PairedColumnGridEntityCollection : Collection<PairedColumnGridEntity>, ITypedList
        {
            public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
            {
                PropertyDescriptorCollection source = TypeDescriptor.GetProperties(typeof(PairedColumnGridEntity));
                PropertyDescriptorCollection properties = new PropertyDescriptorCollection(null);
                properties.Add(source[INCLUDE_FIELD]);
                properties.Add(source[LEFT_COLUMN_FIELD]);
                properties.Add(source[LEFT_DATA_TYPE_FIELD]);
                properties.Add(source[RIGHT_COLUMN_FIELD]);
                properties.Add(source[RIGHT_DATA_TYPE_FIELD]);
                return properties;
            }

            public string GetListName(PropertyDescriptor[] listAccessors)
            {
                return this.GetType().Name;
            }
        }

        #endregion
    }
}
