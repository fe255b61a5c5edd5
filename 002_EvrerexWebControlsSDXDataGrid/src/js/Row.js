// One row of the grid: its values, the values it had when changes were last accepted, and its state
// (Unchanged, Added, Modified, Deleted, or Detached for an added row deleted again).
function SDXRow(grid, values) {
    this.Grid = grid;
    this.Values = values;
    this.Original = values.slice(0);
    this.State = 'Unchanged';
}

SDXRow.prototype.SetValue = function (index, value) {
    if (this.Values[index] === value) return;
    this.Values[index] = value;
    if (this.State == 'Unchanged') this.State = 'Modified';
};

SDXRow.prototype.Delete = function () {
    this.State = this.State == 'Added' ? 'Detached' : 'Deleted';
};

SDXRow.prototype.IsShown = function () {
    return this.State != 'Deleted' && this.State != 'Detached';
};

SDXRow.prototype.AcceptChanges = function () {
    this.Original = this.Values.slice(0);
    this.State = 'Unchanged';
};

// One child a column, named as the column; a null value leaves its child out.
SDXRow.prototype.GetXml = function (tag, values, index) {
    var columns = this.Grid.Columns.Items, xml = '<' + tag + '>';
    for (var i = 0; i < columns.length; i++) {
        var name = columns[i].ColumnName, text = columns[i].Field.ToXml(values[i]);
        if (text != null) xml += '<' + name + '>' + sdxXmlEscape(text) + '</' + name + '>';
    }
    return xml + '<SDXGridRowIndex>' + index + '</SDXGridRowIndex></' + tag + '>';
};
