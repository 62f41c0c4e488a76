<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/AdminMaster.master" Inherits="mibeDex.RssReporter.Admin.DefaultPage" Title="RSS Reporter Admin: sign in" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolder" runat="server">
    <asp:ScriptManager ID="scriptManager" runat="server" EnablePartialRendering="false" />
    <asp:UpdatePanel ID="signInUpdateLabel" runat="server">
        <ContentTemplate>
            <h3>Sign in</h3>
            <p>Username<br />
                <asp:TextBox ID="signInUsernameTextBox" runat="server" />
                <asp:RequiredFieldValidator ID="signInUsernameRequired" runat="server" ControlToValidate="signInUsernameTextBox" ErrorMessage="Required" CssClass="error" /></p>
            <p>Password<br />
                <asp:TextBox ID="signInPasswordTextBox" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="signInPasswordRequired" runat="server" ControlToValidate="signInPasswordTextBox" ErrorMessage="Required" CssClass="error" /></p>
            <p><asp:Button ID="signInButton" runat="server" Text="Sign in" OnClick="signInButtonButton_Click" /></p>
            <p><span id="messageLabel" runat="server" class="error"></span></p>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
