/*
 * Password-change page code-behind with an empty load handler, which leaves all behaviour to the
 * page's ChangePassword control.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Evrerex.Web.Controls.Samples.Account {
    public partial class ChangePassword : System.Web.UI.Page {
        protected void Page_Load(object sender, EventArgs e) {

        }
    }
}
