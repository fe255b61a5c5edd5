<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<body>
    <form runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:SqlDataSource ID="People" runat="server" ProviderName="Mono.Data.Sqlite" ConnectionString="Data Source=:memory:"
            SelectCommand="SELECT 1 AS ID, 'Ann' AS Name UNION ALL SELECT 2, 'Bob'" />
        <sdx:ServerControl1 ID="Grid" runat="server" DataSourceID="People" AutoGenerateColumns="false" AllowSearch="false"
            AllowGroupBy="false" AllowEdit="false" AllowAdd="false" AllowDelete="false">
            <Columns>
                <asp:BoundField DataField="ID" HeaderText="ID" />
                <asp:BoundField DataField="Name" HeaderText="Name" />
            </Columns>
        </sdx:ServerControl1>
    </form>
</body>
</html>
