// The grid's own columns beside the data: the row selector, and the edit template window, which edits
// a row through the page's EmptyDataTemplate (each input, select or textarea whose id or name is a
// column's name).
function SDXCustomColumns(grid) {
    this.Grid = grid;
}

SDXCustomColumns.prototype.Selector = function (tr, row) {
    var grid = this.Grid, cell = grid.Styles.SelectorItemStyle.Apply(sdxCreate('td', tr, '\u00A0', 'sdx-selector'));
    if (grid.AllowEditTemplate) cell.ondblclick = function () { grid.CustomColumns.Open(row); };
};

SDXCustomColumns.prototype.Inputs = function (action) {
    var columns = this.Grid.Columns.Items, elements = this.Template.querySelectorAll('input, select, textarea');
    for (var i = 0; i < elements.length; i++) {
        for (var c = 0; c < columns.length; c++) {
            if (elements[i].id == columns[c].ColumnName || elements[i].name == columns[c].ColumnName) action(elements[i], columns[c]);
        }
    }
};

SDXCustomColumns.prototype.Open = function (row) {
    var grid = this.Grid;
    this.Template = this.Template || document.getElementById(grid.ID + '_SDXGrid_EditTemplate');
    if (!row || !grid.AllowEditTemplate || !this.Template) return;
    var window = this.Window || this.CreateWindow();
    this.Row = row;
    this.Inputs(function (input, column) {
        var value = row.Values[column.Index];
        if (input.tagName == 'SELECT' && !input.options.length) column.FillOptions(input);
        if (input.type == 'checkbox') input.checked = sdxBooleanField.Parse(value);
        else input.value = column.Field.ToXml(value) || '';
    });
    window.style.display = 'block';
};

SDXCustomColumns.prototype.CreateWindow = function () {
    var customColumns = this, window = sdxCreate('div', this.Grid.Container, null, 'sdx-edit-window');
    window.style.cssText = 'position:absolute;left:0;top:0;z-index:10000;background:white;border:1px solid gray;overflow:auto;display:none';
    if (this.Grid.AllowResize) window.style.resize = 'both';
    window.appendChild(this.Template);
    this.Template.style.position = 'static';
    this.Template.style.visibility = 'visible';
    var buttons = sdxCreate('div', window);
    this.Grid.Navigator.Button(buttons, SDXLanguages.Ok, function () { customColumns.Close(true); });
    this.Grid.Navigator.Button(buttons, SDXLanguages.Cancel, function () { customColumns.Close(false); });
    return this.Window = window;
};

// OK writes the values back into the row as an edit, which Save then sends.
SDXCustomColumns.prototype.Close = function (save) {
    var row = this.Row;
    if (save) this.Inputs(function (input, column) {
        row.SetValue(column.Index, column.Field.Parse(input.type == 'checkbox' ? input.checked : input.value));
    });
    this.Window.style.display = 'none';
    this.Grid.Draw();
};
