<%@ Application Inherits="Zendenia.Web.IO.Host.Global" Language="C#" %>
