/*
 * Exposes the site's advertising slots as static getters. Each getter returns whatever
 * shujuku.GetValueByKey yields for its slot. The slot key is passed as both the first and the last
 * argument, together with the string "adv" and the condition "1=1", so no row filter is applied.
 */
namespace TorneRen.Api
{
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// Holds no state: the constructor does nothing and every getter is static, so no instance is
    /// needed.
    /// </summary>
    public class Advertisement
    {
        public Advertisement()
        {
        }

        //列表前广告
        public static string Getbeforelist()
        {
            // The condition is a fixed literal, so no caller input reaches this lookup.
            return shujuku.GetValueByKey("beforelist", "adv", "1=1", "beforelist");
        }
        //列表后视频
        public static string Getafterlist()
        {
            return shujuku.GetValueByKey("afterlist", "adv", "1=1", "afterlist");
        }
        //新闻顶部广告
        public static string Getbeforenews()
        {
            return shujuku.GetValueByKey("beforenews", "adv", "1=1", "beforenews");
        }
        //新闻底部视频
        public static string Getafternews()
        {
            return shujuku.GetValueByKey("afternews", "adv", "1=1", "afternews");
        }
        //列表右侧小广告
        public static string Getlistside()
        {
            return shujuku.GetValueByKey("listside", "adv", "1=1", "listside");
        }
        //新闻右侧小广告
        public static string Getnewsside()
        {
            return shujuku.GetValueByKey("newsside", "adv", "1=1", "newsside");
        }
         //新闻内容里小广告
        public static string Getinnews()
        {
            return shujuku.GetValueByKey("innews", "adv", "1=1", "innews");
        }

    }
}
