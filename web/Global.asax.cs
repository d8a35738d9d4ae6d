/*
 * Keeps a count of live sessions in Application["online"], and rewrites short site URLs to their
 * real pages before the request is handled.
 */
namespace ASP
{
    using System;
    using System.Text.RegularExpressions;
    using System.Web;

    /// <summary>
    /// 网站应用程序（Global.asax 继承此类）：转换静态化地址，统计在线人数 Application["online"]。
    /// </summary>
    public class global_asax : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            // Session_Start and Session_End unbox this value as int, so it must be set here first.
            Application["online"] = 0;
        }

        protected void Session_Start(object sender, EventArgs e)
        {
            // Lock and UnLock make the read, add and write one step, so concurrent sessions don't
            // lose counts.
            Application.Lock();
            Application["online"] = (int)Application["online"] + 1;
            Application.UnLock();
        }

        protected void Session_End(object sender, EventArgs e)
        {
            Application.Lock();
            Application["online"] = (int)Application["online"] - 1;
            Application.UnLock();
        }

        /// <summary>
        /// site/s{id}.aspx → site/show.aspx?id={id}，site/r{id}.aspx → site/rediect.aspx?id={id}，site/list{id}.aspx → site/list.aspx?cid={id}
        /// </summary>
        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            // Matches the app-relative path case-insensitively, for example ~/site/S12.aspx.
            Match m = Regex.Match(Request.AppRelativeCurrentExecutionFilePath, @"^~/site/(s|r|list)(\d+)\.aspx$", RegexOptions.IgnoreCase);
            if (!m.Success)
                return;
            string kind = m.Groups[1].Value.ToLower();
            string page = kind == "s" ? "show" : kind == "r" ? "rediect" : "list";
            string query = (kind == "list" ? "cid=" : "id=") + m.Groups[2].Value;
            // An existing query is kept after the id. Example: ~/site/list5.aspx?page=2 becomes
            // ~/site/list.aspx with cid=5&page=2.
            if (Request.QueryString.Count > 0)
                query += "&" + Request.QueryString.ToString();
            Context.RewritePath("~/site/" + page + ".aspx", "", query);
        }
    }
}
