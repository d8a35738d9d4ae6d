/*
 * Renders a DropDownList as an editable combo box. A span holds a real select whose onchange
 * copies the chosen text into an overlaid text box, and that text box carries the control's
 * UniqueID, so its value is what posts back. On postback, LoadPostData matches the posted text
 * against the items and adds it as a new item when it is unknown. Any change then leads
 * RaisePostDataChangedEvent to fire SelectedIndexChanged. DropDownType decides whether the text
 * box can be typed into.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Specialized;
using System.Data.OleDb;
using DragonWebControls.Enum;
using System.Web;
using System.Web.UI.HtmlControls;



namespace DragonWebControls
{
	/// <summary>
	/// 可编辑的dropdownlist
	/// </summary>
	
	[DefaultProperty("DropDownType")]
	[ToolboxData("<{0}:EditDropDownList runat=server></{0}:EditDropDownList>"), DefaultEvent("SelectedIndexChanged")]
	[Designer(typeof(System.Web.UI.Design.WebControls.ListControlDesigner))]
	public class EditDropDownList : DropDownList, INamingContainer,IPostBackDataHandler {
		
		public EditDropDownList() {
			//初始化控件
			this.BorderStyle=BorderStyle.Inset;
			this.BorderWidth=2;
			this.Width=Unit.Pixel(88);
			this.BackColor=System.Drawing.ColorTranslator.FromHtml("white");
		}

		#region 类申明


		private static readonly String _author="syverio(IXROVIA) 2005年3月101日C#制作";

		#endregion

		#region 属性


		[DescriptionAttribute("关于作者")] 
		[CategoryAttribute("关于")] 
		[Editor(typeof(MyEditor),typeof(UITypeEditor))]
		public String Author 
		{ 
			get 
			{ 
				return _author; 
			} 
		} 


		#region 类基本外观属性


		[DescriptionAttribute("下拉框是否可以编辑")] 
		[DefaultValue(enumDropDownType.DropDown)]
		[CategoryAttribute("外观")] 
		public enumDropDownType DropDownType 
		{ 
			set 
			{ 
				// The value is kept in ViewState so it survives postbacks; when unset, it reads
				// back as DropDown.
				ViewState["_DropDownType"]=value; 
			} 
			get 
			{ 
				object s=ViewState["_DropDownType"]; 
				return(s==null) ? enumDropDownType.DropDown : (enumDropDownType)s; 
			} 
		}
		#endregion

		#endregion 

		#region 类事件函数

		/// <summary>
		/// Render this control to the output parameter specified.
		/// </summary>
		/// <param name="output"> The HTML writer to write out to </param>
		protected override void Render(HtmlTextWriter output)
		{
			#region style

			output.AddAttribute(HtmlTextWriterAttribute.Width, this.Width.ToString());
			output.AddAttribute(HtmlTextWriterAttribute.Height, "20");
			
			output.RenderBeginTag(HtmlTextWriterTag.Span);
			#endregion

			#region 下拉
			System.Web.UI.WebControls.DropDownList DDlist=new System.Web.UI.WebControls.DropDownList();
			// The select gets a suffixed ID so that the name UniqueID is left to the text box,
			// whose posted value LoadPostData reads.
			DDlist.ID=this.UniqueID+"_Select";

			DDlist.SelectedIndex=this.SelectedIndex;
			DDlist.Enabled=this.Enabled ;
			DDlist.Width=this.Width ;
			DDlist.Height=this.Height ;
            DDlist.Font.MergeWith(this.Font) ;
			DDlist.BackColor =this.BackColor ;
			DDlist.ForeColor =this.ForeColor ;
			DDlist.CssClass =CssClass ;
			if (DropDownType==enumDropDownType.DropDown)
			{
				// In DropDown mode an IE CSS expression clips the select to its right-most 18
				// pixels. For example, a clientWidth of 88 leaves visible only the strip from 70
				// to 88, where the arrow sits.
				DDlist.Attributes.CssStyle.Add("CLIP","Expression('rect(0,'+this.clientWidth+','+this.clientHeight+','+(this.clientWidth-18)+')')");

			}
			
			
			DDlist.Attributes.CssStyle.Add("POSITION","absolute");
			// The select is absolutely positioned at the control's own LEFT and TOP so the text
			// box can cover the same spot.
			DDlist.Attributes.CssStyle.Add("LEFT",Attributes.CssStyle["LEFT"]);
			DDlist.Attributes.CssStyle.Add("TOP",Attributes.CssStyle["TOP"]);
			
			// document.all finds the text box by its ID, so the select's choice becomes the text
			// that is posted.
			DDlist.Attributes["onChange"] = "JavaScript:document.all('"+this.UniqueID+"').value=this.options[this.selectedIndex].text;";

			if (AutoPostBack)
			{
				DDlist.Attributes["onChange"] += Page.GetPostBackClientEvent(this, "");
			}

			if (this.Items!=null)
			{
				foreach (ListItem li in Items)
				{
					DDlist.Items.Add(li);
				}
			}
			#endregion


			DDlist.RenderControl(output);	
		
			#region 编辑文本框
			TextBox textBox=new TextBox();
			textBox.Enabled=this.Enabled ;
			textBox.Text =SelectedItem==null ? String.Empty : this.SelectedItem.Text;
			if(AutoPostBack)
			{
				textBox.Attributes["onChange"]=Page.GetPostBackClientEvent(this,"") ;
			}
			textBox.ID=this.UniqueID ;
			textBox.Width=this.Width ;
            textBox.Font.MergeWith(this.Font) ;
			textBox.BackColor =this.BackColor ;
			textBox.ForeColor =this.ForeColor ;
			textBox.CssClass =CssClass ;
			if (DropDownType==enumDropDownType.DropDownList)
			{
				// In DropDownList mode the text box can't be typed into, so only a choice made in
				// the select can reach the posted text.
				textBox.Attributes["readonly"]="true"  ;//使textbox只读
			}

			// An absolutely positioned control passes its POSITION and TOP on to the text box;
			// otherwise the text box is made relative with TOP -1.
			if (this.Attributes.CssStyle["POSITION"]!=null && this.Attributes.CssStyle["POSITION"].ToLower()=="absolute")
			{
				textBox.Attributes.CssStyle.Add("POSITION",Attributes.CssStyle["POSITION"]);
				textBox.Attributes.CssStyle.Add("TOP",Attributes.CssStyle["TOP"]);
			}
			else
			{
				textBox.Attributes.CssStyle.Add("POSITION","relative");
				textBox.Attributes.CssStyle.Add("TOP","-1");			
			}
			textBox.Attributes.CssStyle.Add("LEFT",Attributes.CssStyle["LEFT"]);
			textBox.RenderControl(output);
			#endregion

			output.RenderEndTag();

		}

		#endregion

		#region IPostBackDataHandler Interface functions
		private static readonly object _SelectedIndexChanged=new object();
		public event EventHandler SelectedIndexChanged
		{
			add
			{
				Events.AddHandler(_SelectedIndexChanged,value);
			}
			remove
			{
				Events.RemoveHandler(_SelectedIndexChanged,value);
			}
		}

		/// <summary>
		/// Called when the control is initializing post back data.
		/// </summary>
		/// <param name="postDataKey"> The key to identify the control </param>
		/// <param name="postCollection"> The post back collection that contains form post data </param>
		/// <returns> True if the calling control needs to be notified via RaisePostDataChangedEvent </returns>
		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			String newValue=postCollection[this.UniqueID];
			// This branch runs when nothing is selected or the posted text differs from the
			// selected item's text. For example, with items A and B and A selected, posting "C"
			// adds item C, selects index 2 and returns true, while posting "B" just selects index
			// 1.
			if (this.SelectedItem==null || (SelectedItem!=null &&newValue!=SelectedItem.Text))
			{
				ListItem newItem = Items.FindByText(newValue);
				int itemIndex = (newItem == null) ? -1 : Items.IndexOf(newItem);
				if (itemIndex<0) 
				{
					Items.Add(new ListItem(newValue,newValue));
					SelectedIndex=Items.Count-1;
				}
				else
				{
					SelectedIndex=itemIndex;
				}
				return true ;
			}

			return false ;
		}

		/// <summary>
		/// This method will be called to notify the control after change of data
		/// in LoadPostData function
		/// </summary>
		public void RaisePostDataChangedEvent()
		{
			// Handlers are stored in Events under the static key, so only handlers added through
			// this class's own event are raised here.
			EventHandler handler = (EventHandler)Events[_SelectedIndexChanged];
			if (handler!=null) handler(this,new EventArgs());	
		}
		#endregion



	}
}
