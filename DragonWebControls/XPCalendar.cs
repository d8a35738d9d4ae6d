/*
 * Renders a date box as a text input plus a drop-down button that opens the client-side
 * popCalendar picker from Calendar.js. The date, its text and the Default mode are kept in
 * ViewState under _date, _text and _Default. The colour scheme is a ColorList object rebuilt from
 * ColorType. On postback, LoadPostData parses the value posted under UniqueID and reports whether
 * it changed. ASP.NET then calls RaisePostDataChangedEvent, which raises TextChange only when
 * AutoPostBack is set.
 */
using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
namespace DragonWebControls
{
	[DefaultValue("Date"),DefaultEvent("TextChange"),ToolboxData("<{0}:XPCalendar runat=server></{0}:XPCalendar>"),Designer(typeof(CalendarDesigner))]
	public class XPCalendar: System.Web.UI.WebControls.WebControl , INamingContainer, IPostBackDataHandler
	{
		/// <summary>
		/// This is not stored in ViewState. It is rebuilt from ColorType by setCalendarStyle in the
		/// ColorType setter and in CreateChildControls, or created lazily by the CalendarStyle
		/// getter.
		/// </summary>
		private ColorList _style;
		private static readonly string _author;
		#region 公用
		public XPCalendar()
		{
			this.BorderStyle=BorderStyle.Inset;
			this.BorderWidth=2;
			this.Width=new Unit(88);
			this.BackColor=ColorTranslator.FromHtml("white");
		}
		#endregion
		#region Author
		static XPCalendar()
		{
			_author="syverio(IXROVIA) 2005年3月10日C#制作";
		}
		#endregion
		#region 属性区
		#region 样式
		#region 日历
		[CategoryAttribute("样式"),DescriptionAttribute("设置日历的色彩样式"),DefaultValue(Enum.enumStyleType.XP_默认)]
		public DragonWebControls.Enum.enumCalendarColor ColorType
		{
			get 
			{
				object o=this.ViewState["_color"];
				if (o!=null)
				{
					return (DragonWebControls.Enum.enumCalendarColor)o;
				}
				else
				{
					return Enum.enumCalendarColor.XP_默认;
				}
			}
			set 
			{
				this.ViewState["_color"]=value;
				// The scheme is rebuilt at once. 自定义 has no case there, so it keeps the current
				// ColorList.
				this.setCalendarStyle();
			}
		}
        [CategoryAttribute("样式"), DescriptionAttribute("设置下拉日历的色彩样式"), NotifyParentProperty(true), DefaultValue(typeof(ColorList), ""), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ColorList CalendarStyle
		{
			get
			{
				// These are the same colours as the XP_默认 case in setCalendarStyle.
				if(this._style==null)_style =new ColorList("#9DBCEA","white","#0066FF","#E9FF33","#D8E4F7","#9DBCEA","#D0DFFF");
				return this._style; 
			}
			set{this._style=value;}	
		}
		#endregion
		#region 按钮
		[CategoryAttribute("样式"),DescriptionAttribute("设置下拉按钮是否应用色彩样式"),DefaultValue(true)]
		public bool ButtonColorType
		{
			get 
			{
				object o=this.ViewState["_bType"];
				if (o!=null)
				{
					return (bool)o;
				}
				else
				{
					return true;
				}
			}
			set 
			{
				this.ViewState["_bType"]=value;
			}
		}
		#endregion
		#endregion
		[ DescriptionAttribute("Text的默认值"), Category("常规"), Bindable(true)]
		public DragonWebControls.Enum.enumCalendarDefault Default
		{
			get
			{
				object o=this.ViewState["_Default"];
				if(o!=null)
					return (DragonWebControls.Enum.enumCalendarDefault)o;
				else
					return Enum.enumCalendarDefault.Today_今天;
			}
			set
			{
				this.ViewState["_Default"]=value;
				// Today_今天 sets Date to today, and the Date setter skips its own Default change
				// for today, so the two setters do not loop. Null_空值 clears only the text and
				// keeps _date.
				switch (value)
				{
					case  Enum.enumCalendarDefault.Today_今天:
						this.ViewState["_text"]=System.DateTime.Today.ToShortDateString();
						this.Date=System.DateTime.Today;
						break;
					case Enum.enumCalendarDefault.Null_空值:
						this.ViewState["_text"]=string.Empty;
						break;
					case Enum.enumCalendarDefault.Custom_自定义:
						this.ViewState["_text"]=this.Date.ToShortDateString();
						break;

				}
			}
		}
		[CategoryAttribute("常规"),DescriptionAttribute("日期值"), Bindable(true)]
		public System.DateTime Date
		{
			get
			{
				object o=this.ViewState["_date"];
				if(o!=null)
					return (DateTime)o;
				else
					return System.DateTime.Today;
			}
			set
			{
				this.ViewState["_date"]=value;
				// Any value other than DateTime.Today switches Default to Custom_自定义, which
				// rewrites the same text. Today's date with a time of day counts as different.
				// Setting today's midnight leaves Default unchanged, so a box in Null_空值 mode now
				// shows today's text.
				this.ViewState["_text"]=this.Date.ToShortDateString();
				if(value!=System.DateTime.Today)this.Default=Enum.enumCalendarDefault.Custom_自定义;
			}
		}
		[ ReadOnly(true), Browsable(false), DescriptionAttribute("文本值"), Category("常规"), Bindable(true)]
		public string Text
		{
			get
			{
				
				object o=this.ViewState["_text"];
				// When no text is stored, the shown text comes from the Default mode rather than
				// from _date alone.
				if(o==null)
					switch(this.Default)
				{
					case Enum.enumCalendarDefault.Today_今天:
						return System.DateTime.Today.ToShortDateString();
						
					case Enum.enumCalendarDefault.Null_空值:
						return string.Empty;
					default:
						return this.Date.ToShortDateString();
						
				}
				else
					return (string)o;
			}
			set
			{
				this.ViewState["_text"]=value;
				// Empty text keeps the earlier _date. Non-empty text goes through DateTime.Parse,
				// which throws when the text is not a date.
				if(value!="" || value!=string.Empty)
				{
					this.ViewState["_date"]=DateTime.Parse(value);
				}
			}
		}
		#region 脚本 ScriptSrc
		[ DescriptionAttribute("客户端脚本位置"), DefaultValue("../Scripts/Calendar.js"), Category("常规"),Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ScriptSrc
		{
			get
			{
				// A stored path wins. Otherwise the relative default is returned, matching the
				// DefaultValue attribute.
				object o=this.ViewState["_script"];

				
				{
					if(o!=null)return (string)o;
					else 
						return "../Scripts/Calendar.js";	
				}
				
			}
			set{this.ViewState["_script"]=value;}
		}
		#endregion
		#region 改变日期自动回发
		[CategoryAttribute("行为"),DescriptionAttribute("当日期改变时,自动回发到服务器."),DefaultValue(false)]
		public bool AutoPostBack
		{
			get
			{
				object o=this.ViewState["_postback"];
				if(o!=null) return (bool)o;
				else return false;
			}
			set
			{
				this.ViewState["_postback"]=value;
			}
		}
		#endregion
		#region 文字颜色
		[CategoryAttribute("外观"),DescriptionAttribute("文字颜色")]
		public System.Drawing.Color ForeColor
		{
			get
			{
				object o=this.ViewState["_forecolor"];
				if(o!=null)
				{
					return (Color)o;
				}
				else
				{
					return System.Drawing.Color.Empty;
				}
			}
			set
			{
				this.ViewState["_forecolor"]=value;
			}
		}
		#endregion
		#region CssClass
		[Browsable(false)]
		public new string CssClass
		{
			get
			{
				// Always empty and without a setter, so no CSS class reaches the output.
				return string.Empty;
			}
		}
		#endregion
		#region Author
		[Editor(typeof(MyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DescriptionAttribute("关于作者"), Category("关于")]
		public string Author
		{
			get{return _author;}
		}
		#endregion
		#endregion
		#region 具体方法
		protected override void CreateChildControls()
		{
			// The scheme is rebuilt first so the button colours below follow the current
			// ColorType.
			this.setCalendarStyle();
			base.CreateChildControls();

			// The input width is the parent width minus 21, plus 2 for each border pixel beyond
			// one. With BorderWidth 2 that is 21+2*(2-1)=23, giving offsetWidth-23.
			string css="POSITION:static;WIDTH:Expression(this.parentElement.offsetWidth-"+(21+2*(this.BorderWidth.Value-1)).ToString()+");border-style:None;";
			css+="BACKGROUND-COLOR: transparent;";
			string disabled;
			if(this.Enabled)
			{
				disabled="";
			}
			else
			{
				disabled=" disabled ";
			}
			string decoration="";
			if(this.Font.Name!=string.Empty)
			{
				css+="FONT-FAMILY:"+Font.Name+";";
			}
			if(this.Font.Bold)css+="FONT-WEIGHT: bold;";
			if(this.Font.Italic)css+="FONT-STYLE: italic;";
			// Decorations accumulate. Strikeout plus Underline yields " line-through   underline "
			// in a single TEXT-DECORATION rule.
			if(this.Font.Strikeout)decoration=" line-through ";
			if(this.Font.Underline)decoration=decoration+"  underline ";
			if(this.Font.Overline)decoration=decoration+"  overline ";
			if(decoration!="")css+="TEXT-DECORATION:"+decoration+";";
			if(this.ForeColor!=Color.Empty)css+="COLOR:"+ColorTranslator.ToHtml(this.ForeColor)+";";
			// The input is named UniqueID so LoadPostData finds its value under that key. With
			// AutoPostBack, the postback reference runs only when validateDate() returns true.
			if(this.AutoPostBack)this.Controls.Add(new LiteralControl("<input name='"+this.UniqueID+"'"+disabled+"style='"+css+"'value='"+EncodeAttribute(this.Text)+"' onchange="+"\"javaScript:if (validateDate()==true){"+this.Page.GetPostBackEventReference(this)+"}\""+">"));
			else this.Controls.Add(new LiteralControl("<input name='"+this.UniqueID+"'"+disabled+"style='"+css+"'value='"+EncodeAttribute(this.Text)+"' onchange=javaScript:validateDate();>"));
			css="WIDTH: 19px; FONT-FAMILY: Marlett;HEIGHT: 20px;";
			if(this.ButtonColorType)
			{
				css=css+"BORDER-STYLE:solid;BORDER-WIDTH: 1px;BORDER-COLOR:"+ColorTranslator.ToHtml(this.CalendarStyle.BorderColor)+";FILTER:progid:dximagetransform.microsoft.gradient(gradienttype=0, startcolorstr="+ColorTranslator.ToHtml(this.CalendarStyle.StartColor)+", endcolorstr="+ColorTranslator.ToHtml(this.CalendarStyle.EndColor)+") ;";
			}
			
			// The button name is B_ plus UniqueID, so it does not collide with the text input.
			// popCalendar receives the input found by UniqueID and the ColorList's string form.
			this.Controls.Add(new LiteralControl("<input name=B_"+this.UniqueID+disabled+" type=button value='6' hidefocus style='"+css+"' onclick=javaScript:popCalendar(document.all('"+this.UniqueID+"'),"+"\""+this.CalendarStyle.ToString()+"\""+") onselectstart='javaScript:return false';>"));

		}
		private static string EncodeAttribute(string value)
		{
			if(value==null)return string.Empty;
			// HtmlEncode handles angle brackets, ampersands and double quotes. The extra replace
			// turns single quotes into &#39;, because the value sits inside a single-quoted
			// attribute.
			return HttpUtility.HtmlEncode(value).Replace("'","&#39;");
		}
		#region CreateColorStyle
		private void setCalendarStyle()
		{
			switch(this.ColorType)
			{
				case Enum.enumCalendarColor.XP_默认:
				  this._style =new ColorList("#9DBCEA","white","#0066FF","#E9FF33","#D8E4F7","#9DBCEA","#D0DFFF");
					break;
				case Enum.enumCalendarColor.XP_绿色:
					this._style=new ColorList("#B3D997","white","#2DB600","#E9FF33","#DEE8CE","#C8E588","#7BCC11");
					break;
				case Enum.enumCalendarColor.XP_橙色:
					this._style =new ColorList("#FF8000","white","#FF550D","#FFAF03","#FFB870","#FF9800","DarkOrange");
					break;
				case Enum.enumCalendarColor.XP_银白:
					this._style =new ColorList("#CECFDE","white","#696969","#E2E2EB","#EBECF2","#D6D7E3","#C3D2CF");
					break;
				case Enum.enumCalendarColor.XP_NET:
					this._style =new ColorList("#6495EB","#6495EB","#2F4B89","#FF8000","#FFF8DC","#D4D0C8","black");
					break;
			}
		}
		#endregion
		#region 事件
		protected override void OnInit(EventArgs e)
		{
			// The CalendarSrc key makes the include go out once per page, however many calendars
			// it holds.
			if(!this.Page.IsClientScriptBlockRegistered("CalendarSrc"))
			{
				this.Page.RegisterClientScriptBlock("CalendarSrc","<script language=javascript src='"+this.ScriptSrc+"' charset='GB2312'></script>");
			}
			base.OnInit (e);
		}

		protected override void Render(HtmlTextWriter writer)
		{
            //强制锁定高度
			this.Height=new Unit(20);
			// This repeats the OnInit registration. After OnInit has run, the key check makes it a
			// no-op.
			if(!this.Page.IsClientScriptBlockRegistered("CalendarSrc"))
			{
				this.Page.RegisterClientScriptBlock("CalendarSrc","<script language=javascript src='"+this.ScriptSrc+"' charset='GB2312'></script>");
			}			
			// The outer element takes "_" plus UniqueID, which leaves the plain UniqueID to the
			// inner input for posting and for the client lookup.
			writer.AddAttribute(HtmlTextWriterAttribute.Id,"_"+this.UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Name,"_"+this.UniqueID);
			base.Render (writer);
		}
		public event EventHandler TextChange;
		#endregion
		#region 回发事件处理
		public void RaisePostDataChangedEvent()
		{
			// This runs after LoadPostData returns true. Without AutoPostBack the change is still
			// loaded but no event fires.
			if(this.AutoPostBack && this.TextChange!=null)
			{
				this.TextChange(this, new EventArgs());
			}
		}
		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{

			// With view state off, the control always reports no change and leaves its values
			// untouched.
			if(!this.EnableViewState) return false;
			string postValue = postCollection[this.UniqueID];

			// Posting "" when Text is already empty is no change. Otherwise only _text is cleared,
			// and _date keeps the earlier date. A missing key gives null, which falls to the else
			// branch where TryParse fails and false is returned.
			if( postValue=="")
			{
				if(postValue==this.Text )return false;
				this.ViewState["_text"]="";
				return true;
			}
			else
			{
				DateTime postDate;
				// Text that does not parse is ignored. The earlier date and text stay, and no
				// change is reported.
				if(!DateTime.TryParse(postValue,out postDate))return false;
				// This compares full DateTime values, so a different time of day counts as a
				// change. A date typed into an empty box is a change even when it equals the kept
				// stored date.
				if(postDate.Equals(this.Date) && this.Text!=string.Empty)return false;
				// The Date setter also refreshes _text, and it switches Default to Custom_自定义
				// unless the posted value equals DateTime.Today.
				this.Date=postDate;

				return true;
			}
		}

		#endregion
		#endregion
	}
}
