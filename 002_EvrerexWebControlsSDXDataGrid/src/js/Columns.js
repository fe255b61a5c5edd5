// The grid's columns in the server's order; a column's index is the index of its value in each row.
function SDXColumn(field, columnName, headerText, visible, cssClass, index) {
    this.Field = field;
    this.ColumnName = columnName;
    this.HeaderText = headerText;
    this.Visible = visible;
    this.CssClass = cssClass;
    this.Index = index;
    this.ReadOnly = false;
    this.DefaultValue = '';
    this.Options = [];
    var options = field.DataSource || [];
    for (var i = 0; i < options.length; i++) this.Options.push([sdxHtmlDecode(options[i][0]), sdxHtmlDecode(options[i][1])]);
}

SDXColumn.prototype.Format = function (value) {
    return this.Field.Format(value, this);
};

SDXColumn.prototype.FillOptions = function (select) {
    for (var i = 0; i < this.Options.length; i++) sdxCreate('option', select, this.Options[i][1]).value = this.Options[i][0];
};

function SDXColumns(grid) {
    this.Grid = grid;
    this.Items = [];
}

SDXColumns.prototype.InsertColumn = function (field, columnName, headerText, visible, cssClass) {
    var column = new SDXColumn(field, columnName, headerText, visible, cssClass, this.Items.length);
    this.Items.push(column);
    return column;
};

SDXColumns.prototype.Get = function (columnName) {
    for (var i = 0; i < this.Items.length; i++) if (this.Items[i].ColumnName == columnName) return this.Items[i];
    return null;
};

SDXColumns.prototype.Visible = function () {
    var visible = [];
    for (var i = 0; i < this.Items.length; i++) if (this.Items[i].Visible) visible.push(this.Items[i]);
    return visible;
};
