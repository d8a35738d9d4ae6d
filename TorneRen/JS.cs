/*
 * Writes inline alert scripts straight into the current HTTP response at whatever point the page's
 * output has reached, and then lets the page go on rendering.
 */
using System;
using System.Web;

namespace TorneRen
{
    /// <summary>
    /// 向当前响应输出客户端脚本，不结束响应。
    /// </summary>
    public static class JS
    {
        public static void Alert(string message)
        {
            // JavaScriptStringEncode escapes quotes, backslashes and line breaks, so the message
            // cannot close the single-quoted string it is placed in.
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">alert('" + HttpUtility.JavaScriptStringEncode(message) + "');</script>");
        }

        public static void AlertAndRedirect(string message, string url)
        {
            // The URL is escaped the same way. The browser navigates only after the alert is
            // dismissed.
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">alert('" + HttpUtility.JavaScriptStringEncode(message) + "');location.href='" + HttpUtility.JavaScriptStringEncode(url) + "';</script>");
        }
    }
}
