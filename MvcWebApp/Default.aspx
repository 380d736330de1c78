<%@ Page Language="C#" AutoEventWireup="true" Inherits="MvcWebApp._Default" %>
