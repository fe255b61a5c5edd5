<%@ Page Title="About" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="About.aspx.cs" Inherits="Evrerex.Web.Controls.Samples.About" %>
<asp:Content ID="BodyContent" runat="server" ContentPlaceHolderID="MainContent">
    <h2>About</h2>
    <p>Samples of the Evrerex web controls: the SDXDataGrid on the home page.</p>
</asp:Content>
