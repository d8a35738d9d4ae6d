/*
 * Paged article list for one column or for all columns. The title and an RSS link tag come from
 * the lanmu row named by cid. On first load dlNews shows ten content rows per page with ispass=1
 * and isdel=0, with a pager below them.
 */
using System;
using System.Data;


public partial class site_Templates_list : System.Web.UI.Page
{
    public int cid;
    public string HtmlTtile = string.Empty;
    public string HtmlBottom = string.Empty;
    public string RssFeed = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        TorneRen.basic.CheckUserIP(this);
        cid = !TorneRen.PageValidate.IsNumber(TorneRen.basic.FilterSQL(Request["cid"])) ? 0 : Convert.ToInt32(TorneRen.basic.FilterSQL(Request["cid"]));

        ShowTitle();
        if (!IsPostBack)
        {
            ShowNewsList();
        }
        HtmlBottom = TorneRen.Api.Bottom.show();
    }

    private void ShowTitle()
    {
        if (TorneRen.shujuku.testread("select * from lanmu  where id=" + cid))
        {
            HtmlTtile = TorneRen.shujuku.GetValueByKey("context", "lanmu", "id=" + cid);
        }
        else
        {
            HtmlTtile = "列表";

        }
        // Built after the title is settled, so the tag's title carries the column name when one
        // was found; the feed URL passes on the same cid.
        RssFeed = "<link rel=\"alternate\" type=\"application/rss+xml\" title=\""+HtmlTtile+"\" href=\"rssFeed.aspx?cid="+cid+"\"/>";
    }

    private void ShowNewsList()
    {
        int thisPage = !TorneRen.PageValidate.IsNumber(TorneRen.basic.FilterSQL(Request["page"])) ? 1 : Convert.ToInt32(TorneRen.basic.FilterSQL(Request["page"]));
        // A cid of 0 applies no column filter; any other value keeps only rows with that lanmuid.
        string where = (cid.ToString() == "0") ? " ispass=1 and isdel=0 " : " ispass=1 and isdel=0 and lanmuid=" + cid;
        string sqlpager = "select * from content where " + where;
        int pageSize = 10;
        DataSet ds = TorneRen.shujuku.ShowForPage("content", where, thisPage, pageSize);

        dlNews.DataSource = ds;
        dlNews.DataBind();
        // litpager is filled only when the requested page returned at least one row.
        if (ds.Tables[0].Rows.Count > 0)
        {
            litpager.Text = TorneRen.Api.Pager.GetPager(sqlpager, thisPage, cid.ToString(), pageSize);
        }

    }

    public static string GetColuname(int cid)
    {
        return TorneRen.shujuku.GetValueByKey("context", "lanmu", "id=" + cid);
    }
}
