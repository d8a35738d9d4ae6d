/*
 * Menu page whose code-behind, on load, only passes the page to the IP check and then to the admin
 * check, in that order.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public class menu : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlHead Head1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        //系统检查该用户是否有使用该页面的权限
        TorneRen.basic.CheckUserIP(this);   //防止窜权
        TorneRen.basic.CheckAdmin(this);
    }
}
