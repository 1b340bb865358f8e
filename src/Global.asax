<%@ Application Codebehind="Global.asax.cs" Inherits="evvotor.MvcApplication" Language="C#" %>
