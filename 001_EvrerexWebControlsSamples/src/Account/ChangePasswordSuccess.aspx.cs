/*
 * Confirmation page shown after a password change; its load handler is empty, so it only renders
 * its markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Evrerex.Web.Controls.Samples.Account {
    public partial class ChangePasswordSuccess : System.Web.UI.Page {
        protected void Page_Load(object sender, EventArgs e) {

        }
    }
}
