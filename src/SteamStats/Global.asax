<%@ Application Inherits="SteamStats.MvcApplication" Language="C#" %>
