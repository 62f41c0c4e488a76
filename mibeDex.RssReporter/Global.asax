<%@ Application Language="C#" Inherits="mibeDex.RssReporter.Global" %>
