<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/AdminMaster.master" Inherits="mibeDex.RssReporter.Admin.AdminPage" Title="RSS Reporter Admin" %>
<%@ Import Namespace="mibeDex.RssReporter.Data" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolder" runat="server">
    <asp:ScriptManager ID="workspaceScriptManager" runat="server" EnablePageMethods="true" EnablePartialRendering="false" />
    <asp:UpdatePanel ID="opUpdatePanel" runat="server">
        <ContentTemplate>
            <input type="hidden" id="operationHidden" runat="server" />
            <input type="hidden" id="userIdHidden" runat="server" />
            <input type="hidden" id="feedIdHidden" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="signedUserUpdatePanel" runat="server">
        <ContentTemplate>
            <asp:HyperLink ID="signedUser" runat="server" NavigateUrl="~/" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="errorUpdatePanel" runat="server">
        <ContentTemplate>
            <div id="errorMessage" runat="server" class="error"></div>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="userTreeUpdatePanel" runat="server">
        <ContentTemplate>
            <div class="panel">
                <h3>Users</h3>
                <ul id="userList">
                <% foreach (UserStorage user in GetUsers()) { %>
                    <li><a href="#" user_id="<%= user.Id %>" title="<%= HttpUtility.HtmlAttributeEncode(GetUserDescLong(user)) %>"><img src="<%= GetUserImage(user) %>" class="feed-image" alt="" /><%= HttpUtility.HtmlEncode(GetUserDescShort(user)) %></a></li>
                <% } %>
                </ul>
                <input type="button" value="New user" onclick="newUser();" />
            </div>
            <div class="panel">
                <h3>User</h3>
                <p>Username<br /><asp:TextBox ID="adminUsernameTextBox" runat="server" MaxLength="50" />
                    <asp:RequiredFieldValidator ID="adminUsernameRequired" runat="server" ControlToValidate="adminUsernameTextBox" ErrorMessage="Required" CssClass="error" ValidationGroup="user" /></p>
                <p>First name<br /><asp:TextBox ID="adminFirstNameText" runat="server" MaxLength="50" /></p>
                <p>Last name<br /><asp:TextBox ID="adminLastNameTextBox" runat="server" MaxLength="50" /></p>
                <p>Password<br /><asp:TextBox ID="adminPasswordText" runat="server" TextMode="Password" MaxLength="50" />
                    <asp:RequiredFieldValidator ID="adminPasswordRequired" runat="server" ControlToValidate="adminPasswordText" ErrorMessage="Required" CssClass="error" ValidationGroup="user" /></p>
                <p>Confirm the password<br /><asp:TextBox ID="adminPasswordConfirmTextBox" runat="server" TextMode="Password" MaxLength="50" />
                    <asp:CompareValidator ID="adminComparePwdValidator" runat="server" ControlToValidate="adminPasswordConfirmTextBox" ControlToCompare="adminPasswordText" ErrorMessage="The passwords differ" CssClass="error" ValidationGroup="user" /></p>
                <p>Notes<br /><asp:TextBox ID="adminUserNotesTextBox" runat="server" TextMode="MultiLine" Rows="3" /></p>
                <p><asp:CheckBox ID="adminAdminUserCheckBox" runat="server" Text="Administrator" />
                    <asp:CheckBox ID="adminDisableCheckBox" runat="server" Text="Disabled" /></p>
                <p><asp:Button ID="adminSaveUserButton" runat="server" Text="Save the user" OnClick="adminSaveUserButton_Click" ValidationGroup="user" />
                    <asp:Button ID="adminDeleteUserButton" runat="server" Text="Delete the user" OnClick="adminDeleteUserButton_Click" CausesValidation="false" OnClientClick="return confirm('Delete the user, with the servers and feeds?');" /></p>
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
    <div class="panel">
        <h3>Feeds</h3>
        <ul id="userFeeds" class="no-spacing"></ul>
    </div>
    <asp:UpdatePanel ID="feedUpdatePanel" runat="server">
        <ContentTemplate>
            <div class="panel">
                <h3>Feed</h3>
                <p>Name<br /><asp:TextBox ID="feedNameTextBox" runat="server" MaxLength="200" />
                    <asp:RequiredFieldValidator ID="feedNameRequired" runat="server" ControlToValidate="feedNameTextBox" ErrorMessage="Required" CssClass="error" ValidationGroup="feed" /></p>
                <p>Description<br /><asp:TextBox ID="feedDescrTextBox" runat="server" MaxLength="1000" /></p>
                <p>Server and database<br /><asp:TextBox ID="feedTargetTextBox" runat="server" ReadOnly="true" /></p>
                <p>URL<br /><asp:TextBox ID="feedUrlTextBox" runat="server" ReadOnly="true" /></p>
                <p>Custom URL<br /><asp:TextBox ID="feedAlternateUrlTextBox" runat="server" MaxLength="400" /></p>
                <p><asp:CheckBox ID="feedDisabledCheckBox" runat="server" Text="Suspended" /></p>
                <p><asp:Button ID="feedSaveButton" runat="server" Text="Save the feed" OnClick="feedSaveButton_Click" ValidationGroup="feed" /></p>
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
<asp:Content ContentPlaceHolderID="scriptPlaceHolder" runat="server">
    <script type="text/javascript" src="scripts/admin.js"></script>
</asp:Content>
