/*
 * Lets a signed-in admin user edit their own profile text, stored in the grjj table and keyed by
 * the userid held in Session["luruid"]. On the first load the page shows a link to the public page
 * and the saved text; the OK button then updates the row if one exists for that userid, or inserts
 * one if not. Session["luruid"] and Session["master_name"] must be set, since ToString() on a
 * missing entry throws.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Common;

public class UI_grjj : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected Literal litdz;
    protected DotNetTextBox.WebEditor txbcontent;
    protected Button btnok;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
		TorneRen.basic.CheckAdmin(this);
		if(!IsPostBack){
			GetData();
		}
    }

    protected void btnok_Click(object sender, EventArgs e)
    {
        // Empty editor content does nothing: there is no save and no message.
        if (txbcontent.Text.Length != 0)
        {
            // The content goes through SafeRequest, and InsertData places that result into the SQL
            // text as given.
            InsertData(TorneRen.basic.SafeRequest(txbcontent.Text));
        }
    }

    protected void GetData()
    {
        // The link's query string carries the raw session id, and the editor is filled from the
        // grjj column of the row matching that userid.
        litdz.Text = "<a title='点击访问' target='_blank' href='" + TorneRen.basic.GetSiteUrl() + "comm/teacher.aspx?id=" + Session["luruid"].ToString() + "'>" + Session["master_name"].ToString() + " 简介</a>";
        txbcontent.Text = TorneRen.shujuku.GetValueByKey("grjj", "grjj", "userid='" + EscapeSql(Session["luruid"].ToString()) + "'");
    }

    protected void InsertData(string content)
    {
        string sTime = System.DateTime.Now.ToString();
        string username = EscapeSql(Session["master_name"].ToString());
        string userid = EscapeSql(Session["luruid"].ToString());

        string sql = null;
        // This existence check decides between update and insert, so each userid keeps a single
        // row through this page.
        string sqltxt = "select userid from grjj where userid='" + userid + "'";
        if (TorneRen.shujuku.testread(sqltxt))
        {
            // addtime is written as DateTime.Now.ToString(), so its format follows the server's
            // culture.
            sql = "update grjj set username='" + username + "',addtime='" + sTime + "', grjj='" + content + "' where userid='" + userid + "'";
        }
        else
        {
            sql = "insert into grjj (grjj,userid,username,addtime) values ('" + content + "','" + userid + "','" + username + "','" + sTime + "')";
        }
        // The log entry is written before the SQL runs, so it is recorded even if the statement
        // then fails.
        log.log2DB(this, "用户:" + Session["master_name"].ToString() + " 更新个人简介");
        TorneRen.UImsg.PageRender(TorneRen.shujuku.ExecuteSql(sql));
    }

    /// <summary>
    /// Doubles each single quote so the value fits inside a quoted SQL literal, for example O'Neil
    /// becomes O''Neil; null is returned unchanged.
    /// </summary>
    private static string EscapeSql(string value)
    {
        return value == null ? value : value.Replace("'", "''");
    }
}
