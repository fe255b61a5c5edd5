/*
 * Master page code-behind with an empty load handler; the shared layout comes from its markup
 * alone.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Evrerex.Web.Controls.Samples {
    public partial class SiteMaster : MasterPage {
        protected void Page_Load(object sender, EventArgs e) {

        }
    }
}
