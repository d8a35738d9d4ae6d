/*
 * Renders approved rows of the pinglun table as HTML. GetList builds a linked, shortened list of
 * the newest comments, and GetPinglun builds the numbered thread for one article. Both check
 * TorneRenCache under a key built from their arguments and query through shujuku.GetDataTable only
 * on a miss. They then store the markup under that key, so repeat calls skip the database.
 */
using TorneRen.Caching;
using TorneRen.DAL;
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;

namespace TorneRen.Api
{
    /// <summary>
    /// pinglun 的摘要说明
    /// </summary>
    public class pinglun
    {
        public pinglun()
        {
        }
        public static String GetList(int list, int number, string laststr)
        {
            // The cache key joins the three arguments with a separator, so (1, 23, "") and (12,
            // 3, "") keep their own entries.
            if (TorneRenCache.IsExits("GetpinglunList" + list + "_" + number + "_" + laststr))
            {
                return TorneRenCache.GetCache("GetpinglunList" + list + "_" + number + "_" + laststr);
            }
            string pinglunlist = "";
            // Only rows with the approved status are read, newest id first; list is an int, so it
            // enters the SQL as a plain number capping the row count.
            string sql = "select * from pinglun where ispass='已审核' order by id desc limit " + list;
            DataTable dt = shujuku.GetDataTable(sql, "GetList");
            pinglunlist += "<ul class='nl'>";
            for (int i = 0; i < dt.Rows.Count; i++)
            {

                // Each item links to s<artid>.aspx; the text is cut by basic.GetSubString with
                // number and laststr, then HTML-encoded.
                pinglunlist += "<li><a href=\"s" + HttpUtility.HtmlAttributeEncode(dt.Rows[i]["artid"].ToString()) + ".aspx\"  target=\"_blank\" >" + HttpUtility.HtmlEncode(basic.GetSubString(dt.Rows[i]["pinglun"].ToString(), number, laststr)) + "</a></li>";

            }
            pinglunlist += "</ul>";
            TorneRenCache.AddCache("GetpinglunList" + list + "_" + number + "_" + laststr, pinglunlist);
            return pinglunlist;
        }
        public static string GetPinglun(string id)
        {
            if (TorneRenCache.IsExits("GetPinglun" + id))
            {
                return TorneRenCache.GetCache("GetPinglun" + id);
            }
            // Doubling single quotes keeps the id inside the quoted literal; null is queried as
            // empty, and null and empty share the key "GetPinglun".
            string safeId = (id ?? "").Replace("'", "''");
            string sql="select * from pinglun where artid='"+safeId+"' and ispass='已审核' order by id desc";
            DataTable dt = shujuku.GetDataTable(sql, "GetPinglun");
            string pinglunlist ="";
            // Floors count down from the row count: with three rows newest-first, the newest is
            // floor 3 and the oldest floor 1.
            int floor=dt.Rows.Count;
            for (int i=0;i<dt.Rows.Count;i++){
			pinglunlist+= "<div class='reHead'><div class='reLayer'>第 " + floor + " 楼</div>";
                   floor--;    
			pinglunlist+= "<span class='reName'>"+HttpUtility.HtmlEncode(dt.Rows[i]["ip"].ToString())+"<img src='pic/member_male.gif' /></span> 发表于<span class='reDate'>"+
           HttpUtility.HtmlEncode(dt.Rows[i]["time"].ToString())+"</span></div><div class='reBody'>"+  
           HttpUtility.HtmlEncode(dt.Rows[i]["pinglun"].ToString())+
           "</div>";
            }
            // An article with no approved rows caches and returns "".
            TorneRenCache.AddCache("GetPinglun" + id, pinglunlist);
            return pinglunlist;
        }
    }
}
