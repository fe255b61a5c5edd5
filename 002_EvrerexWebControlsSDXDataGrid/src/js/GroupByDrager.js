// Drags a column header with the mouse; dropped on the group-by area, it groups the rows by that
// column. A press that doesn't move stays a click.
function SDXGroupByDrager(grid) {
    this.Grid = grid;
    this.Dragged = false;
}

SDXGroupByDrager.prototype.Start = function (e, column) {
    var drager = this, area = this.Grid.GroupBy.Area, x = e.clientX, y = e.clientY, ghost = null;
    this.Dragged = false;
    function move(e) {
        if (!ghost && Math.abs(e.clientX - x) + Math.abs(e.clientY - y) < 5) return;
        if (!ghost) {
            ghost = sdxCreate('div', document.body, column.HeaderText, 'sdx-drag');
            ghost.style.cssText = 'position:absolute;pointer-events:none;opacity:0.7;background:white;border:1px solid gray';
            drager.Dragged = true;
        }
        ghost.style.left = e.pageX + 4 + 'px';
        ghost.style.top = e.pageY + 4 + 'px';
    }
    function up(e) {
        document.removeEventListener('mousemove', move);
        document.removeEventListener('mouseup', up);
        if (!ghost) return;
        document.body.removeChild(ghost);
        var bounds = area.getBoundingClientRect();
        if (e.clientX >= bounds.left && e.clientX <= bounds.right && e.clientY >= bounds.top && e.clientY <= bounds.bottom) drager.Grid.GroupBy.Add(column);
        setTimeout(function () { drager.Dragged = false; }, 0);
    }
    document.addEventListener('mousemove', move);
    document.addEventListener('mouseup', up);
    e.preventDefault();
};
