<%@ Page Title="Home" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="_Default.aspx.cs" Inherits="Evrerex.Web.Controls.Samples._Default" ValidateRequest="false" %>
<asp:Content ID="BodyContent" runat="server" ContentPlaceHolderID="MainContent">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <sdx:ServerControl1 ID="SDXGrid1" runat="server" AutoGenerateColumns="false" ResourcePath="sdxgrid" OnOnUpdate="SDXGrid1_OnUpdate"
        AllowSorting="true" AllowPaging="true" PageSize="5" AllowEditTemplate="true" AllowResize="true">
        <Columns>
            <asp:BoundField DataField="ID" HeaderText="ID" />
            <asp:BoundField DataField="Name" HeaderText="Name" />
            <asp:BoundField DataField="Sex" HeaderText="Sex" />
            <asp:BoundField DataField="Age" HeaderText="Age" />
            <asp:BoundField DataField="Married" HeaderText="Married" />
            <asp:BoundField DataField="BirthDate" HeaderText="Birth Date" />
            <asp:BoundField DataField="Country" HeaderText="Country" />
            <asp:BoundField DataField="Note" HeaderText="Note" />
        </Columns>
        <EmptyDataTemplate>
            Name <input id="Name" /><br />
            Married <input id="Married" type="checkbox" /><br />
            Country <select id="Country"></select><br />
            Note <textarea id="Note"></textarea>
        </EmptyDataTemplate>
    </sdx:ServerControl1>
</asp:Content>
