/*
 * Builds the design-time preview of a ValidateCode control as a Label with fixed text, copying the
 * control's size, border, colors and font, and returns the rendered HTML. Any exception, such as
 * the component not being a ValidateCode, makes it return the base designer's default HTML
 * instead.
 */
using System.Windows.Forms;
using System.IO;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace DragonWebControls
{
	/// <summary>
	/// Description résumée de ValidateDesigner.
	/// </summary>
	internal class ValidateDesigner : ControlDesigner
	{
		public override string GetDesignTimeHtml()
		{
			try
			{
				ValidateCode validateCode = (ValidateCode)this.Component;
				StringWriter stringWriter = new StringWriter();
				HtmlTextWriter htmlWriter = new HtmlTextWriter(stringWriter);
				System.Web.UI.WebControls.Label lb=new System.Web.UI.WebControls.Label();
				lb.Text="验证码";
				lb.Width = validateCode.Width;
				lb.Height = validateCode.Height;
				lb.BorderStyle = validateCode.BorderStyle;
				lb.BorderColor = validateCode.BorderColor;
				lb.BackColor = validateCode.BackColor;
				lb.Font.CopyFrom(validateCode.Font);
				lb.ForeColor = validateCode.ForeColor;
				lb.RenderControl(htmlWriter);
				return stringWriter.ToString();
			}
			catch
			{
				return base.GetDesignTimeHtml();
			}
		}
	}
}
