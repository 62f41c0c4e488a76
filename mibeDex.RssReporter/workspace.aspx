<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/RssMaster.master" Inherits="mibeDex.RssReporter.WorkspacePage" Title="RSS Reporter" %>
<%@ Import Namespace="mibeDex.RssReporter.Data" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolder" runat="server">
    <asp:ScriptManager ID="workspaceScriptManager" runat="server" EnablePageMethods="true" EnablePartialRendering="false" />
    <asp:UpdatePanel ID="opUpdatePanel" runat="server">
        <ContentTemplate>
            <input type="hidden" id="operationHidden" runat="server" />
            <input type="hidden" id="serverIdHidden" runat="server" />
            <input type="hidden" id="databaseIdHidden" runat="server" />
            <input type="hidden" id="feedIdHidden" runat="server" />
            <input type="hidden" id="serverFeedsDeleteHidden" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <div><%= HttpUtility.HtmlEncode(LoggedUser) %> | <a id="userMenuSignOutItem" runat="server" href="~/">Sign out</a></div>
    <asp:UpdatePanel ID="errorUpdatePanel" runat="server">
        <ContentTemplate>
            <div id="errorMessage" runat="server" class="error"></div>
        </ContentTemplate>
    </asp:UpdatePanel>

    <asp:UpdatePanel ID="serverTreeUpdatePanel" runat="server">
        <ContentTemplate>
            <div class="panel">
                <h3>Servers</h3>
                <ul id="serverTree">
                <% foreach (ServerStorage server in GetServers()) { %>
                    <li><a href="#" server_id="<%= server.Id %>"><%= HttpUtility.HtmlEncode(server.FriendlyName != "" ? server.FriendlyName : server.ServerName) %></a>
                        <ul>
                        <% foreach (DatabaseStorage database in server.Databases) { %>
                            <li><a href="#" server_id="<%= server.Id %>" database_id="<%= database.Id %>"><%= HttpUtility.HtmlEncode(database.Name) %></a></li>
                        <% } %>
                        </ul>
                    </li>
                <% } %>
                </ul>
                <p><input type="button" value="Add a server" onclick="newServer();" />
                    <input type="button" value="Edit" onclick="editServer();" />
                    <input type="button" value="Remove" onclick="removeServer();" /></p>
                <h3>Server feeds</h3>
                <asp:CheckBox ID="databaseSizeSummaryCheckBox" runat="server" Text="Database sizes" /><br />
                <asp:CheckBox ID="jobDefinitionSummaryCheckBox" runat="server" Text="Job definitions" /><br />
                <asp:CheckBox ID="jobLastHistorySummaryCheckBox" runat="server" Text="Last job executions" /><br />
                <asp:CheckBox ID="jobDefinitionCheckBox" runat="server" Text="Each job's definition" /><br />
                <asp:CheckBox ID="jobHistorySummaryCheckBox" runat="server" Text="Each job's history" /><br />
                <asp:CheckBox ID="jobLastExecutionCheckBox" runat="server" Text="Each job's last execution" /><br />
                <asp:Button ID="createServerFeedsButton" runat="server" Text="Create the feeds" OnClick="CreateServerFeedsButton_Click" CausesValidation="false" />
                <input type="button" value="Delete the server feeds" onclick="deleteServerFeeds();" />
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>

    <div class="panel">
        <asp:UpdatePanel ID="serverFeedsUpdatePanel" runat="server">
            <ContentTemplate>
                <h3>Feeds of the server</h3>
                <ul id="serverFeeds" runat="server"></ul>
            </ContentTemplate>
        </asp:UpdatePanel>
        <h3>Feeds of the database</h3>
        <div id="databaseSizeFeed"></div>
        <ul id="queryFeeds"></ul>
        <p><input type="button" value="Create the size feed" onclick="createDatabaseSizeFeed();" />
            <input type="button" value="New query feed" onclick="newQueryFeed();" />
            <input type="button" value="Remove the database" onclick="removeDatabase();" /></p>
    </div>

    <asp:UpdatePanel ID="serverUpdatePanel" runat="server">
        <ContentTemplate>
            <div class="panel">
                <h3 id="serverTitle">Server</h3>
                <input type="hidden" id="serverSelectedDatabasesHidden" runat="server" />
                <p>Server<br /><asp:TextBox ID="serverNameTextBox" runat="server" />
                    <asp:RequiredFieldValidator ID="serverNameRequired" runat="server" ControlToValidate="serverNameTextBox" ErrorMessage="Required" CssClass="error" ValidationGroup="server" /></p>
                <p>Friendly name<br /><asp:TextBox ID="serverFriendlyNameTextBox" runat="server" /></p>
                <p>Login<br /><asp:TextBox ID="serverUsernameTextBox" runat="server" />
                    <asp:RequiredFieldValidator ID="serverUsernameRequired" runat="server" ControlToValidate="serverUsernameTextBox" ErrorMessage="Required" CssClass="error" ValidationGroup="server" /></p>
                <p>Password<br /><asp:TextBox ID="serverPasswordTextBox" runat="server" TextMode="Password" />
                    <asp:RequiredFieldValidator ID="serverPasswordRequired" runat="server" ControlToValidate="serverPasswordTextBox" ErrorMessage="Required" CssClass="error" ValidationGroup="server" /></p>
                <p>Connection timeout (s)<br /><asp:TextBox ID="serverConnectionTimeoutTextBox" runat="server" />
                    <asp:RegularExpressionValidator ID="serverConnectionTimeoutExpression" runat="server" ControlToValidate="serverConnectionTimeoutTextBox" ValidationExpression="\d*" ErrorMessage="A number" CssClass="error" ValidationGroup="server" /></p>
                <p>Command timeout (s)<br /><asp:TextBox ID="serverCommandTimeoutTextBox" runat="server" />
                    <asp:RegularExpressionValidator ID="serverCommandTimeoutExpression" runat="server" ControlToValidate="serverCommandTimeoutTextBox" ValidationExpression="\d*" ErrorMessage="A number" CssClass="error" ValidationGroup="server" /></p>
                <p>Packet size<br /><asp:TextBox ID="serverPacketSizeTextBox" runat="server" />
                    <asp:RegularExpressionValidator ID="serverPacketSizeExpression" runat="server" ControlToValidate="serverPacketSizeTextBox" ValidationExpression="\d*" ErrorMessage="A number" CssClass="error" ValidationGroup="server" /></p>
                <p>Protocol<br />
                    <asp:ListBox ID="serverProtocolListBox" runat="server" Rows="1" SelectionMode="Single">
                        <asp:ListItem Value="0" Text="Shared memory" />
                        <asp:ListItem Value="1" Text="TCP/IP" />
                        <asp:ListItem Value="2" Text="Named pipes" />
                        <asp:ListItem Value="3" Text="Default" Selected="True" />
                    </asp:ListBox></p>
                <p>Other connection settings<br /><asp:TextBox ID="serverOtherSettingsTextBox" runat="server" /></p>
                <p><input type="button" value="List the databases" onclick="listDatabases();" /></p>
                <div id="serverDatabases" runat="server"></div>
                <p><asp:Button ID="serverOkButton" runat="server" Text="Save the server" OnClick="ServerOkButton_Click" ValidationGroup="server" OnClientClick="collectDatabases();" /></p>
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>

    <asp:UpdatePanel ID="queryFeedUpdatePanel" runat="server">
        <ContentTemplate>
            <div class="panel">
                <h3>Query feed</h3>
                <p>Name<br /><asp:TextBox ID="qFeedNameTextBox" runat="server" />
                    <asp:RequiredFieldValidator ID="qFeedNameRequired" runat="server" ControlToValidate="qFeedNameTextBox" ErrorMessage="Required" CssClass="error" ValidationGroup="query" /></p>
                <p>Description<br /><asp:TextBox ID="qFeedDescrTextBox" runat="server" /></p>
                <p>URL<br /><asp:TextBox ID="qFeedUrlTextBox" runat="server" ReadOnly="true" /></p>
                <p>Custom URL<br /><asp:TextBox ID="qFeedAlternateUrlTextBox" runat="server" /></p>
                <p>Query<br /><asp:TextBox ID="qFeedQueryTextBox" runat="server" TextMode="MultiLine" Rows="4" Columns="40" />
                    <asp:RequiredFieldValidator ID="qFeedQueryTextBoxRequired" runat="server" ControlToValidate="qFeedQueryTextBox" ErrorMessage="Required" CssClass="error" ValidationGroup="query" /></p>
                <p>Title fields<br /><asp:TextBox ID="qFeedTitleFieldsTextBox" runat="server" /></p>
                <p>Title template<br /><asp:TextBox ID="qFeedTitleTemplateTextBox" runat="server" /></p>
                <p>Field labels (name=label, ...)<br /><asp:TextBox ID="qFeedFieldLabelsTextBox" runat="server" /></p>
                <p>Item link field<br /><asp:TextBox ID="qFeedItemUrlFieldTextBox" runat="server" /></p>
                <p>Most items<br /><asp:TextBox ID="qFeedMaxRecordsTextBox" runat="server" /></p>
                <p><asp:CheckBox ID="qFeedIncludeFieldNameCheckBox" runat="server" Text="Field names" /><br />
                    <asp:CheckBox ID="qFeedShowUnsupportedFieldsCheckBox" runat="server" Text="Unsupported fields" /><br />
                    <asp:CheckBox ID="qFeedSortingFieldsCheckBox" runat="server" Text="Sorting fields" /><br />
                    <asp:CheckBox ID="qFeedFilteringFieldsCheckBox" runat="server" Text="Filtering fields" /><br />
                    <asp:CheckBox ID="qFeedDisabledCheckBox" runat="server" Text="Suspended" /></p>
                <p><asp:Button ID="qFeedSaveButton" runat="server" Text="Save the query feed" OnClick="SaveQueryFeedButton_Click" ValidationGroup="query" /></p>
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>

    <asp:UpdatePanel ID="feedUpdatePanel" runat="server">
        <ContentTemplate>
            <div class="panel">
                <h3>Feed</h3>
                <p>Name<br /><asp:TextBox ID="feedNameTextBox" runat="server" />
                    <asp:RequiredFieldValidator ID="feedNameRequired" runat="server" ControlToValidate="feedNameTextBox" ErrorMessage="Required" CssClass="error" ValidationGroup="feed" /></p>
                <p>Description<br /><asp:TextBox ID="feedDescrTextBox" runat="server" /></p>
                <p>URL<br /><asp:TextBox ID="feedUrlTextBox" runat="server" ReadOnly="true" /></p>
                <p>Custom URL<br /><asp:TextBox ID="feedAlternateUrlTextBox" runat="server" /></p>
                <p><asp:CheckBox ID="feedDisabledCheckBox" runat="server" Text="Suspended" /></p>
                <p><asp:Button ID="feedSaveButton" runat="server" Text="Save the feed" OnClick="SaveFeedButton_Click" ValidationGroup="feed" /></p>
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>

    <asp:UpdatePanel ID="userProfileUpdatePanel" runat="server">
        <ContentTemplate>
            <div class="panel">
                <h3>Settings</h3>
                <p>Format: <input type="radio" id="feedFormatRss" name="feedFormat" runat="server" />RSS 2.0
                    <input type="radio" id="feedFormatAtom" name="feedFormat" runat="server" />Atom 1.0</p>
                <p>Links: <input type="radio" id="feedUrlFriendly" name="feedUrl" runat="server" />friendly
                    <input type="radio" id="feedUrlParameter" name="feedUrl" runat="server" />query string</p>
                <p>Feed image<br /><asp:TextBox ID="feedImageTextBox" runat="server" /></p>
                <p>Feed image link<br /><asp:TextBox ID="feedImageUrlTextBox" runat="server" /></p>
                <p><span id="maxJobsLabel" runat="server">Most jobs (empty for the default)</span><br /><asp:TextBox ID="maxJobsTextBox" runat="server" /></p>
                <p><span id="maxHistoryLabel" runat="server">Most runs (empty for the default)</span><br /><asp:TextBox ID="maxHistoryTexBox" runat="server" /></p>
                <p><asp:CheckBox ID="stepCommandCheckBox" runat="server" Text="Step commands" /><br />
                    <asp:CheckBox ID="noHistoryCheckBox" runat="server" Text="Jobs without history" /><br />
                    <asp:CheckBox ID="sortingFieldsCheckBox" runat="server" Text="Sorting fields" /><br />
                    <asp:CheckBox ID="filteringFieldsCheckBox" runat="server" Text="Filtering fields" /><br />
                    <asp:CheckBox ID="linkSummaryItemsCheckBox" runat="server" Text="Link summary items to their feeds" /></p>
                <p><asp:Button ID="userProfileOkButton" runat="server" Text="Save the settings" OnClick="UserProfileOkButton_Click" CausesValidation="false" />
                    <input type="button" value="Defaults" onclick="defaultProfile();" /></p>
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>

    <asp:UpdatePanel ID="userPasswordUpdatePanel" runat="server">
        <ContentTemplate>
            <div class="panel">
                <h3>Password</h3>
                <p>Current password<br /><asp:TextBox ID="userPasswordTextBox" runat="server" TextMode="Password" />
                    <asp:RequiredFieldValidator ID="userPasswordRequired" runat="server" ControlToValidate="userPasswordTextBox" ErrorMessage="Required" CssClass="error" ValidationGroup="password" /></p>
                <p>New password<br /><asp:TextBox ID="userNewPasswordTextBox" runat="server" TextMode="Password" />
                    <asp:RequiredFieldValidator ID="userNewPasswordRequired" runat="server" ControlToValidate="userNewPasswordTextBox" ErrorMessage="Required" CssClass="error" ValidationGroup="password" /></p>
                <p>Confirm the new password<br /><asp:TextBox ID="userConfirmNewPasswordTextBox" runat="server" TextMode="Password" />
                    <asp:RequiredFieldValidator ID="userConfirmNewPasswordRequired" runat="server" ControlToValidate="userConfirmNewPasswordTextBox" ErrorMessage="Required" CssClass="error" ValidationGroup="password" />
                    <asp:CompareValidator ID="userPasswordCompare" runat="server" ControlToValidate="userConfirmNewPasswordTextBox" ControlToCompare="userNewPasswordTextBox" ErrorMessage="The passwords differ" CssClass="error" ValidationGroup="password" /></p>
                <p><asp:Button ID="userPasswordOkButton" runat="server" Text="Change the password" OnClick="UserPasswordOkButton_Click" ValidationGroup="password" />
                    <span id="passwordMessage"></span></p>
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
    <script type="text/javascript" src="scripts/workspace.js"></script>
</asp:Content>
