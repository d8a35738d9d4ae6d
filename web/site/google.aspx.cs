/*
 * Serves an XML sitemap of published content. Page_Load runs the IP check, sets the XML content
 * type and writes the string that BuildXmlString returns. BuildXmlString opens the urlset element,
 * lets AppendItems add one url entry per row, and then closes it. AppendItems reads the cid query
 * value to limit rows to one lanmuid when given.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Data;

    public partial class site_google : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            TorneRen.basic.CheckUserIP(this);
            Response.ContentType = "application/xml";
            Response.Write(BuildXmlString());
        }
        private string BuildXmlString()
        {



            StringBuilder oBuilder = new StringBuilder();
            oBuilder.Append("<urlset xmlns=\"http://www.google.com/schemas/sitemap/0.84\"> ");

            AppendItems(oBuilder);
            oBuilder.Append("</urlset>");
            return oBuilder.ToString();
        }

        public void AppendItems(StringBuilder oBuilder)
        {
            string q = TorneRen.basic.FilterSQL(Request["cid"]);
            // An empty or non-numeric cid gives the always-true condition 1=1, so every row with
            // ispass 1 and isdel 0 is listed; cid=7 gives lanmuid=7.
            string condi = (q.Length == 0 || !TorneRen.PageValidate.IsNumber(q) ? " 1=1 " : "lanmuid=" + q);
            string sql = "select * from content where ispass=1 and isdel=0 and " + condi;
            DataView ds = new DataView(TorneRen.shujuku.GetDataTable(sql));

            foreach (DataRowView row in ds)
            {

                // Each entry points at site/s{id}.aspx under the site URL; id 42 becomes the site
                // URL followed by site/s42.aspx.
                string url = TorneRen.basic.GetSiteUrl() + "site/s" + row["id"].ToString() + ".aspx";
                // The data column is cast straight to DateTime, so a null or non-date value throws
                // here; only the date part is written. changefreq and priority are the same fixed
                // values for every entry.
                string datepublished = ((DateTime)row["data"]).ToString("yyyy-MM-dd");
                oBuilder.Append("<url>");
                oBuilder.Append("<loc>");
                oBuilder.Append(url);
                oBuilder.Append("</loc>");
                oBuilder.Append("<lastmod>");
                oBuilder.Append(datepublished);
                oBuilder.Append("</lastmod>");
                oBuilder.Append("<changefreq>");
                oBuilder.Append("daily");
                oBuilder.Append("</changefreq>");
                oBuilder.Append("<priority>");
                oBuilder.Append("0.8");
                oBuilder.Append("</priority>");
                oBuilder.Append("</url>");
            }

        }
}
