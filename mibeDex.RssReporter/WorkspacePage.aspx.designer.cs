namespace mibeDex.RssReporter
{
    public partial class WorkspacePage
    {
        protected global::System.Web.UI.ScriptManager workspaceScriptManager;
        protected global::System.Web.UI.UpdatePanel opUpdatePanel;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden operationHidden;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden serverIdHidden;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden databaseIdHidden;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden feedIdHidden;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden serverFeedsDeleteHidden;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor userMenuSignOutItem;
        protected global::System.Web.UI.UpdatePanel serverTreeUpdatePanel;
        protected global::System.Web.UI.WebControls.CheckBox databaseSizeSummaryCheckBox;
        protected global::System.Web.UI.WebControls.CheckBox jobDefinitionSummaryCheckBox;
        protected global::System.Web.UI.WebControls.CheckBox jobLastHistorySummaryCheckBox;
        protected global::System.Web.UI.WebControls.CheckBox jobDefinitionCheckBox;
        protected global::System.Web.UI.WebControls.CheckBox jobHistorySummaryCheckBox;
        protected global::System.Web.UI.WebControls.CheckBox jobLastExecutionCheckBox;
        protected global::System.Web.UI.WebControls.Button createServerFeedsButton;
        protected global::System.Web.UI.UpdatePanel serverFeedsUpdatePanel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl serverFeeds;
        protected global::System.Web.UI.UpdatePanel serverUpdatePanel;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden serverSelectedDatabasesHidden;
        protected global::System.Web.UI.WebControls.TextBox serverNameTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator serverNameRequired;
        protected global::System.Web.UI.WebControls.TextBox serverFriendlyNameTextBox;
        protected global::System.Web.UI.WebControls.TextBox serverUsernameTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator serverUsernameRequired;
        protected global::System.Web.UI.WebControls.TextBox serverPasswordTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator serverPasswordRequired;
        protected global::System.Web.UI.WebControls.TextBox serverConnectionTimeoutTextBox;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator serverConnectionTimeoutExpression;
        protected global::System.Web.UI.WebControls.TextBox serverCommandTimeoutTextBox;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator serverCommandTimeoutExpression;
        protected global::System.Web.UI.WebControls.TextBox serverPacketSizeTextBox;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator serverPacketSizeExpression;
        protected global::System.Web.UI.WebControls.ListBox serverProtocolListBox;
        protected global::System.Web.UI.WebControls.TextBox serverOtherSettingsTextBox;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl serverDatabases;
        protected global::System.Web.UI.WebControls.Button serverOkButton;
        protected global::System.Web.UI.UpdatePanel queryFeedUpdatePanel;
        protected global::System.Web.UI.WebControls.TextBox qFeedNameTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator qFeedNameRequired;
        protected global::System.Web.UI.WebControls.TextBox qFeedDescrTextBox;
        protected global::System.Web.UI.WebControls.TextBox qFeedUrlTextBox;
        protected global::System.Web.UI.WebControls.TextBox qFeedAlternateUrlTextBox;
        protected global::System.Web.UI.WebControls.TextBox qFeedTitleFieldsTextBox;
        protected global::System.Web.UI.WebControls.TextBox qFeedTitleTemplateTextBox;
        protected global::System.Web.UI.WebControls.TextBox qFeedFieldLabelsTextBox;
        protected global::System.Web.UI.WebControls.TextBox qFeedItemUrlFieldTextBox;
        protected global::System.Web.UI.WebControls.TextBox qFeedMaxRecordsTextBox;
        protected global::System.Web.UI.WebControls.CheckBox qFeedIncludeFieldNameCheckBox;
        protected global::System.Web.UI.WebControls.CheckBox qFeedShowUnsupportedFieldsCheckBox;
        protected global::System.Web.UI.WebControls.CheckBox qFeedSortingFieldsCheckBox;
        protected global::System.Web.UI.WebControls.CheckBox qFeedFilteringFieldsCheckBox;
        protected global::System.Web.UI.WebControls.CheckBox qFeedDisabledCheckBox;
        protected global::System.Web.UI.WebControls.TextBox qFeedQueryTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator qFeedQueryTextBoxRequired;
        protected global::System.Web.UI.WebControls.Button qFeedSaveButton;
        protected global::System.Web.UI.UpdatePanel feedUpdatePanel;
        protected global::System.Web.UI.WebControls.TextBox feedNameTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator feedNameRequired;
        protected global::System.Web.UI.WebControls.TextBox feedDescrTextBox;
        protected global::System.Web.UI.WebControls.TextBox feedUrlTextBox;
        protected global::System.Web.UI.WebControls.TextBox feedAlternateUrlTextBox;
        protected global::System.Web.UI.WebControls.CheckBox feedDisabledCheckBox;
        protected global::System.Web.UI.WebControls.Button feedSaveButton;
        protected global::System.Web.UI.UpdatePanel userProfileUpdatePanel;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton feedFormatAtom;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton feedFormatRss;
        protected global::System.Web.UI.WebControls.TextBox feedImageTextBox;
        protected global::System.Web.UI.WebControls.TextBox feedImageUrlTextBox;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton feedUrlFriendly;
        protected global::System.Web.UI.HtmlControls.HtmlInputRadioButton feedUrlParameter;
        protected global::System.Web.UI.WebControls.TextBox maxJobsTextBox;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl maxJobsLabel;
        protected global::System.Web.UI.WebControls.TextBox maxHistoryTexBox;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl maxHistoryLabel;
        protected global::System.Web.UI.WebControls.CheckBox stepCommandCheckBox;
        protected global::System.Web.UI.WebControls.CheckBox noHistoryCheckBox;
        protected global::System.Web.UI.WebControls.CheckBox sortingFieldsCheckBox;
        protected global::System.Web.UI.WebControls.CheckBox filteringFieldsCheckBox;
        protected global::System.Web.UI.WebControls.CheckBox linkSummaryItemsCheckBox;
        protected global::System.Web.UI.WebControls.Button userProfileOkButton;
        protected global::System.Web.UI.UpdatePanel userPasswordUpdatePanel;
        protected global::System.Web.UI.WebControls.TextBox userPasswordTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator userPasswordRequired;
        protected global::System.Web.UI.WebControls.TextBox userNewPasswordTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator userNewPasswordRequired;
        protected global::System.Web.UI.WebControls.TextBox userConfirmNewPasswordTextBox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator userConfirmNewPasswordRequired;
        protected global::System.Web.UI.WebControls.CompareValidator userPasswordCompare;
        protected global::System.Web.UI.WebControls.Button userPasswordOkButton;
        protected global::System.Web.UI.UpdatePanel errorUpdatePanel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl errorMessage;

        public new global::mibeDex.RssReporter.RssMasterPage Master
        {
            get
            {
                return ((global::mibeDex.RssReporter.RssMasterPage)(base.Master));
            }
        }
    }
}
