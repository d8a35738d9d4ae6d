using System;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace Copyright
{
    /// <summary>
    /// 控件 Copyright 的摘要说明。
    /// 控件使用说明
    /// <Copyright:Copyright Text="空白" runat="server"></Copyright:Copyright>
    /// </summary>
    [DefaultProperty("Text"), ToolboxData("<{0}:Copyright runat=server></{0}:Copyright>")]
    public class Copyright : WebControl
    {
       

        [Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
        public string Text
        {
            get
            {
                string s = (string)ViewState["Text"];
                return ((s == null) ? "[" + this.ID + "]" : s);
            }

            set
            {
                ViewState["Text"] = value;
            }
        }

        protected override void RenderContents(HtmlTextWriter output)//这是页面的输出内容。
        {
           output.Write(GetText());
        }
     

        public string GetText()
        {
            // A new instance still shares the request's start time and query count, because both
            // live in HttpContext.Items.
            CommonContext c = new CommonContext();
            System.Text.StringBuilder builder = new StringBuilder();
            builder.Append(" Copyright ");
            builder.Append(" &#169; ");
            builder.Append( DateTime.Now.Year);
            builder.Append(" Powered By");
            builder.Append(" ");
            builder.Append("<a href=\"http://www.belbenor.example\" target=\"_blank\">");
            builder.Append(" TorneRen");
            builder.Append("</a>");
            builder.Append(" ");
            builder.AppendFormat("页面执行:"+c.ExcuteTime+"秒");
            builder.Append(" ");
            builder.AppendFormat("内存使用:" + c.MemoryUsage + "MB");
            builder.Append(" ");
             
            // A count of zero, including when no count was ever stored, prints the no-queries
            // message.
            if (c.QueryExecutions>0)
            {
                builder.Append(c.QueryExecutions.ToString() + "次数据库查询");
            }
            else
            {
                builder.Append("无数据库查询");
            }
            return builder.ToString();
        }
   }
}
