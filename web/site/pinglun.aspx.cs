/*
 * Comment page for one article, chosen by the id query value. Page_Load requires id, parses cid
 * and builds the title and footer. btnplok_Click checks the captcha cookie, inserts a pinglun row
 * for that article with the client IP and time, then alerts and redirects to the article's
 * s{id}.aspx page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TorneRen;


   public partial class comm_pinglun : System.Web.UI.Page
    {
        public string HtmlTtile = string.Empty;
        public string HtmlBottom = string.Empty;
        public string id = string.Empty;
        public int cid;

        protected void Page_Load(object sender, EventArgs e)
        {
            TorneRen.basic.CheckUserIP(this);
            id = TorneRen.basic.FilterSQL(Request["id"]);
            // An empty id sends the visitor to the site root through an alert-and-redirect.
            if (id.Length == 0)
            {
                TorneRen.JS.AlertAndRedirect("不允许直接访问本页面！","/");
            }


            cid =  PageValidate.IsNumber(TorneRen.basic.FilterSQL(Request["cid"]))? Convert.ToInt32(TorneRen.basic.FilterSQL(Request["cid"])):0;
            HtmlTtile = "文章评论-"+ TorneRen.basic.GetSiteName();
            HtmlBottom = TorneRen.Api.Bottom.show();
        }



        protected void btnplok_Click(object sender, EventArgs e)
        {


            // The captcha passes only when the yzmcode cookie exists and matches the typed code,
            // ignoring case. An absent cookie counts as a failure.
            if (Request.Cookies["yzmcode"] == null || string.Compare(Request.Cookies["yzmcode"].Value, txbcode.Text, true) != 0)
            {
                TorneRen.JS.Alert("验证码错误！");
                return;
            }



            string ip = TorneRen.basic.GetUserIp(this);
            // The text is trimmed before filtering, and no length or emptiness check follows.
            string content = TorneRen.basic.FilterSQL(txbpl.Text.Trim());
           
            string sql = "insert into pinglun (artid,pinglun,ip,time) values ('" + id + "','" + content + "','" + ip + "','" + TorneRen.basic.GetSqliteDate() + "')";

            TorneRen.shujuku.ExecuteSql(sql);
            txbpl.Text = string.Empty;
            txbcode.Text = string.Empty;

            // For id 42 this redirects back to s42.aspx, the article the comment was posted on.
            TorneRen.JS.AlertAndRedirect("IP为" + ip + "的朋友，感谢您的评论！","s"+ id +".aspx");

        }
        protected void ChangeCode_Click(object sender, EventArgs e)
        {

        }
}
