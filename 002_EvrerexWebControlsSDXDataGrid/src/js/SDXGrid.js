// The grid that the server's inline script creates, fills and sets: Initialize draws it into its div,
// Save sends its changes to the page as the update post. Last, the client class of the page's
// $create call is registered with the AJAX library.
function SDXGrid(id, divId, containerId) {
    this.ID = id;
    this.DivID = divId;
    this.ContainerID = containerId;
    this.RowLimit = 30;
    this.ResourcePath = '';
    this.AllowEditTemplate = false;
    this.AllowEdit = true;
    this.AllowDelete = true;
    this.AllowAdd = true;
    this.AllowSearch = true;
    this.AllowGroupBy = true;
    this.AllowResize = true;
    this.AllowPaging = false;
    this.AllowSorting = false;
    this.DataSetName = '';
    this.DataSetTableName = '';
    this.DataSetNamespace = '';
    this.SelectedRow = null;
    this.Styles = new SDXStyles();
    this.Datas = new SDXDatas(this);
    this.Columns = new SDXColumns(this);
    this.Cells = new SDXCells(this);
    this.Rows = new SDXRows(this);
    this.RowView = new SDXRowView(this);
    this.Events = new SDXEvents(this);
    this.GroupBy = new SDXGroupBy(this);
    this.GroupByDrager = new SDXGroupByDrager(this);
    this.Navigator = new SDXNavigator(this);
    this.Tables = new SDXTables(this);
    this.CustomColumns = new SDXCustomColumns(this);
}

SDXGrid.prototype.Initialize = function () {
    this.Container = document.getElementById(this.DivID);
    if (this.AllowGroupBy) this.GroupBy.Create(this.Container);
    this.TableHolder = sdxCreate('div', this.Container);
    this.Navigator.Create(this.Container);
    this.Draw();
};

SDXGrid.prototype.Draw = function () {
    this.TableHolder.textContent = '';
    this.SelectedTr = null;
    this.Tables.Create(this.TableHolder);
    this.Rows.Draw(this.Tables.Body);
    this.Navigator.Update();
};

SDXGrid.prototype.Select = function (row, tr) {
    if (this.SelectedTr) {
        this.SelectedTr.style.cssText = '';
        this.SelectedTr.className = 'sdx-row';
        this.SelectedTr.ItemStyle.Apply(this.SelectedTr);
    }
    this.SelectedRow = row;
    this.SelectedTr = tr;
    this.Styles.SelectedItemStyle.Apply(tr);
};

// The post body is the encoded envelope with its first '%3D' turned back into '=', so that the
// server's form parser gives the whole envelope back unchanged. On 'true' the grid accepts its
// changes and shows the rest of the reply.
SDXGrid.prototype.Save = function () {
    var grid = this, data = this.Datas.GetXml();
    if (data == null) {
        this.Navigator.Show(SDXLanguages.NoChanges);
        return;
    }
    var envelope = '<?xml version="1.0" encoding="utf-8"?><Envelope><Body><JLXGridResponse><Result><![CDATA[' + data + ']]></Result></JLXGridResponse></Body></Envelope>';
    this.Navigator.Show(SDXLanguages.Saving);
    sdxPost(location.href.split('#')[0], encodeURIComponent(envelope).replace('%3D', '='), function (status, text) {
        var lines = text.split(/\r?\n/);
        if (status == 200 && lines[0] == 'true') {
            grid.Datas.AcceptChanges();
            grid.Draw();
            grid.Navigator.Show(lines.slice(1).join('\n'));
        } else {
            grid.Navigator.Show(SDXLanguages.SaveFailed + text);
        }
    });
};

Type.registerNamespace('Evrerex.Web.Controls.SDXDataGrid');
Evrerex.Web.Controls.SDXDataGrid.ClientControl1 = function () {
    Evrerex.Web.Controls.SDXDataGrid.ClientControl1.initializeBase(this);
};
Evrerex.Web.Controls.SDXDataGrid.ClientControl1.registerClass('Evrerex.Web.Controls.SDXDataGrid.ClientControl1', Sys.Component);
