/*
 * Builds an HTML footer line: a powered-by link, then the processing time, memory usage and query
 * count read from CommonContext.Current.
 */
using System.Linq;
using System.Web;
using System.Text;
using Copyright;

namespace TorneRen.Api
{
    public static class Bottom
    {
        public static string show()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" Powered By");
            sb.Append(" ");
            sb.Append("<a href=\"http://www.site-author.example\" target=\"_blank\">");
            sb.Append(" TorneRen");
            sb.Append("</a>");
            sb.Append(" ");
            sb.AppendFormat("Processed in:" + CommonContext.Current.ExcuteTime + " second(s)");
            sb.Append(" ");
            sb.AppendFormat("MemoryUsage:" + CommonContext.Current.MemoryUsage + "MB");
            sb.Append(" ");
            // A zero or negative count prints "no queries"; any positive count keeps the plural,
            // so 1 gives "1 queries".
            if (CommonContext.Current.QueryExecutions > 0)
            {
                sb.Append(CommonContext.Current.QueryExecutions + " queries");
            }
            else
            {
                sb.Append("no queries");
            }
            return sb.ToString();
        }
    }
}
