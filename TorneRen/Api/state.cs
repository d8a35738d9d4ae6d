/*
 * Supplies site statistics and per-article checks by building lookups through
 * shujuku.GetValueByKey over the content, lanmu, pinglun and liuyan tables. Every caller-supplied
 * id passes through ToSqlNumber before it is joined into a condition. The count properties run a
 * fresh lookup on each read and return the result as a string.
 */
namespace TorneRen.Api
{
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public class state
    {
        public state()
        {
        }
        /// <summary>
        /// 判断某文章是否可以评论
        /// </summary>
        /// <param name="id">文章ID</param>
        public static bool ChkCanPinglun(string id)
        {
            // Two-step lookup: first the article's lanmuid, then that column's pinglun flag. An
            // empty or non-numeric lanmuid becomes id=0 in the second condition.
            string lmid = shujuku.GetValueByKey("lanmuid", "content", "id=" + ToSqlNumber(id), "ChkCanPinglun");
            string pinglun = shujuku.GetValueByKey("pinglun", "lanmu", "id=" + ToSqlNumber(lmid), "ChkCanPinglun");
            // Only the exact string "1" allows comments; any other value, including an empty
            // result, gives false.
            if (pinglun == "1")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// /根据ID获得文章的评论数量 为空是所有
        /// </summary>
        /// <param name="id">ID</param>
        public static string GetCountPinglun(string id)
        {
            // An empty id counts comments over all articles. A null id throws
            // NullReferenceException here because Length is read before any check.
            if (id.Length == 0)
            {
                return shujuku.GetValueByKey("count(id)", "pinglun", "1=1", "GetCountPinglun");
            }
            else
            {
                return shujuku.GetValueByKey("count(id)", "pinglun", " artid=" + ToSqlNumber(id), "GetCountPinglun");
            }
        }
        /// <summary>
        /// 文章总数
        /// </summary>
        public static string ArtCount
        {
            get
            {
                return shujuku.GetValueByKey("count(id)", "content", "1=1", "ArtCount");
            }
        }
        /// <summary>
        /// 未审核文章数
        /// </summary>
        public static string NopassArtCount
        {
            get
            {
                return shujuku.GetValueByKey("count(id)", "content", "ispass=0", "NopassArtCount");
            }
        }
        /// <summary>
        /// 图片文章数
        /// </summary>
        public static string ImgArtCount
        {
            get
            {
                return shujuku.GetValueByKey("count(id)", "content", "isimg=1", "ImgArtCount");
            }
        }
        /// <summary>
        /// 放入回收站文章书 
        /// </summary>
        public static string DelArtCount
        {
            get
            {
                return shujuku.GetValueByKey("count(id)", "content", "isdel=1", "DelArtCount");
            }
        }
        //点击数总数
        public static string HitCount
        {
            get
            {
                return shujuku.GetValueByKey("sum(hit)", "content", "1=1", "HitCount");
            }
        }
        //栏目总数
        public static string ColumnCount
        {
            get
            {
                // Rows with parentid 0 are left out, so the count covers only columns that have a
                // parent.
                return shujuku.GetValueByKey("count(id)", "lanmu", "parentid!=0", "ColumnCount");
            }
        }
        //留言总数
        public static string LiuyanCount
        {
            get
            {
                return shujuku.GetValueByKey("count(id)", "liuyan", "1=1", "LiuyanCount");
            }
        }
        //现有评论总数
        public static string CommentCount
        {
            get
            {
                return shujuku.GetValueByKey("count(id)", "pinglun", "1=1", "CommentCount");
            }
        }
        /// <summary>
        /// 取栏目中有效文章数
        /// </summary>
        /// <param name="id">栏目ID</param>
        public static string GetCountContent(string id)
        {
            // Id "0" is matched as exact text and returns ArtCount, which counts every content row
            // including deleted and unapproved ones. Other ids count only rows with isdel=0 and
            // ispass=1.
            if (id == "0")
            {
                return ArtCount;
            }
            else
            {
                return shujuku.GetValueByKey("count(id)", "content", "isdel=0 and ispass=1 and lanmuid=" + ToSqlNumber(id), "GetCountContent");
            }
        }
        public static string RootColuID
        {
            get
            {
                return shujuku.GetValueByKey("id", "lanmu", "parentid=0");
            }
        }

        /// <summary>
        /// Turns text into a decimal long for building conditions: "42" gives "42" and "007" gives
        /// "7". Input such as "12abc", an empty string, null, or a value beyond the long range
        /// gives "0".
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            long number;
            return long.TryParse(value, out number) ? number.ToString() : "0";
        }
    }

}
