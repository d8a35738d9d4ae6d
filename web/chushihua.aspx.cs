/*
 * Lets an admin set the site root URL. Each load runs the admin check and shows a suggested value.
 * The button stores the filtered input in config row 1, then goes to the login page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class chushihua : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected TextBox txbsiteurl;
    protected Label lblsiteurl;
    protected Button btnok;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        TorneRen.basic.CheckAdmin(this);
        GetSiteUrl();
    }
    /// <summary>
    /// 返回当前系统默认服务器根地址URL
    /// </summary>
    private void GetSiteUrl()
    {
        string url = Request.Url.AbsoluteUri;
        lblsiteurl.Text = "建议参考值" + url.Replace("chushihua.aspx", "");
    }

    protected void btnok_Click(object sender, EventArgs e)
    {
        string url = TorneRen.basic.FilterSQL(txbsiteurl.Text);
        if (url.Length == 0)
        {
            TorneRen.JS.Alert("请检查输入！不能有空值");
            return;
        }
        // Quotes are doubled so the value stays a valid SQL string literal; if the update fails,
        // no redirect happens and the page renders again.
        string sql = "update config set siteurl='" + url.Replace("'", "''") + "' where id='1'";
        if (TorneRen.shujuku.ExecuteSql(sql))
        {
            Response.Redirect("ui/login.aspx");

        }
    }
}
