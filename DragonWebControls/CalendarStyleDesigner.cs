/*
 * Converts a ColorList to and from one semicolon-separated string of seven colors, so it can be
 * shown and typed as text. ConvertTo writes the colors in a fixed order, each followed by a
 * semicolon. ConvertFrom reads them back by position in that same order, so the two methods must
 * be changed together.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace DragonWebControls
{
	/// <summary>
	/// Description r鲬um鲠de CalendarStyleDesigner.
	/// </summary>
	internal class CalendarStyleDesigner : System.ComponentModel.ExpandableObjectConverter
	{
		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType==typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom (context, sourceType);		
		}
		public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
			{
				ColorList style=new ColorList();
				try
				{
					// A string written by ConvertTo ends with a semicolon, so splitting it yields
					// an eighth, empty piece that is ignored. Fewer than seven pieces make an
					// index fail, which lands in the catch below.
					string[] nombres= value.ToString().Split(new Char[]{';'});
					style.StartColor=System.Drawing.ColorTranslator.FromHtml(nombres[0]);
					style.EndColor=System.Drawing.ColorTranslator.FromHtml(nombres[1]);
					style.HightColor=System.Drawing.ColorTranslator.FromHtml(nombres[2]);
					style.CurrentColor=System.Drawing.ColorTranslator.FromHtml(nombres[3]);
					style.WeekBackColor=System.Drawing.ColorTranslator.FromHtml(nombres[4]);
					style.GridColor=System.Drawing.ColorTranslator.FromHtml(nombres[5]);
					style.BorderColor=System.Drawing.ColorTranslator.FromHtml(nombres[6]);
					return style;
				}
				catch
				{
					// Any parse or index failure, such as a two-piece string like
					// "#FF0000;#00FF00", is rethrown as ArgumentException and the original
					// exception is dropped.
					throw new ArgumentException("错误的属性值!");
				}

			}
			return base.ConvertFrom (context,culture,value);	
		}
		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType==typeof(ColorList))
			{
				return true;
			}
			return base.CanConvertTo (context, destinationType);		
		}

		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType==typeof(string))
			{
				try
				{
					// The cast throws for anything but a ColorList, and a null value fails on the
					// first property read; both end up as the ArgumentException below.
					ColorList style=(ColorList)value;
					string nombre=System.Drawing.ColorTranslator.ToHtml(style.StartColor)+";";
					nombre=nombre+System.Drawing.ColorTranslator.ToHtml(style.EndColor)+";";
					nombre=nombre+System.Drawing.ColorTranslator.ToHtml(style.HightColor)+";";
					nombre=nombre+System.Drawing.ColorTranslator.ToHtml(style.CurrentColor)+";";
					nombre=nombre+System.Drawing.ColorTranslator.ToHtml(style.WeekBackColor)+";";
					nombre=nombre+System.Drawing.ColorTranslator.ToHtml(style.GridColor)+";";
					nombre=nombre+System.Drawing.ColorTranslator.ToHtml(style.BorderColor)+";";
					return nombre;
				}
				catch
				{
					throw new ArgumentException("错误的属性值!");
				}
			}
			return base.ConvertTo (context, culture, value, destinationType);				
		}

	}
}
