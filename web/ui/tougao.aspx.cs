/*
 * Admin page that lists submitted articles, the content rows with tougao=1, newest first, in
 * gvList with custom paging buttons. It applies a pass, unpass or delete action to every checked
 * row. bindData runs the query, rebinds the grid and sets the pager labels, visibility and button
 * targets, and every handler that changes PageIndex or the data calls it afterwards. The
 * select-all button keeps its state in its caption, which is reset after each rebind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class UI_tougao : System.Web.UI.Page//Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        TorneRen.basic.CheckAdmin(this);
        if (!IsPostBack)
        {
            bindData();
        }    
    }

    /// <summary>
    /// Replaced on every bindData call and holds only the most recent result set.
    /// </summary>
    private DataSet ds;
    private void bindData()
    {
        string strSql = "select * from content where tougao=1 order by id desc";
        ds = TorneRen.shujuku.GetDataSet(strSql);

        gvList.DataSource = ds;
        gvList.DataBind();

        // The label shows the one-based page number, so PageIndex 0 is shown as 1.
        LblCurrentIndex.Text = (gvList.PageIndex + 1).ToString();
        LblPageCount.Text = gvList.PageCount.ToString();
        LblRecordCount.Text = ds.Tables[0].Rows.Count.ToString();

        // An empty result hides the whole pager with all its labels. A single page of results
        // hides only the four navigation buttons and keeps the counts visible.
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
        // Button targets are one-based page numbers. For example, with PageIndex 1 (page 2) of 4,
        // Prev gets "1", Next gets "3" and Last gets "4". When there is only one page, Next is set
        // to "1".
        btnPrev.CommandName = gvList.PageIndex == 0 ? "1" : gvList.PageIndex.ToString();
        btnNext.CommandName = gvList.PageCount == 1 ? gvList.PageCount.ToString() : (gvList.PageIndex + 2).ToString();
        btnLast.CommandName = gvList.PageCount.ToString();
    }
    protected void PagerButtonClick(object sender, EventArgs e)
    {
        // Subtracts one from the button's CommandName to get the zero-based index, so "4" becomes
        // 3, then rebinds.
        gvList.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
        bindData();
        btnall.Text = "选择全部";
    }
    protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Moves only when there is more than one page. Otherwise the current-page label receives
        // EditIndex instead.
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

    /// <summary>
    /// 执行操作
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnExecute_Click(object sender, EventArgs e)
    {
        string strSql = "";
        int id;
        string type = ddlOper.SelectedValue;
        // The action decides the statement prefix: ispass set to '1' or '0', or removal of the row
        // from content. Each checked id is appended to that prefix.
        if (type == "pass")
        {
            strSql = "update content set ispass='1' where id = ";

        }
        if (type == "nopass")
        {
            strSql = "update content set ispass='0' where id = ";

        }
        if (type == "del")
        {
            strSql = "delete from content where id=";
        }
        
        for (int i = 0; i < gvList.Rows.Count; i++)
        {
            // The checkbox is looked up as chkContentId in the first cell and the id is taken from
            // the second cell's text, so both columns must stay in those positions.
            if (((CheckBox)gvList.Rows[i].Cells[0].FindControl("chkContentId")).Checked == true)
            {
                id = Convert.ToInt32(gvList.Rows[i].Cells[1].Text);
                // Logs only successful statements. If Session["master_name"] is null, the ToString
                // call throws.
                if (TorneRen.shujuku.ExecuteSql(strSql + id))
                {
                    log.log2DB("用户:" + Session["master_name"].ToString() + "将编号为" + id + "的 推荐信息 更新为" + type);
                }
            }
        }
        bindData();
        btnall.Text = "选择全部";
    }
    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // 在此要说明一下：e.Row.RowType.DataRow是指数据行 譬如自动编号 还有其他的例如页脚什么的
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // The mouseover script stores the old background in a page-global variable c, which
            // the mouseout script puts back.
            e.Row.Attributes.Add("onmouseover","c=this.style.backgroundColor;this.style.backgroundColor='#f4f5eb'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=c");
        }
    }


    //反全部选择
    protected void btnall_Click(object sender, EventArgs e)
    {
        // The caption "选择全部" means the click checks every row on the current grid page, and any
        // other caption means it unchecks them all.
        if (btnall.Text=="选择全部")
        {
            foreach (GridViewRow gr in gvList.Rows)
            {
                ((CheckBox)gr.Cells[0].FindControl("chkContentId")).Checked = true;
            }
            btnall.Text="取消全选";
        }
        else
        {
            foreach (GridViewRow gr in gvList.Rows)
            {
                ((CheckBox)gr.Cells[0].FindControl("chkContentId")).Checked = false;
            }
            btnall.Text="选择全部";
        }
    }
}
