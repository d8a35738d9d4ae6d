/*
 * Reports the outcome of an admin action as a browser alert through JS.Alert. The admin tests look
 * for alert('操作成功！').
 */
using System;

namespace TorneRen
{
    /// <summary>
    /// 提示后台操作的结果。
    /// </summary>
    public static class UImsg
    {
        public static void PageRender(bool success)
        {
            JS.Alert(success ? "操作成功！" : "操作失败！");
        }
    }
}
