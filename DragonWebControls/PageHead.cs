/*
 * Renders an ASP.NET page header as a one-row HTML table holding a title and a row of buttons, and
 * turns button clicks into server-side events. All settings live in ViewState, each getter
 * returning a fixed default until a value is stored. The button rows are kept in ButtonList and
 * filled by AddButton, or rebuilt from PageType by GetButtonList when AutonPageButton is on.
 * OnInit registers the client scripts; Render either writes the markup from RenderString inline or
 * registers it as a script block. A click posts back the button key, and RaisePostBackEvent maps
 * that key to one of the events.
 */
using System ;
using System.Web.UI ;
using System.Web.UI.WebControls ;
using System.Web.UI.HtmlControls ;
using System.ComponentModel ;
using System.IO ;
using System.Web ;

namespace DragonWebControls
{
	//页头控件
	[DefaultEvent("onAdd"),
	ToolboxData("<{0}:PageHead runat=server></{0}:PageHead>"),
	DefaultProperty("PageType")
	]
	public class PageHead:WebControl,INamingContainer,IPostBackEventHandler
	{ 
		/// <summary>
		/// Each event below is raised from RaisePostBackEvent when the posted key equals the
		/// matching button name. Every raise is skipped while nobody has subscribed.
		/// </summary>
		[Description("单击添加按钮时激发的事件")]
	    public event EventHandler onAdd= null;//定义事件（添加按扭）
		[Description("单击查看按钮时激发的事件")]
		public event EventHandler onView= null;//定义事件（查看按扭）
		[Description("单击检索按钮时激发的事件")]
		public event EventHandler onQuery= null;//定义事件（查询按扭）
		[Description("单击删除按钮时激发的事件")]
		public event EventHandler onDel= null;//定义事件（删除按扭）
		[Description("单击审核按钮时激发的事件")]
		public event EventHandler onAudit= null;//定义事件（审核按扭）
		[Description("单击解除审核按钮时激发的事件")]
		public event EventHandler onReAudit= null;//定义事件（解除审核按扭）
		[Description("单击保存按钮时激发的事件")]
		public event EventHandler onSave= null;//定义事件（保存按扭）
	    /// <summary>
	    /// Receives the raw posted key. This covers custom buttons and also built-in keys that
	    /// RaisePostBackEvent has no case for.
	    /// </summary>
	    public delegate void CustomButtonClicked(object sender,string Key);//定义委托客户自定义按钮
		[Description("单击自定义按钮按钮时激发的事件")]
		public event CustomButtonClicked onCurstomButtonClicked= null;//定义事件（客户自定义按钮）
		
		/// <summary>
		/// Runs before any markup attributes are applied, so these values are only starting
		/// defaults.
		/// </summary>
		public PageHead()
		{
		   //设置页头的初始属性
		   Font.Size=FontUnit.Point(9);
           Font.Bold=true;
           
           // Unit.Empty prints as an empty string, so a new control always takes 40px here and 98%
           // in the next check.
           if(this.Height.ToString().Length==0)
           {
             this.Height=new Unit("40px");
           }

           if (this.Width.ToString().Length==0)
           {
             this.Width=new Unit("98%");
           }

		}

		//是否利用脚本动态加载
		[DefaultValue(true),Description("控件是设计时就放在页面的还是利用脚本动态载入的"),Category("设置")]
        public bool IsDynamicLoad
        {set{ViewState["_IsDynamicLoad"]=value;}
         get{
            // A missing entry means true, so the markup is handed to the page as a script block
            // unless this is set to false.
            if (ViewState["_IsDynamicLoad"]==null)
            {
             return true;
            }
            else
            {
              return (bool)ViewState["_IsDynamicLoad"];
            }
         }
         }

		//页面上按钮列表
		[Description("要显示的按钮的列表"),Browsable(false)]
		public MultiArrayList ButtonList
		   {
			   set{ViewState["_hasButton"]=value;}
			   // Created on first read with five columns: Key, Text, ClientScript, Enabled and
			   // Valid. It is stored straight back into ViewState, so later calls and RenderString
			   // all work on the same list.
			   get{
				   if(ViewState["_hasButton"]==null)
				   {
					   ViewState["_hasButton"]=new MultiArrayList(5,"Key","Text","ClientScript","Enabled","Valid");  
					   return (MultiArrayList)this.ViewState["_hasButton"];
				   }
				   else
				   {
					   return (MultiArrayList)this.ViewState["_hasButton"];
				   }
			   }
		   }

