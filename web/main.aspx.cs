/*
 * Main page shown after the admin check; its public flagsf field holds the session login name, or
 * the default guest label when none is set.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class main : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    public string flagsf = "游客";

    protected void Page_Load(object sender, EventArgs e)
    {
        //系统检查该用户是否有使用该页面的权限
        TorneRen.basic.CheckAdmin(this);
        //读取登录时的用户登录帐号
        try
        {
            // A missing pname entry throws on ToString and the exception is swallowed, leaving
            // flagsf at its default label.
            if (Session["pname"].ToString() != "")
            {
                this.flagsf = Session["pname"].ToString();
            }
        }
        catch
        {
        }
    }
}
