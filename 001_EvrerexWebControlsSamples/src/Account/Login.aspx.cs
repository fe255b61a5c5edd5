/*
 * Login page code-behind that, on every load, points the register link at the registration page
 * and carries over any ReturnUrl query value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;

namespace Evrerex.Web.Controls.Samples.Account {
    public partial class Login : System.Web.UI.Page {
        protected void Page_Load(object sender, EventArgs e) {
            // URL-encoding keeps the return address as one query value; when ReturnUrl is absent,
            // UrlEncode yields null and the link ends in an empty "ReturnUrl=".
            RegisterHyperLink.NavigateUrl = "Register.aspx?ReturnUrl=" + HttpUtility.UrlEncode(Request.QueryString["ReturnUrl"]);
        }
    }
}
