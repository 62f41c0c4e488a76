/*
 * Gives a page host four fixed slots (mapping, comparison results, left target script and right
 * target script), each addressed by its own one-letter key. Each public method passes its slot's
 * key to the base class's add, select, query, caption or header-colour call, so callers never
 * handle keys themselves. The base PageSelected event is mapped back from the key to one of four
 * parameterless events. Only the mapping and comparison slots have caption setters.
 */
namespace mibeDex.DataCompare.UI.Common
{
    using mibeDex.DataCompare.Core;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ComparisonPageUserControl : PageUserControl
    {
      /// <summary>
      /// Header colour that the Mark*PageErrors methods apply; the Reset* methods undo it per page.
      /// </summary>
      private static readonly System.Drawing.Color ERROR_PAGE_COLOR = System.Drawing.Color.Red;
      /// <summary>
      /// The four keys must stay distinct, because every add, select, query and colour call, and
      /// the PageSelected dispatch, finds its page by them.
      /// </summary>
      private const string MAPPING_PAGE_KEY = "M";
      private const string COMPARISON_PAGE_KEY = "C";
      private const string LEFT_TARGET_PAGE_KEY = "L";
      private const string RIGHT_TARGET_PAGE_KEY = "R";
      /// <summary>
      /// Designer container, released in Dispose only when it was created.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      public event System.EventHandler MappingPageSelected;
      public event System.EventHandler ComparisonResultsPageSelected;
      public event System.EventHandler LeftTargetScriptPageSelected;
      public event System.EventHandler RightTargetScriptPageSelected;

      public ComparisonPageUserControl()
      {
         this.InitializeComponent();

         // Subscribed in the constructor so that any page selection from then on is turned into
         // one of the four specific events.
         this.PageSelected += new System.EventHandler<PageUserControl.PageEventArgs>(ComparisonPageUserControl_PageSelected);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (this.components != null))
         {
            this.components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.SuspendLayout();
         // 
         // ComparisonPageUserControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Name = "ComparisonPageUserControl";
         this.Size = new System.Drawing.Size(921, 373);
         this.ResumeLayout(false);
      }
      #endregion

      /// <summary>
      /// Raises the event only when it has subscribers; the same pattern repeats for the other
      /// three pages.
      /// </summary>
      private void OnMappingPageSelected()
      {
         if (this.MappingPageSelected != null)
         {
            this.MappingPageSelected(this, new System.EventArgs());
         }
      }

      private void OnComparisonResultsPageSelected()
      {
         if (this.ComparisonResultsPageSelected != null)
         {
            this.ComparisonResultsPageSelected(this, new System.EventArgs());
         }
      }

      private void OnLeftTargetScriptPageSelected()
      {
         if (this.LeftTargetScriptPageSelected != null)
         {
            this.LeftTargetScriptPageSelected(this, new System.EventArgs());
         }
      }

      private void OnRightTargetScriptPageSelected()
      {
         if (this.RightTargetScriptPageSelected != null)
         {
            this.RightTargetScriptPageSelected(this, new System.EventArgs());
         }
      }

      /// <summary>
      /// Compares the selected key against the mapping, comparison and left-target keys in turn,
      /// treating a zero result from StringHelper.Compare as a match. Any other key, not only "R",
      /// falls to the else branch and raises the right-target event.
      /// </summary>
      private void ComparisonPageUserControl_PageSelected(object sender, PageUserControl.PageEventArgs e)
      {
         if (StringHelper.Compare(e.PageKey, MAPPING_PAGE_KEY) == 0)
         {
            OnMappingPageSelected();
         }
         else if (StringHelper.Compare(e.PageKey, COMPARISON_PAGE_KEY) == 0)
         {
            OnComparisonResultsPageSelected();
         }
         else if (StringHelper.Compare(e.PageKey, LEFT_TARGET_PAGE_KEY) == 0)
         {
            OnLeftTargetScriptPageSelected();
         }
         else
         {
            OnRightTargetScriptPageSelected();
         }
      }

      /// <summary>
      /// Registers the control under the mapping key; the Select, Contains, caption and error
      /// methods below find this page through that key.
      /// </summary>
      public void AddMappingPage(string caption, System.Windows.Forms.UserControl control)
      {
         this.AddPage(MAPPING_PAGE_KEY, caption, control);
      }

      public void AddComparisonPage(string caption, System.Windows.Forms.UserControl control)
      {
         this.AddPage(COMPARISON_PAGE_KEY, caption, control);
      }

      public void AddRightTargetPage(string caption, System.Windows.Forms.UserControl control)
      {
         this.AddPage(RIGHT_TARGET_PAGE_KEY, caption, control);
      }

      public void AddLeftTargetPage(string caption, System.Windows.Forms.UserControl control)
      {
         this.AddPage(LEFT_TARGET_PAGE_KEY, caption, control);
      }

      public void SelectMappingPage()
      {
         this.SelectPage(MAPPING_PAGE_KEY);
      }

      public void SelectComparisonPage()
      {
         this.SelectPage(COMPARISON_PAGE_KEY);
      }

      public void SelectLeftTargetPage()
      {
         this.SelectPage(LEFT_TARGET_PAGE_KEY);
      }

      public void SelectRightTargetPage()
      {
         this.SelectPage(RIGHT_TARGET_PAGE_KEY);
      }

      public bool ContainsMappingPage()
      {
         return this.ContainsPage(MAPPING_PAGE_KEY);
      }

      public bool ContainsComparisonPage()
      {
         return this.ContainsPage(COMPARISON_PAGE_KEY);
      }

      public bool ContainsLeftTargetPage()
      {
         return this.ContainsPage(LEFT_TARGET_PAGE_KEY);
      }

      public bool ContainsRightTargetPage()
      {
         return this.ContainsPage(RIGHT_TARGET_PAGE_KEY);
      }

      /// <summary>
      /// Only the mapping and comparison pages can be renamed through this class.
      /// </summary>
      public void SetMappingPageCaption(string text)
      {
         SetPageCaption(MAPPING_PAGE_KEY, text);
      }

      public void SetComparisonPageCaption(string text)
      {
         SetPageCaption(COMPARISON_PAGE_KEY, text);
      }

      /// <summary>
      /// True only while the page under the mapping key is the selected one; the three properties
      /// below work the same for their keys.
      /// </summary>
      public bool IsMappingPageSelected
      {
         get { return this.IsPageSelected(MAPPING_PAGE_KEY); }
      }

      public bool IsComparisonPageSelected
      {
         get { return this.IsPageSelected(COMPARISON_PAGE_KEY); }
      }

      public bool IsLeftTargetPageSelected
      {
         get { return this.IsPageSelected(LEFT_TARGET_PAGE_KEY); }
      }

      public bool IsRightTargetPageSelected
      {
         get { return this.IsPageSelected(RIGHT_TARGET_PAGE_KEY); }
      }

      /// <summary>
      /// Colours the mapping page header with ERROR_PAGE_COLOR until ResetMappingPageErrors
      /// restores it; the other Mark/Reset pairs do the same for their pages.
      /// </summary>
      public void MarkMappingPageErrors()
      {
         this.SetPageHeaderColor(MAPPING_PAGE_KEY, ERROR_PAGE_COLOR);
      }

      public void ResetMappingPageErrors()
      {
         this.ResetPageHeaderColor(MAPPING_PAGE_KEY);
      }

      public void MarkComparisonPageErrors()
      {
         this.SetPageHeaderColor(COMPARISON_PAGE_KEY, ERROR_PAGE_COLOR);
      }

      public void ResetComparisonPageErrors()
      {
         this.ResetPageHeaderColor(COMPARISON_PAGE_KEY);
      }

      public void MarkLeftTargetPageErrors()
      {
         this.SetPageHeaderColor(LEFT_TARGET_PAGE_KEY, ERROR_PAGE_COLOR);
      }

      public void ResetLeftTargetPageErrors()
      {
         this.ResetPageHeaderColor(LEFT_TARGET_PAGE_KEY);
      }

      public void MarkRightTargetPageErrors()
      {
         this.SetPageHeaderColor(RIGHT_TARGET_PAGE_KEY, ERROR_PAGE_COLOR);
      }

      public void ResetRightTargetPageErrors()
      {
         this.ResetPageHeaderColor(RIGHT_TARGET_PAGE_KEY);
      }
    }
}