		//页面类型
        [Category("设置"),Description("设置页面的类型来控制显示的按钮，AutoPageButton属性有效时启作用")]
		public  Enum.enumPageType PageType   
		   {set{
               // The value is stored before the rebuild because GetButtonList reads PageType back.
               // The rebuild happens only if AutonPageButton is already true when this runs. If
               // AutonPageButton is set afterwards, the list is not rebuilt.
               ViewState["_pageType"]=value;
			   if (this.AutonPageButton)
               {
				   GetButtonList();//获取显示的按钮列表
			   }
			   
           }
		   get{
				  // With nothing stored, the type is Parent_Edit. GetButtonList uses that default
				  // only when it is called from this setter.
				  if (this.ViewState["_pageType"]==null)
				  {
					  return Enum.enumPageType.Parent_Edit;
				  }
				  else
				  {
					  return (Enum.enumPageType)this.ViewState["_pageType"];
				  }
			   
			}
		}

		//根据页面类型自动显示
        [Category("设置"),DefaultValue(false),Description("是否根页面的类型来控制显示的按钮，配合PageType")]
		public  bool AutonPageButton   
		   {set{ViewState["_AutonPageButton"]=value;}
		   get{
				  if (ViewState["_AutonPageButton"]==null)
				  {
					  return false;
				  }
				  else
				  {
					  return (bool)ViewState["_AutonPageButton"];
				  }
			   
			}
		}

		//标题
        [Category("设置"),Description("设置页面的标题及本控件的标题"),]
		public string Title
		   {set{ViewState["_Title"]=value;}
		   get{
				  if (ViewState["_Title"]==null)
				  {
					  return string.Empty;
				  }
				  else
				  {
					  return ViewState["_Title"].ToString();
				  }
			   
			}
 		}

		//宽度根据页面大小变化
        [Category("外观"),DefaultValue(true),Description("是否根页面的大小自动调节宽度")]
		public  bool AutonWidth   
		   {set{ViewState["_AutonWidth"]=value;}
		   get{
				  if (ViewState["_AutonWidth"]==null)
				  {
					  return true;
				  }
				  else
				  {
					  return (bool)ViewState["_AutonWidth"];
				  }
			   
			}
		}
		
		//图片所在位置(相对于页面相对路径的相对图片的位置)
        [Category("外观"),DefaultValue("../images/DragonControl/"),Description("默认图片路径")]
		public string DefaultPath
		{
			get
				{
					// With a live page and application, the default is rooted at Common.AppPath().
					// Otherwise the relative "../images/DragonControl/" is used. A stored value
					// wins in both cases.
					if (this.Page!=null && this.Page.Application!=null)
					{
						if(ViewState["_DefaultPath"]==null)
						{
							return Common.AppPath()+"images/DragonControl/";
						}
						else
						{
							return ViewState["_DefaultPath"].ToString();
						}

					}
					else
					{
						if(ViewState["_DefaultPath"]==null)
						{
						  return "../images/DragonControl/";
						}
						else
						{
						  return ViewState["_DefaultPath"].ToString();
						}

					}
			
					
				}
			set
			{
				// Ensures a trailing slash so that RenderString can append an image name directly.
				// For example, "img" becomes "img/". An empty value makes Substring throw, and a
				// null value throws on Length.
				string path=value;
				if (path.Substring(path.Length-1,1)!="/")
				{
					path=path+"/";
				}
				ViewState["_DefaultPath"]=path;
			}
		}

		//按钮的类型
        [Category("外观"),Description("设置按钮的颜色系列"),DefaultValue(Enum.enumStyleType.XP_默认)]
		public Enum.enumStyleType ButtonStyle
		{
			get
			{
				// Style passed to every XPButton that RenderString creates.
				if(ViewState["_ButtonStyle"]==null)
				{
					return Enum.enumStyleType.XP_默认;
				}
				else
				{
					return (Enum.enumStyleType)ViewState["_ButtonStyle"];
				}
			}
			set
			{

				ViewState["_ButtonStyle"]=value;
					
			}
		}

