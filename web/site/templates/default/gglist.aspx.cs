/*
 * Notice list page: it calls CheckUserIP, reads cid and sets a fixed title. On first load it binds
 * dlNews to every tonggao row, newest id first, and it rebuilds the footer on every request.
 */
using System;

/// <summary>
/// gglist 的摘要说明
/// </summary>
public partial class site_Templates_default_gglist : System.Web.UI.Page
{
	public int cid;
    public string HtmlTtile = string.Empty;
    public string HtmlBottom = string.Empty;
    public string RssFeed = string.Empty;
	protected void Page_Load(object sender, EventArgs e)
	{
		TorneRen.basic.CheckUserIP(this);
		cid = !TorneRen.PageValidate.IsNumber(TorneRen.basic.FilterSQL(Request["cid"]))?0:Convert.ToInt32(TorneRen.basic.FilterSQL(Request["cid"]));
		HtmlTtile = "公告列表";
		if(!IsPostBack)
		{
			ShowGonggaoList();
		}
        HtmlBottom = TorneRen.Api.Bottom.show();
	}
    private void ShowGonggaoList()
    {
        dlNews.DataSource = TorneRen.shujuku.GetDataSet("select * from tonggao order by id desc");
        dlNews.DataBind();
    }
}
