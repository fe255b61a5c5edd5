// A data cell: shows its value by the column's field, and edits it in place when the grid allows it.
function SDXCells(grid) {
    this.Grid = grid;
}

SDXCells.prototype.Create = function (tr, row, column) {
    var grid = this.Grid, cell = sdxCreate('td', tr);
    column.Field.Show(cell, row.Values[column.Index], column);
    if (grid.AllowEdit && !column.ReadOnly) cell.onclick = function () { grid.Cells.Edit(cell, row, column); };
    return cell;
};

SDXCells.prototype.Edit = function (cell, row, column) {
    if (cell.Editor) return;
    var editor = column.Field.Editor(row.Values[column.Index], column);
    cell.Editor = editor;
    cell.textContent = '';
    cell.appendChild(editor);
    this.Grid.Styles.EditItemStyle.Apply(cell);
    function finish(save) {
        if (cell.Editor != editor) return;
        if (save) row.SetValue(column.Index, column.Field.Read(editor));
        cell.Editor = null;
        cell.textContent = '';
        cell.style.cssText = '';
        column.Field.Show(cell, row.Values[column.Index], column);
    }
    editor.onblur = function () { finish(true); };
    editor.onchange = function () { if (editor.type == 'checkbox' || editor.tagName == 'SELECT') finish(true); };
    editor.onkeydown = function (e) {
        if (e.keyCode == 13) finish(true);
        else if (e.keyCode == 27) finish(false);
    };
    editor.focus();
};
