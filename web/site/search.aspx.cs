/*
 * Site search page. Page_Load runs the IP check, parses cid, sets the title, runs ShowSearch and
 * builds the footer. ShowSearch binds dlNews to rows with ispass 1 and isdel 0 whose content or
 * title contains the keys query value. The search button redirects to search.aspx with the typed
 * text as keys.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

    public partial class site_sousuo : System.Web.UI.Page
    {
        public string HtmlTtile= string.Empty;
        public string HtmlBottom = string.Empty;
        public int cid;
        protected void Page_Load(object sender, EventArgs e)
        {
            TorneRen.basic.CheckUserIP(this);
            cid = TorneRen.PageValidate.IsNumber( TorneRen.basic.FilterSQL(Request["cid"]))? Convert.ToInt32(TorneRen.basic.FilterSQL(Request["cid"])):0;
            HtmlTtile="网站搜索-"+ TorneRen.basic.GetSiteName();
            ShowSearch();
            HtmlBottom = TorneRen.Api.Bottom.show();
        }

        protected void ShowSearch()
        {

            string keys = TorneRen.basic.FilterSQL( Request["keys"]);

            // With no keys the list stays unbound, so a visit without a search shows no results.
            if (keys.Length == 0)
            {
                return;
            }
            // The OR is wrapped in parentheses in the query so ispass and isdel still apply to
            // both matches; keys abc matches any row with abc anywhere in content or title.
            string condii = "content like '%" + keys + "%' or title like '%" + keys + "%'";
            string sql = "select * from content where ispass=1 and isdel=0 and (" + condii + ")";
            DataSet ds = TorneRen.shujuku.GetDataSet(sql);
            dlNews.DataSource = ds;
            dlNews.DataBind();


        }
        protected void btnok_Click(object sender, EventArgs e)
        {
            // The text is URL-encoded so spaces and reserved characters reach the next request as
            // a single keys value.
            Response.Redirect("search.aspx?keys=" + Server.UrlEncode(txbkeys.Text));
        }


}
