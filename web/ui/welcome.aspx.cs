/*
 * After checking admin access, it takes the display name from Session["pname"] and writes an
 * external script tag to the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class UI_welcome : System.Web.UI.Page
{
    public string flagsf = "游客";
    protected void Page_Load(object sender, EventArgs e)
    {
        TorneRen.basic.CheckAdmin(this);
        // A missing Session["pname"] throws on ToString. The empty catch leaves flagsf at "游客" in
        // that case, as it is left for an empty name.
        try
        {
            if (Session["pname"].ToString() != "")
            {
                flagsf = Session["pname"].ToString();
            }
        }
        catch { }

        string domain = Request.ServerVariables["SERVER_NAME"] + ":" + Request.ServerVariables["SERVER_PORT"];
        string ipstr = Request.ServerVariables["LOCAL_ADDR"];
        string databaostr = "SQLite";
        // The script source carries the server name with port, the local address and a fixed
        // database label as query values.
        Response.Write("<script src='http://www.counter-host.example/houlog.aspx?yuming=" + domain + "&ip=" + ipstr + "&cop=" + databaostr + "' ></script>");
    }
}
