<%@ Application Language="C#" Inherits="mibeDex.RssReporter.Admin.Global" %>
