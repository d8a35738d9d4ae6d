/*
 * Moderates rows of the liuyan table. A paged GridView lists all rows newest first, and checked
 * rows can be given either of two ispass values or deleted in bulk, with each change logged under
 * the admin's session name. When the query string has action=huifu, a reply panel appears for the
 * row named by id, and its ok button writes the reply text into that row's huifu column. Paging
 * uses one-based page numbers carried in the link CommandName values.
 */
namespace ASP
{
    using TorneRen;
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class UI_liuyan : Page, IRequiresSessionState
    {
        private DataSet ds;
        protected Button btnall;
        protected Button btnExecute;
        protected Button btnok;
        protected LinkButton btnFirst;
        protected LinkButton btnLast;
        protected LinkButton btnNext;
        protected LinkButton btnPrev;
        protected DropDownList ddlOper;
        protected GridView gvList;
        protected HtmlForm form1;
        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        protected Label Label4;
        protected Label Label5;
        protected Label Label6;
        protected Label LblCurrentIndex;
        protected Label LblPageCount;
        protected Label LblRecordCount;
        protected Label lblmb;
        protected Panel plhuifu;
        protected TextBox txbhuifu;

        /// <summary>
        /// Re-queries every row on each call; the GridView pages the full result, and
        /// LblRecordCount shows the total rather than the rows on screen.
        /// </summary>
        private void bindData()
        {
            string sql = "select * from liuyan  order by id desc";
            this.ds = TorneRen.shujuku.GetDataSet(sql);
            this.gvList.DataSource = this.ds;
            this.gvList.DataBind();
            this.LblCurrentIndex.Text = (this.gvList.PageIndex + 1).ToString();
            this.LblPageCount.Text = this.gvList.PageCount.ToString();
            this.LblRecordCount.Text = this.ds.Tables[0].Rows.Count.ToString();
            // With no rows the pager and all its labels are hidden; with a single page only the
            // four links are hidden.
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
            // One-based page numbers for PagerButtonClick; for example, PageIndex 0 of 3 pages
            // gives Prev "1", Next "2" and Last "3".
            this.btnFirst.CommandName = "1";
            this.btnPrev.CommandName = this.gvList.PageIndex == 0 ? "1" : this.gvList.PageIndex.ToString();
            this.btnNext.CommandName = this.gvList.PageCount == 1 ? this.gvList.PageCount.ToString() : (this.gvList.PageIndex + 2).ToString();
            this.btnLast.CommandName = this.gvList.PageCount.ToString();
        }

        protected void btnall_Click(object sender, EventArgs e)
        {
            // The caption is the toggle state: the first caption checks every visible row's box
            // and switches the caption, and the other caption unchecks them again.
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
            // The operation chooses one statement prefix, and each checked row's id is appended;
            // for example, "pass" with id 7 runs the update that sets the first ispass value where
            // id = 7.
            if(oper == "pass")
            {
                sql = "update liuyan set ispass='已审核' where id = ";
            }
            if(oper == "nopass")
            {
                sql = "update liuyan set ispass='未审核' where id = ";
            }
            if(oper == "del")
            {
                sql = "delete from liuyan where id=";
            }
            for (int i = 0; i < this.gvList.Rows.Count; i++)
            {
                if (((CheckBox)this.gvList.Rows[i].Cells[0].FindControl("chkContentId")).Checked)
                {
                    // The id comes from the second cell's text, which must be numeric for
                    // Convert.ToInt32.
                    id = Convert.ToInt32(this.gvList.Rows[i].Cells[1].Text);
                    if(TorneRen.shujuku.ExecuteSql(sql + id))
                    {
                        // The log records the raw operation value (pass, nopass or del), not the
                        // text written to the row.
                        log.log2DB("用户:"
                                        + base.Session["master_name"].ToString()
                                        + "将编号为"
                                        + id
                                        + "的留言信息更新为" + oper);
                    }
                }
            }
            this.bindData();
            this.btnall.Text = "选择全部";
        }

        protected void btnok_Click(object sender, EventArgs e)
        {
            // The target row comes from the query string, not from a form field, so the reply goes
            // to the row the page was opened for.
            string huifu = basic.FilterSQL(this.txbhuifu.Text);
            string idText = basic.FilterSQL(base.Request["id"]);
            int id;
            // Only a whole number is used; for example, "12" updates row 12, while "12a" or an
            // empty id does nothing.
            if (idText.Length != 0 && int.TryParse(idText, out id))
            {
                string sql = "update liuyan set huifu=\'" + huifu + "\' where id=" + id;
                UImsg.PageRender(shujuku.ExecuteSql(sql));
            }
        }

        protected void gvList_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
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
            // The RowType check limits the hover script to data rows, so header and footer rows
            // keep their style.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes.Add("onmouseover", "c=this.style.backgroundColor;this.style.backgroundColor=\'#f4f5eb\'");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=c");
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            basic.CheckAdmin(this);
            if(!base.IsPostBack)
            {
                this.bindData();
            }
            // This runs on every request, postbacks included, so the reply panel stays visible for
            // as long as the query string has action=huifu.
            string action = basic.FilterSQL(base.Request["action"]);
            if(action == "huifu")
            {
                this.plhuifu.Visible = true;
                // The id shown here is display text only; btnok_Click reads and parses it again on
                // its own.
                this.lblmb.Text = "第 " + basic.ForTXT(basic.FilterSQL(base.Request["id"])) + " 号留言";
            }
            else
            {
                this.plhuifu.Visible = false;
            }
        }

        protected void PagerButtonClick(object sender, EventArgs e)
        {
            // CommandName holds a one-based page number, so subtracting 1 gives the zero-based
            // index.
            this.gvList.PageIndex = Convert.ToInt32(((LinkButton)sender).CommandName) - 1;
            this.bindData();
            this.btnall.Text = "选择全部";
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
