/*
 * Renders a verification-code image and checks what the user types against it. A random code is
 * built from a cryptographic random source and stored in session under a key made of the session
 * ID, the request path and the control's UniqueID. The image URL points back to the same page with
 * the UniqueID as the query key. EndInit answers "GetCode" by drawing the stored code into a
 * bitmap, and "Validate" by comparing the posted body with the code and writing "true" or "false";
 * both end the response. The Validate overloads check on the server side, and with AutoValidate
 * set, CreateChildControls adds script that calls the Validate endpoint before the form submits.
 */
using System;
using System.IO;
using System.Text ;
using System.Drawing;
using System.Drawing.Imaging ;
using System.Drawing.Text ;
using System.Drawing.Drawing2D ;
using System.Security.Cryptography ;
using System.Web.UI ;
using System.Web.UI.WebControls ;
using System.Drawing.Design ;
using System.ComponentModel ;
using DragonWebControls.Enum;

namespace DragonWebControls
{

	/// <summary>
	/// ValidateCode 的摘要说明。
	/// </summary>
	[DefaultProperty("AutoValidate"), 
	ToolboxData("<{0}:ValidateCode runat=server></{0}:ValidateCode>")]
	public class ValidateCode : System.Web.UI.WebControls.Image , INamingContainer , ISupportInitialize 
	{
		private static readonly string _author ;
		static ValidateCode ()
		{
			_author = "示例作者(EXAMPLE) 2005年4月2日C#制作" ;
		}
		#region 构造函数
		/// <summary>
		/// 构造函数，设定相关属性初始值
		/// </summary>
		public ValidateCode()
		{
			this.AlternateText = "验证码" ;
			this .ForeColor = Color.Black ;
			this .BackColor = Color.White ;
			this .BorderStyle = BorderStyle.Solid  ;
			this .BorderWidth = 1 ;
			this .BorderColor = Color.Black ;
			// LoadImage sizes the bitmap from Width.Value and Height.Value, so these defaults give
			// a 72 by 24 pixel image.
			this .Height = 24 ;
			this .Width = 72 ;
		}
		#endregion

		#region 属性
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
		/// 是否自动验证
		/// </summary>
		[
		DefaultValue(false) , 
		Description("是否在客户端自动验证客户输入的验证码的正确性,如果选择了自动方式,则必须同时指定ControltoValidate选项。另外如果客户端脚本失效则判断失败,所以安全起见,可以在服务器端进行二次判断,这样安全和性能都有所保障。") ,
		Category("验证") 
		]
		public bool AutoValidate 
		{
			get 
			{
				// Every ViewState-backed property follows this pattern: an unset key returns the
				// default, and setting the property writes the key so the value survives
				// postbacks.
				object tmp = ViewState["_auto"];
				if ( tmp !=null )
					return (bool)tmp ;
				else
					return false ;
			}
			set 
			{
				ViewState ["_auto"] = value;
			}
		}

		/// <summary>
		/// 指定输入验证码的控件ID
		/// </summary>
		[TypeConverter(typeof(System.Web.UI.WebControls.ValidatedControlConverter)) ,
		Category("验证") ,
		Description("输入验证码的控件ID。") 
		]
		public string ControltoValidate 
		{
			get 
			{
				// An empty result counts as unset, and CreateChildControls throws on it when
				// AutoValidate is true.
				object tmp = ViewState["_ControltoValidate"];
				if ( tmp !=null )
					return (string)tmp ;
				else
					return string.Empty ;
			}
			set 
			{
				ViewState ["_ControltoValidate"] = value;
			}
		}

		/// <summary>
		/// 验证验证码是否区分大小写
		/// </summary>
		[
		Description("验证码验证时是否区分大小写。") , 
		Category("验证") ,
		DefaultValue(false)]
		public bool CompareLowerUpper 
		{
			get 
			{
				// When false, both sides are uppercased before comparing, so "aB3x" matches
				// "AB3X".
				object tmp = ViewState["_CompareLowerUpper"];
				if ( tmp !=null )
					return (bool)tmp ;
				else
					return false ;
			}
			set 
			{
				ViewState ["_CompareLowerUpper"] = value;
			}
		}

