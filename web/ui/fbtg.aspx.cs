/*
 * Administers rows of the tonggao table: it lists them newest first in gvList with its own pager
 * buttons, deletes the rows whose checkboxes are ticked, and inserts a new row from the title, the
 * content and the selected muban entry. Page_Load fills ddlmb and the grid only on the first
 * request. Later postbacks rebuild the grid through bindData after paging or deleting, so the ds
 * field holds only the latest query result. Each pager button carries its one-based target page in
 * CommandName, and bindData recomputes these on every bind.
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

public partial class UI_fbtg : System.Web.UI.Page
{ private DataSet ds;
    protected void Page_Load(object sender, EventArgs e)
    {
        TorneRen.basic.CheckAdmin(this);
        if (!IsPostBack)
        {
            Getmuban();
            bindData();
        }
    }
    protected void Getmuban()
    {
        string strSql = "select title,id from muban";
        DataTable dt = shujuku.GetDataTable(strSql);
        ddlmb.DataSource = dt.DefaultView;
        ddlmb.DataTextField = "title";
        ddlmb.DataValueField = "id";
        ddlmb.DataBind();
    }
    private void bindData()
    {
        string strsql = "select * from tonggao  order by id desc";
        ds = shujuku.GetDataSet(strsql);
        gvList.DataSource = ds;
        gvList.DataBind();
        // The label shows a one-based page number, while the record count is the total number of
        // rows, not the number on the current page.
        LblCurrentIndex.Text = (gvList.PageIndex + 1).ToString();
        LblPageCount.Text = gvList.PageCount.ToString();
        LblRecordCount.Text = ds.Tables[0].Rows.Count.ToString();
        // With no rows, the whole pager and all its captions are hidden; with a single page, only
        // the four buttons are hidden.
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
        else
        {
            if (gvList.PageCount == 1)
            {
                btnFirst.Visible = false;
                btnPrev.Visible = false;
                btnNext.Visible = false;
                btnLast.Visible = false;
            }

        }
        btnFirst.CommandName = "1";
        // These one-based page numbers are turned back into a zero-based index by
        // PagerButtonClick. For example, on PageIndex 2 of 5 pages, Prev gets "2" (index 1), Next
        // gets "4" (index 3) and Last gets "5". On the first page, Prev stays "1".
        btnPrev.CommandName = gvList.PageIndex == 0 ? "1" : gvList.PageIndex.ToString();
        btnNext.CommandName = gvList.PageCount == 1 ? gvList.PageCount.ToString() : (gvList.PageIndex + 2).ToString();
        btnLast.CommandName = gvList.PageCount.ToString();
    }

    protected void PagerButtonClick(object sender, EventArgs e)
    {
        // Subtracts one to get GridView's zero-based PageIndex, then rebinds. The select-all
        // caption is reset because the rebound rows come back unchecked.
        gvList.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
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
        string strSql = "";
        int ContentID;
        string curSel = ddlOper.SelectedValue;
        if (curSel == "del")
        {
            // Only the "del" option sets the statement prefix; the loop appends each checked row's
            // id to it.
            strSql = "delete from tonggao where id=";
        }
        for (int i = 0; i < gvList.Rows.Count; i++)
        {
            CheckBox chk = (CheckBox)gvList.Rows[i].Cells[0].FindControl("chkContentId");
            if (chk.Checked)
            {
                // Cells[1] must render the numeric id column; Convert.ToInt32 throws if it holds
                // anything else.
                ContentID = Convert.ToInt32(gvList.Rows[i].Cells[1].Text);
                shujuku.ExecuteSql(strSql + ContentID);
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
                // Each data row saves its background color in the client variable c, highlights
                // itself while hovered and restores the saved color on mouse-out.
                e.Row.Attributes.Add("onmouseover", "c=this.style.backgroundColor;this.style.backgroundColor='#f4f5eb'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=c");
            }
        }
    }
    protected void btnall_Click(object sender, EventArgs e)
    {
        // The button caption doubles as the toggle state: it decides whether every row checkbox is
        // ticked or cleared, and then flips to the other caption.
        if (btnall.Text == "选择全部")
        {
            foreach (GridViewRow dr in gvList.Rows)
            {
                CheckBox chk = (CheckBox)dr.Cells[0].FindControl("chkContentId");
                chk.Checked = true;
            }
            btnall.Text = "取消全选";
        }
        else
        {
            foreach (GridViewRow dr in gvList.Rows)
            {
                CheckBox chk = (CheckBox)dr.Cells[0].FindControl("chkContentId");
                chk.Checked = false;
            }
            btnall.Text = "选择全部";
        }

    }
    protected void btnok_Click(object sender, EventArgs e)
    {
        string title = TorneRen.basic.FilterSQL(txbtitle.Text);
        string content = txbcontent.Text;
        // Quotes are doubled in the muban id and the content so they stay inside the single-quoted
        // SQL literals; the title goes through basic.FilterSQL instead.
        string xzmuban = ddlmb.SelectedValue.Replace("'", "''");

        if (title.Length == 0 || content.Length == 0)
        {
            JS.Alert("请填写标题、内容");
            return;
        }
        string sql = "insert into tonggao (title,content,muban,sj)values('" + title + "','" + content.Replace("'", "''") + "','" + xzmuban + "','" + basic.GetSqliteDate() + "')";
        if (shujuku.ExecuteSql(sql))
        {
            // On success, the value returned by log.log2DB is passed to UImsg.PageRender and the
            // method stops. A failed insert is logged and alerted instead. Session["master_name"]
            // is filled by Chkuser at login.
            UImsg.PageRender(log.log2DB(this, "用户:" + Session["master_name"].ToString() + "发布通告成功,标题是:" + title));
            return;
        }
        log.log2DB(this, "用户:" + Session["master_name"].ToString() + "发布通告失败,标题是:" + title);
        JS.Alert("添加失败");
    }
}
