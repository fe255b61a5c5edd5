<%@ Application CodeBehind="Global.asax.cs" Inherits="Evrerex.Web.Controls.Samples.Global" Language="C#" %>
