<%@ Page Language="C#" AutoEventWireup="true" Inherits="mibeDex.RssReporter.Admin.Page404" EnableViewState="false" %>
<!DOCTYPE html>
<html>
<head><title>RSS Reporter: not found</title></head>
<body>
    <h3>The page was not found.</h3>
    <p><a href="<%= ResolveUrl("~/") %>">Back to the start page</a></p>
</body>
</html>
