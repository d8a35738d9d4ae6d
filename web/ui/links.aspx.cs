/*
 * Maintains link categories in linkfl and the links filed under them. Each first request lists
 * every category into litlist, ddllm and ddllinkfl. For action mod or modlink, it then loads the
 * category or link given by id into the edit boxes and relabels the matching button. Those button
 * captions later decide between update and insert. Choosing a category in ddllm lists its links
 * with edit and delete anchors, and deletes go through del.aspx.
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
public partial class UI_links : System.Web.UI.Page
{
  
    string action = "";    
    protected void Page_Load(object sender, EventArgs e)
    {
        TorneRen.basic.CheckAdmin(this);      
        action = TorneRen.basic.FilterSQL(Request["action"]);
        if (action.Length == 0)
        {
            action = "list";
        }
        if (!IsPostBack)
        {
            LoadList();
            switch (action)
            {               
                case "mod":
                    modify();
                    break;
                case "modlink":
                    modifylink();
                    break;
            }
        }
    }
    private void modifylink()
    {
        // The caption is switched before the id check, so it selects the update branch in
        // btnlinkok_Click even when this method returns early.
        btnlinkok.Text = "修改";
        int id;
        if (!int.TryParse(Request["id"], out id))
        {
            return;
        }
        // Rows[0] requires a links row with this id to exist.
        DataTable dt = shujuku.GetDataTable("select * from links where id=" + id);
        txblink.Text = dt.Rows[0]["link"].ToString();
        txblogo.Text = dt.Rows[0]["logo"].ToString();
        txbpaixu.Text = dt.Rows[0]["paixu"].ToString();
        txbtitle.Text = dt.Rows[0]["title"].ToString();
        // Selects the category whose value equals the link's fenlei; IndexOf gives -1 when no item
        // has that value.
        ddllinkfl.SelectedIndex = ddllinkfl.Items.IndexOf(ddllinkfl.Items.FindByValue(dt.Rows[0]["fenlei"].ToString()));
    }
    private void modify()
    {
        btnroot.Text = "确定修改";
        int id;
        if (!int.TryParse(Request["id"], out id))
        {
            return;
        }
        txbroot.Text = shujuku.GetDataTable("select * from linkfl where id=" + id).Rows[0]["context"].ToString();
    }
    private void LoadList()
    {
        litlist.Text = "";
        ddllm.Items.Clear();
        ddllinkfl.Items.Clear();
        // One query feeds ddllinkfl by data binding, and ddllm plus the HTML rows are filled by
        // hand.
        DataTable dt = shujuku.GetDataTable("select * from linkfl  order by id asc");

        ddllinkfl.DataSource = dt;
        ddllinkfl.DataTextField = "context";
        ddllinkfl.DataValueField = "id";
        ddllinkfl.DataBind();

        DataView dv = new DataView(dt);
        foreach (DataRowView drv in dv)
        {
            litlist.Text += "<tr><td>" + drv["context"].ToString() + "</td><td>" + drv["id"] + "</td><td><a href='?action=mod&id=" + drv["id"]
                + "'>修改</a>    <a href=del.aspx?T=linkfl&id=" + drv["id"].ToString() + ">删除</a></td></tr>";
            ListItem item = new ListItem(drv["context"].ToString(), drv["id"].ToString());
            ddllm.Items.Add(item);
        }
        // A placeholder item is appended last and selected, so choosing any real category counts
        // as a change of selection.
        ddllm.Items.Add("请选择");
        ddllm.SelectedIndex = ddllm.Items.Count - 1;
    }
   
    protected void btnroot_Click(object sender, EventArgs e)
    {
        string root = TorneRen.basic.FilterSQL(txbroot.Text);
        if (root.Length == 0)
        {
            JS.Alert("请输入完整！");
            return;
        }
        string sql = string.Empty;
        // The caption set by modify marks this submit as an edit; the id is read again from the
        // query string.
        if (btnroot.Text == "确定修改")
        {
            int id;
            if (!int.TryParse(Request["id"], out id))
            {
                UImsg.PageRender(false);
                return;
            }
            sql = "update linkfl set context='" + root + "' where id=" + id;
        }
        else
        {
            sql = "insert into linkfl (context) values('" + root + "') ";
        }
        UImsg.PageRender(shujuku.ExecuteSql(sql));
    }
    protected void btnlinkok_Click(object sender, EventArgs e)
    {
        string title = TorneRen.basic.FilterSQL(txbtitle.Text);
        string paixu = TorneRen.basic.FilterSQL(txbpaixu.Text);
        string link = TorneRen.basic.FilterSQL(txblink.Text);
        string logo = TorneRen.basic.FilterSQL(txblogo.Text);
        // fenlei stores the selected linkfl id as a quoted string.
        string fenlei = ddllinkfl.SelectedValue.Replace("'", "''");

        if (title.Length == 0 || link.Length == 0)
        {
            JS.Alert("请填写标题、链接");
            return;
        }
        string sql = string.Empty;
        if (btnlinkok.Text == "修改")
        {
            int id;
            if (!int.TryParse(Request["id"], out id))
            {
                UImsg.PageRender(false);
                return;
            }
            // paixu is written as a quoted string in both branches, as is fenlei.
            sql = "update links set title='" + title + "',paixu='" + paixu + "',link='" + link + "',logo='" + logo + "',fenlei='" + fenlei + "' where id=" + id;
        }
        else
        {
            sql = "insert into links (fenlei,title,link,logo,paixu) values('" + fenlei + "','" + title + "','" + link + "','" + logo + "','" + paixu + "') ";
        }
        UImsg.PageRender(shujuku.ExecuteSql(sql));
    }
    protected void ddllm_SelectedIndexChanged(object sender, EventArgs e)
    {
        litlink.Text = "";
        // Lists the links whose fenlei equals the selected category id, ordered by paixu from
        // highest to lowest.
        DataView dv = new DataView(shujuku.GetDataTable("select * from links where fenlei='" + ddllm.SelectedValue.Replace("'", "''") + "'  order by paixu desc"));
        foreach (DataRowView drv in dv)
        {
            // An empty logo shows a text placeholder instead of an img tag.
            string logoimg = drv["logo"].ToString() == "" ? "未指定LOGO" : "<img src='" + drv["logo"] + "'>";

            litlink.Text += "<tr><td >" + drv["paixu"] + "</td><td>" + drv["title"].ToString()
                + "</td><td>" + drv["link"].ToString() + "</td><td>" + logoimg + "</td><td><a href='?action=modlink&id=" + drv["id"]
                + "'>修改</a>    <a href=del.aspx?T=links&id=" + drv["id"].ToString() + ">删除</a></td></tr>";                 
        }
    }
}
