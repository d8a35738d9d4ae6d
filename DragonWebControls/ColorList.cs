/*
 * Holds the seven colors a calendar style uses as plain fields behind properties. Each property
 * carries WebColorConverter for editing, and NotifyParentProperty so that the designer treats a
 * change to it as a change to the owning property. Instances are built either empty or from seven
 * HTML color strings. ToString writes all seven back out through ColorTranslator.ToHtml.
 */
using System.Drawing;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Runtime.Serialization;

namespace DragonWebControls
{
	/// <summary>
	/// Description r鲬um鲠de ColorList.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]  
	public class ColorList:ISerializable
	{
		#region 私有变量
		/// <summary>
		/// Each color keeps the default Color value unless a constructor or setter assigns it; the
		/// setters neither validate nor convert.
		/// </summary>
		private Color _StartColor;
		private Color _EndColor;
		private Color _HightColor;
		private Color _CurrentColor;
		private Color _WeekBackColor;
		private Color _GridColor;
		private Color _BorderColor;
		#endregion

		#region 属性
		[DescriptionAttribute("日期控件头部渐变开始颜色")] 
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(WebColorConverter))]  
		public Color StartColor 
		{ 
			set 
			{ 
				_StartColor = value; 
			} 
			get 
			{ 
				return _StartColor; 
			} 
		} 
		[DescriptionAttribute("日期控件头部渐变结束颜色")] 
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(WebColorConverter))]  
		public Color EndColor 
		{
			set
			{ 
				_EndColor = value; 
			} 
			get 
			{ 
				return _EndColor; 
			} 
		} 
		[DescriptionAttribute("选择日期的背景颜色")] 
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(WebColorConverter))]  
		public Color HightColor 
		{ 
			set 
			{ 
				_HightColor = value; 
			} 
			get 
			{ 
				return _HightColor; 
			} 
		} 
		[DescriptionAttribute("鼠标移动高亮显示边框颜色")] 
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(WebColorConverter))]  
		public Color CurrentColor 
		{ 
			set 
			{ 
				_CurrentColor = value; 
			} 
			get 
			{ 
				return _CurrentColor; 
			} 
		} 
		[DescriptionAttribute("星期栏背景颜色")]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(WebColorConverter))]  
		public Color WeekBackColor 
		{ 
			set 
			{ 
				_WeekBackColor = value; 
			} 
			get 
			{ 
				return _WeekBackColor; 
			} 
		} 
		[DescriptionAttribute("表格边框颜色")]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(WebColorConverter))]  
		public Color GridColor 
		{ 
			set 
			{ 
				_GridColor = value; 
			}
			get 
			{ 
				return _GridColor; 
			} 
		} 
		[DescriptionAttribute("日期控件边框颜色")] 
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(WebColorConverter))]  
		public Color BorderColor 
		{ 
			set 
			{ 
				_BorderColor = value; 
			} 
			get 
			{
				return _BorderColor; 
			} 
		} 
		#endregion

		#region 构造方法
		/// <summary>
		/// Each argument goes through ColorTranslator.FromHtml, so both "#RRGGBB" forms and known
		/// color names are accepted. An unparsable string throws from here and no object is
		/// produced.
		/// </summary>
		public ColorList (string SColor, string EColor, string HColor, string CColor,string WBColor,string GColor,string BColor) 
		{ 
			this._StartColor = System.Drawing.ColorTranslator.FromHtml(SColor); 
			this._EndColor = System.Drawing.ColorTranslator.FromHtml(EColor); 
			this._HightColor = System.Drawing.ColorTranslator.FromHtml(HColor); 
			this._CurrentColor = System.Drawing.ColorTranslator.FromHtml(CColor);
			this._WeekBackColor = System.Drawing.ColorTranslator.FromHtml(WBColor);
			this._GridColor = System.Drawing.ColorTranslator.FromHtml(GColor);
			this._BorderColor = System.Drawing.ColorTranslator.FromHtml(BColor);

		} 
		/// <summary>
		/// Assigns new Color() to every field, which is the same default value the fields would
		/// already hold.
		/// </summary>
		public ColorList()
		{
			this._StartColor = new Color(); 
			this._EndColor = new Color(); 
			this._HightColor = new Color(); 
			this._CurrentColor = new Color();
			this._WeekBackColor = new Color();
			this._GridColor = new Color();
			this._BorderColor = new Color();
		}
		#endregion

		#region 重写方法
		/// <summary>
		/// Produces name='value' pairs joined by semicolons in field order. For example, Color.Red
		/// as the start color gives StartColor='Red' first, because ToHtml returns a named color's
		/// name rather than hex. This format differs from the plain list CalendarStyleDesigner
		/// parses, so its output can't be fed back to that converter.
		/// </summary>
		public override string ToString()
		{
			return "StartColor='"+System.Drawing.ColorTranslator.ToHtml(this._StartColor)+"';EndColor='"+System.Drawing.ColorTranslator.ToHtml(this._EndColor)+"';HightColor='"+System.Drawing.ColorTranslator.ToHtml(this._HightColor)+"';CurrentColor='"+System.Drawing.ColorTranslator.ToHtml(this._CurrentColor)+"';WeekBackColor='"+System.Drawing.ColorTranslator.ToHtml(this._WeekBackColor)+"';GridColor='"+System.Drawing.ColorTranslator.ToHtml(this._GridColor)+"';BorderColor='"+System.Drawing.ColorTranslator.ToHtml(this._BorderColor)+"'";
		}
		#endregion

		#region 接口序列化
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}
		#endregion
	}
}
