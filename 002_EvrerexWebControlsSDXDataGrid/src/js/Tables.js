// The grid's table: a header row of the visible columns, and the body that the rows are drawn into.
function SDXTables(grid) {
    this.Grid = grid;
}

SDXTables.prototype.Create = function (parent) {
    var grid = this.Grid, view = grid.RowView, columns = grid.Columns.Visible();
    var table = grid.Styles.Style.Apply(sdxCreate('table', parent, null, 'sdx-grid'));
    var header = grid.Styles.HeaderStyle.Apply(sdxCreate('tr', sdxCreate('thead', table)));
    grid.Styles.SelectorItemStyle.Apply(sdxCreate('th', header));
    for (var i = 0; i < columns.length; i++) {
        var arrow = view.SortColumn == columns[i] ? (view.SortDescending ? ' \u25BC' : ' \u25B2') : '';
        grid.Events.Header(sdxCreate('th', header, columns[i].HeaderText + arrow, columns[i].CssClass), columns[i]);
    }
    this.Body = sdxCreate('tbody', table);
    return table;
};