		//标题左侧
	    [Category("外观"),Description("设置标题栏左侧底图"),DefaultValue("T1.jpg")]
		[Editor(typeof(System.Web.UI.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public string TitleLeftBackImage
		{
			get
			{
				if(ViewState["_TitleLeftBackImage"]==null)
				{
					return "T1.jpg";
				}
				else
				{
					return ViewState["_TitleLeftBackImage"].ToString();
				}
			}
			set
			{

				ViewState["_TitleLeftBackImage"]=value;
					
			}
		}

		//标题
        [Category("外观"),Description("设置标题栏底图"),DefaultValue("T2.jpg")]
		[Editor(typeof(System.Web.UI.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public string TitleCenterBackImage
		{
			get
			{
				if(ViewState["_TitleCenterBackImage"]==null)
				{
					return "T2.jpg";
				}
				else
				{
					return ViewState["_TitleCenterBackImage"].ToString();
				}
			}
			set
			{

				ViewState["_TitleCenterBackImage"]=value;
					
			}
		}

		//标题右侧
		[Category("外观"),Description("设置标题栏右侧底图"),DefaultValue("T3.jpg")]
		[Editor(typeof(System.Web.UI.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public string TitleRightBackImage
		{
			get
			{
				if(ViewState["_TitleRightBackImage"]==null)
				{
					return "T3.jpg";
				}
				else
				{
					return ViewState["_TitleRightBackImage"].ToString();
				}
			}
			set
			{

				ViewState["_TitleRightBackImage"]=value;
					
			}
		}

		//按钮区域左侧
		[Category("外观"),Description("设置按钮栏底图"),DefaultValue("T4.jpg")]
		[Editor(typeof(System.Web.UI.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public string ButtonBackImage
		{
			get
			{
				if(ViewState["_ButtonBackImage"]==null)
				{
					return "T4.jpg";
				}
				else
				{
					return ViewState["_ButtonBackImage"].ToString();
				}
			}
			set
			{

				ViewState["_ButtonBackImage"]=value;
					
			}
		}

		//按钮区域右侧
		[Category("外观"),Description("设置按钮栏右侧底图"),DefaultValue("T5.jpg")]
		[Editor(typeof(System.Web.UI.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public string ButtonRightBackImage
		{
			get
			{
				if(ViewState["_ButtonRightBackImage"]==null)
				{
					return "T5.jpg";
				}
				else
				{
					return ViewState["_ButtonRightBackImage"].ToString();
				}
			}
			set
			{

				ViewState["_ButtonRightBackImage"]=value;
					
			}
		}

		//标题左侧宽度
		[Category("外观"),Description("设置标题栏左侧宽度"),DefaultValue("5px"),
		TypeConverter(typeof(UnitConverter))
		]
		public Unit TitleLeftWidth
		{
			// Width of the left title cell. Values reach the markup through Unit.ToString(), so 5
			// pixels render as "5px".
			get
			{
				if(ViewState["_TitleLeftWidth"]==null)
				{
					return new Unit("5px");
				}
				else
				{
				    return (Unit)ViewState["_TitleLeftWidth"];
				}
			}
			set
			{

				ViewState["_TitleLeftWidth"]=value;
					
			}
		}

		//标题右侧宽度
		[Category("外观"),Description("设置标题栏右侧宽度"),DefaultValue("43px"),
		TypeConverter(typeof(UnitConverter))
		]
		public Unit TitleRightWidth
		{
			get
			{
				if(ViewState["_TitleRightWidth"]==null)
				{
					return new Unit("43px");
				}
				else
				{
					return (Unit)ViewState["_TitleRightWidth"];
				}
			}
			set
			{

				ViewState["_TitleRightWidth"]=value;
					
			}
		}

		//按钮区域右侧宽度
		[Category("外观"),Description("设置按钮栏右侧宽度"),DefaultValue("5px"),
		TypeConverter(typeof(UnitConverter))
		]
		public Unit ButtonRightWidth
		{
			get
			{
				if(ViewState["_ButtonRightWidth"]==null)
				{
					return new Unit("5px");
				}
				else
				{
				    return (Unit)ViewState["_ButtonRightWidth"];
				}
			}
			set
			{

				ViewState["_ButtonRightWidth"]=value;
					
			}
		}

		//客户端脚本位置
		[Category("常规"),Description("客户端脚本位置"),DefaultValue("../Scripts/DragonControl.js")]
		[Editor(typeof(System.Web.UI.Design.UrlEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public string ScriptSrc
		{
			get
			{
				// Follows the same default rules as DefaultPath, but without adding a trailing
				// slash. OnInit reads this value once to register the script include.
				if (this.Page!=null && this.Page.Application!=null)//Debug下不为null,但在正式发布执行时就得判断(1.0.4.0.30370改进)
				{
					if(ViewState["_script"]==null)
					{
						return Common.AppPath()+"Scripts/DragonControl.js";
					}
					else
					{
						return ViewState["_script"].ToString();
					}

				}
				else
				{
					if(ViewState["_script"]==null)
					{
						return "../Scripts/DragonControl.js";
					}
					else
					{
						return ViewState["_script"].ToString();
					}

				}
					
			}
			set
			{

				ViewState["_script"]=value;
					
			}
		}


		//增加基本按钮
		public void AddButton(params Enum.enumHeadButtonType[] list)
		{
			// Each enum value becomes the key, and getTitle turns that name into the button text.
			// Every new row is enabled and has no client script or validation.
			foreach(Enum.enumHeadButtonType s in list)
			{
			  this.ButtonList.Add(s.ToString(),getTitle(s.ToString()),"",true,false);
			}
		}

		public void AddButton(Enum.enumHeadButtonType Key,string ClientScript)
		{
			// The client script is stored as given. RenderString puts it in front of the postback
			// call.
			this.ButtonList.Add(Key.ToString(),getTitle(Key.ToString()),ClientScript,true,false);
		}

		//增加自定义按钮
		public void AddButton(string Key,string Text)
		{
            // Custom keys are not special-cased. A click on one reaches onCurstomButtonClicked
            // unless the key matches a name in RaisePostBackEvent.
            this.ButtonList.Add(Key,Text,"",true,false);
		}

		public void AddButton(string Key,string Text,string ClientScript)
		{
			this.ButtonList.Add(Key,Text,ClientScript,true,false);
		}

		//从List中删除一个按钮
		public void RemoveButton(string Key)
		{
		    // Removes the row whose key matches. The list is stored in ViewState, so the removal
		    // lasts across postbacks.
		    this.ButtonList.Remove(Key);
		}

		//增加基本按钮的有效性
		public void AddValidButton(params Enum.enumHeadButtonType[] list)
		{
			// Sets the Valid column for existing rows by key. RenderString then puts the client
			// validation check in front of that button's postback.
			foreach(Enum.enumHeadButtonType s in list)
			{
				this.ButtonList[s.ToString(),"Valid"]=true;
			}
		}
		
		//增加自定义按钮的有效性
		public void AddValidButton(params string[] list)
		{
			foreach(string s in list)
			{
				this.ButtonList[s.ToString(),"Valid"]=true;
			}
		}
        
        //根据页面类型获取显示的按钮列表
		private MultiArrayList GetButtonList()
		{
          
			// The list is cleared first, so switching page types replaces the buttons instead of
			// appending to them.
			this.ButtonList.Clear();
			switch(PageType)
			{
                // Parent_Query gives one View button. Parent_Edit gives five buttons in the order
                // ReAudit, Add, Edit, Del, View. Sub gives Save then Add. Any other type leaves
                // the list empty.
                case Enum.enumPageType.Parent_Query:
                    this.AddButton(Enum.enumHeadButtonType.View);
                    break;

				case Enum.enumPageType.Parent_Edit:
					this.AddButton(Enum.enumHeadButtonType.ReAudit,Enum.enumHeadButtonType.Add,Enum.enumHeadButtonType.Edit,Enum.enumHeadButtonType.Del,Enum.enumHeadButtonType.View);
					break;

				case Enum.enumPageType.Sub:
                    this.AddButton(Enum.enumHeadButtonType.Save,Enum.enumHeadButtonType.Add);
					break;
			}

           // The ButtonList getter has already created this entry, so the cast never sees null.
           return (MultiArrayList)this.ViewState["_hasButton"];
		}

		//设置按钮的状态
		[Description("设置按钮的有效性")]
		public void SetButtonEnabled(Enum.enumHeadButtonType Button,bool Enabled)
		{
			// RenderString copies this flag into XPButton.Enabled. The row is looked up by the
			// enum name, the same key AddButton used.
			this.ButtonList[Button.ToString(),"Enabled"]=Enabled;
		}

		[Description("设置自定义按钮的有效性")]
		public void SetButtonEnabled(string Key,bool Enabled)
		{
			this.ButtonList[Key,"Enabled"]=Enabled;
		}

        //将英文按钮的键值转化为中文
        private string getTitle(string text)
		{
          // An unmatched name returns this empty string. The button then renders with no text.
          string s=string.Empty;

		  // A leading underscore is stripped first, so "_Save" maps like "Save". An empty input
		  // string would make Substring throw.
		  if (text.Substring(0,1)=="_")
		  {
			text=text.Remove(0,1);
		  }
		  switch(text)
		  {   
			  case "Audit":
				s="审 核";
				break;

			  case "ReAudit":
				s="解除审核";
				break;

			  case "Save":
				s="保 存";
				break;


			  case "Edit":
				s="编 辑";
				break;

			  case "Del":
				s="删 除";
				break;


			  case "View":
				s="查 看";
				break;


			  case "Query":
				s="检 索";
				break;

			  case "Add":
				s="添 加";
				break;
			  case "ReSet":
				s="重 置";
				break;

		  }
		  return s;
		}

		/// <summary>
		/// Each registration is checked by key first, so several PageHead controls on one page
		/// share a single copy of each script.
		/// </summary>
		protected override void OnInit(System.EventArgs e)
		{
		    base.OnInit (e);
            if (!this.Page.IsClientScriptBlockRegistered("DragonControl"))
            {
                // Loads the shared script file in GB2312 encoding from ScriptSrc.
                this.Page.RegisterClientScriptBlock("DragonControl","<script language=javascript src='"+ this.ScriptSrc +"' charset='GB2312'></script>");
            }

			if(!this.Page.IsStartupScriptRegistered("DragonB_CreateStyle"))
			{
				// Runs GetDragonB() once at page startup. That function comes from the loaded
				// script file.
				this.Page.RegisterStartupScript("DragonB_CreateStyle","<script language=JavaScript>GetDragonB();</Script>");
			}
			if(!this.Page.IsClientScriptBlockRegistered("DragonPageHead__doPostBac"))
			{
				// Defines DragonPageHead__doPostBack. It only fills the __EVENTTARGET and
				// __EVENTARGUMENT hidden fields, joining '$' separators back into ':', and it does
				// not submit the form itself. RenderString reaches it by putting "DragonPageHead"
				// in front of the "__doPostBack(...)" text from GetPostBackClientEvent.
				string script="<script language='javascript'>\r\n";
				script+="function DragonPageHead__doPostBack(eventTarget, eventArgument) {\r\n";
                script+="\t\t\tdocument.all('__EVENTTARGET').value = eventTarget.split('$').join(':');\r\n";
				script+="\t\t\tdocument.all('__EVENTARGUMENT').value = eventArgument;\r\n";
				script+="}\r\n";
				script+="</script>\r\n";
				this.Page.RegisterClientScriptBlock("DragonPageHead__doPostBac",script);
			}
			
		}

		protected override void Render(HtmlTextWriter writer)
		{
			//可以直接输出便于调试
			//根据IsDynamicLoad设置的值判断是在不是要直接输出还是通过脚本加载
			//Page.RegisterClientScriptBlock 指定该页面使用Script块   

			 if (this.Page!=null && this.Page.Application!=null)
			 {
				 // In dynamic mode the markup is registered under UniqueID instead of being
				 // written at this control's position. Writing it inline is used when
				 // IsDynamicLoad is false or when there is no live page or application.
				 if (IsDynamicLoad==true)
				 {
					 this.Page.RegisterClientScriptBlock(this.UniqueID ,this.RenderString());
				 }
				 else
				 {
					 writer.Write(this.RenderString());
				 }

			 }
			 else
			 {
				 writer.Write(this.RenderString());
			 }
			
		}

		//起重要作用公共函数，根据控件相关设置属性值，渲染HTML
		public  string RenderString()
		{
			// Builds the whole table as a string so that Render can either write it or register it
			// as a script block. Each AddAttribute call applies to the next RenderBeginTag, so
			// every attribute must come before the tag it belongs to.
			StringWriter string_writer= new StringWriter();
			HtmlTextWriter writer = new HtmlTextWriter(string_writer);    

			if (CssClass.Length>0)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Class,CssClass);
			}

            //开始渲染
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding,"0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing,"0");
			writer.AddAttribute(HtmlTextWriterAttribute.Border,"0");
			writer.AddAttribute(HtmlTextWriterAttribute.Height,this.Height.ToString());
			if (AutonWidth)
			{
				// Uses an IE CSS expression that follows the window. For example, with clientWidth
				// 1000 and scrollLeft 0 the table gets 999.9 pixels. The Width property is ignored
				// in this branch.
				writer.AddAttribute(HtmlTextWriterAttribute.Style,"POSITION: static;width:expression(0.9999*(body.clientWidth +body.scrollLeft))");
			}
			else
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Width,this.Width.ToString());
				writer.AddAttribute(HtmlTextWriterAttribute.Style,"POSITION: static;)");
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Align,"center");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            //标题左侧
			writer.AddAttribute(HtmlTextWriterAttribute.Style,"background-attachment: fixed; background-image: url('" + this.DefaultPath + this.TitleLeftBackImage +"'); background-repeat: no-repeat");
			writer.AddAttribute(HtmlTextWriterAttribute.Width,this.TitleLeftWidth.ToString());
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.RenderEndTag();
			
             //标题
			writer.AddAttribute(HtmlTextWriterAttribute.Style,"background-attachment: fixed; background-image: url('" + this.DefaultPath + this.TitleCenterBackImage +"'); background-repeat: repeat-x");
			writer.AddAttribute(HtmlTextWriterAttribute.Width,"10%");
			writer.AddAttribute(HtmlTextWriterAttribute.Nowrap,"true");
			writer.AddAttribute(HtmlTextWriterAttribute.Valign,"middle");
			writer.AddAttribute(HtmlTextWriterAttribute.Align,"center");

			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			//添加标题
			Label lbl=new Label();
			// The title is HTML-encoded into a Label that copies this control's font and colours.
			lbl.Height=5;
			lbl.Font.CopyFrom(this.Font);
			lbl.ForeColor=ForeColor;
			lbl.BackColor=BackColor;
			lbl.Text=HttpUtility.HtmlEncode(this.Title);

			// The title is encoded for the JavaScript string literal, so quotes in it stay text.
			// The fixed key "Title" means only one PageHead per page sets document.title.
			this.Page.RegisterStartupScript("Title","<Script language='JavaScript'>document.title='"+HttpUtility.JavaScriptStringEncode(this.Title) +"'</Script>");
			lbl.RenderControl(writer);

			writer.RenderEndTag();
			 
            //标题右侧
			writer.AddAttribute(HtmlTextWriterAttribute.Style,"background-attachment: fixed; background-image: url('" + this.DefaultPath + this.TitleRightBackImage +"'); background-repeat: no-repeat");
			writer.AddAttribute(HtmlTextWriterAttribute.Width,this.TitleRightWidth.ToString());
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.RenderEndTag();
            
            //按钮区域
			writer.AddAttribute(HtmlTextWriterAttribute.Style,"background-attachment: fixed; background-image: url('" + this.DefaultPath + this.ButtonBackImage +"'); background-repeat: repeat-x");
			writer.AddAttribute(HtmlTextWriterAttribute.Align,"right");
			writer.AddAttribute(HtmlTextWriterAttribute.Valign,"middle");

			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			// Stays empty when the page has no validators, so no button gets a validation check.
			string validJs="";
			
            //判断是否设置Validate控件
			if (this.Page.Validators.Count>0)
			{
				  // A failed Page_ClientValidate returns false, so the postback that follows is not run.
				  validJs="if (typeof(Page_ClientValidate) == 'function' && !Page_ClientValidate()) return false; ";
			}

			if (this.ButtonList.Count==0)
			{
			  // Writes a non-breaking space so that an empty button cell still renders.
			  writer.Write("&nbsp;");
			}
			for (int i=0;i<this.ButtonList.Count;i++)
			{

				// Column 0 holds the key. The key is then used for every other lookup in this
				// pass.
				string key=this.ButtonList[i,0].ToString();
				string valid="";
				if ((bool)this.ButtonList[key,"Valid"])
				{
					valid=validJs;
				}
		        //增加按钮
				XPButton bt=new XPButton();
                bt.IsSubControl=true;
				bt.StyleType=this.ButtonStyle;
				bt.Height=22;
				bt.Enabled=(bool)this.ButtonList[key,"Enabled"];
				bt.Text=this.ButtonList[key].ToString();
				// Texts of three characters or fewer get a fixed 60-pixel width. For example, "保
				// 存" has three characters and is widened, while "解除审核" has four and keeps the
				// default width.
				if (bt.Text.Length<=3)
				{
					bt.Width=60;
				}
				// A row with a client script runs that script first, then the optional validation
				// check, then the postback helper. Access keys are set only for rows without a
				// client script.
				if(this.ButtonList[key,"ClientScript"].ToString().Length>0)
				{
					//添加自定义客户端JS时(未经测试)
					bt.Attributes["onclick"]=this.ButtonList[key,"ClientScript"].ToString() + valid + "DragonPageHead"+this.Page.GetPostBackClientEvent(this,key);
				}
				else
				{
					//在基本按钮中设置accesskey属性
					if (key==Enum.enumHeadButtonType.Add.ToString())
					{
						bt.Attributes["accesskey"]="A";//支持IE4以上版本
					}

					if (key==Enum.enumHeadButtonType.Save.ToString())
					{
						bt.Attributes["accesskey"]="S";//支持IE4以上版本
					}

					// This sets the default click for built-in and custom buttons alike. Del
					// replaces it below.
					bt.Attributes["onclick"]=valid + "DragonPageHead"+this.Page.GetPostBackClientEvent(this,key)+";";

					if (key==Enum.enumHeadButtonType.Del.ToString())
					{
						bt.Attributes["accesskey"]="D";//支持IE4以上版本
						// Del wraps the validation check and the postback in a confirm dialog.
						// Cancelling returns false before anything else runs.
						bt.Attributes["onclick"]="if(confirm('确定删除当前的记录？')==true){ " + valid + "DragonPageHead"+this.Page.GetPostBackClientEvent(this,key) + ";} else {return false}" ;
					}
				}
				bt.RenderControl(writer);
				writer.Write("&nbsp;");
			}
			writer.RenderEndTag();

			//按钮区域右侧
			writer.AddAttribute(HtmlTextWriterAttribute.Style,"background-attachment: fixed; background-image: url('" + this.DefaultPath + this.ButtonRightBackImage +"'); background-repeat: no-repeat");
			writer.AddAttribute(HtmlTextWriterAttribute.Width,this.ButtonRightWidth.ToString());
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.RenderEndTag();

			// The first call closes the row and the second closes the table.
			writer.RenderEndTag();
			writer.RenderEndTag();
			
			//返回渲染后的脚本
			return string_writer.ToString();
			
		}
       
		//处理基本按钮事件
        protected override bool OnBubbleEvent(object source, EventArgs args)
		{
			// Returning true stops events from child controls from bubbling further up. The
			// literal text is written to the response.
			Page.Response.Write("bubble");
			return true;
		}

		public void RaisePostBackEvent(string eventArgument)
		{
			// The argument is the key that RenderString passed to GetPostBackClientEvent. Keys
			// with no case here, such as Edit, ReSet or any custom key, go to the default branch
			// and reach onCurstomButtonClicked.
			switch(eventArgument)
			{   
				case "Add":
                   if (this.onAdd!= null)  
                   {
                     onAdd(this,new EventArgs());
                   }
                   break;

				case "View":
                   if (this.onView!= null)  
                   {
                      onView(this,new EventArgs());
                   }
                   break;

				case "Query":
                   if (this.onQuery!= null)  
                   {
                      onQuery(this,new EventArgs());
                   }
                   break;

				case "Del":
                   if (this.onDel!= null)  
                   {
                      onDel(this,new EventArgs());
                   }
                   break;

				case "Audit":
                   if (this.onAudit!= null)  
                   {
                      onAudit(this,new EventArgs());
                   }
                   break;

				case "ReAudit":
                   if (this.onReAudit!= null)  
                   {
                      onReAudit(this,new EventArgs());
                   }
                   break;

				case "Save":
                   if (this.onSave!= null)  
                   {
                     onSave(this,new EventArgs());
                   }
                   break;

				default:
                   if (this.onCurstomButtonClicked!= null)  
                   {
				     onCurstomButtonClicked(this,eventArgument);
                   }
				   break;
			}   
		}
	}
}
