// Grouping: the "Drag Here..." area above the grid and the columns grouped in it, each of which can
// be taken out again.
function SDXGroupBy(grid) {
    this.Grid = grid;
    this.Columns = [];
}

SDXGroupBy.prototype.Create = function (parent) {
    var table = this.Grid.Styles.GroupByTableStyle.Apply(sdxCreate('table', parent, null, 'sdx-groupby'));
    table.style.width = '100%';
    this.Area = sdxCreate('td', sdxCreate('tr', table));
    this.Draw();
};

SDXGroupBy.prototype.Draw = function () {
    var groupBy = this;
    this.Area.textContent = SDXLanguages.DragHere + ' ';
    for (var i = 0; i < this.Columns.length; i++) (function (column) {
        var item = groupBy.Grid.Styles.GroupByTableItemStyle.Apply(sdxCreate('span', groupBy.Area, column.HeaderText, 'sdx-groupby-item'));
        var remove = sdxCreate('a', item, SDXLanguages.Remove, 'sdx-groupby-remove');
        remove.href = 'javascript:void(0)';
        remove.onclick = function () { groupBy.Remove(column); };
    })(this.Columns[i]);
};

SDXGroupBy.prototype.Add = function (column) {
    if (this.Columns.indexOf(column) >= 0) return;
    this.Columns.push(column);
    this.Draw();
    this.Grid.Draw();
};

SDXGroupBy.prototype.Remove = function (column) {
    this.Columns.splice(this.Columns.indexOf(column), 1);
    this.Draw();
    this.Grid.Draw();
};
