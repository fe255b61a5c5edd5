// Draws the rows of the current page into the table body, with a header row for each new value of
// each grouped column.
function SDXRows(grid) {
    this.Grid = grid;
}

SDXRows.prototype.Draw = function (body) {
    var grid = this.Grid, rows = grid.RowView.GetPage(), columns = grid.Columns.Visible(), groups = grid.GroupBy.Columns, keys = [];
    for (var i = 0; i < rows.length; i++) {
        for (var g = 0; g < groups.length; g++) {
            var key = groups[g].Format(rows[i].Values[groups[g].Index]);
            if (keys.length > g && keys[g] === key) continue;
            keys.length = g;
            keys.push(key);
            var header = grid.Styles.GroupByItemStyle.Apply(sdxCreate('tr', body, null, 'sdx-group'));
            var cell = sdxCreate('td', header, groups[g].HeaderText + ': ' + key);
            cell.colSpan = columns.length + 1;
            cell.style.paddingLeft = g + 1 + 'em';
        }
        this.DrawRow(body, rows[i], i, columns);
    }
};

SDXRows.prototype.DrawRow = function (body, row, index, columns) {
    var grid = this.Grid, tr = sdxCreate('tr', body, null, 'sdx-row');
    tr.ItemStyle = index % 2 ? grid.Styles.AlternatingItemStyle : grid.Styles.ItemStyle;
    tr.ItemStyle.Apply(tr);
    grid.CustomColumns.Selector(tr, row);
    for (var c = 0; c < columns.length; c++) grid.Cells.Create(tr, row, columns[c]);
    tr.onmousedown = function () { grid.Select(row, tr); };
    if (row == grid.SelectedRow) grid.Select(row, tr);
};
