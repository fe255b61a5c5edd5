namespace Evrerex.Web.Controls.Samples {
    public partial class _Default {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::Evrerex.Web.Controls.SDXDataGrid.ServerControl1 SDXGrid1;
    }
}
