/*
 * Site map page: it calls CheckUserIP, reads cid (0 when missing or non-numeric), and sets the
 * site-name title and the footer on every load.
 */
using System;

/// <summary>
/// sitemap 的摘要说明
/// </summary>
public partial class site_Templates_sitemap : System.Web.UI.Page
{
	public int cid;
	public string HtmlTtile = string.Empty;
    public string HtmlBottom = string.Empty;
	protected void Page_Load(object sender, EventArgs e)
	{
		TorneRen.basic.CheckUserIP(this);
		cid = !TorneRen.PageValidate.IsNumber(TorneRen.basic.FilterSQL(Request["cid"]))?0:Convert.ToInt32(TorneRen.basic.FilterSQL(Request["cid"]));
		HtmlTtile = "网站地图-"+TorneRen.basic.GetSiteName();
		HtmlBottom = TorneRen.Api.Bottom.show();            
	}
}
