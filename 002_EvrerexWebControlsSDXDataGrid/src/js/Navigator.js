// The navigator under the grid: the search box and its field list, the Add, Edit, Delete and Save
// buttons with the reply of the last save, and the pager.
function SDXNavigator(grid) {
    this.Grid = grid;
}

SDXNavigator.prototype.Create = function (parent) {
    var grid = this.Grid, styles = grid.Styles, events = grid.Events, columns = grid.Columns.Visible();
    var table = styles.NavigatorStyle.Apply(sdxCreate('table', parent, null, 'sdx-navigator'));
    table.style.width = '100%';
    if (grid.AllowSearch) {
        var search = styles.SearchStyle.Apply(sdxCreate('td', sdxCreate('tr', table), SDXLanguages.Search));
        search.colSpan = 2;
        var text = sdxCreate('input', search, null, 'sdx-search'), fields = sdxCreate('select', search, null, 'sdx-search-field');
        sdxCreate('option', fields, SDXLanguages.AllFields).value = '';
        for (var i = 0; i < columns.length; i++) sdxCreate('option', fields, columns[i].HeaderText).value = columns[i].ColumnName;
        text.oninput = fields.onchange = function () { events.Search(text.value, fields.value); };
    }
    var tr = sdxCreate('tr', table), tools = styles.FooterStyle.Apply(sdxCreate('td', tr));
    if (grid.AllowAdd) this.Button(tools, SDXLanguages.Add, function () { events.Add(); });
    if (grid.AllowEditTemplate) this.Button(tools, SDXLanguages.Edit, function () { grid.CustomColumns.Open(grid.SelectedRow); });
    if (grid.AllowDelete) this.Button(tools, SDXLanguages.Delete, function () { events.Delete(); });
    if (grid.AllowEdit || grid.AllowAdd || grid.AllowDelete) this.Button(tools, SDXLanguages.Save, function () { grid.Save(); });
    this.Message = sdxCreate('div', tools, null, 'sdx-message');
    this.Message.style.whiteSpace = 'pre-line';
    if (grid.AllowPaging) {
        var pager = styles.PagerStyle.Apply(sdxCreate('td', tr));
        pager.style.textAlign = 'right';
        this.Previous = this.Button(pager, SDXLanguages.Previous, function () { events.Page(-1); });
        this.PageNumber = sdxCreate('span', pager, null, 'sdx-page');
        this.Next = this.Button(pager, SDXLanguages.Next, function () { events.Page(1); });
    }
};

SDXNavigator.prototype.Button = function (parent, text, action) {
    var button = sdxCreate('button', parent, text);
    button.type = 'button';
    button.onclick = action;
    return button;
};

// No page before the first or past the last is offered.
SDXNavigator.prototype.Update = function () {
    if (!this.PageNumber) return;
    var view = this.Grid.RowView, pages = view.PageCount();
    this.PageNumber.textContent = ' ' + (view.PageIndex + 1) + ' / ' + pages + ' ';
    this.Previous.disabled = view.PageIndex == 0;
    this.Next.disabled = view.PageIndex >= pages - 1;
};

SDXNavigator.prototype.Show = function (text) {
    this.Message.textContent = text;
};