		/// <summary>
		/// 验证信息
		/// </summary>
		[
		DefaultValue("错误的验证码!"),
		Description("自动验证时，输入验证码不正确显示的消息。"),
		Category("验证")]
		public string ErrorMessage
		{
			get
			{
				// This text is placed unchanged inside the alert call of the generated client
				// script.
				object tmp = ViewState["_errormessage"] ;
				if ( tmp !=null )
					return (string)tmp ;
				else
					return "错误的验证码!" ;
			}
			set
			{
				ViewState ["_errormessage"] = value ;
			}
		}

		/// <summary>
		/// 验证码字体
		/// </summary>
		[DefaultValue(typeof(System.Drawing.Font),"宋体, 15pt, style=Bold"),
		Description("验证码的字体"),
		Category("验证码格式")
		]
		public Font TextFont 
		{
			get
			{
				// When unset, a new Font is created on every read.
				object tmp = ViewState["_font"] ;
				if ( tmp != null )
					return (Font)tmp ;
				else
					return new Font ("宋体",15,FontStyle.Bold) ;
			}
			set
			{
				ViewState ["_font"] = value ;
			}
		}

		/// <summary>
		/// 验证码对齐
		/// </summary>
		[DefaultValue (StringAlignment.Center),
		Description("验证码的对齐方式"),
		Category("验证码格式")
		]
		public StringAlignment Alignment 
		{
			get
			{
				object tmp = ViewState["_alignment"] ;
				if ( tmp != null )
					return (StringAlignment)tmp ;
				else
					return StringAlignment.Center ;
			}
			set
			{
				ViewState ["_alignment"] = value ;
			}
		}
		
		/// <summary>
		/// 验证码行对齐
		/// </summary>
		[DefaultValue (StringAlignment.Center),
		Description("验证码的行对齐方式"),
		Category("验证码格式")
		]
		public StringAlignment LineAlignment
		{
			get
			{
				object tmp = ViewState["_linealignment"] ;
				if ( tmp != null )
					return (StringAlignment)tmp ;
				else
					return StringAlignment.Center ;
			}
			set
			{
				ViewState ["_linealignment"] = value ;
			}
		}

		/// <summary>
		/// 验证码格式信息
		/// </summary>
		[DefaultValue (StringFormatFlags.NoWrap),
		Description("验证码的布局信息"),
		Category("验证码格式")
		]
		public StringFormatFlags TextLayout
		{
			get
			{
				// Copied into StringFormat.FormatFlags when the code is drawn.
				object tmp = ViewState["_layout"] ;
				if ( tmp != null )
					return (StringFormatFlags)tmp ;
				else
					return StringFormatFlags.NoWrap ;
			}
			set
			{
				ViewState ["_layout"] = value ;
			}
		}

		/// <summary>
		/// 验证码
		/// </summary>
		[Description("生成的验证码") , Browsable(false)]
		public string Code
		{
			get
			{
				object tmp ;
				// The key joins session ID, request path and UniqueID, e.g.
				// "abc_/a.aspx_vc1_code", so two controls or two pages in one session keep
				// separate codes. If nothing is stored yet, the getter generates a code and stores
				// it, so the first read creates the code.
				tmp = Page.Session [Page.Session.SessionID + "_" + Page.Request.Path + "_" + UniqueID + "_code"];
				if(tmp != null )
					return (string) tmp ;
				else
					return this.GetRandomizeCode () ;
			}
		}

		/// <summary>
		///  验证码长度
		/// </summary>
		[DefaultValue (4) ,
		Description("设置验证码的位数") ,
		Category("验证码格式")
		]
		public int CodeLength 
		{
			get
			{
				// GetRandomizeCode loops from 1 to this value, so zero or a negative length
				// produces an empty code.
				object tmp = ViewState["_codeLength"] ;
				if ( tmp != null )
					return (int)tmp ;
				else
					return 4 ;
			}
			set
			{
				ViewState ["_codeLength"] = value ;
			}
		}

