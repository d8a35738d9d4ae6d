/*
 * Admin page for template records in the muban table. It lists every template as a link that
 * carries its id in the query string. It loads the selected template's title, plus one column
 * chosen by the ddlxl drop-down, into text boxes, and lets the user update, add or delete
 * templates. The id is read again from Request["id"] in each handler and is not kept in page
 * state, so update and delete act on whichever template link was last followed. The id and leibie
 * fields are reassigned before each use and hold nothing across requests.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
public partial class UI_muban : System.Web.UI.Page//Page
{
    string id = string.Empty;
    string leibie = string.Empty; 
    protected void Page_Load(object sender, EventArgs e)
    {
        TorneRen.basic.CheckAdmin(this);
        if (!IsPostBack)
        {
            GetMuban();
            chkmuban();
        }
    }
    //获取模板
    protected void GetMuban()
    {
        string s = string.Empty;
        string strsql = "select id,title from muban ";
        DataTable dt = TorneRen.shujuku.GetDataTable(strsql);
        for (int i = 0; i < dt.Rows.Count;i++ )
        {
            // Each link reloads this page with the row's id. Titles go through ForTXT before being
            // placed in the HTML, while ids are written as stored.
            s = s + "<a href='muban.aspx?id=" + dt.Rows[i]["id"].ToString() + "' target=\"_self\" >" + TorneRen.basic.ForTXT(dt.Rows[i]["title"].ToString()) + "</a>&nbsp;&nbsp;";
        }
        litlinkes.Text = s;
    }
    /// <summary>
    /// 绑定内容
    /// </summary>
    /// <param name="id"></param>
    /// <param name="leibie"></param>
    protected void Fillblank(string id, string leibie)
    {
        int numId;
        // A non-numeric id leaves numId at 0, so the query then asks for id=0.
        int.TryParse(id, out numId);
        string strsql = "select * from muban where id=" + numId;
        // When testread returns false, the three fields are cleared instead of reading Rows[0]
        // from an empty table.
        if (TorneRen.shujuku.testread(strsql))
        {
            DataTable dt = TorneRen.shujuku.GetDataTable(strsql);
            txbtitle.Text = dt.Rows[0]["title"].ToString();
            // leibie is the drop-down's selected value, used as a column name, so the box shows
            // whichever template column is currently chosen.
            txbcontent.Text = dt.Rows[0][leibie].ToString();

            // Shows the visible text of the drop-down item whose column was just loaded.
            lblleibie.Text = ddlxl.SelectedItem.Text;
        }
        else
        {
            txbtitle.Text = "";
            txbcontent.Text = "";
            lblleibie.Text = "";
        }
    }
    //模板内容变化
    protected void chkmuban()
    {
        // Without an id in the query string nothing is loaded, and the edit fields keep their
        // current contents.
        if (Request["id"]!=null && Request["id"]!="")//选择某一模板编辑
        {
            id = TorneRen.basic.SafeRequest(Request["id"]);
            leibie = ddlxl.SelectedValue;
            Fillblank(id, leibie);
        }
    }
    //更新总方法
    protected void Updatemb(string id,string leibie,string content,string title)
    {
        int numId;
        int.TryParse(id, out numId);
        // leibie goes into the statement unquoted as the column name, while content and title go
        // in quoted. A failed id parse yields where id=0.
        string strsql = "update muban set "+leibie+" = '"+content+"' ,title='"+title+"' where id=" + numId;
        TorneRen.UImsg.PageRender(TorneRen.shujuku.ExecuteSql(strsql));
    }
    /// <summary>
    /// 选择模板类型的时候
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ddlxl_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Reloads the content box from the newly chosen column of the same template, because
        // chkmuban reads leibie from the drop-down.
        chkmuban();      
    }

    protected void btnok_Click(object sender, EventArgs e)
    {
        // The content must contain "htm" in any letter case. For example, "news.HTML" passes and
        // "news.txt" is rejected.
        if (!txbcontent.Text.ToLower().Contains("htm"))
        {
            TorneRen.JS.Alert("请输入正确的模板路径！");
            return;
        }
        if (txbtitle.Text.Trim().Length == 0)
        {
            TorneRen.JS.Alert("请输入标题！");
            return;
        }
        // Saving happens only when the query string has an id. Otherwise the click does nothing
        // once validation passes.
        if (Request["id"] != null && Request["id"]!="")//选择某一模板编辑
        {
            id = TorneRen.basic.SafeRequest(Request["id"]);
            leibie = ddlxl.SelectedValue;
            // The content is passed through SafeRequest and the title through FilterSQL before
            // Updatemb builds the statement.
            Updatemb(id, leibie, TorneRen.basic.SafeRequest(txbcontent.Text), TorneRen.basic.FilterSQL(txbtitle.Text));
        }
    }
    /// <summary>
    /// 添加新的模板
    /// </summary>
    protected void btnaddok_Click(object sender, EventArgs e)
    {
        if ( txbaddname.Text.Trim().Length==0)
        {
            TorneRen.JS.Alert("请输入模板名称！");
            return;
        }
        // The new row gets only a title. Its template columns stay unset until a later edit writes
        // them.
        string strsql = "insert into muban (title) values ('" + TorneRen.basic.FilterSQL(txbaddname.Text) + "')";
        TorneRen.UImsg.PageRender(TorneRen.shujuku.ExecuteSql(strsql));
    }
    /// <summary>
    /// 删除选定的模板
    /// </summary>
    protected void btndel_Click(object sender, EventArgs e)
    {
        if (Request["id"] != null && Request["id"] != "")
        {
            id = TorneRen.basic.SafeRequest(Request["id"]);
            int numId;
            int.TryParse(id, out numId);
            // Same parse rule as elsewhere: an id that is not a number becomes 0.
            string strsql = "delete from muban where id="+numId;
            TorneRen.UImsg.PageRender(TorneRen.shujuku.ExecuteSql(strsql));
        }
        else
        {
            TorneRen.JS.Alert("请先选择模板！");
        }

    }
}
