<%@ Page Language="C#" %>
<%@ Import Namespace="System.Data" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        DataTable prices = new DataTable("Prices");
        prices.Columns.Add("Item", typeof(string));
        prices.Columns.Add("Price", typeof(decimal));
        prices.Rows.Add("Tea", 2.5m);
        Grid.DataSource = prices;
    }
</script>
<!DOCTYPE html>
<html>
<body>
    <form runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <sdx:ServerControl1 ID="Grid" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="Item" HeaderText="Item" />
                <asp:BoundField DataField="Price" HeaderText="Price" />
            </Columns>
        </sdx:ServerControl1>
    </form>
</body>
</html>
