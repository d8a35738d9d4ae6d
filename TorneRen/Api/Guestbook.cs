/*
 * Renders the newest approved guestbook entries as an HTML list, and reuses a cached copy when one
 * exists. Each entry's neirong text is shortened by basic.GetSubString with number and laststr,
 * then HTML-encoded.
 */
using System.Web;
using System.Data;
using System.Data.SQLite;

namespace TorneRen.Api
{
    public class Guestbook
    {
        public Guestbook()
        {
        }

        public static string GetList(int list, int number, string laststr)
        {
            // The cache key joins all three arguments, e.g. list 5 and number 20 give
            // GetliuyanList5_20_ followed by laststr.
            if (TorneRen.Caching.TorneRenCache.IsExits("GetliuyanList" + list + "_" + number + "_" + laststr))
            {
                return TorneRen.Caching.TorneRenCache.GetCache("GetliuyanList" + list + "_" + number + "_" + laststr);
            }
            string str = string.Empty;
            // Only rows with the fixed ispass value are read, newest id first, capped at list.
            DataTable dt = shujuku.GetDataTable("select * from liuyan where ispass='已审核' order by id desc limit " + list, "GetList");
            str = str + "<ul class='nl'>";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                str = str + "<li><a>" + HttpUtility.HtmlEncode(basic.GetSubString(dt.Rows[i]["neirong"].ToString(), number, laststr)) + "</a></li>";
            }
            str = str + "</ul>";
            // AddCache stores the string only when the configured cache time is positive;
            // otherwise the query runs on every call.
            TorneRen.Caching.TorneRenCache.AddCache("GetliuyanList" + list + "_" + number + "_" + laststr, str);
            return str;
        }
    }
}
