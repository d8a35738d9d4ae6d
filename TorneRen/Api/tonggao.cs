/*
 * Renders the newest notices from the tonggao table as a linked HTML list, caching the result per
 * argument set through TorneRenCache. Each title is shortened by basic.GetSubString with number
 * and laststr, and each link goes to show.aspx with type gonggao and the row's id.
 */
using System.Data;

namespace TorneRen.Api
{
    /// <summary>
    ///tonggao 的摘要说明
    /// </summary>
    public class tonggao
    {
        public tonggao()
        {
        }

        public static string GetList(int list, int number, string laststr)
        {
            // The key joins all three arguments, e.g. list 8 and number 15 give
            // GettonggaoList8_15_ followed by laststr.
            if (TorneRen.Caching.TorneRenCache.IsExits("GettonggaoList" + list + "_" + number + "_" + laststr))
            {
                return TorneRen.Caching.TorneRenCache.GetCache("GettonggaoList" + list + "_" + number + "_" + laststr);
            }
            string str = string.Empty;
            // No filter applies: every notice row counts, newest id first, capped at list.
            DataTable dt = shujuku.GetDataTable("select * from tonggao  order by id desc limit " + list, "GetList");
            str = str + "<ul class='nl'>";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                str = str + "<li><a href='show.aspx?type=gonggao&id=" + dt.Rows[i]["id"] + "'>" + basic.GetSubString(dt.Rows[i]["title"].ToString(), number, laststr) + "</a></li>";
            }
            str = str + "</ul>";
            TorneRen.Caching.TorneRenCache.AddCache("GettonggaoList" + list + "_" + number + "_" + laststr, str);
            return str;
        }
    }}
