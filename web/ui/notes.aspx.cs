/*
 * Lists the notes rows belonging to Session["luruid"], newest date first, in gvList with hover
 * colouring.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using TorneRen;

public partial class UI_notes : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The grid is bound only on first load and only when basic.ChkPoewr returns false;
            // otherwise it stays empty.
            if (!basic.ChkPoewr(this))
            {
                bindData();
            }
        }
    }
    protected void bindData()
    {
        string GetDateSql = "select * from notes where luruid='" + Session["luruid"] + "' order by date desc";
        DataSet ds = shujuku.GetDataSet(GetDateSql);
        
        gvList.DataSource = ds;
        gvList.DataBind();
        
    }

    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // c keeps the row's colour so the mouse-out script can restore it.
            e.Row.Attributes.Add("onmouseover", "c=this.style.backgroundColor;this.style.backgroundColor='#f4f5eb'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=c");
        }

    }
}
