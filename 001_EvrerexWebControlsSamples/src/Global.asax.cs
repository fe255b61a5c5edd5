/*
 * Application class whose lifecycle handlers, bound by ASP.NET through their names, are all empty,
 * so application start and end, unhandled errors and session events add no behaviour of their own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Evrerex.Web.Controls.Samples {
    public partial class Global : System.Web.HttpApplication {

        void Application_Start(object sender, EventArgs e) {
        }

        void Application_End(object sender, EventArgs e) {
        }

        void Application_Error(object sender, EventArgs e) {
        }

        void Session_Start(object sender, EventArgs e) {
        }

        void Session_End(object sender, EventArgs e) {
        }
    }
}
