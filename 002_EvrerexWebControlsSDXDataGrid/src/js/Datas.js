// The grid's rows, as the server gave them and as the user changed them.
function SDXDatas(grid) {
    this.Grid = grid;
    this.Items = [];
}

SDXDatas.prototype.InsertData = function (values) {
    for (var i = 0; i < values.length; i++) if (typeof values[i] == 'string') values[i] = sdxHtmlDecode(values[i]);
    var row = new SDXRow(this.Grid, values);
    this.Items.push(row);
    return row;
};

SDXDatas.prototype.NewRow = function () {
    var columns = this.Grid.Columns.Items, values = [];
    for (var i = 0; i < columns.length; i++) values.push(columns[i].Field.Parse(columns[i].DefaultValue));
    var row = this.InsertData(values);
    row.State = 'Added';
    return row;
};

// Deleted rows go; added and modified ones become plain rows.
SDXDatas.prototype.AcceptChanges = function () {
    var kept = [];
    for (var i = 0; i < this.Items.length; i++) {
        if (this.Items[i].IsShown()) {
            this.Items[i].AcceptChanges();
            kept.push(this.Items[i]);
        }
    }
    this.Items = kept;
};

// The changes as the server's update post reads them, or null when there are none.
SDXDatas.prototype.GetXml = function () {
    var columns = this.Grid.Columns.Items, xml = '', changes = '';
    for (var i = 0; i < columns.length; i++) {
        xml += '<Column><Name>' + sdxXmlEscape(columns[i].ColumnName) + '</Name><DataType>' + sdxXmlEscape(columns[i].DataType) + '</DataType></Column>';
    }
    for (i = 0; i < this.Items.length; i++) {
        var row = this.Items[i];
        if (row.State == 'Modified') changes += row.GetXml('ModifiedOriginalData', row.Original, i) + row.GetXml('Modified', row.Values, i);
        else if (row.State == 'Deleted') changes += row.GetXml('ModifiedOriginalData', row.Original, i) + row.GetXml('Deleted', row.Original, i);
        else if (row.State == 'Added') changes += row.GetXml('Added', row.Values, i);
    }
    if (!changes) return null;
    return '<?xml version="1.0" encoding="utf-8"?><DataSet TableName="' + sdxXmlEscape(this.Grid.DataSetTableName) + '"><Columns>' + xml + '</Columns>' + changes + '</DataSet>';
};
