<%@ Application Codebehind="Global.asax.cs" Inherits="OROTA.MvcApplication" Language="C#" %>
