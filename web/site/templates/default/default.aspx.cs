/*
 * Home page code-behind. On every load it calls CheckUserIP and reads cid, and on first load it
 * fills the title with the site name and builds the footer. ShowAllColuNews is not called from
 * Page_Load; it binds dlAll to the lanmu rows whose parentid is RootColuID, sorted by paixu and
 * then id, both descending.
 */
using System;

/// <summary>
/// default 的摘要说明
/// </summary>
public partial class Templates_default_Default : System.Web.UI.Page
{
	public int cid = 0;
	public string HtmlTtile = string.Empty;
    public string HtmlBottom = string.Empty;
	protected void Page_Load(object sender, EventArgs e)
	{
		TorneRen.basic.CheckUserIP(this);
		// A missing or non-numeric cid becomes 0, so cid=7 gives 7 and cid=abc gives 0.
		cid = !TorneRen.PageValidate.IsNumber(TorneRen.basic.FilterSQL(Request["cid"]))?0:Convert.ToInt32(TorneRen.basic.FilterSQL(Request["cid"]));
        
		if(!IsPostBack)
		{
            
            HtmlTtile = TorneRen.basic.GetSiteName();
            HtmlBottom = TorneRen.Api.Bottom.show();
		}
	}
	/*读取本类下栏目信息*/
	public void ShowAllColuNews()
	{
		dlAll.DataSource=TorneRen.shujuku.GetDataSet("select * from lanmu where parentid ="+TorneRen.Api.state.RootColuID+" order by paixu desc,id desc");
		dlAll.DataBind();
	}
}
