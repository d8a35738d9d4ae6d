/*
 * Sends every request for this page on to the URL that GetIndexUrl returns.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class _Default : System.Web.UI.Page 
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The one-argument Redirect ends the response, so none of this page's output is sent.
        Response.Redirect(TorneRen.basic.GetIndexUrl());
    }
}