		/// <summary>
		/// 验证码的类型
		/// </summary>
		[DefaultValue (enumCodeType.数字字母),
		Description("验证码的组成方式"),
		Category("验证码格式")
		]
		public enumCodeType CodeType 
		{
			get
			{
				// Read again for every character in GetRandomizeCode; a value that matches no case
				// adds nothing to the code.
				object tmp = ViewState["_codeType"] ;
				if ( tmp != null )
					return (enumCodeType) tmp ;
				else
					return enumCodeType.数字字母 ;
			}
			set
			{
				ViewState ["_codeType"] = value ;
			}
		}

		/// <summary>
		/// 是否产生随机背景斑点
		/// </summary>
		[DefaultValue (true) ,
		Description("背景是否生成随机的斑点"),
		Category("验证码格式")
		]
		public bool stain 
		{
			get
			{
				object tmp = ViewState["_stain"] ;
				if ( tmp != null )
					return (bool) tmp ;
				else
					return true ;
			}
			set
			{
				ViewState ["_stain"] = value ;
			}
		}

		/// <summary>
		/// 验证码图形图像类型
		/// </summary>
		[DefaultValue (enumImageType.Png),
		Description("验证码的图像格式"),
		Category("验证码格式")
		]
		public enumImageType ImageType 
		{
			get
			{
				// LoadImage maps this to an ImageFormat, and any unmatched value falls back to
				// Png.
				object tmp = ViewState["_imagetype"] ;
				if ( tmp != null )
					return (enumImageType) tmp ;
				else
					return enumImageType.Png ;
			}
			set
			{
				ViewState ["_imagetype"] = value ;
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
				// Hides the base setter, so pages can only read the URL; CreateChildControls
				// assigns it through base.
				return base.ImageUrl ;
			}
		}

		/// <summary>
		/// 设定控件的CSS
		/// </summary>
		[Browsable(false)]
		public new string CssClass 
		{
			get
			{
				// Always empty and has no setter, so no CSS class can be set through this
				// property.
				return string.Empty ;
			}
		}
		#endregion

		#region 方法

		#region 验证方法
		/// <summary>
		/// 验证输入码
		/// </summary>
		/// <param name="ClientCode">基于明文验证</param>
		/// <returns></returns>
		[Description("对验证码进行验证!")]
		public virtual bool Validate (string ClientCode)
		{
			// The code must be read before it is regenerated, or the comparison would run against
			// the new code instead of the one the user saw.
			string code = this.Code ;
			GetRandomizeCode () ;			//验证过的验证码作废，防止重复使用和穷举
			if ( this.CompareLowerUpper )		//判断大小写
			{
				if ( ClientCode == code )
					return true ;
				else
					return false ;
			}
			else
			{
				if ( ClientCode.ToUpper () == code.ToUpper() )
					return true ;
				else
					return false ;
			}
		}

		/// <summary>
		/// 验证输入码
		/// </summary>
		/// <returns></returns>
		[Description("对验证码进行验证!")]
		public virtual bool Validate () 
		{
			//判断输入的是否存在
			if ( this.Page.FindControl ( this.ControltoValidate ) == null )
			{
				// Thrown when ControltoValidate names no control on the page, before any code is
				// read or replaced.
				throw new Exception ("为指定错误的控件ID，不能进行验证！") ;
			}
			//判断
			string code = this.Code ;
			GetRandomizeCode () ;			//验证过的验证码作废，防止重复使用和穷举
			if ( this.CompareLowerUpper )
			{
				// The Request indexer looks the name up across the request collections, so this is
				// the submitted value of the input field.
				if ( this.Page.Request [ this.ControltoValidate ] == code )
					return true ;
				else
					return false ;
			}
			else
			{
				// A missing value fails the null check and returns false, so ToUpper is never
				// called on null.
				if ( this.Page.Request [ this.ControltoValidate ] != null && this.Page.Request [ this.ControltoValidate ].ToUpper() == code.ToUpper())
					return true ;
				else
					return false ;
			}
		}
		#endregion

