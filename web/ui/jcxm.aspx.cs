/*
 * Manages rows of the jcxm table, each holding a template id (muban), a title and rich-text
 * content. A GridView lists all rows newest first, with first/prev/next/last links whose
 * CommandName carries a one-based page number for PagerButtonClick, and checked rows can be
 * deleted in bulk. The same form adds a row. When the page is opened with action=xiugai and an id,
 * it loads that row and changes the ok button's caption, and btnok_Click reads that caption to run
 * an update instead of an insert. Every request first goes through basic.CheckAdmin.
 */
namespace ASP
{
    using DotNetTextBox;
    using TorneRen;
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class UI_jcxm : Page, IRequiresSessionState
    {
        /// <summary>
        /// Keeps the last query result so bindData can read the total row count after binding.
        /// </summary>
        private DataSet ds;
        protected Button btnall;
        protected Button btnExecute;
        protected Button btnok;
        protected LinkButton btnFirst;
        protected LinkButton btnLast;
        protected LinkButton btnNext;
        protected LinkButton btnPrev;
        protected DropDownList ddlmb;
        protected DropDownList ddlOper;
        protected GridView gvList;
        protected HtmlForm form1;
        protected HtmlHead Head1;
        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        protected Label Label4;
        protected Label Label5;
        protected Label Label6;
        protected Label LblCurrentIndex;
        protected Label LblPageCount;
        protected Label LblRecordCount;
        protected TextBox txbtitle;
        protected WebEditor txbcontent;

        /// <summary>
        /// Re-queries the whole table on each call and lets the GridView do the paging. The labels
        /// show the one-based current page, the page count and the total row count, not just the
        /// rows on screen.
        /// </summary>
        private void bindData()
        {
            string sql = "select * from jcxm  order by id desc";
            this.ds = TorneRen.shujuku.GetDataSet(sql);
            this.gvList.DataSource = this.ds;
            this.gvList.DataBind();
            this.LblCurrentIndex.Text = (this.gvList.PageIndex + 1).ToString();
            this.LblPageCount.Text = this.gvList.PageCount.ToString();
            this.LblRecordCount.Text = this.ds.Tables[0].Rows.Count.ToString();
            // With no rows the whole pager, labels included, is hidden; with exactly one page only
            // the four links are hidden.
            if(this.ds.Tables[0].Rows.Count == 0)
            {
                this.btnFirst.Visible = false;
                this.btnPrev.Visible = false;
                this.btnNext.Visible = false;
                this.btnLast.Visible = false;
                this.LblCurrentIndex.Visible = false;
                this.LblPageCount.Visible = false;
                this.LblRecordCount.Visible = false;
                this.Label1.Visible = false;
                this.Label2.Visible = false;
                this.Label3.Visible = false;
                this.Label4.Visible = false;
                this.Label5.Visible = false;
                this.Label6.Visible = false;
            }
            else
            {
                if(this.gvList.PageCount == 1)
                {
                    this.btnFirst.Visible = false;
                    this.btnPrev.Visible = false;
                    this.btnNext.Visible = false;
                    this.btnLast.Visible = false;
                }
            }
            // Command names are one-based page numbers, and PagerButtonClick subtracts one. For
            // example, PageIndex 2 of 5 pages gives Prev "2" and Next "4", which become indexes 1
            // and 3, and Last "5" becomes index 4. On the first page Prev stays "1".
            this.btnFirst.CommandName = "1";
            this.btnPrev.CommandName = this.gvList.PageIndex == 0 ? "1" : this.gvList.PageIndex.ToString();
            this.btnNext.CommandName = this.gvList.PageCount == 1 ? this.gvList.PageCount.ToString() : (this.gvList.PageIndex + 2).ToString();
            this.btnLast.CommandName = this.gvList.PageCount.ToString();
        }

        protected void btnall_Click(object sender, EventArgs e)
        {
            // The button's caption holds the toggle state. One caption checks every visible row's
            // chkContentId box and swaps to the other caption, which unchecks them. Only rows on
            // the current page are touched.
            if(this.btnall.Text == "选择全部")
            {
                foreach (GridViewRow row in this.gvList.Rows)
                {
                    ((CheckBox)row.Cells[0].FindControl("chkContentId")).Checked = true;
                }
                this.btnall.Text = "取消全选";
            }
            else
            {
                foreach (GridViewRow row in this.gvList.Rows)
                {
                    ((CheckBox)row.Cells[0].FindControl("chkContentId")).Checked = false;
                }
                this.btnall.Text = "选择全部";
            }
        }

        protected void btnExecute_Click(object sender, EventArgs e)
        {
            int id;
            string sql = "";
            string oper = this.ddlOper.SelectedValue;
            // Only the "del" operation sets a statement; each checked row's id is appended to it.
            if(oper == "del")
            {
                sql = "delete from jcxm where id=";
            }
            for (int i = 0; i < this.gvList.Rows.Count; i++)
            {
                if (((CheckBox)this.gvList.Rows[i].Cells[0].FindControl("chkContentId")).Checked)
                {
                    // The second cell must render the numeric id, because Convert.ToInt32 throws
                    // on any other text.
                    id = Convert.ToInt32(this.gvList.Rows[i].Cells[1].Text);
                    if(TorneRen.shujuku.ExecuteSql(sql + id))
                    {
                        // Each successful delete is logged separately, with the admin name from
                        // session.
                        log.log2DB("用户:"
                                        + base.Session["master_name"].ToString()
                                        + "删除了编号为"
                                        + id
                                        + "的基础项目信息");
                    }
                }
            }
            // Rebinding shows the table without the deleted rows, and the caption is reset because
            // the newly bound rows are unchecked.
            this.bindData();
            this.btnall.Text = "选择全部";
        }

        protected void btnok_Click(object sender, EventArgs e)
        {
            // Title and template id go through FilterSQL and the editor content through
            // SafeRequest before being placed in the SQL text. An empty title or content only
            // raises an alert.
            string title = TorneRen.basic.FilterSQL(this.txbtitle.Text);
            string content = TorneRen.basic.SafeRequest(this.txbcontent.Text);
            string muban = TorneRen.basic.FilterSQL(this.ddlmb.SelectedValue);
            if(title.Length <= 0 || content.Length <= 0)
            {
                TorneRen.JS.Alert("请填写标题、内容");
            }
            else
            {
                string sql = null;
                // The caption set by switchtype survives the postback in the button's view state,
                // so it marks edit mode. The id is read again from the query string; a missing or
                // non-numeric id leaves 0, giving "where id=0".
                if(this.btnok.Text == "确定修改")
                {
                    int id;
                    int.TryParse(base.Request["id"], out id);
                    sql = "update jcxm set muban=\'" + muban + "\',title=\'" + title + "\',content=\'" + content + "\' where id="
                                    + id;
                }
                else
                {
                    sql = "insert into jcxm (muban,title,content)values(\'" + muban + "\',\'" + title + "\',\'" + content + "\')";
                }
                // PageRender receives the ExecuteSql result; the grid is not rebound here.
                TorneRen.UImsg.PageRender(TorneRen.shujuku.ExecuteSql(sql));
            }
        }

        protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // A new page index is only taken when there is more than one page.
            if(this.gvList.PageCount > 1)
            {
                this.gvList.PageIndex = e.NewPageIndex;
                this.bindData();
            }
            else
            {
                this.LblCurrentIndex.Text = this.gvList.EditIndex.ToString();
            }
        }

        protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            for (int i = 0; i < this.gvList.Rows.Count; i++)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // On mouseover the row's original background is stored in the script variable
                    // c, and on mouseout it is restored, which gives a hover highlight.
                    e.Row.Attributes.Add("onmouseover", "c=this.style.backgroundColor;this.style.backgroundColor=\'#f4f5eb\'");
                    e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=c");
                }
            }
        }

        /// <summary>
        /// Fills the template drop-down with muban titles as text and ids as values, so
        /// SelectedValue in btnok_Click is a template id.
        /// </summary>
        protected void Getmuban()
        {
            string sql = "select title,id from muban";
            DataTable dataTable = TorneRen.shujuku.GetDataTable(sql);
            this.ddlmb.DataSource = dataTable.DefaultView;
            this.ddlmb.DataTextField = "title";
            this.ddlmb.DataValueField = "id";
            this.ddlmb.DataBind();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            basic.CheckAdmin(this);
            // Binding only on the first load keeps typed input and checkbox states from being
            // replaced before the click handlers read them on postback.
            if(!base.IsPostBack)
            {
                this.bindData();
                this.Getmuban();
                if(base.Request["action"] == "xiugai")
                {
                    this.switchtype();
                }
            }
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            // CommandName is one-based (set in bindData), so subtracting 1 gives the GridView's
            // zero-based index.
            this.gvList.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
            this.bindData();
            this.btnall.Text = "选择全部";
        }

        private void switchtype()
        {
            int id;
            // A missing or non-numeric id leaves id at 0, so both lookups use "id=0".
            int.TryParse(base.Request["id"], out id);
            this.txbcontent.Text = TorneRen.shujuku.GetValueByKey("content,id", "jcxm", "id=" + id);
            this.txbtitle.Text = TorneRen.shujuku.GetValueByKey("title,id", "jcxm", "id=" + id);
            this.btnok.Text = "确定修改";
        }

        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }

        protected global_asax ApplicationInstance
        {
            get
            {
                return (global_asax)this.Context.ApplicationInstance;
            }
        }
    }
}
