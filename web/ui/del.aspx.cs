/*
 * Deletes one row by numeric id from one of four allowed tables, logs the deletion when it
 * succeeds, and sends the browser back to the referring page.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TorneRen;
public partial class UI_del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        TorneRen.basic.CheckAdmin(this);    
        if (Request.UrlReferrer == null || Request.UrlReferrer.Host != Request.Url.Host)
        {
            return;
        }
        string t = basic.SafeRequest(Request["t"]);
        string id = basic.SafeRequest(Request["id"]);
        if (t == "" || id == "")
        {
            return;
        }
        // The table name is concatenated into the statement, so t must exactly equal one of the
        // four names and id must be digits only. For example, t=links and id=12 give "delete from
        // links where id=12".
        if (!Regex.IsMatch(t, "^(lanmu|iptable|linkfl|links)$") || !Regex.IsMatch(id, "^[0-9]+$"))
        {
            return;
        }
        string sql = "delete from " + t + " where id=" + id;
        if(shujuku.ExecuteSql(sql))
        {
            log.log2DB(this,"用户:"+Session["master_name"].ToString()+ "删除表"+t+"系统编号"+id+"的信息");
        }
        Response.Redirect(Request.ServerVariables["HTTP_REFERER"]);
    }
}
