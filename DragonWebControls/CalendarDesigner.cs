/*
 * Builds the design-time preview of an XPCalendar as a throwaway DropDownList. The list's only
 * item is the calendar's Text, and it copies the calendar's size, border, colors and font before
 * being rendered to a string. If any step throws, such as the cast of the component, the base
 * designer's default HTML is returned instead.
 */
using System.IO;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace DragonWebControls
{
	/// <summary>
	/// Description résumée de CalendarDesigner.
	/// </summary>
	internal class CalendarDesigner : ControlDesigner
	{
		public override string GetDesignTimeHtml()
		{
			try
			{
				XPCalendar calendar = (XPCalendar)this.Component;
				StringWriter stringWriter = new StringWriter();
				HtmlTextWriter htmlWriter = new HtmlTextWriter(stringWriter);
				DropDownList drop = new DropDownList();
				drop.Items.Add(calendar.Text);
				drop.Width = calendar.Width;
				drop.Height = calendar.Height;
				drop.BorderStyle = calendar.BorderStyle;
				drop.BorderColor = calendar.BorderColor;
				drop.BackColor = calendar.BackColor;
				drop.Font.CopyFrom(calendar.Font);
				drop.ForeColor = calendar.ForeColor;
				drop.RenderControl(htmlWriter);
				return stringWriter.ToString();
			}
			catch
			{
				return base.GetDesignTimeHtml();
			}
		}
	}
}