		#region 取得验证码
		/// <summary>
		/// 取得验证码
		/// </summary>
		/// <returns></returns>
		private string GetRandomizeCode ()
		{
			// Builds the code one character at a time, then stores it in session under the same
			// key the Code getter reads.
			string code="";
			using ( RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider () )
			{
				for ( int i=1 ; i<=this.CodeLength ; i++ )
				{
					switch (this.CodeType )
					{
						case enumCodeType.数字字母 :
							code += GetLetterOrNumber(rng);
							break;
						case enumCodeType.数字 :
							// NextRandom's upper bound is exclusive, so this yields a digit from 0
							// to 9.
							code += NextRandom (rng, 0, 10).ToString ();
							break;
						case enumCodeType.字母 :
							code += GetLetter(rng);
							break;
					}
				}
			}
			//Store RandomizeCode into Session
			//出于变量考虑，加上Page名，和UniqueID，防止Session冲突
			Page.Session [Page.Session.SessionID + "_" + Page.Request.Path + "_" + UniqueID + "_code"] = code;
			return code;
		}

		/// <summary>
		/// 取得随机数字或字母
		/// </summary>
		/// <param name="rnd"></param>
		/// <returns></returns>
		private string GetLetterOrNumber (RandomNumberGenerator rnd)
		{
			// A fair coin picks letter or digit first, so each digit has probability 1/20 and each
			// letter 1/104, not the 1/62 of a uniform choice over all characters.
			if ( NextRandom (rnd, 0, 2) == 0 )
				return GetLetter (rnd) ;
			else
				return NextRandom (rnd, 0, 10).ToString() ;
		}

		/// <summary>
		/// 取得随机字母
		/// </summary>
		/// <returns></returns>
		private string GetLetter (RandomNumberGenerator rnd)
		{
			// Ranges 65–90 and 97–122 are the ASCII codes for 'A'–'Z' and 'a'–'z'; the coin gives
			// each case half the draws.
			if ( NextRandom (rnd, 0, 2) == 0 )
				return ((char)NextRandom(rnd,65,91)).ToString() ;
			else
				return ((char)NextRandom(rnd,97,123)).ToString() ;
		}

		/// <summary>
		/// 取得[min,max)范围内的随机整数
		/// </summary>
		private static int NextRandom (RandomNumberGenerator rng, int min, int max)
		{
			// Rejection sampling avoids modulo bias. For range 10, uint.MaxValue % 10 is 5, so
			// limit is 4294967290. The six values from there up to MaxValue are redrawn, which
			// leaves 429496729 draws for each residue.
			uint range = (uint)(max - min) ;
			uint limit = uint.MaxValue - (uint.MaxValue % range) ;
			byte[] buf = new byte[4] ;
			uint value ;
			do
			{
				rng.GetBytes (buf) ;
				value = BitConverter.ToUInt32 (buf, 0) ;
			} while ( value >= limit ) ;
			// Shifts the residue into [min, max).
			return min + (int)(value % range) ;
		}
		#endregion

