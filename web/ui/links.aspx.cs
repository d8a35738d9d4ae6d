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
        btnlinkok.Text = "修改";
        int id;
        if (!int.TryParse(Request["id"], out id))
        {
            return;
        }
        DataTable dt = shujuku.GetDataTable("select * from links where id=" + id);
        txblink.Text = dt.Rows[0]["link"].ToString();
        txblogo.Text = dt.Rows[0]["logo"].ToString();
        txbpaixu.Text = dt.Rows[0]["paixu"].ToString();
        txbtitle.Text = dt.Rows[0]["title"].ToString();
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
        DataTable dtlop = shujuku.GetDataTable("select * from linkfl  order by id asc");

        ddllinkfl.DataSource = dtlop;
        ddllinkfl.DataTextField = "context";
        ddllinkfl.DataValueField = "id";
        ddllinkfl.DataBind();

        DataView dv1 = new DataView(dtlop);
        foreach (DataRowView drv1 in dv1)
        {
            litlist.Text += "<tr><td>" + drv1["context"].ToString() + "</td><td>" + drv1["id"] + "</td><td><a href='?action=mod&id=" + drv1["id"]
                + "'>修改</a>    <a href=del.aspx?T=linkfl&id=" + drv1["id"].ToString() + ">删除</a></td></tr>";
            ListItem item1 = new ListItem(drv1["context"].ToString(), drv1["id"].ToString());
            ddllm.Items.Add(item1);
        }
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
        string sql1 = string.Empty;
        if (btnroot.Text == "确定修改")
        {
            int id;
            if (!int.TryParse(Request["id"], out id))
            {
                UImsg.PageRender(false);
                return;
            }
            sql1 = "update linkfl set context='" + root + "' where id=" + id;
        }
        else
        {
            sql1 = "insert into linkfl (context) values('" + root + "') ";
        }
        UImsg.PageRender(shujuku.ExecuteSql(sql1));
    }
    protected void btnlinkok_Click(object sender, EventArgs e)
    {
        string title = TorneRen.basic.FilterSQL(txbtitle.Text);
        string paixu = TorneRen.basic.FilterSQL(txbpaixu.Text);
        string link = TorneRen.basic.FilterSQL(txblink.Text);
        string logo = TorneRen.basic.FilterSQL(txblogo.Text);
        string fenlzei = ddllinkfl.SelectedValue.ToString().Replace("'", "''");

        if (title.Length == 0 || link.Length == 0)
        {
            JS.Alert("请填写标题、链接");
            return;
        }
        string sql1 = string.Empty;
        if (btnlinkok.Text == "修改")
        {
            int id;
            if (!int.TryParse(Request["id"], out id))
            {
                UImsg.PageRender(false);
                return;
            }
            sql1 = "update links set title='" + title + "',paixu='" + paixu + "',link='" + link + "',logo='" + logo + "',fenlei='" + fenlzei + "' where id=" + id;
        }
        else
        {
            sql1 = "insert into links (fenlei,title,link,logo,paixu) values('" + fenlzei + "','" + title + "','" + link + "','" + logo + "','" + paixu + "') ";
        }
        UImsg.PageRender(shujuku.ExecuteSql(sql1));
    }
    protected void ddllm_SelectedIndexChanged(object sender, EventArgs e)
    {
        litlink.Text = "";
        DataView dv1 = new DataView(shujuku.GetDataTable("select * from links where fenlei='" + ddllm.SelectedValue.Replace("'", "''") + "'  order by paixu desc"));
        foreach (DataRowView drv1 in dv1)
        {
            string logoimg = drv1["logo"].ToString() == "" ? "未指定LOGO" : "<img src='" + drv1["logo"] + "'>";

            litlink.Text += "<tr><td >" + drv1["paixu"] + "</td><td>" + drv1["title"].ToString()
                + "</td><td>" + drv1["link"].ToString() + "</td><td>" + logoimg + "</td><td><a href='?action=modlink&id=" + drv1["id"]
                + "'>修改</a>    <a href=del.aspx?T=links&id=" + drv1["id"].ToString() + ">删除</a></td></tr>";                 
        }
    }
}
