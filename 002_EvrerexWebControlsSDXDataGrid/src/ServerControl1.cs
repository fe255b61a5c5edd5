/*
 * Renders a GridView-derived control as a client-side grid. At render time it loads the bound data
 * into a DataTable and writes an inline script that builds a JavaScript grid object named after
 * ClientID, passing it the column definitions, row values, flags and style settings, while
 * ScriptManager loads the embedded script files. On a later request whose form body carries the
 * update marker, OnLoad rebuilds the client's edits as original, modified, deleted and added rows,
 * raises OnUpdate with that DataSet and ends the response. ScriptManager registration is split
 * between OnPreRender and Render, and a page without a ScriptManager fails at the first use of the
 * ScriptManager property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Data;
using System.Xml;
using System.Web;

namespace Evrerex.Web.Controls.SDXDataGrid
{
    /// <summary>
    /// Serves both as an ASP.NET GridView, which supplies Columns, the built-in styles, paging
    /// settings and data source properties, and as an IScriptControl; the GridView's own table
    /// rendering runs only in the fallback branch of Render.
    /// </summary>
    public class ServerControl1 : GridView, IScriptControl
    {
        #region Properties

        /// <summary>
        /// Lazily resolved and cached, so the page lookup runs at most once per control instance;
        /// both OnPreRender and Render go through it.
        /// </summary>
        private ScriptManager ScriptManager
        {
            get
            {
                if (_scriptManager == null)
                {
                    // GetCurrent returns null when the page has no ScriptManager, which the next
                    // check turns into an InvalidOperationException at the first registration
                    // call.
                    _scriptManager = ScriptManager.GetCurrent(Page);

                    if (_scriptManager == null)
                        throw new InvalidOperationException("Script manager is required!");
                }

                return _scriptManager;
            }
        }

        /// <summary>
        /// Cache for the ScriptManager property; it stays null until the property is first read.
        /// </summary>
        private ScriptManager _scriptManager;
        private bool debugMode=false;
        /// <summary>
        /// Render forces this to false when EmptyDataTemplate is null, so the client only receives
        /// true when a template table was actually written.
        /// </summary>
        private bool allowEditTemplate=false;
        /// <summary>
        /// The Allow flags default to true except AllowEditTemplate; they are read only in Render,
        /// where each is written into the client script as a lowercase JavaScript boolean.
        /// </summary>
        private bool allowEdit = true;
        private bool allowDelete = true;
        private bool allowAdd = true;
        private bool allowSearch=true;
        private bool allowGroupBy=true;
        private bool allowResize = true;
        /// <summary>
        /// An empty value means the default folder; the ResourcePath getter normalises whatever is
        /// stored here.
        /// </summary>
        private string resourcePath=string.Empty;
        /// <summary>
        /// Backing fields for the extra styles; each is created on first read of its property, and
        /// the constructor's LoadDefaultStyles call is that first read.
        /// </summary>
        private TableItemStyle searchStyle;
        private TableStyle groupByTableStyle;
        private TableItemStyle groupByTableItemStyle;
        private TableItemStyle groupByItemStyle;
        private TableItemStyle selectorItemStyle;
        private TableStyle navigatorStyle;

        /// <summary>
        /// The defaults are applied here, before the control starts tracking view state, so they
        /// act as the baseline and only changes made later in the page lifecycle are kept in view
        /// state.
        /// </summary>
        public ServerControl1()
        {
            // Also creates every lazily built style object, since LoadDefaultStyles reads each
            // style property.
            LoadDefaultStyles();
        }

        #region IScriptControl Members

        /// <summary>
        /// Yields a single descriptor that binds the client type to the element id ClientID; it
        /// carries no properties, because all configuration reaches the browser through the inline
        /// script written in Render.
        /// </summary>
        public IEnumerable<ScriptDescriptor> GetScriptDescriptors()
        {
            // Only added to the page when Render reaches RegisterScriptDescriptors, which is
            // skipped in design mode and after an exception.
            yield return new ScriptControlDescriptor("Evrerex.Web.Controls.SDXDataGrid.ClientControl1", ClientID);
        }

        /// <summary>
        /// Each script is an embedded resource looked up by name in this control's own assembly;
        /// ScriptManager emits them in list order, so SDXGrid.js comes after the other scripts in
        /// the list.
        /// </summary>
        public IEnumerable<ScriptReference> GetScriptReferences()
        {
            List<ScriptReference> scripts = new List<ScriptReference>();
            scripts.Add(new ScriptReference("Evrerex.Web.Controls.SDXDataGrid.js.Styles.js", this.GetType().Assembly.FullName));
            scripts.Add(new ScriptReference("Evrerex.Web.Controls.SDXDataGrid.js.Datas.js", this.GetType().Assembly.FullName));
            scripts.Add(new ScriptReference("Evrerex.Web.Controls.SDXDataGrid.js.Fields.js", this.GetType().Assembly.FullName));
            scripts.Add(new ScriptReference("Evrerex.Web.Controls.SDXDataGrid.js.Columns.js", this.GetType().Assembly.FullName));
            scripts.Add(new ScriptReference("Evrerex.Web.Controls.SDXDataGrid.js.Cells.js", this.GetType().Assembly.FullName));
            scripts.Add(new ScriptReference("Evrerex.Web.Controls.SDXDataGrid.js.RowView.js", this.GetType().Assembly.FullName));
            scripts.Add(new ScriptReference("Evrerex.Web.Controls.SDXDataGrid.js.Row.js", this.GetType().Assembly.FullName));
            scripts.Add(new ScriptReference("Evrerex.Web.Controls.SDXDataGrid.js.Rows.js", this.GetType().Assembly.FullName));
            scripts.Add(new ScriptReference("Evrerex.Web.Controls.SDXDataGrid.js.Events.js", this.GetType().Assembly.FullName));
            scripts.Add(new ScriptReference("Evrerex.Web.Controls.SDXDataGrid.js.Languages.js", this.GetType().Assembly.FullName));
            scripts.Add(new ScriptReference("Evrerex.Web.Controls.SDXDataGrid.js.GroupBy.js", this.GetType().Assembly.FullName));
            scripts.Add(new ScriptReference("Evrerex.Web.Controls.SDXDataGrid.js.GroupByDrager.js", this.GetType().Assembly.FullName));
            scripts.Add(new ScriptReference("Evrerex.Web.Controls.SDXDataGrid.js.GeneralFunctions.js", this.GetType().Assembly.FullName));
            scripts.Add(new ScriptReference("Evrerex.Web.Controls.SDXDataGrid.js.Navigator.js", this.GetType().Assembly.FullName));
            scripts.Add(new ScriptReference("Evrerex.Web.Controls.SDXDataGrid.js.Tables.js", this.GetType().Assembly.FullName));
            scripts.Add(new ScriptReference("Evrerex.Web.Controls.SDXDataGrid.js.CustomColumns.js", this.GetType().Assembly.FullName));
            scripts.Add(new ScriptReference("Evrerex.Web.Controls.SDXDataGrid.js.SDXGrid.js", this.GetType().Assembly.FullName));
            return scripts;
        }

        #endregion


        /// <summary>
        /// Enables users to analyze the debugging process.
        /// </summary>
        public bool DebugMode
        {
            get 
            {
                return debugMode;
            }
            set
            {
                debugMode = value;
            }
        }

        /// <summary>
        /// Enables users to edit items using an edit template
        /// </summary>
        public bool AllowEditTemplate
        {
            // Render may overwrite this to false, so reading it after rendering can differ from
            // what was set in markup.
            get 
            {
                return allowEditTemplate;
            }
            set
            {
                allowEditTemplate = value;
            }
        }

        /// <summary>
        /// Enables users to edit items
        /// </summary>
        public bool AllowEdit
        {
            get
            {
                return allowEdit;
            }
            set
            {
                allowEdit = value;
            }
        }
        /// <summary>
        /// Enables users to delete items
        /// </summary>
        public bool AllowDelete
        {
            get
            {
                return allowDelete;
            }
            set
            {
                allowDelete = value;
            }
        }

        /// <summary>
        /// Enables users to add items
        /// </summary>
        public bool AllowAdd
        {
            get
            {
                return allowAdd;
            }
            set
            {
                allowAdd = value;
            }
        }

        /// <summary>
        /// Enables users to search items
        /// </summary>
        public bool AllowSearch
        {
            get
            {
                return allowSearch;
            }
            set
            {
                allowSearch = value;
            }
        }

        /// <summary>
        /// Enables users to change the current group by items
        /// </summary>
        public bool AllowGroupBy
        {
            get
            {
                return allowGroupBy;
            }
            set
            {
                allowGroupBy = value;
            }
        }

        /// <summary>
        /// Enables users to resize editing window.
        /// </summary>
        public bool AllowResize
        {
            get
            {
                return allowResize;
            }
            set
            {
                allowResize = value;
            }
        }

        /// <summary>
        /// Gets or Sets the resource path.
        /// </summary>
        public string ResourcePath
        {
            // Always returns a value ending in a separator so the JS, CSS and image paths can
            // simply be appended.
            get
            {
                // An unset path falls back to the relative folder "sdxgrid/".
                if (resourcePath == string.Empty)
                    return "sdxgrid/";
                // Either separator is accepted as a terminator: "res" becomes "res/", while "res\"
                // and "res/" are returned unchanged.
                if (resourcePath.EndsWith("/") || resourcePath.EndsWith("\\"))
                    return resourcePath;
                else
                    return resourcePath + "/";
            }
            set
            {
                // Stored as given; normalisation happens only on read.
                resourcePath = value;
            }
        }

        /// <summary>
        /// Built from the normalised ResourcePath, so "res" yields "res/js/".
        /// </summary>
        private string JSPath
        {
            get
            {
                return ResourcePath + "js/";
            }
        }
        /// <summary>
        /// Used by Render for the two stylesheet links, for example "sdxgrid/css/style.css" with
        /// the default path.
        /// </summary>
        private string CSSPath
        {
            get
            {
                return ResourcePath + "css/";
            }
        }
        /// <summary>
        /// Used by the navigator images, for example "sdxgrid/images/refresh.gif" with the default
        /// path.
        /// </summary>
        private string IMGPath
        {
            get
            {
                return ResourcePath + "images/";
            }
        }

        /// <summary>
        /// Persisted as an inner property in markup; it styles the search cell of the navigator
        /// table and is also sent to the client script as Styles.SearchStyle.
        /// </summary>
        [Category("Style"), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TableItemStyle SearchStyle
        {
            get
            {

                // Created on first read so that markup, designer code and LoadDefaultStyles can
                // set sub-properties without a null check.
                if (this.searchStyle == null)
                {
                    this.searchStyle = new TableItemStyle();
                    // If tracking has already begun, the new style must track too, otherwise
                    // changes made from now on would not be recorded in view state.
                    if (base.IsTrackingViewState)
                    {
                        ((IStateManager)this.searchStyle).TrackViewState();
                    }
                }
                return this.searchStyle;
            }
            // The setter stores the given instance as is; unlike the getter it does not start view
            // state tracking on it.
            set
            {
                this.searchStyle = value;
            }
        }

        /// <summary>
        /// Applied to both the group-by table and its single cell in the fallback rendering, and
        /// sent to the client as Styles.GroupByTableStyle, where GetStyleHTML(TableStyle) also
        /// writes CellPadding and CellSpacing.
        /// </summary>
        [Category("Style"), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TableStyle GroupByTableStyle
        {
            get
            {

                // Same lazy create-and-track pattern as SearchStyle.
                if (this.groupByTableStyle == null)
                {
                    this.groupByTableStyle = new TableStyle();
                    if (base.IsTrackingViewState)
                    {
                        ((IStateManager)this.groupByTableStyle).TrackViewState();
                    }
                }
                return this.groupByTableStyle;
            }
            set
            {
                this.groupByTableStyle = value;
            }
        }

        /// <summary>
        /// Only sent to the client script as Styles.GroupByTableItemStyle; the server-rendered
        /// tables do not apply it.
        /// </summary>
        [Category("Style"), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TableItemStyle GroupByTableItemStyle
        {
            get
            {

                // Same lazy create-and-track pattern as SearchStyle.
                if (this.groupByTableItemStyle == null)
                {
                    this.groupByTableItemStyle = new TableItemStyle();
                    if (base.IsTrackingViewState)
                    {
                        ((IStateManager)this.groupByTableItemStyle).TrackViewState();
                    }
                }
                return this.groupByTableItemStyle;
            }
            set
            {
                this.groupByTableItemStyle = value;
            }
        }

        /// <summary>
        /// Only sent to the client script as Styles.GroupByItemStyle; LoadDefaultStyles gives it no
        /// defaults, so only explicitly set values produce script lines.
        /// </summary>
        [Category("Style"), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TableItemStyle GroupByItemStyle
        {
            get
            {

                // Same lazy create-and-track pattern as SearchStyle.
                if (this.groupByItemStyle == null)
                {
                    this.groupByItemStyle = new TableItemStyle();
                    if (base.IsTrackingViewState)
                    {
                        ((IStateManager)this.groupByItemStyle).TrackViewState();
                    }
                }
                return this.groupByItemStyle;
            }
            set
            {
                this.groupByItemStyle = value;
            }
        }

        /// <summary>
        /// Only sent to the client script as Styles.SelectorItemStyle, with the gray background and
        /// border colour from LoadDefaultStyles unless overridden.
        /// </summary>
        [Category("Style"), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TableItemStyle SelectorItemStyle
        {
            get
            {

                // Same lazy create-and-track pattern as SearchStyle.
                if (this.selectorItemStyle == null)
                {
                    this.selectorItemStyle = new TableItemStyle();
                    if (base.IsTrackingViewState)
                    {
                        ((IStateManager)this.selectorItemStyle).TrackViewState();
                    }
                }
                return this.selectorItemStyle;
            }
            set
            {
                this.selectorItemStyle = value;
            }
        }

        /// <summary>
        /// Applied to the whole navigator table in the fallback rendering and sent to the client as
        /// Styles.NavigatorStyle.
        /// </summary>
        [Category("Style"), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TableStyle NavigatorStyle
        {
            get
            {

                // Same lazy create-and-track pattern as SearchStyle.
                if (this.navigatorStyle == null)
                {
                    this.navigatorStyle = new TableStyle();
                    if (base.IsTrackingViewState)
                    {
                        ((IStateManager)this.navigatorStyle).TrackViewState();
                    }
                }
                return this.navigatorStyle;
            }
            set
            {
                this.navigatorStyle = value;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised once per update request, after every original, modified, deleted and added row
        /// has been applied to the DataTable.
        /// </summary>
        public event EH_OnUpdate OnUpdate;

        /// <summary>
        /// Does nothing when no handler is attached; subclasses can override it to act on the
        /// DataSet before or instead of the handlers.
        /// </summary>
        protected virtual void E_OnUpdate(OnUpdateEventArgs e)
        {
            if (OnUpdate != null)
            {
                OnUpdate(this, e);
            }
        }

        #endregion

        #region Methods

        #region General Functions

        /// <summary>
        /// Loads the default styles.
        /// </summary>
        private void LoadDefaultStyles()
        {
            // Header, row and pager fonts all use a 10-point size; FontUnit(10) is later written
            // to the client as Size '10'.
            HeaderStyle.BackColor = System.Drawing.Color.Gray;
            // Custom ARGB colours have no name, so GetColorString sends this one as the hex string
            // "f7efe7".
            HeaderStyle.BorderColor = System.Drawing.Color.FromArgb(247, 239, 231);
            HeaderStyle.Font.Name = "Microsoft Sans Serif";
            HeaderStyle.Font.Size = new FontUnit(10);

            // Reading SelectorItemStyle here is what first creates it through its lazy getter.
            SelectorItemStyle.BackColor = System.Drawing.Color.Gray;
            SelectorItemStyle.BorderColor = System.Drawing.Color.FromArgb(247, 239, 231);

            RowStyle.BorderColor = System.Drawing.Color.FromArgb(173, 170, 156);
            RowStyle.Font.Name = "Microsoft Sans Serif";
            RowStyle.Font.Size = new FontUnit(10);

            AlternatingRowStyle.BorderColor = System.Drawing.Color.FromArgb(173, 170, 156);
            AlternatingRowStyle.Font.Name = "Microsoft Sans Serif";
            AlternatingRowStyle.Font.Size = new FontUnit(10);

            SelectedRowStyle.BackColor = System.Drawing.Color.FromArgb(49, 105, 198);

            // NavigatorStyle, SearchStyle and the group-by styles below are likewise created by
            // these first reads.
            NavigatorStyle.BorderColor = System.Drawing.Color.FromArgb(156, 154, 206);
            NavigatorStyle.BackColor = System.Drawing.Color.Gray;

            PagerStyle.BackColor = System.Drawing.Color.White;
            PagerStyle.Font.Name = "Microsoft Sans Serif";
            PagerStyle.Font.Size = new FontUnit(10);

            SearchStyle.BackColor = System.Drawing.Color.FromArgb(206, 243, 206);
            SearchStyle.Font.Name = "Microsoft Sans Serif";
            SearchStyle.Font.Size = new FontUnit(10);

            GroupByTableStyle.CellSpacing = 1;
            GroupByTableStyle.CellPadding = 1;
            GroupByTableStyle.Font.Name = "Microsoft Sans Serif";
            GroupByTableStyle.Font.Size = new FontUnit(10);
            GroupByTableStyle.BackColor = System.Drawing.Color.Gray;
            GroupByTableItemStyle.BackColor = System.Drawing.Color.Silver;
            GroupByTableItemStyle.ForeColor = System.Drawing.Color.White;
            // The grid's own border is later sent to the client through the GridView overload of
            // GetStyleHTML as Styles.Style.
            this.BorderWidth = new Unit(1);
            this.BorderColor = System.Drawing.Color.FromArgb(173, 170, 156);
        }

        /// <summary>
        /// Replaces anything already buffered in the response with the text "true" followed by a
        /// newline.
        /// </summary>
        public void AcceptChanges()
        {
            // When called from an OnUpdate handler, this runs before OnLoad's Response.End, so the
            // reply to the update request is just this text plus anything written after it.
            System.Web.HttpContext.Current.Response.Clear();
            System.Web.HttpContext.Current.Response.Write("true" + System.Environment.NewLine);
        }

        /// <summary>
        /// Returns the explicitly assigned DataSource if there is one; otherwise it resolves
        /// DataSourceID against the sibling controls and runs a Select on it, returning null when
        /// nothing matches.
        /// </summary>
        private Object GetDataSource()
        {
            Object dataSource = null;

            // An object assigned in code takes priority over DataSourceID.
            if (this.DataSource != null)
                dataSource = this.DataSource;
            else if (this.DataSourceID != "")
            {
                Control DataSourceObject = null;

                // Only the direct children of Parent are searched, and when several share the ID
                // the last one wins.
                foreach (System.Web.UI.Control control in this.Parent.Controls)
                {
                    if (control.ID == this.DataSourceID)
                        DataSourceObject = control;
                }

                if (DataSourceObject != null)
                {
                    // The exact runtime type is compared, so a subclass of either data source type
                    // is not matched and yields null.
                    if (typeof(System.Web.UI.WebControls.AccessDataSource) == DataSourceObject.GetType())
                    {
                        System.Web.UI.WebControls.AccessDataSource data = (System.Web.UI.WebControls.AccessDataSource)DataSourceObject;
                        // A fresh DataSourceSelectArguments selects everything with no sorting or
                        // paging; the result type depends on the data source's mode, and Render
                        // accepts a DataSet, a DataTable or a DataView.
                        dataSource = data.Select(new DataSourceSelectArguments());
                    }
                    else if (typeof(System.Web.UI.WebControls.SqlDataSource) == DataSourceObject.GetType())
                    {
                        System.Web.UI.WebControls.SqlDataSource data = (System.Web.UI.WebControls.SqlDataSource)DataSourceObject;
                        dataSource = data.Select(new DataSourceSelectArguments());
                    }
                }
            }


            return dataSource;
        }

        /// <summary>
        /// Splits normal requests from update requests: an update request is answered entirely here
        /// and never reaches base.OnLoad or rendering, because Response.End stops the page.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The marker is searched for in the raw URL-encoded form string and only counts when
            // it appears after the first character.
            if (HttpContext.Current.Request.Form.ToString().IndexOf("JLXGridResponse") > 0)
            {
                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, external entities and DTDs referenced by the posted XML are
                // not fetched.
                xmlDocument.XmlResolver = null;
                // The whole form string, not a single field, is decoded and parsed, so the posted
                // body must be one XML document.
                string serverData = HttpContext.Current.Server.UrlDecode(HttpContext.Current.Request.Form.ToString());
                xmlDocument.LoadXml(serverData);

                // Walks from the second top-level node down three first-child levels; the text
                // found there is itself an XML document carrying the changes.
                string xmlData = xmlDocument.ChildNodes[1].ChildNodes[0].ChildNodes[0].ChildNodes[0].InnerText;
                // The inner document arrives with its CDATA markers renamed so it can sit inside
                // the outer XML; this restores "<![CDATA_BEGIN[" to "<![CDATA[" and "]]END>" to
                // "]]>" before parsing.
                xmlData = xmlData.Replace("<![CDATA_BEGIN[", "<![CDATA[").Replace("]]END>", "]]>");
                XmlDocument xmlDocumentData = new XmlDocument();
                xmlDocumentData.XmlResolver = null;
                xmlDocumentData.LoadXml(xmlData);
                
                DataSet dataSet = new DataSet();
                // The table name comes from the TableName attribute of the inner document's second
                // top-level node.
                DataTable dataTable = dataSet.Tables.Add(xmlDocumentData.ChildNodes[1].Attributes["TableName"].InnerText);
                XmlNodeList columns = xmlDocumentData.SelectNodes("DataSet/Columns");
                foreach (XmlNode columnNode in columns[0].ChildNodes)
                {
                    // Each DataType value is a .NET type name resolved with Type.GetType, so the
                    // client must send names that resolve, such as those written by
                    // GetColumnHTML's DataType line.
                    dataTable.Columns.Add(columnNode["Name"].InnerText, System.Type.GetType(columnNode["DataType"].InnerText));
                }

                // An extra string column that keys each row by its client-side index, so later
                // Modified and Deleted entries can find their row.
                dataTable.Columns.Add("SDXGridRowIndex");

                XmlNodeList originalDatas = xmlDocumentData.SelectNodes("DataSet/ModifiedOriginalData");
                // Original values come first so they can become the baseline for change tracking.
                if (originalDatas.Count > 0)
                {
                    for (int i = 0; i < originalDatas.Count; i++)
                    {
                        XmlNode originalData = originalDatas[i];
                        DataRow row = dataTable.NewRow();
                        foreach (DataColumn col in dataTable.Columns)
                        {
                            // Columns with no matching child element are stored as DBNull rather
                            // than left at their default value.
                            if (originalData[col.ColumnName] != null)
                                row[col.ColumnName] = originalData[col.ColumnName].InnerText;
                            else
                                row[col.ColumnName] = DBNull.Value;
                        }

                        // Set again after the column loop, so the row index is read from the
                        // element directly.
                        row["SDXGridRowIndex"] = originalData["SDXGridRowIndex"].InnerText;
                        dataTable.Rows.Add(row);
                    }
                    
                }
                // Marks every original row as Unchanged; the edits below therefore produce
                // Modified, Deleted and Added row states, whereas without this step every row
                // would read as Added.
                dataTable.AcceptChanges();


                XmlNodeList modifieds = xmlDocumentData.SelectNodes("DataSet/Modified");
                if (modifieds.Count > 0)
                {
                    for (int i = 0; i < modifieds.Count; i++)
                    {
                        XmlNode modified = modifieds[i];
                        // Looks up the baseline row by index; single quotes are doubled for the
                        // filter syntax, so an index of 3 gives the filter SDXGridRowIndex='3'.
                        DataRow[] rows = dataTable.Select("SDXGridRowIndex='" + modified["SDXGridRowIndex"].InnerText.Replace("'", "''") + "'");
                        // Assumes the index matched an original row; with no match, indexing the
                        // empty array throws.
                        DataRow row = rows[0];
                        foreach (DataColumn col in dataTable.Columns)
                        {
                            // Every column is overwritten, so a column missing from the Modified
                            // element is set to DBNull.
                            if (modified[col.ColumnName] != null)
                                row[col.ColumnName] = modified[col.ColumnName].InnerText;
                            else
                                row[col.ColumnName] = DBNull.Value;
                        }
                    }
                }

                // Deletions run after modifications, so a row both modified and deleted ends in
                // the Deleted state.
                XmlNodeList deleteds = xmlDocumentData.SelectNodes("DataSet/Deleted");
                if (deleteds.Count > 0)
                {
                    for (int i = 0; i < deleteds.Count; i++)
                    {
                        XmlNode deleted = deleteds[i];
                        DataRow[] rows = dataTable.Select("SDXGridRowIndex='" + deleted["SDXGridRowIndex"].InnerText.Replace("'", "''") + "'");
                        // Delete on an Unchanged or Modified row keeps it in the table with state
                        // Deleted, so handlers can still read its original values.
                        rows[0].Delete();
                    }
                }

                XmlNodeList addeds = xmlDocumentData.SelectNodes("DataSet/Added");
                if (addeds.Count > 0)
                {
                    for (int i = 0; i < addeds.Count; i++)
                    {
                        XmlNode added = addeds[i];
                        // Added rows are created after AcceptChanges, so they keep the Added
                        // state.
                        DataRow row = dataTable.NewRow();
                        foreach (DataColumn col in dataTable.Columns)
                        {
                            if (added[col.ColumnName] != null)
                                row[col.ColumnName] = added[col.ColumnName].InnerText;
                            else
                                row[col.ColumnName] = DBNull.Value;
                        }

                        row["SDXGridRowIndex"] = added["SDXGridRowIndex"].InnerText;
                        dataTable.Rows.Add(row);
                    }
                }

                // Handlers receive the whole DataSet that owns the rebuilt table.
                this.E_OnUpdate(new OnUpdateEventArgs(dataTable.DataSet));

                // Ends the request here, so the response is only what handlers wrote, for example
                // via AcceptChanges, and base.OnLoad below never runs for update requests.
                HttpContext.Current.Response.End();
            }


            // Reached only for requests without the update marker.
            base.OnLoad(e);
        }

        #endregion

        /// <summary>
        /// Makes a value safe to place inside a double-quoted JavaScript string in the inline
        /// script: it HTML-encodes first, then escapes backslashes before the other replacements
        /// add their own.
        /// </summary>
        private string ConvertToHtmlData(string data)
        {
            // Environment.NewLine is replaced before the lone "\r" and "\n", so on Windows a
            // "\r\n" pair becomes one "\n" escape instead of "\r" and "\n".
            return HttpUtility.HtmlEncode(data)
                .Replace("\\", "\\\\")
                .Replace("\"", "\\\"")
                .Replace(System.Environment.NewLine, "\\n")
                .Replace("\r", "\\r")
                .Replace("\n", "\\n")
                .Replace("\u2028", "\\u2028")
                .Replace("\u2029", "\\u2029");
        }

        /// <summary>
        /// Converts one cell into a JavaScript literal chosen by the column type; only string
        /// results are wrapped in quotes, by GetRowHTML.
        /// </summary>
        private string ConvertToHtmlData(DataRow row, DataColumn column )
        {
            if (column.DataType == typeof(string))
            {
                // A DBNull string cell becomes an empty string, because DBNull.ToString returns
                // "".
                return ConvertToHtmlData(row[column].ToString());
            }
            else if (column.DataType == typeof(DateTime))
            {
                // A null date is sent as the JavaScript null literal rather than as an empty date.
                if (row[column] != DBNull.Value)
                {
                    DateTime date = (DateTime)row[column];
                    // JavaScript Date months start at zero, so a March value becomes month 2; time
                    // of day is dropped.
                    return "new Date(" + date.Year + "," + (date.Month - 1) + "," + date.Day + ")";
                }
                else
                {
                    return "null";
                }
            }
            else if (column.DataType == typeof(int) || column.DataType == typeof(short) || column.DataType == typeof(long) || column.DataType == typeof(decimal) || column.DataType == typeof(double) || column.DataType == typeof(float))
            {
                if (row[column] != DBNull.Value)
                {
                    // Invariant culture keeps "." as the decimal separator, so 1234.5 is written
                    // as 1234.5 whatever the server culture is.
                    return Convert.ToString(row[column], System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    // Numeric DBNull is sent as 0, so the client cannot tell a null number from
                    // zero.
                    return "0";
                }
            }
            else if (column.DataType == typeof(bool))
            {
                if (row[column] != DBNull.Value)
                {
                    // Booleans become 1 or 0, with DBNull also sent as 0.
                    return ((bool)row[column]) ? "1" : "0";
                }
                else
                {
                    return "0";
                }
            }
            // Column types not handled above produce an empty string.
            return "";
        }

        /// <summary>
        /// Builds one script line that adds a row, for example ClientID.Datas.InsertData(new
        /// Array("abc",5,1)), with one value per BoundField in Columns order so the values line up
        /// with the columns GetColumnHTML inserts.
        /// </summary>
        private string GetRowHTML(DataTable table, DataRow row)
        {
            string data = this.ClientID + ".Datas.InsertData(new Array(";
            for (int c = 0; c < this.Columns.Count; c++)
            {
                DataControlField dataGridField = this.Columns[c];
                // Fields other than BoundField contribute no value, matching GetColumnHTML, which
                // also emits nothing for them.
                if (dataGridField is BoundField)
                {
                    BoundField boundField = ((BoundField)dataGridField);
                    // The DataColumn is found by the field's DataField name.
                    DataColumn column = table.Columns[boundField.DataField];
                    // Only string values are wrapped in quotes; dates, numbers and booleans are
                    // already JavaScript expressions.
                    if (column.DataType == typeof(string))
                    {
                        data += "\"" + ConvertToHtmlData(row, column) + "\",";
                    }
                    else
                    {
                        data += ConvertToHtmlData(row, column) + ",";
                    }
                }
            }
            // Removes the trailing comma; with no BoundFields the call becomes InsertData(new
            // Array()).
            data = data.TrimEnd(',');
            data += "))";
            return data;
        }

        /// <summary>
        /// Emits the script that inserts one client column for a BoundField and then copies the
        /// DataColumn's schema and the field's ReadOnly and Visible settings onto it; other field
        /// kinds return an empty string.
        /// </summary>
        private string GetColumnHTML(DataTable table, DataControlField dataGridField, string className, int index)
        {
            string data = "";
            if (dataGridField is BoundField)
            {
                bool isSelectBox = false;
                BoundField boundField = ((BoundField)dataGridField);
                DataColumn column = table.Columns[boundField.DataField];

                // A column that is the first child column of a parent relation becomes a select
                // box whose options come from the parent table.
                foreach (DataRelation relation in table.ParentRelations)
                {
                    if (relation.ChildColumns[0].ColumnName == column.ColumnName)
                    {
                        // Each option is a two-element array holding the parent row's first and
                        // second column, both sent as strings.
                        data += "var optionsx = new Array();" + System.Environment.NewLine;
                        for (int i = 0; i < relation.ParentTable.Rows.Count; i++)
                        {
                            DataRow parentRow = relation.ParentTable.Rows[i];

                            data += "optionsx[" + i + "] = new Array();"+System.Environment.NewLine;
                            data += "optionsx[" + i + "][0] = \"" + ConvertToHtmlData(parentRow[0].ToString()) + "\""+System.Environment.NewLine;
                            data += "optionsx[" + i + "][1] = \"" + ConvertToHtmlData(parentRow[1].ToString()) + "\""+System.Environment.NewLine;
                        }
                        data += "sdxSelectboxField.DataSource = optionsx" + System.Environment.NewLine;
                        // The select box column always uses the class "SmlTblTitle3" rather than
                        // the className argument.
                        data += "var gridColumn = " + this.ClientID + ".Columns.InsertColumn( sdxSelectboxField,\"" + column.ColumnName + "\", \"" + boundField.HeaderText + "\", true,\"SmlTblTitle3\")" + System.Environment.NewLine;
                        isSelectBox = true;
                        // Only the first matching relation is used.
                        break;
                    }
                }
                // The select box script is already written, so this branch only stops the type
                // checks below from inserting a second column.
                if (isSelectBox)
                {

                }
                else if (column.DataType == typeof(string))
                {
                    // The field constructor passed to InsertColumn is chosen by the column type:
                    // strings use sdxStringField, dates sdxDateField, all numeric types
                    // sdxNumberField and booleans sdxBooleanField.
                    data += "var gridColumn = " + this.ClientID + ".Columns.InsertColumn( sdxStringField," + "\"" + column.ColumnName + "\"" + ",\"" + boundField.HeaderText + "\", true,\"" + className + "\")" + System.Environment.NewLine;
                }
                else if (column.DataType == typeof(DateTime))
                {
                    data += "var gridColumn = " + this.ClientID + ".Columns.InsertColumn( sdxDateField," + "\"" + column.ColumnName + "\"" + ",\"" + boundField.HeaderText + "\", true,\"" + className + "\")" + System.Environment.NewLine;
                }
                else if (column.DataType == typeof(int))
                {
                    data += "var gridColumn = " + this.ClientID + ".Columns.InsertColumn( sdxNumberField," + "\"" + column.ColumnName + "\"" + ",\"" + boundField.HeaderText + "\", true,\"" + className + "\")" + System.Environment.NewLine;
                }
                else if (column.DataType == typeof(short))
                {
                    data += "var gridColumn = " + this.ClientID + ".Columns.InsertColumn( sdxNumberField," + "\"" + column.ColumnName + "\"" + ",\"" + boundField.HeaderText + "\", true,\"" + className + "\")" + System.Environment.NewLine;
                }
                else if (column.DataType == typeof(long) || column.DataType == typeof(decimal) || column.DataType == typeof(double) || column.DataType == typeof(float))
                {
                    data += "var gridColumn = " + this.ClientID + ".Columns.InsertColumn( sdxNumberField," + "\"" + column.ColumnName + "\"" + ",\"" + boundField.HeaderText + "\", true,\"" + className + "\")" + System.Environment.NewLine;
                }
                else if (column.DataType == typeof(bool))
                {
                    data += "var gridColumn = " + this.ClientID + ".Columns.InsertColumn( sdxBooleanField," + "\"" + column.ColumnName + "\"" + ",\"" + boundField.HeaderText + "\", true,\"" + className + "\")" + System.Environment.NewLine;
                }
                

                // Booleans are lowercased because bool.ToString gives "True" or "False", which
                // JavaScript would not read as literals.
                data += "gridColumn.AllowDBNull = " + column.AllowDBNull.ToString().ToLower() + System.Environment.NewLine;
                data += "gridColumn.AutoIncrement = " + column.AutoIncrement.ToString().ToLower() + System.Environment.NewLine;
                data += "gridColumn.AutoIncrementStep = " + column.AutoIncrementStep.ToString() + System.Environment.NewLine;
                // The default value is always sent as a quoted string; a DBNull default becomes an
                // empty string.
                data += "gridColumn.DefaultValue = '" + column.DefaultValue.ToString() + "'" + System.Environment.NewLine;
                // Sends the full .NET type name, for example System.Int32, which OnLoad later
                // resolves with Type.GetType when the edits come back.
                data += "gridColumn.DataType = '" + column.DataType.ToString() + "'" + System.Environment.NewLine;
                data += "gridColumn.ColumnName = '" + column.ColumnName + "'" + System.Environment.NewLine;
                data += "gridColumn.ReadOnly = " + boundField.ReadOnly.ToString().ToLower() + System.Environment.NewLine;
                data += "gridColumn.Visible = " + boundField.Visible.ToString().ToLower() + System.Environment.NewLine;
                // These metadata lines assign to the gridColumn variable declared by the
                // InsertColumn line above.
                data += "gridColumn.Unique = " + column.Unique.ToString().ToLower() + System.Environment.NewLine;
            }
            
            return data;
        }

        /// <summary>
        /// Joins font names with commas, so Arial and Tahoma give "Arial,Tahoma" and an empty array
        /// gives "".
        /// </summary>
        private string GetFontNames(string[] _names)
        {
            string names = "";
            for (int i = 0; i < _names.Length; i++)
            {
                names += _names[i] + ",";
            }

            // Removes only the trailing comma added by the loop.
            if (names != "")
                names = names.Substring(0, names.Length - 1);
            return names;
        }

        /// <summary>
        /// Writes the font settings as script assignments on objectString; Bold, Italic, Overline,
        /// Strikeout and Underline are always written, while Names and Size are written only when
        /// set.
        /// </summary>
        private string GetFontHTML(FontInfo font, string objectString)
        {
            // Only the numeric part of the size is sent, so FontUnit(10) becomes Size '10' without
            // its unit.
            return objectString + ".Bold = " + font.Bold.ToString().ToLower() + System.Environment.NewLine
            + objectString + ".Italic = " + font.Italic.ToString().ToLower() + System.Environment.NewLine
            + (font.Names.Length>0? objectString + ".Names = '" + GetFontNames(font.Names)+"'" + System.Environment.NewLine : "")
            + objectString+ ".Overline = " + font.Overline.ToString().ToLower() + System.Environment.NewLine
            + (font.Size!= FontUnit.Empty ? objectString + ".Size = '" + font.Size.Unit.Value.ToString().ToLower() + "'" + System.Environment.NewLine : "")
            + objectString+ ".Strikeout = " + font.Strikeout.ToString().ToLower() + System.Environment.NewLine
            + objectString+ ".Underline = " + font.Underline.ToString().ToLower() + System.Environment.NewLine;
        }

        /// <summary>
        /// Writes only the properties that differ from their unset value, so an untouched style
        /// produces just the font lines and the GridLines line, which is always written.
        /// </summary>
        private string GetStyleHTML(TableStyle style, string objectString)
        {
            return (style.BackColor != System.Drawing.Color.Empty ? objectString + ".BackColor = '" + GetColorString(style.BackColor) + "'" + System.Environment.NewLine : "")
            + (style.BorderColor != System.Drawing.Color.Empty ? objectString + ".BorderColor = '" + GetColorString(style.BorderColor) + "'" + System.Environment.NewLine : "")
            + (style.BorderStyle != BorderStyle.NotSet ? objectString + ".BorderStyle = '" + style.BorderStyle.ToString().ToLower() + "'" + System.Environment.NewLine : "")
            + (style.BorderWidth != Unit.Empty ? objectString + ".BorderWidth = '" + style.BorderWidth.ToString().ToLower() + "'" + System.Environment.NewLine : "")
            + (style.CssClass != "" ? objectString + ".CssClass = '" + style.CssClass.ToLower() + "'" + System.Environment.NewLine : "")
            + GetFontHTML(style.Font, objectString + ".Font")
            + (style.ForeColor != System.Drawing.Color.Empty ? objectString + ".ForeColor = '" + GetColorString(style.ForeColor) + "'" + System.Environment.NewLine : "")
            + (style.Height != Unit.Empty ? objectString + ".Height = '" + style.Height.ToString().ToLower() + "'" + System.Environment.NewLine : "")
            + (style.HorizontalAlign != HorizontalAlign.NotSet ? objectString + ".HorizontalAlign = '" + style.HorizontalAlign.ToString().ToLower() + "'" + System.Environment.NewLine : "")
            + (style.Width != Unit.Empty ? objectString + ".Width = '" + style.Width.ToString().ToLower() + "'" + System.Environment.NewLine : "")
            + (style.CellPadding != Unit.Empty ? objectString + ".CellPadding = " + style.CellPadding.ToString().ToLower() + System.Environment.NewLine : "")
            + (style.CellSpacing != Unit.Empty ? objectString + ".CellSpacing = " + style.CellSpacing.ToString().ToLower() + System.Environment.NewLine : "")
            + objectString+ ".GridLines= '"
            + GetGridLinesString(style.GridLines)+"'" + System.Environment.NewLine
            ;
        }

        /// <summary>
        /// Same mapping as the TableStyle overload, applied to the grid's own appearance; Render
        /// uses it for Styles.Style.
        /// </summary>
        private string GetStyleHTML(GridView grid, string objectString)
        {
            return (grid.BackColor != System.Drawing.Color.Empty ? objectString + ".BackColor = '" + GetColorString(grid.BackColor) + "'" + System.Environment.NewLine : "")
            + (grid.BorderColor != System.Drawing.Color.Empty ? objectString + ".BorderColor = '" + GetColorString(grid.BorderColor) + "'" + System.Environment.NewLine : "")
            + (grid.BorderStyle != BorderStyle.NotSet ? objectString + ".BorderStyle = '" + grid.BorderStyle.ToString().ToLower() + "'" + System.Environment.NewLine : "")
            + (grid.BorderWidth != Unit.Empty ? objectString + ".BorderWidth = '" + grid.BorderWidth.ToString().ToLower() + "'" + System.Environment.NewLine : "")
            + (grid.CssClass != "" ? objectString + ".CssClass = '" + grid.CssClass.ToLower() + "'" + System.Environment.NewLine : "")
            + GetFontHTML(grid.Font, objectString + ".Font")
            + (grid.ForeColor != System.Drawing.Color.Empty ? objectString + ".ForeColor = '" + GetColorString(grid.ForeColor) + "'" + System.Environment.NewLine : "")
            + (grid.Height != Unit.Empty ? objectString + ".Height = '" + grid.Height.ToString().ToLower() + "'" + System.Environment.NewLine : "")
            + (grid.HorizontalAlign != HorizontalAlign.NotSet ? objectString + ".HorizontalAlign = '" + grid.HorizontalAlign.ToString().ToLower() + "'" + System.Environment.NewLine : "")
            + (grid.Width != Unit.Empty ? objectString + ".Width = '" + grid.Width.ToString().ToLower() + "'" + System.Environment.NewLine : "")
            + (grid.CellPadding != Unit.Empty ? objectString + ".CellPadding = " + grid.CellPadding.ToString().ToLower() + System.Environment.NewLine : "")
            + (grid.CellSpacing != Unit.Empty ? objectString + ".CellSpacing = " + grid.CellSpacing.ToString().ToLower() + System.Environment.NewLine : "")
            + objectString + ".GridLines= '"
            + GetGridLinesString(grid.GridLines) + "'" + System.Environment.NewLine
            ;
        }

        /// <summary>
        /// Item styles have no grid lines or cell spacing; instead VerticalAlign is written when
        /// set and Wrap is always written.
        /// </summary>
        private string GetStyleHTML(TableItemStyle style, string objectString)
        {
            return (style.BackColor != System.Drawing.Color.Empty ? objectString + ".BackColor = '" + GetColorString(style.BackColor) + "'" + System.Environment.NewLine : "")
            + (style.BorderColor != System.Drawing.Color.Empty ? objectString + ".BorderColor = '" + GetColorString(style.BorderColor) + "'" + System.Environment.NewLine : "")
            + (style.BorderStyle != BorderStyle.NotSet ? objectString + ".BorderStyle = '" + style.BorderStyle.ToString().ToLower() + "'" + System.Environment.NewLine : "")
            + (style.BorderWidth != Unit.Empty ? objectString + ".BorderWidth = '" + style.BorderWidth.ToString().ToLower() + "'" + System.Environment.NewLine : "")
            + (style.CssClass != "" ? objectString + ".CssClass = '" + style.CssClass.ToLower() + "'" + System.Environment.NewLine : "")
            + GetFontHTML(style.Font, objectString + ".Font")
            + (style.ForeColor != System.Drawing.Color.Empty ? objectString + ".ForeColor = '" + GetColorString(style.ForeColor) + "'" + System.Environment.NewLine : "")
            + (style.Height != Unit.Empty ? objectString + ".Height = '" + style.Height.ToString().ToLower() + "'" + System.Environment.NewLine : "")
            + (style.HorizontalAlign != HorizontalAlign.NotSet ? objectString + ".HorizontalAlign = '" + style.HorizontalAlign.ToString().ToLower() + "'" + System.Environment.NewLine : "")
            + (style.VerticalAlign != VerticalAlign.NotSet ? objectString + ".VerticalAlign = '" + style.VerticalAlign.ToString().ToLower() + "'" + System.Environment.NewLine : "")
            + (style.Width != Unit.Empty ? objectString + ".Width = '" + style.Width.ToString().ToLower() + "'" + System.Environment.NewLine : "")
            + objectString+ ".Wrap = " + style.Wrap.ToString().ToLower() + System.Environment.NewLine
            ;
        }

        /// <summary>
        /// Named, known and system colours are sent by name, for example Gray, while custom colours
        /// are sent as six hex digits.
        /// </summary>
        private string GetColorString(System.Drawing.Color color)
        {
            if (color.IsKnownColor)
            {
                return color.Name;
            }
            else if (color.IsNamedColor)
            {
                return color.Name;
            }
            else if (color.IsSystemColor)
            {
                return color.Name;
            }
            else
            {
                // An unnamed colour's Name is its ARGB value in hex, so FromArgb(247, 239, 231)
                // has the Name "fff7efe7" and the first two characters, the alpha, are dropped to
                // give "f7efe7".
                return color.Name.Substring(2, 6);
            }
        }

        /// <summary>
        /// Maps the enum to the lowercase words used by HTML table rules: Horizontal becomes
        /// "rows", Vertical becomes "cols", and any other value, such as an unset one, becomes "".
        /// </summary>
        private string GetGridLinesString(GridLines gridLines)
        {
            if (gridLines == GridLines.Both)
            {
                return "both";
            }
            else if (gridLines == GridLines.Horizontal)
            {
                return "rows";
            }
            else if (gridLines == GridLines.None)
            {
                return "none";
            }
            else if (gridLines == GridLines.Vertical)
            {
                return "cols";
            }
            return "";
        }

        /// <summary>
        /// Builds the server-side group-by strip used only in Render's fallback branch: one row
        /// with a two-column cell showing the placeholder text "Drag Here...".
        /// </summary>
        private Table GetGroupByTable()
        {
            Table groupByTable = new Table();
            // Copies the grid's width so the strip lines up with the grid rendered below it.
            groupByTable.Width = this.Width;
            groupByTable.ApplyStyle(GroupByTableStyle);
            TableRow groupByRow = new TableRow();
            TableCell groupByCell = new TableCell();
            groupByCell.HorizontalAlign = HorizontalAlign.Left;
            groupByCell.ColumnSpan = 2;
            groupByCell.ApplyStyle(GroupByTableStyle);
            groupByCell.Text = "Drag Here...";

            groupByRow.Cells.Add(groupByCell);

            groupByTable.Rows.Add(groupByRow);
            return groupByTable;
        }

        /// <summary>
        /// Builds the server-side navigator used only in Render's fallback branch: a search row and
        /// a pager row, both as static controls with no event handlers attached.
        /// </summary>
        private Table GetNavigatorTable()
        {
            Table navigatorTable = new Table();
            navigatorTable.Width = this.Width;
            navigatorTable.ApplyStyle(NavigatorStyle);
            TableRow navigatorRow1 = new TableRow();
            TableCell navigatorCell1 = new TableCell();
            navigatorCell1.HorizontalAlign = HorizontalAlign.Center;
            navigatorCell1.ColumnSpan = 2;
            // The search row takes SearchStyle on top of the table's NavigatorStyle.
            navigatorCell1.ApplyStyle(SearchStyle);

            System.Web.UI.WebControls.Image iSearch = new System.Web.UI.WebControls.Image();
            iSearch.ImageUrl = IMGPath+"sp_icoSearch.gif";
            iSearch.ImageAlign = ImageAlign.AbsMiddle;
            iSearch.Style.Add("cursor", "pointer");

            TextBox txtSearchField = new TextBox();
            txtSearchField.Width = new Unit(100);

            DropDownList ddlSearchFields = new DropDownList();
            // The field list only contains the "All Fields" entry; no data columns are added here.
            ddlSearchFields.Items.Add("All Fields");


            navigatorCell1.Controls.Add(iSearch);
            navigatorCell1.Controls.Add(txtSearchField);
            navigatorCell1.Controls.Add(ddlSearchFields);

            navigatorRow1.Cells.Add(navigatorCell1);

            navigatorTable.Rows.Add(navigatorRow1);


            TableRow navigatorRow2 = new TableRow();
            TableCell navigatorCell2 = new TableCell();
            navigatorCell2.Width = new Unit("50%");
            navigatorCell2.ApplyStyle(PagerStyle);
            navigatorCell2.HorizontalAlign = HorizontalAlign.Left;

            System.Web.UI.WebControls.Image iRefresh = new System.Web.UI.WebControls.Image();
            iRefresh.ImageUrl = IMGPath+"refresh.gif";
            iRefresh.ImageAlign = ImageAlign.AbsMiddle;
            iRefresh.Style.Add("cursor", "pointer");

            DropDownList ddlPageSize = new DropDownList();
            // The page size list holds only the current PageSize.
            ddlPageSize.Items.Add(this.PageSize.ToString());


            navigatorCell2.Controls.Add(iRefresh);
            navigatorCell2.Controls.Add(ddlPageSize);

            navigatorRow2.Cells.Add(navigatorCell2);

            TableCell navigatorCell3 = new TableCell();
            navigatorCell3.ApplyStyle(PagerStyle);
            navigatorCell3.HorizontalAlign = HorizontalAlign.Right;
            Label lblPreviousPage = new Label();
            // The pager labels and the page number box carry fixed text and are not computed from
            // PageIndex or PageCount.
            lblPreviousPage.Text = "<< | Previous ";
            TextBox txtPageNumber = new TextBox();
            txtPageNumber.Width = new Unit(20);
            txtPageNumber.Text = "2";
            Label lblNextPage = new Label();
            lblNextPage.Text = " / 1 Next | >> ";

            navigatorCell3.Controls.Add(lblPreviousPage);
            navigatorCell3.Controls.Add(txtPageNumber);
            navigatorCell3.Controls.Add(lblNextPage);
            navigatorRow2.Cells.Add(navigatorCell3);

            navigatorTable.Rows.Add(navigatorRow2);
            return navigatorTable;
        }

        #region Render Methods

        /// <summary>
        /// The base call runs first so data binding and child setup finish before ScriptManager
        /// registration; RegisterScriptControl must run in PreRender before
        /// RegisterScriptDescriptors in Render.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ScriptManager.RegisterScriptControl(this);
        }

        /// <summary>
        /// Normally writes the stylesheet links, an optional hidden edit template, a container div
        /// and an inline script that builds the client grid from the data source; if writing to the
        /// current response fails, it renders the static group-by strip, the navigator and the
        /// plain GridView instead.
        /// </summary>
        protected override void Render(HtmlTextWriter output)
 {
            try
            {
                // The links go straight to the response rather than to output, and any exception
                // here, such as having no current HttpContext, switches to the fallback below.
                System.Web.HttpContext.Current.Response.Write("<link href=\"" + CSSPath + "spIE.css\" type=\"text/css\" rel=\"stylesheet\" /><link href=\"" + CSSPath + "style.css\" type=\"text/css\" rel=\"stylesheet\" />");
            }
            catch
            {
                // In the fallback no script is emitted and ScriptManager is not used.
                GetGroupByTable().RenderControl(output);
                GetNavigatorTable().RenderControl(output);
                base.Render(output);
                return;
            }


            // The EmptyDataTemplate is reused as the edit template: its contents are put in a
            // hidden, absolutely positioned table that the client can show.
            if (EmptyDataTemplate != null)
            {
                TableCell editTemplateCell = new TableCell();
                EmptyDataTemplate.InstantiateIn(editTemplateCell);
                Table editTemplateTable = new Table();
                editTemplateTable.Attributes.Add("style", "position: absolute;visibility:hidden;z-index:10000");
                // The ID is built from ClientID so the client grid can find its own template
                // table.
                editTemplateTable.ID = this.ClientID + "_SDXGrid_EditTemplate";
                TableRow editTemplateRow = new TableRow();
                editTemplateRow.Cells.Add(editTemplateCell);
                editTemplateTable.Rows.Add(editTemplateRow);
                editTemplateTable.RenderControl(output);
            }
            else
            {
                // Without a template the client is told editing by template is unavailable, since
                // this value is written into the script below.
                AllowEditTemplate = false;
            }

            // Opens the container div and the script that assigns a new SDXGrid to a global named
            // after ClientID; RowLimit is assigned twice and the later PageSize value is the one
            // the script ends with, and ResourcePath backslashes are doubled for the JavaScript
            // string.
            string data = "<div id=\"Div_SDXGrid_" + this.ClientID + "\" style=\"DISPLAY: block; POSITION: relative\"></div>" + System.Environment.NewLine +
            "<div style=\"visibility:hidden;position:absolute;left:0px;top:0px;\" id=\"userimg\">JDOE</div>" + System.Environment.NewLine +
            "<script language=\"javascript\">" + System.Environment.NewLine +
            this.ClientID + " = new SDXGrid(\"" + this.ClientID + "\",\"Div_SDXGrid_" + this.ClientID + "\",\"Div_SDXGrid_" + this.ClientID + "\")" + System.Environment.NewLine +
            this.ClientID+".RowLimit = 30"+ System.Environment.NewLine +
            this.ClientID + ".ResourcePath = '" + ResourcePath.Replace("\\", "\\\\") + "'" + System.Environment.NewLine +
            this.ClientID+ ".AllowEditTemplate = "+ AllowEditTemplate.ToString().ToLower() + System.Environment.NewLine +
            this.ClientID + ".AllowEdit = " + AllowEdit.ToString().ToLower() + System.Environment.NewLine +
            this.ClientID + ".AllowDelete = " + AllowDelete.ToString().ToLower() + System.Environment.NewLine +
            this.ClientID + ".AllowAdd = " + AllowAdd.ToString().ToLower() + System.Environment.NewLine +
            this.ClientID + ".AllowSearch = " + AllowSearch.ToString().ToLower() + System.Environment.NewLine +
            this.ClientID + ".AllowGroupBy = " + AllowGroupBy.ToString().ToLower() + System.Environment.NewLine +
            this.ClientID + ".AllowResize = " + AllowResize.ToString().ToLower() + System.Environment.NewLine +
            this.ClientID + ".AllowPaging = " + AllowPaging.ToString().ToLower() + System.Environment.NewLine +
            this.ClientID + ".AllowSorting = " + AllowSorting.ToString().ToLower() + System.Environment.NewLine +
            this.ClientID + ".RowLimit = " + PageSize.ToString() + System.Environment.NewLine +

            GetStyleHTML(AlternatingRowStyle, this.ClientID + ".Styles.AlternatingItemStyle")
            + GetStyleHTML(EditRowStyle, this.ClientID + ".Styles.EditItemStyle")
            + GetStyleHTML(FooterStyle, this.ClientID + ".Styles.FooterStyle")
            + GetStyleHTML(HeaderStyle, this.ClientID + ".Styles.HeaderStyle")
            + GetStyleHTML(RowStyle, this.ClientID + ".Styles.ItemStyle")
            + GetStyleHTML(PagerStyle, this.ClientID + ".Styles.PagerStyle")
            + GetStyleHTML(SelectedRowStyle, this.ClientID + ".Styles.SelectedItemStyle")
            + GetStyleHTML(GroupByItemStyle, this.ClientID + ".Styles.GroupByItemStyle")
            + GetStyleHTML(GroupByTableStyle, this.ClientID + ".Styles.GroupByTableStyle")
            + GetStyleHTML(GroupByTableItemStyle, this.ClientID + ".Styles.GroupByTableItemStyle")
            + GetStyleHTML(SelectorItemStyle, this.ClientID + ".Styles.SelectorItemStyle")
            + GetStyleHTML(NavigatorStyle, this.ClientID + ".Styles.NavigatorStyle")
            + GetStyleHTML(SearchStyle, this.ClientID + ".Styles.SearchStyle")
            + GetStyleHTML(this, this.ClientID + ".Styles.Style");

            // Everything from here, including data source errors and unsupported types, is caught
            // and written into the page as "exception:" followed by the message.
            try
            {
                // This is the only place the data source is read during rendering; GridView's own
                // data binding result is not used.
                object dataSource = GetDataSource();
                if (dataSource != null)
                {
                    DataTable table;
                    // A DataSet uses the table named by DataMember, or its first table when
                    // DataMember is empty.
                    if (dataSource is DataSet)
                    {
                        if (this.DataMember != null && this.DataMember != "")
                        {
                            table = ((DataSet)dataSource).Tables[this.DataMember];
                        }
                        else
                        {
                            table = ((DataSet)dataSource).Tables[0];
                        }
                    }
                    else if (dataSource is DataTable)
                    {
                        table = (DataTable)dataSource;
                    }
                    else
                    {
                        // Any other result is cast to DataView, which is what a data source select
                        // in DataSet mode returns; other types throw here and reach the catch
                        // below.
                        table = ((DataView)dataSource).Table;
                    }

                    // Row insertion lines come before the column lines in the script, each built
                    // by GetRowHTML in Columns order.
                    foreach (DataRow row in table.Rows)
                    {
                        data += GetRowHTML(table, row) + System.Environment.NewLine;
                    }


                    // Every field in Columns is passed, and GetColumnHTML emits nothing for fields
                    // that are not BoundFields.
                    for (int i = 0; i < Columns.Count; i++)
                    {
                        DataControlField dataGridField = this.Columns[i];

                        data += GetColumnHTML(table, dataGridField, "SmlTblTitle3", i);
                    }

                    // A table with no owning DataSet sends empty names through the
                    // null-conditional access.
                    data += this.ClientID + ".DataSetName = '" + table.DataSet?.DataSetName + "'" + System.Environment.NewLine;
                    data += this.ClientID + ".DataSetTableName = '" + table.TableName + "'" + System.Environment.NewLine;
                    data += this.ClientID + ".DataSetNamespace = '" + table.DataSet?.Namespace + "'" + System.Environment.NewLine;
                    // Marks the inserted rows as unchanged on the client before Initialize runs,
                    // so only later edits count as changes.
                    data += this.ClientID+ ".Datas.AcceptChanges()"+ System.Environment.NewLine;
                    // The script tag is closed and written only in this branch, so the whole
                    // assembled script is sent only when a data source was found.
                    data += this.ClientID + ".Initialize()" + System.Environment.NewLine;

                    data += "</script>";
                    output.Write(data);
                }
                else
                {
                    // Without a data source the assembled script and its container div are
                    // discarded and only the text "null" is written.
                    output.Write("null");
                }

                // Registering descriptors needs the earlier RegisterScriptControl call and is
                // skipped in the designer.
                if (!this.DesignMode)
                {
                    ScriptManager.RegisterScriptDescriptors(this);
                }
            }
            catch (System.Exception ex)
            {
                // The exception message is written into the page instead of being rethrown, so
                // rendering continues with the rest of the page.
                output.Write("exception:"+ex.Message);
            }
        }

        #endregion

        #endregion
    }
}
