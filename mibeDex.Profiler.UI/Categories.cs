/*
 * Shows the event categories in a grid, loaded through the profiler factory once the control loads
 * outside the designer. Right-clicking the grid opens a context menu, and double-clicking a cell
 * opens the edit dialog. Edit, double-click and delete act on the grid's current row through
 * CurrentEventCategory. Deleting is refused while the category still has event definitions; a
 * successful delete reloads the list from the factory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using mibeDex.Profiler.Interfaces;

namespace mibeDex.Profiler.UI
{
    public partial class Categories : UserControl
    {    
        #region Members
        /// <summary>
        /// The list last bound by OnLoad or by delete; RefreshCategoriesList binds a new list
        /// without updating this field.
        /// </summary>
        private List<IEventCategoryDto> eventCategories; 
        #endregion

        #region Constructor
        public Categories()
        {
            InitializeComponent();
        } 
        #endregion

        #region OnLoad
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Skips the factory call at design time, so the designer can host the control without
            // loading data.
            if (!this.DesignMode)
            {
                eventCategories = GetCategories();
                dgCategories.DataSource = eventCategories;               
            }
        }
        #endregion

        #region Properties
        public IEventCategoryDto CurrentEventCategory
        {
            get
            {
                // Takes the grid's current row and casts its bound object, which must be an
                // IEventCategoryDto from the bound list.
                Janus.Windows.GridEX.GridEXRow r = dgCategories.GetRow(); 
                return (IEventCategoryDto)r.DataRow;
                            
            }
        }        
        #endregion

        #region Methods
        private List<IEventCategoryDto> GetCategories()
        {
            List<IEventCategoryDto> eventCategories = new List<IEventCategoryDto>();
            IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
            eventCategories = factory.GetAllEventCategories();  
            return eventCategories;
        }

        /// <summary>
        /// Used when a right-click misses a cell: edit and delete need a row, so they are disabled
        /// while add and refresh stay enabled.
        /// </summary>
        private void ManageWhiteAreaMenuItems()
        {
            mniEditCategory.Enabled = false;
            mniDeleteCategory.Enabled = false;
            
            mniAddCategory.Enabled = true;
            mniRefresh.Enabled = true;
        }

        private void ManageCellAreaMenuItems()
        {
            mniEditCategory.Enabled = true;
            mniDeleteCategory.Enabled = true;

            mniAddCategory.Enabled = true;
            mniRefresh.Enabled = true;
        }

        internal void RefreshCategoriesList()
        {
            // Binds a freshly fetched list, then Refetch makes the grid re-read its rows.
            dgCategories.DataSource = GetCategories();
            dgCategories.Refetch();
        }

       
      
        #endregion

        #region EventHandler

        private void dgCategories_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Uses the click coordinates to tell whether the pointer is over a cell or over
                // another part of the grid.
                Janus.Windows.GridEX.GridArea area = dgCategories.HitTest(e.X, e.Y);
                if (area == Janus.Windows.GridEX.GridArea.Cell)
                {                    
                    ManageCellAreaMenuItems();                    
                }
                else
                {                
                    ManageWhiteAreaMenuItems();                    
                }
                // Opens the menu at the click point, relative to the grid, after the items have
                // been enabled or disabled.
                this.mnuChangeCategory.Show(dgCategories, new Point(e.X, e.Y));
            }
        }

        private void mniEditCategory_Activate(object sender, EventArgs e)
        {
            DefineEventCategoryForm defineEventCategory = new DefineEventCategoryForm(CurrentEventCategory);
            // Modal dialog; this handler does not reload the grid afterwards.
            defineEventCategory.ShowDialog(this);
        }

        private void mniAddCategory_Activate(object sender, EventArgs e)
        {
            DefineEventCategoryForm defineEventCategory = new DefineEventCategoryForm();
            defineEventCategory.ShowDialog(this);
        }

        private void mniDeleteCategory_Activate(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(Properties.Resources.AreYouSureToDeleteEventCategory, Properties.Resources.MessageBoxTitle,
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                IProfilerFactory factory = FactoryProvider.GetProfilerFactory();
                // Any definition linked to the category blocks its deletion.
                List<IEventDefinitionDto> eventsDefinitionsForCategory = factory.GetEventDefinitionsForThisEventCategory(CurrentEventCategory);

                if (eventsDefinitionsForCategory.Count == 0)
                {
                    factory.DeleteEventCategory(CurrentEventCategory);
                    // Reloads from the factory so the deleted category disappears, then Refetch
                    // redraws the grid.
                    eventCategories = GetCategories();
                    dgCategories.DataSource = eventCategories;
                    dgCategories.Refetch();
                }
                else
                {                    
                    // Puts each definition name on its own tab-indented line; for definitions A
                    // and B this builds "\n\tA\n\tB", which String.Format places into the resource
                    // message.
                    StringBuilder sb = new StringBuilder();
                    foreach (IEventDefinitionDto eventDefinitionDto in eventsDefinitionsForCategory)
                    {
                        sb.Append("\n");
                        sb.Append("\t");
                        sb.Append(eventDefinitionDto.Name);   
                    }
                    MessageBox.Show(String.Format(Properties.Resources.EventCategoryCannotBeDeletedBecauseItContainsEventDefinitions, sb.ToString()), 
                                                        Properties.Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }            
        }

        private void mniRefresh_Activate(object sender, EventArgs e)
        {
            RefreshCategoriesList();
        }

        private void dgCategories_DoubleClick(object sender, EventArgs e)
        {
            if (dgCategories.RowCount > 0)
            {
                // Accepts the double-click only when it lands on a cell, not a header or empty
                // area.
                Janus.Windows.GridEX.GridArea area = dgCategories.HitTest();
                if (area == Janus.Windows.GridEX.GridArea.Cell)
                {
                    mniEditCategory_Activate(sender, e);                    
                }
            }
        } 
        #endregion
    }
}