		#region 创建子控件
		/// <summary>
		/// 创建控件的子控件
		/// </summary>
		protected override void CreateChildControls ( )
		{
			// Produces a URL like "/a.aspx?vc1=GetCode", so the browser's image request returns to
			// this page, where EndInit sees the query value and writes the image instead of the
			// page.
			base.CreateChildControls () ;
			//Set ImageUrl , 加上UniqueID防止冲突 
			base.ImageUrl = Page.Request.Path + "?" + this.UniqueID + "=GetCode" ;
			//验证是否正确
			if ( this.AutoValidate && this.ControltoValidate == string.Empty )
			{
				// Both checks run before the script is built, because the script refers to the
				// input field by this ID.
				throw new Exception ("自动验证模式下没有指定ControltoValidate属性。") ;
			}
			if ( this.AutoValidate && this.Page.FindControl(this.ControltoValidate) == null )
				throw new Exception ("错误的控件ID!") ;

			//自动验证使用
			if ( this.AutoValidate )
			{
				// The generated function makes an XMLHTTP object, trying two ActiveX names in
				// turn. It posts the input value to the page's Validate endpoint and returns true
				// only when the reply is exactly 'true'. Otherwise it shows ErrorMessage, reloads
				// the image and focuses the input.
				string _js="<Script Language=JavaScript>\r\n";
				_js +="function DragonValidateCode()\r\n{\r\nvar myPost;\r\n";
				_js +="try\r\n{\r\n\tmyPost=new ActiveXObject('Microsoft.XMLHTTP');\r\n }\r\ncatch(e)\r\n{\r\n";
				_js +="\t try\r\n\t {\r\n\t  myPost=new ActiveXObject('MSXML2.XMLHTTP');\r\n\t}\r\n\t catch(e)\r\n\t {\r\n";
				_js +="\t throw(new Error(-1,'创建对象失败！'))\r\n\t return false;\r\n\t }\r\n}\r\n";
				// The third argument false makes the request synchronous, which is needed because
				// the function's return value decides whether the form submits.
				_js +="myPost.open('POST','" + System.Web.HttpUtility.JavaScriptStringEncode(this.Page.Request.Path) + "?" + this.UniqueID + "=Validate',false);\r\n";
				_js +="myPost.send(document.all('" + this.ControltoValidate + "').value);\r\n";
				_js +="if (myPost.responseText=='true')\r\n{\r\n";
				_js +="\treturn true;\r\n}\r\n";
				_js +="else\r\n{\r\n";
				_js +="\talert('" + this.ErrorMessage + "');\r\n";
				// Resetting src requests a new GetCode image; because a wrong guess already
				// replaced the stored code, the new picture shows the code now in session.
				_js +="\tdocument.all('" + this.UniqueID + "').src='" + System.Web.HttpUtility.JavaScriptStringEncode(this.ImageUrl) + "';\r\n";
				_js +="\tdocument.all('" + this.ControltoValidate + "').focus();\r\n";
				_js +="\treturn false;\r\n}\r\n";
				_js +="}\r\n</Script>" ;
				//加入客户端JS
				this.Page.RegisterStartupScript("ValidateCode",_js);
				//加入Page事件以便事件触发
				this.Page.RegisterOnSubmitStatement ("ValidateCodeStart","if (DragonValidateCode()==false) return false;");
			}
		}
		#endregion

