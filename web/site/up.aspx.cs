/*
 * Increments the hit column of the contentold row named by the artid query value and redirects
 * back to the referring page. An absent artid makes ToString throw, and the catch turns that into
 * a plain text message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

    public partial class site_up : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            TorneRen.basic.CheckUserIP(this);
            try
            {
                string artid = TorneRen.basic.FilterSQL(Request["artid"].ToString());
                TorneRen.shujuku.ExecuteSql("update contentold set hit =hit +1 where id='" + artid + "'");
                Response.Redirect(Request.ServerVariables["HTTP_REFERER"]);
            }
            catch
            {
                Response.Write("本页面不允许直接访问！");
            }
        }

}
