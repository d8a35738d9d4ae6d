/*
 * Renders an ASP.NET button with a gradient look and an optional client-side confirm prompt. Every
 * setting lives in ViewState. ButtonType drives Text, ShowConfirm and ConfirmMessage together, and
 * those two keep the onclick attribute in step with each other. At render, SetStyle fills the
 * colours from StyleType. It then either emits attributes for the external DragonControl.js
 * script, which OnInit registers once per page, or writes inline FILTER styles.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
/// Button 的摘要说明
/// </summary>
namespace DragonWebControls{
	/// <summary>
	/// As a naming container, the control scopes the IDs of any child controls under its own
	/// UniqueID.
	/// </summary>
	[DefaultProperty("StyleType"),ToolboxData("<{0}:XPButton runat=server></{0}:XPButton>")]
	public class XPButton: System.Web.UI.WebControls.Button , INamingContainer
	{
		/// <summary>
		/// Filled once by the static constructor and returned by the read-only Author property.
		/// </summary>
		private static readonly string _author;
		#region  Author
		static XPButton()
		{
			_author="syverio(IXROVIA) 2005年2月28日C#制作";
		}
		public XPButton()
		{
			this.Text="XPButton";
		}
		#endregion
		#region  属性
		[DescriptionAttribute("设置按钮的类型")]
		[DefaultValue(Enum.enumButtonType.默认)]
		[CategoryAttribute("设置")]
		public  DragonWebControls.Enum.enumButtonType ButtonType
		{
			get
			{
				object o= this.ViewState["_ButtonType"];
				if(o!=null)return (DragonWebControls.Enum.enumButtonType)o;
				else return Enum.enumButtonType.默认;
			}
			set
			{
				// ShowConfirm is assigned before ConfirmMessage. For 删除, setting ShowConfirm=true
				// first writes onclick with the old message, and then the ConfirmMessage setter
				// rewrites it with the new one. For 默认, ShowConfirm=false removes the handler
				// while the old message still matches, and only then is the message cleared. Only
				// 默认 leaves Text unchanged; every other value sets Text to the enum member's name.
				switch(value)
				{
					case Enum.enumButtonType.默认:
						ShowConfirm=false;
						ConfirmMessage=string.Empty;
						break;
					case Enum.enumButtonType.删除:
						Text=value.ToString();
						ShowConfirm=true;
						ConfirmMessage="确认删除选定的记录？";
						break;
					case Enum.enumButtonType.审核:
						Text=value.ToString();
						ShowConfirm=true;
						ConfirmMessage="确认该单据无误，进行审核？";
						break;
					default:
						ShowConfirm=false;
						ConfirmMessage=string.Empty;
						this.Text=value.ToString();
						break;
				}
				// The value is stored after the side effects above. When nothing is stored, the
				// getter reports 默认 even though Text and the confirm settings were never touched.
				this.ViewState["_ButtonType"]=value;
			}
		}
		[CategoryAttribute("设置")]
		[DescriptionAttribute("是否显示客户端确认对话框。")]
		[DefaultValue(false)]
		public bool  ShowConfirm
		{
			get
			{
				object o=this.ViewState["_ShowConfirm"];
				if(o!=null) return (bool)o;
				else return false;
			}
			set
			{
				this.ViewState["_ShowConfirm"]=value;
				// The onclick script uses the message current at this moment. Later ConfirmMessage
				// changes reach it through the message setter. Turning it off removes that script.
				if(value==true)
				{
					this.Attributes["onclick"]="return confirm('"+this.ConfirmMessage+"');";
				}
				else if(this.Attributes["onclick"]=="return confirm('"+this.ConfirmMessage+"');")
				{
					this.Attributes.Remove("onclick");
				}
			}
		}

		[DescriptionAttribute("显示客户端确认对话框的内容。")]
		[CategoryAttribute("设置")]
		public string  ConfirmMessage
		{
			get
			{
				object o=this.ViewState["_ConfirmMessage"];
				if(o!=null)return (string)o;
				else return string.Empty;
			}
			set
			{
				this.ViewState["_ConfirmMessage"]=value;
				// While ShowConfirm is false the message is only stored. It reaches onclick the
				// next time ShowConfirm is set to true.
				if(this.ShowConfirm) this.Attributes["onclick"]="return confirm('"+this.ConfirmMessage+"');";
			}
		}

		[CategoryAttribute("设置")]

		[DefaultValue(Enum.enumStyleMode.ClientScript)]
		[DescriptionAttribute("设置按钮的外观效果由客户端脚本控制还是生成固定的Style")]
		public  DragonWebControls.Enum.enumStyleMode StyleMode
		{
			get
			{
							
				object o= this.ViewState["_StyleMode"];
				if(o!=null)  return (DragonWebControls.Enum.enumStyleMode)o;
				else  return Enum.enumStyleMode.ClientScript ; 
				
			}
			set
			{
				
				this.ViewState["_StyleMode"]=value;
			}
		}
		[DescriptionAttribute("该按钮是否为其他控件的子控件，主要为了配合我的PHead控件，大家可以不必理会。")]
		[CategoryAttribute("设置")]
		[DefaultValue(false)]
		public bool IsSubControl
		{
			get
			{
				object o=this.ViewState["_IsSubControl"];
				if(o!=null) return (bool)o;
				else return false;
			}
			set
			{
				this.ViewState["_IsSubControl"]=value;
			}
		}
		[CategoryAttribute("外观")]
		[DefaultValue(Enum.enumStyleType.XP_默认)]
		[DescriptionAttribute("设置按钮的色彩样式")]
		public  DragonWebControls.Enum.enumStyleType StyleType
		{
			get 
			{
				object o=this.ViewState["_style"];
				if (o!=null)
				{
					return (DragonWebControls.Enum.enumStyleType)o;
				}
				else
				{
					return Enum.enumStyleType.XP_默认;
				}
			}
			set 
			{
				// Choosing 自定义 resets the gradient colours to Color.Empty and applies a plain
				// solid look. It does this on every assignment, so colours set earlier are lost if
				// StyleType is assigned afterwards.
				if(value==Enum.enumStyleType.自定义)
				{
					
					this.StartColor=Color.Empty;
					this.EndColor=Color.Empty;
					this.BorderColor=SystemColors.ControlDark;
					this.GradientType=Enum.enumGradientType.纯色;
					this.BackColor=SystemColors.Control;
					this.BorderStyle=BorderStyle.Solid;
					this.BorderWidth=1;
				}
				this.ViewState["_style"]=value;

			}
		}

		[DescriptionAttribute("设置按钮的渐变效果的样式,如果设置为[纯色]则背景色为BackColor设置的颜色")]
		[CategoryAttribute("外观")]
		public DragonWebControls.Enum.enumGradientType GradientType
		{
			get
			{
				object o=this.ViewState["_gradienttype"];
				if(o!=null)
				{
					return (DragonWebControls.Enum.enumGradientType)o;

				}
				else
				{
					return Enum.enumGradientType.垂直;
				}
			}
			set 
			{
				this.ViewState["_gradienttype"]=value;
			}
		}

		[DescriptionAttribute("设置按钮的渐变效果的开始颜色")]
		[TypeConverter(typeof(WebColorConverter))]
		[CategoryAttribute("外观")]
		public Color StartColor
		{
			get
			{
				object o=this.ViewState["_startcolor"];
				if(o!=null) return (Color )o;
				else return Color.Empty;
			}
			set {this.ViewState["_startcolor"]=value;}
		}
		[DescriptionAttribute("设置按钮的渐变效果的结束颜色")]
		[TypeConverter(typeof(WebColorConverter))]
		[CategoryAttribute("外观")]
		public Color EndColor
		{
			get
			{
				object o=this.ViewState["_endcolor"];
				if(o!=null) return (Color)o;
				else return Color.Empty;
			}
			set {this.ViewState["_endcolor"]=value;}
		}
		#endregion
		/// <summary>
		/// 根据样式控制参数设置CSS
		/// </summary>
		private void SetStyle()
		{
			// Called from Render on every render. For the preset styles it overwrites
			// GradientType, StartColor, EndColor and BorderColor, so values set on those
			// properties only show when StyleType is 自定义.
			switch(this.StyleType )
			{
				case Enum.enumStyleType.XP_默认:
					this.GradientType=Enum.enumGradientType.垂直;
					this.StartColor=Color.White ;
					this.EndColor = Color.FromArgb(10337514);
					this.BorderColor = Color.FromArgb(2013277590);
					break;
				case Enum.enumStyleType.XP_蓝色:
					this.GradientType=Enum.enumGradientType.垂直;
					this.StartColor=Color.White ;
					this.EndColor = Color.CornflowerBlue;
					this.BorderColor = Color.RoyalBlue ;
					break;
				case Enum.enumStyleType.XP_绿色:
					this.GradientType=Enum.enumGradientType.垂直;
					this.StartColor=Color.White ;
					this.EndColor = Color.FromArgb(11786647);
					this.BorderColor = Color.FromArgb(2021572431);
					break;
				case Enum.enumStyleType.XP_银白:
					this.GradientType=Enum.enumGradientType.垂直;
					this.StartColor=Color.White ;
					this.EndColor = Color.FromArgb(13553630);
					this.BorderColor = Color.FromArgb(2021367515);
					break;
				case Enum.enumStyleType.XP_橙色:					
					this.GradientType=Enum.enumGradientType.垂直;
					this.StartColor=Color.White ;
					this.EndColor = Color.FromArgb(16744448);
					this.BorderColor = Color.DarkOrange ;
					break;
			}
			// Preset styles always get a 1px solid border. 自定义 keeps whatever border settings were
			// chosen.
			if(StyleType!=Enum.enumStyleType.自定义)
			{
				this.BorderStyle=BorderStyle.Solid;
				this.BorderWidth=1;
			}
			// In ClientScript mode, the button gets attributes that the client script reads, and
			// no inline filter is written. This happens when the button is a sub-control or the
			// page has an Application. Gradient carries the enum number, for example 0 for 垂直.
			if(IsSubControl ||(this.Page!=null && this.Page.Application!=null))
			{
				if(this.StyleMode==Enum.enumStyleMode.ClientScript)
				{
					this.Attributes.Add("Gradient",((int)this.GradientType).ToString());
					this.Attributes.Add("SColor",ColorTranslator.ToHtml(this.StartColor));
					this.Attributes.Add("EColor",ColorTranslator.ToHtml(this.EndColor));
					this.Attributes.Add("language","javascript");
					return;
				}
			}
			// This is the inline-style path. An enabled button puts the alpha filter first in the
			// FILTER list, because the mouse handlers toggle filters[0]. Reordering the list would
			// make hover switch the gradient instead.
			if(this.Enabled)
			{
				// 纯色 and 透明 get no gradient filter, so BackColor or a transparent background shows
				// through.
				if(this.GradientType!=DragonWebControls.Enum.enumGradientType.纯色 && this.GradientType!=DragonWebControls.Enum.enumGradientType.透明)
				{
					this.Style.Add("FILTER","alpha(opacity=88,enabled=0) progid:DXImageTransform.Microsoft.Gradient(GradientType="+((int)this.GradientType).ToString()+", StartColorStr="+ColorTranslator.ToHtml(this.StartColor)+", EndColorStr="+ColorTranslator.ToHtml(this.EndColor)+")");
				}
				else
				{
					this.Style.Add("FILTER","alpha(opacity=88,enabled=0)");
				}
				this.Attributes.Add("onmouseover","this.filters[0].enabled=1");
				this.Attributes.Add("onmouseout","this.filters[0].enabled=0");
			}
			else
			{
				// A disabled button gets no hover handlers. Its gradient, if any, is followed by
				// gray().
				if(this.GradientType!=DragonWebControls.Enum.enumGradientType.纯色 && this.GradientType!=DragonWebControls.Enum.enumGradientType.透明)
				{
					this.Style.Add("FILTER","progid:DXImageTransform.Microsoft.Gradient(GradientType="+((int)this.GradientType).ToString()+", StartColorStr="+ColorTranslator.ToHtml(this.StartColor)+", EndColorStr="+ColorTranslator.ToHtml(this.EndColor)+") gray()");
				}
				else
				{
					this.Style.Add("FILTER","gray()");
				}
			}
			this.Attributes.Add("onselectstart","return false");
			// Any type other than 透明 removes the transparent background, so a button switched back
			// from 透明 shows BackColor again.
			if(this.GradientType==DragonWebControls.Enum.enumGradientType.透明)
			{
				this.Style.Add("BACKGROUND-COLOR","transparent");
			}
			else
			{
				this.Style.Remove("BACKGROUND-COLOR");
			}

			this.Style.Add("padding-Top","3px");
		
			this.Style.Add("CURSOR","hand");
		}
		#region 脚本 ScriptSrc
		[ DescriptionAttribute("客户端脚本位置"), DefaultValue("../Scripts/DragonControl.js"), Category("常规"),Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ScriptSrc
		{
			// A stored path always wins. Otherwise, with a live Page and Application, the path is
			// built from Common.AppPath(). Without them, the relative default from the
			// DefaultValue attribute is used.
			get
			{
				object o=this.ViewState["_script"];
				if(this.Page!=null && this.Page.Application!=null)
				{
					if(o!=null)return (string)o;
					else 
						return Common.AppPath()+"Scripts/DragonControl.js";	
				}
				else
				{
					if(o!=null)
						return (string)o;
					else 
						return "../Scripts/DragonControl.js";
				}
			}
			set{this.ViewState["_script"]=value;}
		}
		#endregion
		#region  Author
		[Editor(typeof(MyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DescriptionAttribute("关于作者"), Category("关于")]
		public string Author
		{
			get{return _author;}
		}
		#endregion
		#region 事件
		/// <summary>
		/// 控件初始化事件
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			// The fixed keys make the script include and the GetDragonB() startup call go out once
			// per page, however many buttons use ClientScript mode. The GetDragonB() function is
			// expected to come from that include.
			if(this.StyleMode==Enum.enumStyleMode.ClientScript && !this.Page.IsClientScriptBlockRegistered("DragonControl"))
			{
				this.Page.RegisterClientScriptBlock("DragonControl","<script language=javascript src='"+this.ScriptSrc+"' charset='GB2312'></script>");
			}
			if(!this.Page.IsStartupScriptRegistered("DragonB_CreateStyle")&& this.StyleMode==Enum.enumStyleMode.ClientScript)
			{
				this.Page.RegisterStartupScript("DragonB_CreateStyle","<script language=JavaScript>GetDragonB();</Script>");
			}
			base.OnInit (e);
		}
		/// <summary>
		/// 控件渲染事件
		/// </summary>
		/// <param name="output"></param>
		protected override void Render(HtmlTextWriter output)
		{
			// SetStyle must run before base.Render so that its attributes and styles appear in
			// this render's markup.
			this.SetStyle();
			base.Render(output);
		}
		#endregion
	}
}
