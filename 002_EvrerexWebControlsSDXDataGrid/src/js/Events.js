// What the grid does on the user's actions: sorting by a header, dragging a header, searching,
// paging, adding and deleting rows.
function SDXEvents(grid) {
    this.Grid = grid;
}

SDXEvents.prototype.Header = function (th, column) {
    var grid = this.Grid;
    if (grid.AllowSorting) {
        th.style.cursor = 'pointer';
        th.onclick = function () { if (!grid.GroupByDrager.Dragged) grid.Events.Sort(column); };
    }
    if (grid.AllowGroupBy) th.onmousedown = function (e) { grid.GroupByDrager.Start(e, column); };
};

// A first click sorts by the column, a second one reverses the order.
SDXEvents.prototype.Sort = function (column) {
    var view = this.Grid.RowView;
    view.SortDescending = view.SortColumn == column && !view.SortDescending;
    view.SortColumn = column;
    this.Grid.Draw();
};

SDXEvents.prototype.Search = function (text, columnName) {
    var view = this.Grid.RowView;
    view.SearchText = text;
    view.SearchColumn = this.Grid.Columns.Get(columnName);
    view.PageIndex = 0;
    this.Grid.Draw();
};

SDXEvents.prototype.Page = function (step) {
    this.Grid.RowView.PageIndex += step;
    this.Grid.Draw();
};

// The new row comes last, so the last page shows it.
SDXEvents.prototype.Add = function () {
    this.Grid.SelectedRow = this.Grid.Datas.NewRow();
    this.Grid.RowView.PageIndex = this.Grid.Datas.Items.length;
    this.Grid.Draw();
};

SDXEvents.prototype.Delete = function () {
    if (!this.Grid.SelectedRow) return;
    this.Grid.SelectedRow.Delete();
    this.Grid.SelectedRow = null;
    this.Grid.Draw();
};
