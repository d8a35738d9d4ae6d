/*
 * Guestbook page. On the first request it lists messages five per page, and its submit button
 * stores a new message after a captcha check. btnok_Click compares the yzmcode cookie with the
 * typed code, filters and checks the fields, and inserts a liuyan row with the client IP and time.
 * It then alerts, redirects back to liuyan.aspx, clears the form and rebinds the list.
 * ShowNewsList pages the liuyan table by the page query value and builds the pager links.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TorneRen;
using System.Data;


   public partial class comm_liuyan : System.Web.UI.Page
    {
        public string HtmlTtile = string.Empty;
        public string HtmlBottom = string.Empty;
        public int cid;

        protected void Page_Load(object sender, EventArgs e)
        {
            TorneRen.basic.CheckUserIP(this);
            if (!IsPostBack)
            {
                TorneRen.basic.CheckUserIP(this);
                // The list is bound only on the first request; the click handler rebinds it itself
                // after saving.
                ShowNewsList();
            }

            HtmlTtile ="网站留言-"+ TorneRen.basic.GetSiteName();
            HtmlBottom = TorneRen.Api.Bottom.show();
        }



        protected void btnok_Click(object sender, EventArgs e)
        {


            // The captcha passes only when the yzmcode cookie exists and matches the typed code,
            // ignoring case. An absent cookie fails the same way a wrong code does.
            if (Request.Cookies["yzmcode"] == null || string.Compare(Request.Cookies["yzmcode"].Value, txbcode.Text, true) != 0)
            {
                TorneRen.JS.Alert("验证码错误！");
                return;
            }
            // An empty name or empty content ends the handler silently, with nothing stored and no
            // message shown.
            string uname = TorneRen.basic.FilterSQL(txbname.Text);
            if (uname.Length == 0)
            {
                return;
                
            }
            string zhuti = TorneRen.basic.FilterSQL(txbzhuti.Text);
            string neirong = TorneRen.basic.FilterSQL(txbneirong.Text);
            if (neirong.Length == 0)
            {
                return;
            }
            // Content over 200 characters is cut to its first 190, so a 250-character message is
            // stored as 190 characters, while one of 191 to 200 characters is kept whole.
            if (neirong.Length > 200)
            {
                neirong = neirong.Substring(0, 190);
            }
            string zhuye = TorneRen.basic.FilterSQL(txbzhuye.Text);
            string youjian = TorneRen.basic.FilterSQL(txbmail.Text);
            string ip = TorneRen.basic.GetUserIp(this);


            string sql = "insert into liuyan (uname,zhuti,neirong,zhuye,youjian,ip,time) values ('" + uname + "','" + zhuti + "','" + neirong + "','" + zhuye + "','" + youjian + "','" + ip + "','" + TorneRen.basic.GetSqliteDate() + "')";

            TorneRen.shujuku.ExecuteSql(sql);

            TorneRen.JS.AlertAndRedirect("感谢您的留言，请等待审核、回复","liuyan.aspx");
            txbcode.Text = "";
            txbmail.Text = "";
            txbname.Text = "";
            txbneirong.Text = "";
            txbzhuti.Text = "";
            txbzhuye.Text = "";
           ShowNewsList();
        }
        protected void ChangeCode_Click(object sender, EventArgs e)
        {

        }

        private void ShowNewsList()
        {
            // page defaults to 1 when the filtered page query value is not numeric.
            int page = PageValidate.IsNumber(TorneRen.basic.FilterSQL(Request["page"]))? Convert.ToInt32(TorneRen.basic.FilterSQL(Request["page"])): 1;

            // Only rows whose ispass equals this fixed status string are listed. The same
            // condition feeds both ShowForPage for the rows and the query handed to the pager.
            string condi = "ispass='已审核'";
            string sql = "select * from liuyan where  " + condi;
            int pageSize = 5;
            DataSet ds = shujuku.ShowForPage("liuyan", condi, page, pageSize);
            dlNews.DataSource = ds;
            dlNews.DataBind();
            // The pager is built only when the current page has rows. Its list.aspx links are
            // rewritten to liuyan.aspx, and cid is passed as 0 because nothing in this class sets
            // it.
            if (ds.Tables[0].Rows.Count > 0)
            {
                litpager.Text = TorneRen.Api.Pager.GetPager(sql, page, cid.ToString(), pageSize).Replace("list.aspx?", "liuyan.aspx?");
            }
        }
}
