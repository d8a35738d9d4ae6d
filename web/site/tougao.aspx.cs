/*
 * Visitor submission page. On the first request fillddllm fills the ddllm drop-down from lanmu.
 * btnplok_Click checks the captcha cookie, filters the typed fields and inserts a content row with
 * the chosen lanmu id and name, the client IP and the current time. It then alerts and redirects
 * back to tougao.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

    public partial class site_tougao : System.Web.UI.Page
    {
        public string HtmlTtile = string.Empty;
        public string HtmlBottom = string.Empty;
        public string id = string.Empty;
        public int cid;
        protected void Page_Load(object sender, EventArgs e)
        {
            TorneRen.basic.CheckUserIP(this);
            cid = TorneRen.PageValidate.IsNumber( TorneRen.basic.FilterSQL(Request["cid"]))?Convert.ToInt32(TorneRen.basic.FilterSQL(Request["cid"])) : 0;
            HtmlTtile ="推荐信息-"+ TorneRen.basic.GetSiteName();
            // The drop-down is filled only on the first request, so a postback keeps the visitor's
            // selection instead of rebinding and resetting it.
            if (!IsPostBack)
            {
                fillddllm();
             
            }
            HtmlBottom = TorneRen.Api.Bottom.show();
        }

        protected void btnplok_Click(object sender, EventArgs e)
        {
         

            // The captcha passes only when the yzmcode cookie exists and matches the typed code,
            // ignoring case. An absent cookie fails too.
            if (Request.Cookies["yzmcode"] == null || string.Compare(Request.Cookies["yzmcode"].Value, txbcode.Text, true) != 0)
            {
                TorneRen.JS.Alert("验证码错误！");
                return;
            }



            string ip = TorneRen.basic.GetUserIp(this);
            string content = TorneRen.basic.FilterSQL( txbcontent.Text );

           
            string author = TorneRen.basic.FilterSQL( txbauthor.Text );
            string title = TorneRen.basic.FilterSQL( txbtitle.Text );
            string source = TorneRen.basic.FilterSQL( txbsource.Text );
            string jianjie = TorneRen.basic.FilterSQL( txbjianjie.Text);
            // With nothing selected, e.g. when no lanmu row qualifies and the list is empty, the
            // handler returns without storing anything or showing a message.
            if (ddllm.SelectedItem == null)
            {
                return;
            }
            // The row is stored with tougao 1 and ispass 0, and lanmuname copies the selected
            // item's text next to its id value.
            string sql = "insert into content (ip,jianjie,source,tougao,title,content,lanmuid,lanmuname,author,data,ispass) values ('" + ip + "','" + jianjie + "','" + source + "','1','" + title + "','" + content + "','" + ddllm.SelectedValue + "','" + ddllm.SelectedItem.Text + "','" + author + "','"+TorneRen.basic.GetSqliteDate()+"','0')";
            TorneRen.shujuku.ExecuteSql(sql);
            TorneRen.JS.AlertAndRedirect("IP为" + TorneRen.basic.GetUserIp(this) + "的朋友，感谢您的信息推荐，我们在审核后将会发布！", "tougao.aspx");

        }
        protected void fillddllm()
        {
            // parentid <> 0 leaves out top-level entries, and tougao=1 keeps only entries with
            // that flag set.
            string sql = "select id,context from lanmu where parentid <>0 and tougao=1";
            ddllm.DataSource = TorneRen.shujuku.GetDataSet(sql);
            ddllm.DataTextField = "context";
            ddllm.DataValueField = "id";
            ddllm.DataBind();

        }
        protected void ChangeCode_Click(object sender, EventArgs e)
        {

        }
}
