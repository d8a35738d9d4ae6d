/*
 * Keeps per-request timing figures in HttpContext.Items, so every CommonContext built during one
 * request reads the same start time and query count. A constructor records the start time only the
 * first time it runs in a request, and ExcuteTime measures from that time. Current caches one
 * instance in Items. Without an HttpContext nothing is stored: the start time reads as now and the
 * query count reads as zero.
 */
using System; 
using System.Web; 
using System.Diagnostics;

namespace Copyright
{
    /// <summary>
    /// 上下文协助类，用于记录本次请求的开始时间，并提供执行时间、内存使用和数据库查询次数。
    /// </summary>
    public class CommonContext
    {
        private static readonly string dataKey = "CommonContextStore";
        /// <summary>
        /// 应用程序上下文，此属性可能为空，这取决于其被调用的场合。
        /// </summary>
        public static CommonContext Current
        {
            get
            {
                
                HttpContext context = HttpContext.Current;
                CommonContext result = null;
                if (context != null)
                {
                    result = context.Items[dataKey] as CommonContext;
                }

                // A new instance is built when nothing is cached or when there is no request, but
                // it is stored only when there is one, so outside a request each call returns a
                // fresh object.
                if (result == null)
                {
                    result = new CommonContext();
                    if (context != null)
                    {
                        context.Items[dataKey] = result;
                    }
                }

                return result;
            }
        }
        // Utility Properties
       
        /// <summary>
        /// 获取或设置本次请求期间，数据库查询次数。
        /// </summary>
        public int QueryExecutions
        {
            get
            {
                if (context == null)
                    return 0;
                string key = "QueryExecutions";
                // The as int? cast gives null when the key is missing or holds a non-int, and that
                // null reads as zero.
                int? result = context.Items[key] as int?;
                result = result ?? 0;
                return result.Value;
            }
            set
            {
                if (context == null)
                    return;
                string key = "QueryExecutions";
                context.Items[key] = value;
            }
        }

        HttpContext context = null;

        public CommonContext(HttpContext context)
        {
            this.context = context;
            this.BeginRequestTime = DateTime.Now;
        }

        public CommonContext()
        {
            context = HttpContext.Current;
            this.BeginRequestTime = DateTime.Now;
        }
        /// <summary>
        /// 本次请求起始时间（利用HttpContext.Items，在首次设置时予以记录）。
        /// </summary>
        public DateTime BeginRequestTime
        {
            get
            {
                if (context == null)
                    return DateTime.Now;
                return (DateTime)context.Items["beginRequestTime"];
            }
            set
            {
                if (context == null)
                    return;
                string key = "beginRequestTime";
                // Only the first write in a request is kept, which holds the start time fixed for
                // all later instances; Items.Add would throw on an existing key, so the check must
                // come first.
                if (context.Items[key] == null)
                    context.Items.Add(key, value);
            }
        }


        /// <summary>
        /// 本次请求执行时间（秒）。
        /// </summary>
        public string ExcuteTime
        {
            get
            {
                // Elapsed ticks divided by TicksPerSecond give seconds, so 15,000,000 ticks become
                // 1.5 and print as 1.500.
                return ((double)(DateTime.Now.Ticks - BeginRequestTime.Ticks) / TimeSpan.TicksPerSecond).ToString("#0.000");
            }
        }

        public string MemoryUsage
        {
            get
            {
                using (Process proc = Process.GetCurrentProcess())
                {
                    // The working set in bytes, divided twice by 1024, gives megabytes, so
                    // 157,286,400 bytes prints as 150.
                    return (proc.WorkingSet64 / 1024.00d / 1024.00d).ToString("0.#");
                }
            }
        }
    }
}
