/*
 * Serves an image stored as an embedded manifest resource through an Image control.
 * CreateChildControls points ImageUrl back at the same page with "?<UniqueID>=GetImage". When
 * EndInit sees that value, it copies the resource named by Source, looked up in the calling
 * assembly, to the response byte by byte and then ends the response. Source is kept in ViewState.
 */
using System;
using System.IO ;
using System.Reflection ;
using System.Drawing ;
using System.Web.UI ;
using System.Web.UI.WebControls ;
using System.ComponentModel ;
using System.Drawing.Design ;

namespace DragonWebControls
{
	/// <summary>
	/// ViewSourceImage 可变图像文件的路径 Image 控件 for ASP.NET 1.0 and 1.1
	/// </summary>
	[DefaultProperty("Source"),
	ToolboxData("<{0}:ViewSourceImage runat=server></{0}:ViewSourceImage>")]
	public class ViewSourceImage : System.Web.UI.WebControls.Image  , INamingContainer , ISupportInitialize
	{
		private static readonly string _author ;
		static ViewSourceImage ()
		{
			_author = "示例作者(EXAMPLE) 2005年4月2日C#制作" ;	
		}

		/// <summary>
		/// 构造函数，指定图像资源
		/// </summary>
		/// <param name="ImageSource"></param>
		public ViewSourceImage (string ImageSource)
		{
			// Stores the resource name, such as "namespace.sourcename", in ViewState.
			this.Source = ImageSource ;
		}

		public ViewSourceImage ()
		{

		}

		/// <summary>
		/// 作者
		/// </summary>
		[Description("关于作者") ,
		Category("关于") ,
		Editor(typeof(MyEditor),typeof(UITypeEditor))]
		public string Author 
		{
			get
			{
				return _author ;
			}
		}

		/// <summary>
		/// 资源名称
		/// </summary>
		[Description("内嵌图片资源的全路径及名称,一般格式为 namespace.sourcename") ,
		Browsable(true)
		]
		public string Source 
		{
			get
			{
				object tmp ;
				// The stored value is returned through ToString, and an unset key gives an empty
				// string.
				tmp = ViewState ["__Source"] ;
				if ( tmp != null )
					return tmp.ToString ();
				else
					return String.Empty ;
			}
			set
			{
				ViewState ["__Source"] = value ;
			}
		}

		/// <summary>
		/// 取得图像路径
		/// </summary>
		[Browsable(false)]
		public new string ImageUrl 
		{
			get
			{
				return base.ImageUrl ;
			}
		}

		/// <summary>
		/// 创建自控件
		/// </summary>
		protected override void CreateChildControls()
		{
			base.CreateChildControls();
			//Set ImageUrl , 加上UniqueID防止冲突
			base.ImageUrl = Page.Request.Path + "?" + this.UniqueID + "=GetImage" ;
		}

		/// <summary>
		/// 输出图像
		/// </summary>
		public void LoadImage ()
		{
			// GetCallingAssembly returns the assembly whose code called this method, so the
			// resource must be embedded there.
			Assembly asm = Assembly.GetCallingAssembly ();
			Stream stm ;
			//打开内嵌图像
			stm = asm.GetManifestResourceStream (this.Source);
			// An unknown resource name returns without ending the response, so the page keeps
			// processing.
			if ( stm == null )
				return ;
			int tmp ;
			//输出
			while ((tmp=stm.ReadByte ()) != -1)
			{
				this.Page.Response.OutputStream.WriteByte ((byte)tmp);
			}
			stm.Close();		//释放资源
			this.Page.Response.End();	//结束请求
		}

		/// <summary>
		/// 启动图像：属性和Page要到EndInit时才设定完毕，图像在EndInit中输出
		/// </summary>
		public void BeginInit  ()
		{
		}

		/// <summary>
		/// 输出图像，并判断是否是图像输出
		/// </summary>
		public void EndInit ()
		{
			// Only "GetImage" under this control's UniqueID triggers output; every other request
			// renders normally.
			switch ( this.Page.Request [this.UniqueID] )
			{
				case "GetImage" :
					Assembly asm = Assembly.GetCallingAssembly ();
					Stream stm ;

					stm = asm.GetManifestResourceStream (this.Source);
					// The response is still ended below even when no resource is found, so the
					// image request gets an empty body.
					if ( stm == null )
						break ;
					int tmp ;
					while ((tmp=stm.ReadByte ()) != -1)
					{
						this.Page.Response.OutputStream.WriteByte ((byte)tmp);
					}
					stm.Close();
					break ;
				default:
					break;
			}
			// Ending here keeps page markup out of the image response.
			if ( this.Page.Request [this.UniqueID] == "GetImage" )
				this.Page.Response.End();
		}
	}
}
