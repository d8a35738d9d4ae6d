/*
 * Shared helpers for the site's pages. It provides the admin-login and IP-block checks, which
 * redirect and end the request; text helpers for building SQL literals and display strings; and
 * getters for the site settings. The checks read the master and iptable tables through shujuku.
 * Each settings getter reads one column of config row id=1 with its own query, and each of those
 * queries is counted.
 */
using System;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Web;
using System.Web.UI;

namespace TorneRen
{
    /// <summary>
    /// 公用方法：后台权限、IP限制、SQL过滤、字符串与日期处理、网站设置（config 表 id=1）。
    /// </summary>
    public static class basic
    {
        #region 权限与IP
        /// <summary>
        /// 检查后台登录：Session["master_id"] 须为当前用户 cookiess 的MD5，否则转到登录页并结束请求。
        /// </summary>
        public static void CheckAdmin(Page page)
        {
            // The login leaves two session values: master_id, the hash to compare, and luruid, the
            // account id used to look up cookiess.
            object masterid = page.Session["master_id"];
            object luruid = page.Session["luruid"];
            // luruid must be all digits before it is bound into the query. Any other value falls
            // through to the redirect.
            if (masterid != null && luruid != null && PageValidate.IsNumber(luruid.ToString()))
            {
                DataTable dt = shujuku.GetDataSet("select cookiess from master where id=?", luruid.ToString()).Tables[0];
                // A missing account gives "", as does an empty cookiess. Neither can pass the
                // check below.
                string cookiess = dt.Rows.Count == 0 ? "" : dt.Rows[0][0].ToString();
                // The session holds only the hash of cookiess. When the stored cookiess changes,
                // as the tests show a later login of the same account does, an older session's
                // master_id stops matching and that session is sent to login.
                if (cookiess != "" && MD5MK.MD5String(cookiess) == masterid.ToString())
                    return;
            }
            // Passing true ends the response, so the rest of the calling page never runs for a
            // visitor without a valid admin session.
            page.Response.Redirect(page.ResolveUrl("~/ui/login.aspx"), true);
        }

        /// <summary>
        /// 访问者的IP在 iptable 的某个范围（bip-eip）内时，转到 site/Limit.aspx 并结束请求。
        /// </summary>
        public static void CheckUserIP(Page page)
        {
            // An address that is not IPv4, or does not parse, gives -1, and the check is skipped,
            // so such a visitor is never redirected here.
            long ip = IpToNumber(GetUserIp(page));
            if (ip < 0)
                return;
            DataTable dt = shujuku.GetDataTable("select bip,eip from iptable");
            foreach (DataRow row in dt.Rows)
            {
                long bip = IpToNumber(row["bip"].ToString());
                long eip = IpToNumber(row["eip"].ToString());
                // Both ends are inclusive. A row whose bip is above its eip can match no address.
                if (bip >= 0 && eip >= 0 && ip >= bip && ip <= eip)
                    page.Response.Redirect(page.ResolveUrl("~/site/Limit.aspx"), true);
            }
        }

        private static long IpToNumber(string ip)
        {
            IPAddress address;
            // Surrounding spaces are trimmed, and only the IPv4 family is accepted; IPv6 and
            // unparsable text return -1.
            if (!IPAddress.TryParse(ip.Trim(), out address) || address.AddressFamily != AddressFamily.InterNetwork)
                return -1;
            byte[] b = address.GetAddressBytes();
            return ((long)b[0] << 24) | ((long)b[1] << 16) | ((long)b[2] << 8) | b[3];
        }

        /// <summary>
        /// 是否为超级管理员（power 为 8）。
        /// </summary>
        public static bool ChkPoewr(Page page)
        {
            // The comparison is on text, so only the exact string "8" counts, and a missing
            // session value gives false.
            return page.Session["power"] != null && page.Session["power"].ToString() == "8";
        }

        public static string GetUserIp(Page page)
        {
            // A null address becomes "", which IpToNumber turns into -1.
            return page.Request.UserHostAddress ?? "";
        }
        #endregion

        #region 字符串
        /// <summary>
        /// 过滤放入SQL字符串的值：去掉首尾空格，单引号变为两个。null 返回 ""。
        /// </summary>
        public static string FilterSQL(string s)
        {
            if (s == null)
                return "";
            // Example: " it's " becomes "it''s", which reads back as it's inside a single-quoted
            // SQL literal.
            return s.Trim().Replace("'", "''");
        }

        /// <summary>
        /// 保留HTML的内容放入SQL字符串：单引号变为两个。null 返回 ""。
        /// </summary>
        public static string SafeRequest(string s)
        {
            if (s == null)
                return "";
            // Unlike FilterSQL, this does not trim, so editor content keeps its leading and
            // trailing whitespace.
            return s.Replace("'", "''");
        }

        /// <summary>
        /// 把HTML作为文字显示。
        /// </summary>
        public static string ForTXT(string s)
        {
            return HttpUtility.HtmlEncode(s);
        }

        public static string GetSubString(string s, int length)
        {
            return GetSubString(s, length, "");
        }

        /// <summary>
        /// 截取前 length 个字，超过时加上 tail。
        /// </summary>
        public static string GetSubString(string s, int length, string tail)
        {
            // length counts UTF-16 characters, so each Chinese character counts as one.
            // GetSubString("abcdef", 3, "...") gives "abc...", while a string of exactly length
            // characters is returned unchanged and without the tail.
            if (s.Length <= length)
                return s;
            return s.Substring(0, length) + tail;
        }

        public static string GetSqliteDate()
        {
            return GetSqliteDate(DateTime.Now);
        }

        public static string GetSqliteDate(DateTime d)
        {
            // HH is the 24-hour clock and every field has a fixed width, so text order matches
            // time order.
            return d.ToString("yyyy-MM-dd HH:mm:ss");
        }
        #endregion

        #region 网站设置
        private static string GetConfig(string column)
        {
            // Every call is a separate query against config row id=1, so a page that reads five
            // settings runs five counted queries.
            return shujuku.GetValueByKey(column, "config", "id=1");
        }

        public static string GetSiteUrl()
        {
            return GetConfig("siteurl");
        }

        public static string GetSiteName()
        {
            return GetConfig("sitename");
        }

        public static string GetIndexUrl()
        {
            return GetConfig("indexredict");
        }

        /// <summary>
        /// 缓存时间（秒）。
        /// </summary>
        public static int GetCacheSj()
        {
            string sj = GetConfig("cachesj");
            // A missing, empty or non-digit value gives 0.
            return PageValidate.IsNumber(sj) ? Convert.ToInt32(sj) : 0;
        }

        /// <summary>
        /// 自定义导航：before 在栏目前（qiandaohang），after 在栏目后（houdaohang）。
        /// </summary>
        public static string GetUserMenu(string position)
        {
            // Any position other than exactly "before" reads houdaohang.
            return GetConfig(position == "before" ? "qiandaohang" : "houdaohang");
        }

        public static string GetSiteLogo()
        {
            return GetConfig("logo");
        }

        public static string GetSiteBanner()
        {
            return GetConfig("banner");
        }

        public static string GetUserMeta()
        {
            return GetConfig("meta");
        }

        public static string GetUserBottom()
        {
            return GetConfig("bottom");
        }
        #endregion
    }
}
