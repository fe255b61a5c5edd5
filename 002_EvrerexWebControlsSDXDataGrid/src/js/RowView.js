// Which rows show and in what order: the search filter, the grouped and sorted order, and the page.
function SDXRowView(grid) {
    this.Grid = grid;
    this.SearchText = '';
    this.SearchColumn = null;
    this.SortColumn = null;
    this.SortDescending = false;
    this.PageIndex = 0;
    this.Count = 0;
}

SDXRowView.prototype.Matches = function (row) {
    if (!this.SearchText) return true;
    var text = this.SearchText.toLowerCase(), columns = this.SearchColumn ? [this.SearchColumn] : this.Grid.Columns.Visible();
    for (var i = 0; i < columns.length; i++) {
        if (columns[i].Format(row.Values[columns[i].Index]).toLowerCase().indexOf(text) >= 0) return true;
    }
    return false;
};

SDXRowView.prototype.GetRows = function () {
    var view = this, items = this.Grid.Datas.Items, rows = [], order = this.Grid.GroupBy.Columns.slice(0);
    for (var i = 0; i < items.length; i++) if (items[i].IsShown() && this.Matches(items[i])) rows.push({ Row: items[i], Index: i });
    if (this.SortColumn) order.push(this.SortColumn);
    rows.sort(function (a, b) {
        for (var i = 0; i < order.length; i++) {
            var column = order[i], x = column.Field.Key(a.Row.Values[column.Index], column), y = column.Field.Key(b.Row.Values[column.Index], column);
            var result = x < y ? -1 : x > y ? 1 : 0;
            if (result) return column == view.SortColumn && view.SortDescending ? -result : result;
        }
        return a.Index - b.Index;
    });
    for (i = 0; i < rows.length; i++) rows[i] = rows[i].Row;
    return rows;
};

SDXRowView.prototype.PageCount = function () {
    return this.Grid.AllowPaging ? Math.max(1, Math.ceil(this.Count / this.Grid.RowLimit)) : 1;
};

SDXRowView.prototype.GetPage = function () {
    var rows = this.GetRows(), limit = this.Grid.RowLimit;
    this.Count = rows.length;
    this.PageIndex = Math.max(0, Math.min(this.PageIndex, this.PageCount() - 1));
    return this.Grid.AllowPaging ? rows.slice(this.PageIndex * limit, (this.PageIndex + 1) * limit) : rows;
};
