/*
 * Fills the public fields a friend-links page template reads. On load it runs the IP check, parses
 * the cid query value, and builds the page title from the site name and the shared footer HTML.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

    public partial class site_Friendlink : System.Web.UI.Page
    {
         public string HtmlTtile = string.Empty;
         public string HtmlBottom = string.Empty;
         public int cid;
        protected void Page_Load(object sender, EventArgs e)
        {
            TorneRen.basic.CheckUserIP(this);
            // cid stays 0 unless the filtered cid query value passes IsNumber, so an absent or
            // non-numeric cid gives 0.
            cid = TorneRen.PageValidate.IsNumber(TorneRen.basic.FilterSQL(Request["cid"]))?Convert.ToInt32(TorneRen.basic.FilterSQL(Request["cid"])):0;
            HtmlTtile = "友情链接-"+ TorneRen.basic.GetSiteName();
            HtmlBottom = TorneRen.Api.Bottom.show();
        }



protected override void OnLoadComplete(EventArgs e)
{ 
    base.OnLoadComplete(e);
}
}
