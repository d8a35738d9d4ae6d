/*
 * Builds HTML fragments from the links table: a drop-down, inline text links, a vertical roll
 * block, image links, or a table grid. Every method follows the same path. It chooses a query by
 * id, fetches a DataTable through shujuku.GetDataTable, and appends one element per row in
 * descending paixu order. Column values are written into the markup as they come from the table.
 * The methods share no state, so they can be called in any order.
 */
using System.Data;

namespace TorneRen.Api
{
    /// <summary>
    ///FirendLink 的摘要说明
    /// </summary>
    public class FirendLink
    {
        public FirendLink()
        {
        }
        /// <summary>
        /// 输出友情链接(下拉列表类型)
        /// </summary>
        /// <param name="id">id</param>
        /// <returns></returns>
        public static string JumpLink(int id)
        {
            // The onchange handler sets window.location to the chosen option's value, so each
            // option value must be a usable link target.
            string str = " <select name=\"menu1\" onchange=\"javascript:window.location=(this.options[this.selectedIndex].value)\">";
            // An id of 0 selects every row; any other id is inlined as a fenlei filter. Both forms
            // sort by paixu descending, so a higher paixu lists earlier.
            string sql = id == 0 ? "select * from links order by paixu desc" : "select * from links where fenlei=" + id + " order by paixu desc";
            // The second argument joins the method name and id, e.g. JumpLink3 for id 3, giving
            // each id its own string.
            DataTable dt = shujuku.GetDataTable(sql, "JumpLink" + id);
            // This placeholder option always comes first, and its value is #, so picking it only
            // moves to the page's # anchor.
            str = str + " <option value=#>---友情链接---</option>";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The link column becomes the option value and the title column the visible text.
                str = str + "<option value=\"" + dt.Rows[i]["link"] + "\">" + dt.Rows[i]["title"] + "</option>";
            }
            str = str + " </select>";
            return str;
        }
        /// <summary>
        /// 输出友情链接 文字链接
        /// </summary>
        /// <param name="id">调用的id 0-全部</param>
        /// <returns>string</returns>
        public static string TextLink(int id)
        {
            string sql = id == 0 ? "select * from links order by paixu desc" : "select * from links where fenlei=" + id + " order by paixu desc";
            DataTable dt = shujuku.GetDataTable(sql, "TextLink" + id);
            string str = "<div class=\"links\">";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each link opens in a new window and is padded with a non-breaking space on both
                // sides.
                str = str + "&nbsp;<a href='" + dt.Rows[i]["link"] + "' target='_blank'>" + dt.Rows[i]["title"] + "</a>&nbsp;";
            }
            str = str + "</div>";
            return str;
        }

        /// <summary>
        /// 输出友情链接 文字滚动链接
        /// </summary>
        /// <param name="id">调用的id 0-全部</param>
        /// <returns>string</returns>
        public static string TextLinkRoll(int id)
        {
            string sql = id == 0 ? "select * from links order by paixu desc" : "select * from links where fenlei=" + id + " order by paixu desc";
            // The second argument uses the TextLink prefix, the same one TextLink uses, so both
            // methods pass an identical string for the same id.
            DataTable dt = shujuku.GetDataTable(sql, "TextLink" + id);
            string str = "<div id=oRollV class=\"oRollV\" >";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A <br/> follows every link, so the block shows one link per line.
                str = str + "<a href='" + dt.Rows[i]["link"] + "' target='_blank'>" + dt.Rows[i]["title"] + "</a><br/>";
            }
            str = str + "</div>";
            return str;
        }

        /// <summary>
        /// 输出图片链接
        /// </summary>
        /// <param name="id">调用的id 0-全部</param>
        /// <param name="width">图片的宽度 空白捕捉原始数据显示</param>
        /// <param name="height">图片的长度 空白捕捉原始数据显示</param>
        /// <returns>string</returns>
        public static string PicLink(int id, string width, string height)
        {
            // Rows with an empty logo are excluded in both query forms, so entries without an
            // image never appear.
            string sql = id == 0 ? "select * from links where logo!='' order by paixu desc" : "select * from links where fenlei=" + id + " and  logo!='' order by paixu desc";
            DataTable dt = shujuku.GetDataTable(sql, "PicLink" + id);
            string str = "<div >";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string img;
                // Size attributes are written only when both width and height are non-empty. Width
                // 88 and height 31 give width=88 height=31. If either is empty, the image keeps
                // its natural size.
                if (width.Length != 0 && height.Length != 0)
                {
                    img = "<img width=" + width + " height=" + height + "  border=0 src=" + dt.Rows[i]["logo"] + ">";
                }
                else
                {
                    img = "<img  border=0 src=" + dt.Rows[i]["logo"] + ">";
                }
                str = str + "<a href='" + dt.Rows[i]["link"] + "' target='_blank'>" + img + "</a>&nbsp;&nbsp;";
            }
            str = str + "</div>";
            return str;
        }

        /// <summary>
        /// 多行多列输出友情链接
        /// </summary>
        /// <param name="id">调用的id 0-全部</param>
        /// <param name="row">行数</param>       
        /// <param name="col">列数</param> 
        /// <returns>string</returns>
        public static string multipleLink(int id, int row, int col)
        {
            // The grid size caps the query, e.g. row 3 and col 4 fetch at most 12 rows.
            int limit = row * col;
            string sql = id == 0 ? "select * from links order by paixu desc limit " + limit : "select * from links where fenlei=" + id + " order by paixu desc limit " + limit;
            // The same query runs once here only to count the rows, before it is fetched again
            // below.
            int count = shujuku.GetDataTable(sql).Rows.Count;
            // With fewer rows than the grid holds, col shrinks to count / row by integer division.
            // For example, 10 rows in a 3x4 grid give col 3, so 9 cells are drawn and the tenth
            // row is left out. With 2 rows and row 3, col becomes 0 and three empty rows are
            // written.
            if (limit > count)
            {
                col = count / row;
            }
            DataTable dt = shujuku.GetDataTable(sql, "multipleLink" + id);
            string str = "<table >";

            // m walks the fetched rows one per cell, left to right and then top to bottom.
            int m = 0;
            for (int i = 0; i < row; i++)
            {
                str = str + "<tr>";
                for (int k = 0; k < col; k++)
                {
                    str = str + "<td>";
                    str = str + "<a href='" + dt.Rows[m]["link"] + "' target='_blank'>" + dt.Rows[m]["title"] + "</a>";
                    str = str + "</td>";
                    m++;

                }
                str = str + "</tr>";
            }
            str = str + "</table>";
            return str;
        }
    }
}
