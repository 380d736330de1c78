<%@ Application Language="C#" Inherits="MvcWebApp.MvcApplication" %>
