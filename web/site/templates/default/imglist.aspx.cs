/*
 * Paged image list. The title is taken from the lanmu row named by cid. On first load dlNews is
 * bound to five content rows per page with isimg=1, ispass=1 and isdel=0, and pager links are
 * redirected to imglist.aspx.
 */
using System;
using System.Data;

/// <summary>
/// imglist 的摘要说明
/// </summary>
public partial class site_Templates_default_imglist : System.Web.UI.Page
{
    public string HtmlTtile = string.Empty;
    public string HtmlBottom = string.Empty;
	public int cid;
	protected void Page_Load(object sender, EventArgs e)
	{
		TorneRen.basic.CheckUserIP(this);
		cid = !TorneRen.PageValidate.IsNumber(TorneRen.basic.FilterSQL(Request["cid"]))?0:Convert.ToInt32(TorneRen.basic.FilterSQL(Request["cid"]));

		ShowTitle();
		if(!IsPostBack)
		{
			ShowNewsList();
		}
        HtmlBottom = TorneRen.Api.Bottom.show();
	}
	
	private void ShowTitle()
	{
		// If a lanmu row with this id exists, its context value prefixes the title; otherwise only
		// the generic suffix text is used.
		if(TorneRen.shujuku.testread("select * from lanmu  where id="+cid))
		{
			HtmlTtile = TorneRen.shujuku.GetValueByKey("context","lanmu","id="+cid)+"图片列表";
		}
		else
		{
			HtmlTtile = "图片列表";

		}
	}

	private void ShowNewsList()
	{
		int thisPage = !TorneRen.PageValidate.IsNumber(TorneRen.basic.FilterSQL(Request["page"]))?1:Convert.ToInt32(TorneRen.basic.FilterSQL(Request["page"]));
		// A cid of 0 lists matching rows from every column; any other value limits the list to
		// that lanmuid.
		string where=(cid.ToString()=="0")?"isimg=1 and  ispass=1 and isdel=0 ":" isimg=1 and  ispass=1 and isdel=0 and lanmuid="+cid;
		string sqlpager = "select * from content where "+where;	
		int pageSize=5;
		DataSet ds = TorneRen.shujuku.ShowForPage("content",where,thisPage,pageSize);

		dlNews.DataSource=ds;
		dlNews.DataBind();
		if(ds.Tables[0].Rows.Count>0)
		{
			// The pager is built only when this page returned rows, and each list.aspx? in its
			// markup becomes imglist.aspx?.
			litpager.Text=TorneRen.Api.Pager.GetPager(sqlpager,thisPage,cid.ToString(),pageSize).Replace("list.aspx?","imglist.aspx?");
		}
        
	}

	public static string GetColuname(int cid)
	{
		return TorneRen.shujuku.GetValueByKey("context","lanmu","id="+cid);
	}
}
