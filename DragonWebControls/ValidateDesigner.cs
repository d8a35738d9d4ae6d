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
				ValidateCode calendar = (ValidateCode)this.Component;
				StringWriter str = new StringWriter();
				HtmlTextWriter tex = new HtmlTextWriter(str);
				System.Web.UI.WebControls.Label lb=new System.Web.UI.WebControls.Label();
				lb.Text="验证码";
				lb.Width = calendar.Width;
				lb.Height = calendar.Height;
				lb.BorderStyle = calendar.BorderStyle;
				lb.BorderColor = calendar.BorderColor;
				lb.BackColor = calendar.BackColor;
				lb.Font.CopyFrom(calendar.Font);
				lb.ForeColor = calendar.ForeColor;
				lb.RenderControl(tex);
				return str.ToString();
			}
			catch
			{
				return base.GetDesignTimeHtml();
			}
		}
	}
}
