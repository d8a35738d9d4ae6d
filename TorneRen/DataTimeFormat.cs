/*
 * Turns date values into display strings, either in a fixed pattern picked by a type code or
 * relative to today. The string overload parses its input, sends code "0" to the relative form and
 * maps the other codes to invariant-culture patterns. The DateTime overloads all end in
 * FormatTime(DateTime, string), where an empty pattern selects the relative form.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Globalization;

namespace TorneRen
{
    /// <summary>
    ///DataTimeFormat 的摘要说明
    /// </summary>
    public class DataTimeFormat
    {
        public DataTimeFormat()
        {
        }


        /// <summary>
        /// 按类型格式化时间
        /// 0 根据现在时间的格式
        /// 1 yyyy年MM月dd日
        /// 2 MM月dd日
        /// 3 MM月dd日H时
        /// 4 yyyy年MM月dd日H时
        /// 其他 短日期
        /// </summary>
        public static string FormatTime(string time, string type)
        {
            if (type == "0")
            {
                return FormatTime(Convert.ToDateTime(time));
            }
            // Parsing uses the current culture; a null string gives DateTime.MinValue and
            // unparsable text throws FormatException.
            DateTime DT = Convert.ToDateTime(time);
            string format = string.Empty;
            switch (type)
            {
                case "1":
                    format = "yyyy年MM月dd日";
                    break;
                case "2":
                    format = "MM月dd日";
                    break;
                case "3":
                    format = "MM月dd日H时";
                    break;
                case "4":
                    format = "yyyy年MM月dd日H时";
                    break;
                default:
                    // With invariant culture "d" yields MM/dd/yyyy; unknown codes such as "9" or
                    // null land here.
                    format = "d";
                    break;
            }
            return DT.ToString(format, DateTimeFormatInfo.InvariantInfo);
        }
        /// <summary>
        /// 格式化为根据现在时间的格式
        /// </summary>
        public static string FormatTime(DateTime theTime)
        {
            return FormatTime(theTime, "");
        }

        /// <summary>
        /// 格式化为指定的格式
        /// </summary>
        public static string FormatTime(DateTime theTime, string dateFormat)
        {
            // Only the exact empty string selects the relative form.
            if (dateFormat != "")
            {
                return theTime.ToString(dateFormat, DateTimeFormatInfo.InvariantInfo);
            }
            string timeString;
            DateTime yesterDay = DateTime.Today.AddDays(-1);
            DateTime currentYear = new DateTime(DateTime.Today.Year, 1, 1);
            // Boundaries are tested oldest first, so a time from yesterday falls through to the 昨
            // branch, and anything from today's midnight on, future times included, gets 今.
            if (theTime < currentYear)
            {
                timeString = theTime.ToString("yyyy-MM-dd");
            }
            else if (theTime < yesterDay)
            {
                return theTime.ToString("MM月dd日");//当年内早于昨天显示月日
            }
            else if (theTime < DateTime.Today)
            {
                timeString = "昨 ";//小于当天显示昨天
                timeString += theTime.ToString("HH:mm");
            }
            else
            {
                timeString = "今 ";//大于依然当天显示今天
                timeString += theTime.ToString("HH:mm");
            }
            return timeString;
        }
    }
}
