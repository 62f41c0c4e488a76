<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/AdminMaster.master" Inherits="mibeDex.RssReporter.Admin.RoutesPage" Title="RSS Reporter Admin: routes" %>
<asp:Content ContentPlaceHolderID="contentPlaceHolder" runat="server">
    <h3>Feed routes</h3>
    <p>Registers the built-in feed routes and every feed's custom URL again.</p>
    <p><asp:CheckBox ID="clearAllCheckBox" runat="server" Text="Clear all the routes first" /></p>
    <p><asp:Button ID="updateRouteButton" runat="server" Text="Update the routes" OnClick="Update_Click" /></p>
    <div id="failedRoutes" runat="server" class="error"></div>
    <div id="succeededRoutes" runat="server"></div>
</asp:Content>
