/*
 * Shows a paged, filterable grid of content rows and applies bulk state changes to the checked
 * rows. The current query is built as SQL text, bound by bindData and saved in Session["tempsql"],
 * so later paging and bulk actions rebuild the grid through bindCurrent with the same filter or
 * search. SQLFlag holds the start of the where clause: a luruid restriction when basic.ChkPoewr
 * returns false, then an optional lanmuid filter from ddllm, each ending in "and " so the fixed
 * conditions can follow. The request's type parameter picks the normal, shenhe or huishou list,
 * and SetSql sets matching Session flags as it builds each one.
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
public partial class UI_list : System.Web.UI.Page
{
    public string OperarionTable = string.Empty;
    public string QTTitle = string.Empty;
    /// <summary>
    /// Rebuilt on every request, because each request gets a new page object, so the lanmuid clause
    /// appended later doesn't pile up across postbacks.
    /// </summary>
    private string SQLFlag = string.Empty;
    private string SearchSql="";
    private DataSet ds;


    protected void Page_Load(object sender, EventArgs e)
    {
        basic.CheckAdmin(this);
        if (!basic.ChkPoewr(this))
        {
            SQLFlag = " luruid='" + Session["luruid"] + "' and ";
        }

        if (!IsPostBack)
        {
            fillddllm();
            try
            {
                // A saved query is reused only for type=zhengchang, and only while neither the
                // shenhe nor the huishou Session flag is set. Any other case, or any exception
                // while checking, builds a fresh query through SetSql.
                if (Session["tempsql"] != null && Session["tempsql"].ToString() != "")
                {
                    if (Request["type"] == "zhengchang" && Session["shenhe"] == null && Session["huishou"] == null)
                    {
                        bindData(Session["tempsql"].ToString());

                    }
                    else
                    {
                        SetSql();
                    }

                }
                else
                {
                    SetSql();
                }
            }
            catch
            {
                SetSql();
            }



        }
    }

    protected void fillddllm()
    {
        string sqlstr = "select id,context from lanmu where id <>0";
        ddllm.DataSource = shujuku.GetDataSet(sqlstr);
        ddllm.DataTextField = "context";
        ddllm.DataValueField = "id";
        ddllm.DataBind();
        // The added item's value equals its text, which SetSql and btnSearch_Click compare against
        // to leave out the lanmuid filter. Selecting it as the last item makes it the default.
        ddllm.Items.Add("全部");
        ddllm.SelectedIndex = ddllm.Items.Count - 1;
    }

    protected void SetSql()
    {
        if (ddllm.SelectedValue != "全部")
        {
            // Example: for a user without power whose luruid is 7, with category 3 chosen, SQLFlag
            // becomes " luruid='7' and  lanmuid='3' and ". The query then reads "where  luruid='7'
            // and  lanmuid='3' and  ispass=1 and isdel=0".
            SQLFlag += " lanmuid='" + ddllm.SelectedValue + "' and ";
        }

        string GetDateSql = "select * from content where " + SQLFlag + " ispass=1 and isdel=0 order by id desc";
        //默认
        if (SearchSql == "")
        {
            GetDateSql = "select * from content where " + SQLFlag + "  ispass=1 and isdel=0 order by   id desc";
            // type=shenhe lists rows with ispass=0; type=huishou lists rows with isdel=1 whatever
            // their ispass.
            if (Request["type"] == "shenhe")
            {
                Session["shenhe"] = "shenhe";
                GetDateSql = "select * from content where " + SQLFlag + "  ispass=0 and isdel=0 order by  id desc";
            }
            if (Request["type"] == "huishou")
            {
                Session["huishou"] = "huishou";
                GetDateSql = "select * from content where " + SQLFlag + "  isdel=1 order by  id desc";
            }
            else
            {
                // This else pairs only with the huishou test, so a shenhe request also sets the
                // zhengchang flag.
                Session["zhengchang"] = "zhengchang";
            }
        }
        else
        {
            GetDateSql = SearchSql;
        }
        txbsql.Text = GetDateSql;
        bindData(GetDateSql);
    }

    private void bindCurrent()
    {
        // Rebinding from the saved query keeps the current search, category and list type while
        // paging or after bulk actions.
        object currentSql = Session["tempsql"];
        if (currentSql != null && currentSql.ToString() != "")
        {
            bindData(currentSql.ToString());
        }
        else
        {
            SetSql();
        }
    }


    protected void bindData(string GetDateSql)
    {
        Session["tempsql"] = GetDateSql;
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
            ddlpage.Visible = false;
        }
        else if (gvList.PageCount == 1)
        {
            btnFirst.Visible = false;
            btnPrev.Visible = false;
            btnNext.Visible = false;
            btnLast.Visible = false;
            ddlpage.Visible = false;
        }
        else
        {
            // Everything is shown again here because an earlier bind with zero rows or one page
            // may have hidden these controls, and that hidden state carries over postbacks.
            LblCurrentIndex.Visible = true;
            LblPageCount.Visible = true;
            LblRecordCount.Visible = true;
            Label1.Visible = true;
            Label2.Visible = true;
            Label3.Visible = true;
            Label4.Visible = true;
            Label5.Visible = true;
            Label6.Visible = true;
            ddlpage.Visible = true;
            btnFirst.Visible = true;
            btnPrev.Visible = true;
            btnNext.Visible = true;
            btnLast.Visible = true;
        }

        btnFirst.CommandName = "1";

        btnPrev.CommandName = gvList.PageIndex == 0 ? "1" : gvList.PageIndex.ToString();

        btnNext.CommandName = gvList.PageCount == 1 ? gvList.PageCount.ToString() : (gvList.PageIndex + 2).ToString();

        btnLast.CommandName = gvList.PageCount.ToString();

        // The jump list is rebuilt on each bind: a placeholder first, then one item per page. For
        // example, three pages give the placeholder, "1", "2", "3".
        ddlpage.Items.Clear();
        ddlpage.Items.Add("请选择");
        for (int i = 1; i < gvList.PageCount + 1; i++)
        {
            ddlpage.Items.Add(i.ToString());

        }

    }
    protected void PagerButtonClick(object sender, EventArgs e)
    {
        gvList.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;

        //调用BindData对DataGrid进行绑定

        bindCurrent();
        btnall.Text = "选择全部";
    }

    //分页页码改变
    protected void ddlpage_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        gvList.PageIndex = Convert.ToInt32(ddlpage.SelectedValue) - 1;
        //调用BindData对DataGrid进行绑定

        bindCurrent();
        btnall.Text = "选择全部";
    }

    protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {

        if (gvList.PageCount > 1)
        {
            gvList.PageIndex = e.NewPageIndex;
            bindCurrent();

        }
        else
        {
            LblCurrentIndex.Text = gvList.EditIndex.ToString();
        }
    }

    protected void btnExecute_Click(object sender, EventArgs e)
    {
        basic.GetUserIp(this);
        string BasicOper = "";
        int id;
        string oper = ddlOper.SelectedValue;

        // Each template carries a $id$ marker that is replaced for each row. "del" removes the
        // content row and then the contentpage rows whose artid matches.
        if (oper == "pass")
        {
            BasicOper = "update content set ispass=1 where id = $id$";
        }

        if (oper == "nopass")
        {
            BasicOper = "update content set ispass=0 where id = $id$";
        }
        if (oper == "huishou")
        {
            BasicOper = "update content set isdel=1 where id = $id$";
        }
        if (oper == "rpass")
        {
            BasicOper = "update content set isdel=0 where id = $id$";
        }

        if (oper == "del")
        {
            BasicOper = "delete from content where id =$id$;delete from contentpage where artid =$id$";

        }




        for (int i = 0; i < gvList.Rows.Count; i++)
        {


            if (((CheckBox)gvList.Rows[i].Cells[0].FindControl("chkContentId")).Checked)
            {

                id = Convert.ToInt32(gvList.Rows[i].Cells[1].Text);
                string opersql = BasicOper.Replace("$id$", id.ToString());
                // Approving requires basic.ChkPoewr. Without it, JS.Alert is called for each
                // checked row and that row is left unchanged, while the other operations still
                // run.
                if (!basic.ChkPoewr(this) && oper == "pass")
                {
                    JS.Alert("对不起！您没有权限审核文章！");

                
                }
                else
                {
                    if (shujuku.ExecuteSql(opersql))
                    {

                        // A log entry is written only when the statement succeeds, naming the
                        // user, the id and the operation value.
                        log.log2DB("用户:" + Session["master_name"].ToString() + "设置content表系统编号" + id + "的信息属性为" + oper);
                    }
                }
            }

        }

        // Rebinding from the saved query shows the changed rows under the same filter; the
        // select-all caption is reset because rebound checkboxes start unchecked.
        bindCurrent();
        btnall.Text = "选择全部";

    }


    protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Attributes.Add("onmouseover", "c=this.style.backgroundColor;this.style.backgroundColor='#f4f5eb'");
            e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=c");
        }



    }
    protected void btnall_Click(object sender, EventArgs e)
    {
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
    protected void btnSearch_Click(object sender, EventArgs e)
    {

        // The search starts from the same SQLFlag prefix, and the keyword passes through
        // basic.SafeRequest before it goes into the like pattern.
        if (ddllm.SelectedValue != "全部")
        {
            SQLFlag += " lanmuid='" + ddllm.SelectedValue + "' and ";
        }
        string strKeyword = basic.SafeRequest(txtKeyWord.Text.Trim());
        // An empty keyword gives the default approved, not-deleted list. A keyword matches
        // anywhere in title and sorts istop rows first, then the newest id.
        if (strKeyword == "")
        {
            SearchSql = "select * from content where " + SQLFlag + " ispass=1 and isdel=0 order by id desc";
        }
        else
        {

            SearchSql = "select * from content where " + SQLFlag + " title like '%" + strKeyword + "%'  and ispass=1 and isdel=0 order by istop desc,id desc";
        }
        txbsql.Text = SearchSql;
        bindData(SearchSql);
    }
    protected void ddllm_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Rebuilds the list with the new category; the type query parameter still selects which
        // list is shown.
        SetSql();
    }
    protected void btnpicok_Click(object sender, EventArgs e)
    {
        // Unlike the search, this skips the ddllm category and keeps only the luruid part of
        // SQLFlag, listing approved, not-deleted rows with isimg=1.
        SearchSql = "select * from content where " + SQLFlag + " isimg=1 and  ispass=1 and isdel=0  order by istop desc,id desc";
        txbsql.Text = SearchSql;
        bindData(SearchSql);
    }
}
