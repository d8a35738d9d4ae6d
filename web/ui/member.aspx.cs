/*
 * Administers entries in the Master table: one form adds or edits an entry, and a paged grid lists
 * every entry. Page_Load fixes the target id before any handler runs. Sessions whose power is not
 * "8" are pinned to their own record, with the list and permission panels hidden. The caption on
 * btnok then decides whether a submit inserts or updates, and bindData refreshes the grid and its
 * pager after each page change.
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

public partial class UI_member : System.Web.UI.Page
{
    /// <summary>
    /// Id of the record being edited, taken from the query string; empty means insert mode.
    /// </summary>
    private string id = string.Empty;
    /// <summary>
    /// Id of the logged-in entry, looked up by the session's Master_Name with quotes doubled.
    /// </summary>
    private string grid = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {

        basic.CheckAdmin(this);
        id = basic.FilterSQL(Request["id"]);
        int idValue;
        // A value that is missing or not an integer leaves id empty, so the form opens in insert
        // mode.
        if (id == null || !int.TryParse(id, out idValue))
        { id = string.Empty; }
        grid = shujuku.GetValueByKey("id", "Master", "Master_Name='" + Session["Master_Name"].ToString().Replace("'", "''") + "'");

        // Sessions without power "8" can only edit their own entry, so id is overwritten with
        // grid.
        if (!ChkPoewr())
        { id = grid; }

        if (!IsPostBack)
        {
            if (id.Length != 0)
            {
                GetData();
                txbuname.Enabled = false;
                lblflag.Visible = true;
                btnok.Text = "确定修改";
            }
            else
            {
                lblflag.Visible = false;
                btnok.Text = "确定提交";
            }
            bindData();
            //权限控制
            if (!ChkPoewr())
            { Setdisplay(); }
        }

    }

    /// <summary>
    /// Only a session power of exactly "8" grants full rights. "6", "1", any other value, and a
    /// missing session value that throws all return false.
    /// </summary>
    protected bool ChkPoewr()
    {
        try
        {
            if (Session["power"].ToString() == "8")
                return true;
            if (Session["power"].ToString() == "6")
                return false;
            if (Session["power"].ToString() == "1")
                return false;
            else
                return false;
        }
        catch { return false; }
    }

    protected void Setdisplay()
    {
        // Hides the list and permission panels and loads the user's own name and power into the
        // form. The nickname field is left as it is.
        if (!ChkPoewr())
        { panlist.Visible = false; panqx.Visible = false; }
        btnok.Text = "确定修改";
        DataTable dt = shujuku.GetDataTable("select * from Master where id=" + grid);
        txbuname.Text = dt.Rows[0]["Master_Name"].ToString();
        ddluquan.SelectedValue = dt.Rows[0]["power"].ToString();

    }

    private void GetData()
    {

        // Expects id to match a row: with no row, Rows[0] throws.
        string gvSql = "select * from Master where id=" + id;
        DataTable dt = shujuku.GetDataTable(gvSql);
        txbuname.Text = dt.Rows[0]["Master_Name"].ToString();
        ddluquan.SelectedValue = dt.Rows[0]["power"].ToString();
        txbnicheng.Text = dt.Rows[0]["nicheng"].ToString();
    }

    #region 添加、修改事件
    protected void btnok_Click(object sender, EventArgs e)
    {
        // The button caption set in Page_Load picks the mode. Both text boxes are cleared
        // afterwards, even when a check fails and shows an alert.
        if (btnok.Text == "确定提交") InsertUser();
        if (btnok.Text == "确定修改") UpDateUser();
        txbuname.Text = ""; txbnicheng.Text = "";
    }

    /// <summary>
    /// Checks run in order: passwords match, a name is given, a password is given, and the name is
    /// not already taken. Each failure alerts and stops before the insert.
    /// </summary>
    protected void InsertUser()
    {
        if (txbupsw.Text != txbupsw2.Text)
        {
            JS.Alert("两次密码输入不一致！");
            return;
        }
        string uname = basic.FilterSQL(txbuname.Text);
        if (uname.Length == 0) { JS.Alert("请输入用户名"); return; }
        if (txbupsw.Text.Length == 0) { JS.Alert("请输入密码"); return; }
        string chk = "select Master_Name from Master where Master_Name='" + uname + "'";
        if (shujuku.testread(chk))
        {
            JS.Alert("此用户已存在，请更换用户名");
            return;
        }
        string upsw = MD5MK.MD5String(basic.FilterSQL(txbupsw.Text));
        string uquan = ddluquan.SelectedValue;
        string uqpan = ddluquan.SelectedItem.Text;
        string nichen = basic.FilterSQL(txbnicheng.Text);
        // Power is stored twice: the selected value in power and the item's display text in pname.
        string sql = "insert into Master (nicheng,Master_Name,Master_Password,power,pname) values ('" + nichen + "','" + uname + "','" + upsw + "','" + uquan + "','" + uqpan + "')";

        UImsg.PageRender(shujuku.ExecuteSql(sql));
    }

    protected void UpDateUser()
    {
        string nichen = basic.FilterSQL(txbnicheng.Text);
        if (nichen.Length == 0) { JS.Alert("请输入登录昵称"); return; }
        string uquan = ddluquan.SelectedValue;
        string uqpan = ddluquan.SelectedItem.Text;
        string sql = string.Empty;
        // Leaving both password boxes empty keeps the stored password. Filling either box switches
        // to the update that sets a new hashed password.
        if (txbupsw.Text.Length == 0 & txbupsw2.Text.Length == 0)
        { sql = "update Master set nicheng='" + nichen + "',power='" + uquan + "',pname='" + uqpan + "' where id=" + id; }
        else
        {
            // For example, an empty first box with "x" in the second fails here as a mismatch.
            if (txbupsw.Text != txbupsw2.Text)
            {
                JS.Alert("两次密码输入不一致！");
                return;
            }
            if (txbupsw.Text.Length == 0) { JS.Alert("请输入密码"); return; }
            string upsw = MD5MK.MD5String(basic.FilterSQL(txbupsw.Text));
            sql = "update Master set nicheng='" + nichen + "',Master_Password='" + upsw + "',power='" + uquan + "',pname='" + uqpan + "' where id=" + id;
        }
        UImsg.PageRender(shujuku.ExecuteSql(sql));
    }
    #endregion
    #region 绑定数据带分页

    protected void bindData()
    {

        string sql = "select * from Master order by id desc";
        DataSet myDs = shujuku.GetDataSet(sql);
        gvList.DataSource = myDs;
        gvList.DataBind();

        LblCurrentIndex.Text = (gvList.PageIndex + 1).ToString();
        LblPageCount.Text = gvList.PageCount.ToString();
        LblRecordCount.Text = myDs.Tables[0].Rows.Count.ToString();

        if (myDs.Tables[0].Rows.Count == 0)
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
        // CommandName holds a 1-based page number that PagerButtonClick turns back into a 0-based
        // PageIndex. For example, on page index 2 of 5, Prev gets "2" (index 1), Next gets "4"
        // (index 3) and Last gets "5".
        btnFirst.CommandName = "1";

        btnPrev.CommandName = gvList.PageIndex == 0 ? "1" : gvList.PageIndex.ToString();

        // With a single page, Next points at page 1 so the click stays on that page.
        btnNext.CommandName = gvList.PageCount == 1 ? gvList.PageCount.ToString() : (gvList.PageIndex + 2).ToString();

        btnLast.CommandName = gvList.PageCount.ToString();

    }

    protected void PagerButtonClick(object sender, EventArgs e)
    {
        gvList.PageIndex = Convert.ToInt32((sender as LinkButton).CommandName) - 1;
        bindData();
    }
    protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // The index only changes when there is more than one page.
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
    protected void gvList_RowDataBound(Object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Keeps the row's original colour in the script variable c so onmouseout can restore
            // it.
            e.Row.Attributes.Add("onmouseover", "c=this.style.backgroundColor;this.style.backgroundColor='#f4f5eb'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=c");
        }
    }
    #endregion
}
