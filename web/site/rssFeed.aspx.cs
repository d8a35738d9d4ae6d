/*
 * Produces an RSS 2.0 feed of published content. Page_Load runs the IP check, sets the XML content
 * type and writes the string from BuildXmlString. BuildXmlString writes the channel header from
 * the site name and URL plus fixed description, language, generator and ttl values, then calls
 * AppendItems before closing channel and rss. AppendItems adds one item per row with ispass 1 and
 * isdel 0, optionally limited by the cid query value.
 */
using System;
using System.Security;
using System.Text;
using System.Web.UI;
using System.Data;


public partial class site_RssFeed : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        TorneRen.basic.CheckUserIP(this);
        Response.ContentType = "application/xml";
        Response.Write(BuildXmlString());
    }
    private string BuildXmlString()
    {


        string sName = TorneRen.basic.GetSiteName();
        string sUrl = TorneRen.basic.GetSiteUrl();
        string sDescription = "This Site Was Powered by TorneRen CMS http://www.cms-vendor.example";
        // ttl is the channel's time to live in minutes, so readers may cache the feed for 60
        // minutes before fetching it again.
        string sTtl = "60";

        StringBuilder oBuilder = new StringBuilder();
        oBuilder.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
        oBuilder.Append("<rss version=\"2.0\"><channel>");
        oBuilder.Append("<title>");
        // Only the site name, item titles and descriptions go through SecurityElement.Escape,
        // which turns <, >, &, quotes and apostrophes into XML entities. The URLs are written as
        // they are.
        oBuilder.Append(SecurityElement.Escape(sName));
        oBuilder.Append("</title>");
        oBuilder.Append("<link>");
        oBuilder.Append(sUrl);
        oBuilder.Append("</link>");
        oBuilder.Append("<description>");
        oBuilder.Append(sDescription);
        oBuilder.Append("</description>");
        oBuilder.Append("<language>");
        oBuilder.Append("zh-CN");
        oBuilder.Append("</language>");
        oBuilder.Append("<generator>");
        oBuilder.Append("TorneRen CMS SQLite V2.0 http://www.cms-vendor.example");
        oBuilder.Append("</generator>");
        oBuilder.Append("<ttl>");
        oBuilder.Append(sTtl);
        oBuilder.Append("</ttl>");


        AppendItems(oBuilder);
        oBuilder.Append("</channel></rss>");
        return oBuilder.ToString();
    }

    public void AppendItems(StringBuilder oBuilder)
    {
        string q =TorneRen.basic.FilterSQL( Request["cid"]);
        // Here cid=0 is also treated as no filter, unlike in google.aspx, so both an absent cid
        // and cid=0 list every published row.
        string condi = (q.Length == 0 || q == "0" || !TorneRen.PageValidate.IsNumber(q) ? " 1=1 " : "lanmuid=" + q);
        string sql = "select * from content where ispass=1 and isdel=0 and " + condi;
        DataView ds = new DataView(TorneRen.shujuku.GetDataTable(sql));

        foreach (DataRowView row in ds)
        {

            string title = row["title"].ToString();
            // The same url serves as both link and permalink guid, so an item's identity follows
            // its content id.
            string url = TorneRen.basic.GetSiteUrl() + "site/s" + row["id"].ToString() + ".aspx";
            string description = row["jianjie"].ToString();
            // The value is converted to UTC before being passed with the "r" format, the .NET
            // pattern that labels its output GMT without converting it.
            string datepublished = TorneRen.DataTimeFormat.FormatTime(((DateTime)row["data"]).ToUniversalTime(), "r");
            oBuilder.Append("<item>");
            oBuilder.Append("<title>");
            oBuilder.Append(SecurityElement.Escape(title));
            oBuilder.Append("</title>");
            oBuilder.Append("<link>");
            oBuilder.Append(url);
            oBuilder.Append("</link>");
            oBuilder.Append("<guid isPermaLink=\"true\">");
            oBuilder.Append(url);
            oBuilder.Append("</guid>");
            oBuilder.Append("<description>");
            oBuilder.Append(SecurityElement.Escape(description));
            oBuilder.Append("</description>");
            oBuilder.Append("<pubDate>");
            oBuilder.Append(datepublished );
            oBuilder.Append("</pubDate>");
            oBuilder.Append("</item>");
        }

    }
}