		#region 输出图形方法
		/// <summary>
		/// 输出验证码
		/// </summary>
		private void LoadImage ()
		{
			// Regenerating first gives every image request a new code; the later Code read returns
			// that same stored value, so the picture matches the session.
			GetRandomizeCode () ;			//以防万一，刷新验证码
			MemoryStream stream = new MemoryStream ();
			//创建图像
			Graphics g ;
			Bitmap bit = new Bitmap ((int)this.Width.Value,(int)this.Height.Value) ;
			g = Graphics.FromImage (bit) ;
			//创建字符串格式
			StringFormat StrFmt = new StringFormat();
			StrFmt.FormatFlags = TextLayout ;
			StrFmt.Alignment = Alignment ;
			StrFmt.LineAlignment = LineAlignment;
			//画背景
			using ( SolidBrush back = new SolidBrush (this.BackColor) )
				g.FillRectangle (back,0f,0f,(float)this.Width.Value,(float)this.Height.Value) ;

			//是否生成随机斑点
			if ( this.stain )
			{
				double x,y ;
				Random rnd = new Random () ;
				// The loop bound is inclusive, so the dot count is Width×Height/30 + 1; at the
				// default 72×24 that is 1728/30 = 57, plus one, giving 58 one-pixel dots.
				// System.Random is used here only for noise positions.
				for ( int i=0 ; i <= (int)(this.Width.Value * this.Height.Value / 30) ; i++ )
				{
					x = this.Width.Value * rnd.NextDouble () ;
					y = this.Height.Value * rnd.NextDouble () ;
					using ( SolidBrush dot = new SolidBrush (this.ForeColor) )
						g.FillRectangle (dot,(float)x,(float)y,1f,1f) ;
				}
			}

			//画验证码
			using ( SolidBrush fore = new SolidBrush (this.ForeColor) )
				g.DrawString (this.Code ,this.TextFont ,fore , new Rectangle (0,0,(int)this.Width.Value , (int)this.Height.Value),StrFmt);
			//确定图像类型
			ImageFormat format ;
			switch ( this.ImageType )
			{
				case enumImageType.Png:
					format = ImageFormat.Png ;
					break ;
				case enumImageType.Bmp:
					format = ImageFormat.Bmp ;
					break ;
				case enumImageType.Jpeg:
					format = ImageFormat.Jpeg ;
					break ;
				case enumImageType.Gif:
					format = ImageFormat.Gif ;
					break ;
				default :
					format = ImageFormat.Png ;
					break ;
			}
			// The image is encoded into memory before the response is cleared, so the response
			// receives only the finished image bytes.
			bit.Save (stream , format ) ;
			//输出图像
			this.Page.Response.Clear();
			this.Page.Response.ClearContent();			//清理，以输出下一步内容
			// ImageFormat.ToString gives the format name, e.g. "image/Png".
			this.Page.Response.ContentType = "image/" + format.ToString() ;		//输出类型
			this.Page.Response.BinaryWrite (stream.ToArray()) ;
			//释放资源
			stream.Close();
			StrFmt.Dispose();
			g.Dispose();
			bit.Dispose();
		}
		#endregion

		#endregion

		#region 事件
		#region 加载图像
		/// <summary>
		/// 加载图像：属性和Page要到EndInit时才设定完毕，图像和验证结果在EndInit中输出
		/// </summary>
		public void BeginInit  ()
		{
		}
		#endregion
 
		#region 判断请求是否正确
		/// <summary>
		/// 加载完毕后，输出图像或验证结果，并判断是否是图像
		/// </summary>
		public void EndInit ()
		{
			// The query value under UniqueID chooses the action; any other value, or none, leaves
			// the request alone so the page renders normally.
			switch ( this.Page.Request [this.UniqueID] )
			{
				case "GetCode" :
					//防止缓存
					Page.Response.Buffer = true ;
					// These headers mark the response as already expired and not cacheable, so
					// each image request reaches the server and gets a new code.
					Page.Response.ExpiresAbsolute = DateTime.Now.AddSeconds(-1);
					Page.Response.Expires = 0 ;					
					Page.Response.CacheControl = "no-cache" ;
					Page.Response.AddHeader("Pragma","No-Cache") ;
					
					this.LoadImage();
					break ;
					//判断客户端
				case "Validate" :
					// The body holds only the raw input value that the client script sends.
					StreamReader reader = new StreamReader (Page.Request.InputStream) ;			//读出输入验证码
					if ( this.CompareLowerUpper )		//判断大小写
					{
						// The posted value is compared with the code stored in session, so the
						// comparison does not generate a new code.
						if ( reader.ReadToEnd() == this.Code )
							Page.Response.Write("true");						//返回信息情况JS
						else
						{
							Page.Response.Write("false");
							GetRandomizeCode () ;		//猜错即换验证码，防止穷举；猜对的留给提交后的服务器端验证
						}
					}
					else
					{
						if ( reader.ReadToEnd().ToUpper() == this.Code.ToUpper() )
							Page.Response.Write("true");
						else
						{
							Page.Response.Write("false");
							GetRandomizeCode () ;
						}
					}
					reader.Close();
					break ;
			}
			// Ending the response stops page processing, so the client receives only the image
			// bytes or the true/false text.
			if ( this.Page.Request [this.UniqueID] == "GetCode" || this.Page.Request [this.UniqueID] == "Validate" )
				this.Page.Response.End();
		}
		#endregion

		#endregion
	}//class end

}
