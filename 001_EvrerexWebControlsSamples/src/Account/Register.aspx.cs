/*
 * Registration page code-behind. On load, it uses the ReturnUrl query value as the wizard's
 * continue address only when that value resolves to the current request's scheme, host and port.
 * After a user is created, it signs them in and redirects there, or to the site root.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;

namespace Evrerex.Web.Controls.Samples.Account {
    public partial class Register : System.Web.UI.Page {
        protected void Page_Load(object sender, EventArgs e) {
            string returnUrl = Request.QueryString["ReturnUrl"];
            RegisterUser.ContinueDestinationPageUrl = IsLocalUrl(returnUrl) ? returnUrl : null;
        }

        private bool IsLocalUrl(string url) {
            if (String.IsNullOrEmpty(url)) {
                return false;
            }
            Uri target;
            // Resolves url against the current request address, so a relative path such as
            // "/Default.aspx" lands on the same server and passes, while an absolute URL to
            // another host or port fails the case-insensitive comparison.
            return Uri.TryCreate(Request.Url, url, out target)
                && Uri.Compare(target, Request.Url, UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) == 0;
        }

        protected void RegisterUser_CreatedUser(object sender, EventArgs e) {
            // The cookie is non-persistent, so the sign-in lasts only for the browser session.
            FormsAuthentication.SetAuthCookie(RegisterUser.UserName, false /* createPersistentCookie */);

            string continueUrl = RegisterUser.ContinueDestinationPageUrl;
            // The check is repeated here, so only a same-server continue address is followed;
            // otherwise "~/" sends the user to the application root.
            if (String.IsNullOrEmpty(continueUrl) || !IsLocalUrl(continueUrl)) {
                continueUrl = "~/";
            }
            Response.Redirect(continueUrl);
        }
    }
}
