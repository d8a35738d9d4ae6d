/*
 * Detail page for one item chosen by id, read from content, tonggao or jcxm according to type.
 * Each branch raises the item's hit counter in the database, then fills the public fields the
 * markup reads. An article can span several pages: its main text is page 1, and contentpage rows
 * follow. Each page is shown alone through a one-row-per-page PagedDataSource, with numbered
 * links, previous and next links and a jump menu built by ShwPagesLinks and GetrelatedPage. The
 * tonggao and jcxm rows are reused from the application cache under a type prefix plus id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

public partial class site_Templates_default_show : System.Web.UI.Page
{
    /// <summary>
    /// id and cid belong to this request's page, so a concurrent request cannot overwrite them.
    /// </summary>
    public string id = string.Empty;
    public int cid=0;
    public string NewsTitle = string.Empty;
    public string NewsDate = string.Empty;
    public string NewsAuthor = string.Empty;
    public string NewsHit = string.Empty;
    public string NewsContent = string.Empty;
    public string HtmlTtile = string.Empty;
    public string HtmlBottom = string.Empty;
    public string NewsJianjie = string.Empty;
    public string type=string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        TorneRen.basic.CheckUserIP(this);
        // A missing or non-numeric id becomes "0". It is kept as text because it is concatenated
        // into SQL, cache keys and URLs.
        id = TorneRen.PageValidate.IsNumber(TorneRen.basic.FilterSQL(Request["id"])) ? TorneRen.basic.FilterSQL(Request["id"]) : "0";
        type = TorneRen.basic.FilterSQL(Request["type"]);
        if (!IsPostBack)
        {
            // "gonggao" and "jcxm" pick those branches, and any other value, including none, shows
            // an article. The branch runs only on first load, while the footer is rebuilt on every
            // request.
            if (type == "gonggao")
            {
                ShowGonggao();
            }
            else if (type == "jcxm")
            {
                Showjcxm();
            }
            else
            {
                ShowNews();//加载新闻
            }
        }
        HtmlBottom = TorneRen.Api.Bottom.show();
    }

    protected void ShowNews()
    {
        //更新点击数
        TorneRen.shujuku.ExecuteSql("update content set hit=hit+1  where id=" + id);

        // This query-string cid is replaced by the article's own lanmuid when the row is found.
        cid = !TorneRen.PageValidate.IsNumber(TorneRen.basic.FilterSQL(Request["cid"])) ? 0 : Convert.ToInt32(TorneRen.basic.FilterSQL(Request["cid"]));
        string sql = "select * from content where id=" + id;



        if (TorneRen.shujuku.testread(sql))
        {
            DataRow row = TorneRen.shujuku.GetDataTable(sql, "newsshow" + id).Rows[0];
            NewsTitle = row["title"].ToString();
            NewsDate = TorneRen.DataTimeFormat.FormatTime(row["data"].ToString(), "1");
            NewsAuthor = row["author"].ToString();
            NewsHit = row["hit"].ToString();
            NewsContent = row["content"].ToString();
            HtmlTtile = row["title"].ToString();
            NewsJianjie = row["jianjie"].ToString();
            // An empty summary stays empty, so no summary box is rendered.
            if (NewsJianjie.Length > 0)
            {
                NewsJianjie = "<div class='hexin'><ul><li><span id='digest'>核心提示：" + NewsJianjie + "</span></li></ul></div>";
            }
            PreviousLink.Text = TorneRen.Api.NewsList.Getlink(id, "up");
            NextLink.Text = TorneRen.Api.NewsList.Getlink(id, "");
            // Set before showPages so that the page links built there carry the article's column
            // id.
            cid = Convert.ToInt32(row["lanmuid"].ToString());
            showPages(NewsContent, row["pagetitle"].ToString());
        }

    }
    /// <summary>
    /// The page parameter defaults to 1 and maps to a zero-based index, so page=3 shows row 2.
    /// Pager markup is added only when there is more than the main page.
    /// </summary>
    private void showPages(string content, string pagetitle)
    {
        int thisPage = !TorneRen.PageValidate.IsNumber(TorneRen.basic.FilterSQL(Request["page"])) ? 1 : Convert.ToInt32(TorneRen.basic.FilterSQL(Request["page"]));
        DataSet ds = ShowFenyeNewsContet(content, pagetitle);
        PagedDataSource pds = new PagedDataSource();
        pds.DataSource = ds.Tables[0].DefaultView;
        pds.AllowPaging = true;
        // Each DataTable row, whether the main text or one contentpage entry, is a page of its
        // own.
        pds.PageSize = 1;
        pds.CurrentPageIndex = thisPage - 1;
        dlPages.DataSource = pds;
        dlPages.DataBind();
        if (ds.Tables[0].Rows.Count > 1)
        {
            litpager.Text = ShwPagesLinks(ds, thisPage);
        }
    }
    /// <summary>
    /// With three rows and CurrentPage 1, the result is a 1/3 label, numbered items 1 to 3, no
    /// previous link, a next link to page 2, and a menu with three page titles. On the last page
    /// the next link is empty.
    /// </summary>
    private string ShwPagesLinks(DataSet ds, int CurrentPage)
    {
        int CountPage = ds.Tables[0].Rows.Count;
        string strPageUp = (CurrentPage <= 1) ? "" : "<li><a href=\"show.aspx?cid=" + cid + "&id=" + id + "&page=" + (CurrentPage - 1) + "\">上一页</a></li>";
        string strPageDown = (CurrentPage >= CountPage) ? "" : "<li><a href=\"show.aspx?cid=" + cid + "&id=" + id + "&page=" + (CurrentPage + 1) + "\" >下一页</a></li>";
        string PagerString = "<div class=\"pager\"><ul><li class=\"p_total\">" + CurrentPage + @"/" + CountPage + "</li>" + GetrelatedPage(CurrentPage, CountPage, 5, cid.ToString()) + strPageUp + strPageDown + "</ul>";
        PagerString += @"<li><select class=""p_total"" name=""menu1"" onchange=""javascript:window.location=(this.options[this.selectedIndex].value)""> <option value=#>页内导航</option>";

        // j runs from 1 to CountPage, so the option for page j reads its title from row j-1.
        for (int j = 1; j < CountPage + 1; j++)
        {
            PagerString += @"<option value=""show.aspx?cid=" + cid + "&id=" + id + "&page=" + j + @""">" + ds.Tables[0].Rows[j - 1]["pagetitle"] + "</option>";
        }
        PagerString += "</select></li>";
        PagerString += "</div>";
        return PagerString;

    }


    /// <summary>
    /// Returns pages from CurrentPage-number (at least 1) to CurrentPage+number-1 (at most
    /// PageCount), with the current page left unlinked. With CurrentPage 10, PageCount 20 and
    /// number 5 this gives pages 5 to 14; with CurrentPage 3 and PageCount 4 it gives pages 1 to 4.
    /// The cid parameter hides the field, but id still comes from the field.
    /// </summary>
    private string GetrelatedPage(int CurrentPage, int PageCount, int number, string cid)
    {
        string strreturn = string.Empty;
        int begnn = (CurrentPage - number) > 0 ? (CurrentPage - number) : 1;
        int endnn = (CurrentPage + number) > PageCount ? (PageCount + 1) : CurrentPage + number;

        for (int i = begnn; i < endnn; i++)
        {
            if (i == CurrentPage)
            {
                strreturn += @"<li class=""p_current"">" + i + "</li>";
            }
            else
            {
                strreturn += @"<li><a href=""show.aspx?cid=" + cid + "&id=" + id + "&page=" + i + @""" >" + i + "</a></li>";
            }
        }
        return strreturn;
    }
    /// <summary>
    /// 获得一个数据集增加一个分页内容
    /// </summary>
    /// <param name="content"></param>
    /// <param name="pagetitle"></param>
    /// <returns></returns>
    protected DataSet ShowFenyeNewsContet(string content, string pagetitle)
    {
        // Row 0 holds the article body with pageindex "1". Each contentpage row whose artid equals
        // id follows, in the order the query returns them.
        DataSet ds = new DataSet();
        DataTable dt = new DataTable();



        DataColumnCollection colList = dt.Columns;
        colList.Add("content", typeof(string));
        colList.Add("pagetitle", typeof(string));
        colList.Add("pageindex", typeof(string));

        DataRow dr = dt.NewRow();
        dr["content"] = content;
        dr["pagetitle"] = pagetitle;
        dr["pageindex"] = "1";
        dt.Rows.Add(dr);

        DataTable mydt = TorneRen.shujuku.GetDataTable("select * from contentpage where artid=" + id);
        for (int i = 0; i < mydt.Rows.Count; i++)
        {
            dr = dt.NewRow();
            dr["content"] = mydt.Rows[i]["pagecontent"];
            dr["pagetitle"] = mydt.Rows[i]["pagetitle"];
            dr["pageindex"] = mydt.Rows[i]["pageindex"];
            dt.Rows.Add(dr);
        }
        ds.Tables.Add(dt);
        return ds;
    }

    /// <summary>
    /// The tonggao hit counter rises on every request. When "tonggaoshow"+id is already cached, the
    /// fields come from that cached row, so the hit count shown is the one read when the row was
    /// cached.
    /// </summary>
    protected void ShowGonggao()
    {
        //更新点击数
        TorneRen.shujuku.ExecuteSql("update tonggao set hit=hit+1  where id=" + id);

        cid = !TorneRen.PageValidate.IsNumber(TorneRen.basic.FilterSQL(Request["cid"])) ? 0 : Convert.ToInt32(TorneRen.basic.FilterSQL(Request["cid"]));
        string sql = "select * from tonggao where id=" + id;
        DataRow cachedRow;
        if (TorneRen.Caching.TorneRenCache.IsExits("tonggaoshow" + id))
        {
            cachedRow = (DataRow)System.Web.HttpContext.Current.Cache.Get("tonggaoshow" + id);
            NewsTitle = cachedRow["title"].ToString();
            NewsDate = TorneRen.DataTimeFormat.FormatTime(cachedRow["sj"].ToString(), "1");
            // The author is a fixed text and previous/next links are blanked, since this branch
            // reads no author and builds no neighbour links.
            NewsAuthor = "管理员";
            NewsHit = cachedRow["hit"].ToString();
            NewsContent = cachedRow["content"].ToString();
            HtmlTtile = cachedRow["title"].ToString();
            PreviousLink.Text ="";
            NextLink.Text = "";
        }
        else
        {
            if (TorneRen.shujuku.testread(sql))
            {
                DataRow row = TorneRen.shujuku.GetDataTable(sql).Rows[0];
                NewsTitle = row["title"].ToString();
                NewsDate = TorneRen.DataTimeFormat.FormatTime(row["sj"].ToString(), "1");
                NewsAuthor = "管理员";
                NewsHit = row["hit"].ToString();
                NewsContent = row["content"].ToString();
                HtmlTtile = row["title"].ToString();
                PreviousLink.Text = "";
                NextLink.Text ="";
                // Only a found row is cached; an id with no row is queried again on each request.
                System.Web.HttpContext.Current.Cache.Insert("tonggaoshow" + id, row);
            }
        }

    }
    /// <summary>
    /// Follows the same flow as ShowGonggao, but against the jcxm table with cache keys prefixed
    /// "jcxmshow".
    /// </summary>
    protected void Showjcxm()
    {
        //更新点击数
        TorneRen.shujuku.ExecuteSql("update jcxm set hit=hit+1  where id=" + id);

        cid = !TorneRen.PageValidate.IsNumber(TorneRen.basic.FilterSQL(Request["cid"])) ? 0 : Convert.ToInt32(TorneRen.basic.FilterSQL(Request["cid"]));
        string sql = "select * from jcxm where id=" + id;
        DataRow cachedRow;
        if (TorneRen.Caching.TorneRenCache.IsExits("jcxmshow" + id))
        {
            cachedRow = (DataRow)System.Web.HttpContext.Current.Cache.Get("jcxmshow" + id);
            NewsTitle = cachedRow["title"].ToString();
            NewsDate = TorneRen.DataTimeFormat.FormatTime(cachedRow["sj"].ToString(), "1");
            NewsAuthor = "管理员";
            NewsHit = cachedRow["hit"].ToString();
            NewsContent = cachedRow["content"].ToString();
            HtmlTtile = cachedRow["title"].ToString();
            PreviousLink.Text = "";
            NextLink.Text = "";
        }
        else
        {
            if (TorneRen.shujuku.testread(sql))
            {
                DataRow row = TorneRen.shujuku.GetDataTable(sql).Rows[0];
                NewsTitle = row["title"].ToString();
                NewsDate = TorneRen.DataTimeFormat.FormatTime(row["sj"].ToString(), "1");
                NewsAuthor = "管理员";
                NewsHit = row["hit"].ToString();
                NewsContent = row["content"].ToString();
                HtmlTtile = row["title"].ToString();
                PreviousLink.Text = "";
                NextLink.Text ="";
                System.Web.HttpContext.Current.Cache.Insert("jcxmshow" + id, row);
            }
        }

    }
}
