/*
 * Shows an admin-only, paged grid of the blog table, newest id first, and lets the user delete the
 * checked rows or the whole table. Every rebind goes through bindData, which reloads all rows,
 * rebinds gvList, and rewrites the pager labels and the four pager buttons. Each button carries
 * its target page as a one-based number in CommandName, and PagerButtonClick turns that back into
 * gvList.PageIndex before rebinding. Each single-row delete that succeeds writes a new row into
 * the same blog table, recording the client IP and Session["master_name"].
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



public partial class UI_blog : System.Web.UI.Page
{
    private DataSet ds;

    protected void Page_Load(object sender, EventArgs e)
    {
        basic.CheckAdmin(this);
        if (!IsPostBack)
        {

            // Postbacks keep the grid from view state, so only the event handlers rebind it.
            bindData();
        }
    }



    private void bindData()
    {
        string GetDateSql = "select * from blog  order by id desc";
        ds = shujuku.GetDataSet(GetDateSql);
        gvList.DataSource = ds;
        gvList.DataBind();

        LblCurrentIndex.Text = (gvList.PageIndex + 1).ToString();
        LblPageCount.Text = gvList.PageCount.ToString();
        LblRecordCount.Text = ds.Tables[0].Rows.Count.ToString();

        if (ds.Tables[0].Rows.Count == 0)
        {
            btnFirst.Visible = false;
            btnPrev.Visible = false;
            btnNext.Visible = false;
            btnLast.Visible = false;
            LblCurrentIndex.Visible = false;
            LblPageCount.Visible = false;
            LblRecordCount.Visible = false;
            Label1.Visible = false;
            Label2.Visible = false;
            Label3.Visible = false;
            Label4.Visible = false;
            Label5.Visible = false;
            Label6.Visible = false;

        }
        else if (gvList.PageCount == 1)
        {
            btnFirst.Visible = false;
            btnPrev.Visible = false;
            btnNext.Visible = false;
            btnLast.Visible = false;
        }

        btnFirst.CommandName = "1";

        // Example with five pages while on the third (PageIndex 2): Prev gets "2", Next gets "4"
        // and Last gets "5". PagerButtonClick subtracts one, so Prev lands on index 1.
        btnPrev.CommandName = gvList.PageIndex == 0 ? "1" : gvList.PageIndex.ToString();

        btnNext.CommandName = gvList.PageCount == 1 ? gvList.PageCount.ToString() : (gvList.PageIndex + 2).ToString();

        btnLast.CommandName = gvList.PageCount.ToString();



    }
    protected void PagerButtonClick(object sender, EventArgs e)
    {
        // CommandName is one-based, so subtracting one gives the zero-based index the grid
        // expects. The caption reset afterwards matches the rebound checkboxes, which start
        // unchecked.
        gvList.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;

        //调用BindData对DataGrid进行绑定

        bindData();
        btnall.Text = "选择全部";
    }


    protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {

        if (gvList.PageCount > 1)
        {
            gvList.PageIndex = e.NewPageIndex;
            bindData();

        }
        else
        {
            LblCurrentIndex.Text = gvList.EditIndex.ToString();
        }
    }



    protected void btnExecute_Click(object sender, EventArgs e)
    {

        string BasicOper = "";
        int id;
        string oper = ddlOper.SelectedValue;

        // Only "del" produces a statement, and each checked row's id is appended to it.
        if (oper == "del")
        {
            BasicOper = "delete from blog where id=";

        }

        for (int i = 0; i < gvList.Rows.Count; i++)
        {


            // The id is read from the text of the second cell, so that column must show the raw
            // numeric id.
            if (((CheckBox)gvList.Rows[i].Cells[0].FindControl("chkContentId")).Checked)
            {

                id = Convert.ToInt32(gvList.Rows[i].Cells[1].Text);

                if (shujuku.ExecuteSql(BasicOper + id))
                {
                    // The log row is written only after a successful delete; single quotes in the
                    // IP and user name are doubled so they fit inside the SQL string literal.
                    shujuku.ExecuteSql("insert into blog (ip,content) values ('" + basic.GetUserIp(this).Replace("'", "''") + "','用户:" + Session["master_name"].ToString().Replace("'", "''") + "删除了编号为" + id + "的安全日志信息')");
                }
            }

        }

        bindData();
        btnall.Text = "选择全部";

    }


    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        for (int i = 0; i < gvList.Rows.Count; i++)
        {

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // The mouse-over script saves the row's colour in a page-global variable c, which
                // the mouse-out script restores.
                e.Row.Attributes.Add("onmouseover", "c=this.style.backgroundColor;this.style.backgroundColor='#f4f5eb'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=c");
            }
        }



    }
    protected void btnall_Click(object sender, EventArgs e)
    {
        // The button caption doubles as the toggle state.
        if (btnall.Text == "选择全部")
        {
            foreach (GridViewRow gr in gvList.Rows)
            {
                ((CheckBox)gr.Cells[0].FindControl("chkContentId")).Checked = true;

            }
            btnall.Text = "取消全选";
        }
        else
        {
            foreach (GridViewRow gr in gvList.Rows)
            {
                ((CheckBox)gr.Cells[0].FindControl("chkContentId")).Checked = false;
            }
            btnall.Text = "选择全部";
        }
    }
    protected void btnDelAll_Click(object sender, EventArgs e)
    {
        // && short-circuits, so log.log2DB runs only if the table delete succeeded, and isSucceed
        // is false if either step fails.
        bool isSucceed = shujuku.ExecuteSql("delete  from blog") && log.log2DB(this, "用户:" + Session["master_name"].ToString() + "删除了所有的安全日志信息");




        TorneRen.UImsg.PageRender(isSucceed);
    }
}
