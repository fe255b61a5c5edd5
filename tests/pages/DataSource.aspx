<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<body>
    <form runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:SqlDataSource ID="People" runat="server" ProviderName="Mono.Data.Sqlite" ConnectionString="Data Source=:memory:"
            SelectCommand="CREATE TABLE People (ID INTEGER, Name TEXT, Born DATETIME); INSERT INTO People VALUES (1, 'Ann', '1980-02-22'), (2, 'Bob', NULL); SELECT * FROM People" />
        <sdx:ServerControl1 ID="Grid" runat="server" DataSourceID="People" AutoGenerateColumns="false" AllowSearch="false"
            AllowGroupBy="false" AllowEdit="false" AllowAdd="false" AllowDelete="false" RowStyle-Height="20px">
            <Columns>
                <asp:BoundField DataField="ID" HeaderText="ID" />
                <asp:BoundField DataField="Name" HeaderText="Name" />
                <asp:BoundField DataField="Born" HeaderText="Born" />
            </Columns>
        </sdx:ServerControl1>
    </form>
</body>
</html>
