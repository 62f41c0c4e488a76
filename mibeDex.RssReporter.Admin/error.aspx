<%@ Page Language="C#" AutoEventWireup="true" Inherits="mibeDex.RssReporter.Admin.PageError" EnableViewState="false" %>
<!DOCTYPE html>
<html>
<head><title>RSS Reporter: error</title></head>
<body>
    <h3>Sorry, the request failed.</h3>
    <p id="errorDetails" runat="server"></p>
    <p><a href="<%= ResolveUrl("~/") %>">Back to the start page</a></p>
</body>
</html>
