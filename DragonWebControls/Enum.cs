/*
 * Declares the option sets that the controls' properties take, plus an internal static Hashtable
 * holder. XPButton and XPCalendar keep these values in ViewState and switch on them to pick
 * captions, confirm prompts and colour schemes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace DragonWebControls{
	namespace Enum{
	public enum enumButtonType
	{
		默认,保存,删除,添加,编辑,查看,审核,解除审核,检索,重填,刷新
	}

	public enum enumDropDownType
	{
		DropDown,   //0
		DropDownList //1
	}

	/// <summary>
	/// Verifycode用的那种验证代码 类型
	/// </summary>
	public enum enumCodeType
	{
		数字字母,数字,字母

	}

	public enum enumNavigationType
	{
		双击,单击,超级连接
	}

  /// <summary>
  /// 是ImageButton的某个成员样式
  /// </summary>
	public enum enumImageType
	{
		/// <summary>
		/// Png is 0 and Jpeg is set to 2, so Gif and Bmp follow as 3 and 4, and no member has the
		/// value 1.
		/// </summary>
		Png,Jpeg=2,Gif ,Bmp
	}

	public enum enumAlign
	{
			Left,Right ,Top ,Bottom
	}

	public enum enumPageType
	{
		Parent_Query,Parent_Edit,Sub
	}
	public enum enumHeadButtonType
	{
		Del,ReAudit,Audit,View,Query,Edit,ReSet,Add,Save
	}
	public enum enumCalendarColor
	{
		XP_默认,XP_绿色,XP_银白,XP_橙色,XP_NET,自定义
	}
	public enum enumCalendarDefault
	{
		Today_今天,Null_空值,Custom_自定义
	}
	#region 公用

	public enum enumStyleType
	{
		XP_默认,XP_蓝色,XP_绿色,XP_银白,XP_橙色,自定义
	}
	public enum enumStyleMode
	{
		ClientScript,StyleString
	}
	public enum enumGradientType
	{
		/// <summary>
		/// XPButton writes (int)GradientType into its Gradient attribute and its filter string, so
		/// 垂直 emits 0 and 水平 emits 1. Reordering these members changes that output.
		/// </summary>
		垂直,水平,其他,透明,纯色
	}
	#endregion
	}
}

internal class SharedCache
{
	internal static System.Collections.Hashtable Items;
}
