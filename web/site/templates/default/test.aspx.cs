/*
 * Only sets an empty page title on load and reads no data.
 */
using System;

/// <summary>
/// test 的摘要说明
/// </summary>
public partial class site_Templates_default_test : System.Web.UI.Page
{
	public string HtmlTtile = string.Empty;
	protected void Page_Load(object sender, EventArgs e)
	{
		HtmlTtile = "";
		
	}
}
