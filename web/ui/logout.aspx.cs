/*
 * Ends the admin's session and sends the browser to login.aspx with an alert and a title
 * parameter.
 */
namespace ASP
{
    using TorneRen;
    using System;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class UI_logout : Page, IRequiresSessionState
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Clear empties the session items for the rest of this request, and Abandon ends the
            // session itself once the request completes.
            base.Session.Clear();
            base.Session.Abandon();
            JS.AlertAndRedirect("您已经安全注销", "login.aspx?title=用户主动安全注销");
        }
        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return (global_asax)this.Context.ApplicationInstance;
            }
        }
    }
}
