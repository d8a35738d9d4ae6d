/*
 * Lets a server page show a client-side message box. Both public methods first make sure the
 * DragonControl.js include is registered once per page, setting its path on first use. `show` then
 * queues a startup call to `showMessage`, while `getScript` returns a `javascript:` URL that makes
 * the same call. Title and message always pass through `JsString` before being placed in script.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web;
using System.Web.UI;

namespace DragonWebControls
{
	/// <summary>
	/// 消息框控件
	/// </summary>	
	[ToolboxData("<{0}:MessageBox runat=server></{0}:MessageBox>")]
	[Designer(typeof(CalendarDesigner))]
	[DefaultValue("Date"),DefaultEvent("TextChange")]
	public class Message
	{
		#region 字段属性方法及其他

		/// <summary>
		/// Static, so every page shares it; once filled from `Common.AppPath()` it is never
		/// recomputed.
		/// </summary>
		public static string ScriptPath = "";

		/// <summary>
		/// Maps a style to gradient colour attributes; any value without its own case falls back to
		/// the blue default.
		/// </summary>
		private string Style(Enum.enumStyleType e)
		{
			switch(e)
			{
				case Enum.enumStyleType.XP_绿色:return "StartColor='#B3D997';EndColor='white'";
				case Enum.enumStyleType.XP_橙色:return "StartColor='#FF8000';EndColor='white'";
				case Enum.enumStyleType.XP_银白:return "StartColor='#B3D997';EndColor='white'";
				default:return "StartColor='#9DBCEA';EndColor='white'";
			}
		}

		private static string JsString(string value)
		{
			return HttpUtility.JavaScriptStringEncode(value).Replace("%","\\u0025");
		}

		/// <summary>
		/// 弹出显示MessageBox对话框的静态方法
		/// </summary>
		/// <param name="thisPage">当前页面</param>
		/// <param name="title">消息框的标题</param>
		/// <param name="message">消息框要显示的消息</param>
		public static void show(Page thisPage,string title,string message)
		{
			if(!thisPage.IsClientScriptBlockRegistered("DragonControl"))
			{
				if(ScriptPath.Length==0)
				{
					ScriptPath = Common.AppPath() + "Scripts/DragonControl.js";
				}
				thisPage.RegisterClientScriptBlock("DragonControl","<script language=javascript src='"+ScriptPath+"' charset='GB2312'></script>");
			}
			// The fixed key "Message" means a second call in the same request is ignored, so only
			// the first message appears.
			thisPage.RegisterStartupScript("Message","<Script language=JavaScript>window.setTimeout(function(){showMessage("+'"'+JsString(title)+'"'+","+'"'+JsString(message)+'"'+");},100);</Script>");
		}

		/// <summary>
		/// 获取MessageBox对话框的JS调用脚本
		/// </summary>
		/// <param name="thisPage">当前页面</param>
		/// <param name="title">消息框的标题</param>
		/// <param name="message">消息框要显示的消息</param>
		/// <returns>调用脚本内容字符串</returns>
		public static string getScript(Page thisPage,string title,string message)
		{
			if(!thisPage.IsClientScriptBlockRegistered("DragonControl"))
			{
				if(ScriptPath.Length==0)
				{
					ScriptPath = Common.AppPath() + "Scripts/DragonControl.js";
				}
				thisPage.RegisterClientScriptBlock("DragonControl","<script language=javascript src='"+ScriptPath+"' charset='GB2312'></script>");
			}
			return "JavaScript:showMessage('"+JsString(title)+"','"+JsString(message)+"');";
		}
		#endregion
	}
}
