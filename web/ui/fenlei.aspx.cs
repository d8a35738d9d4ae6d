/*
 * Manages the lanmu tree, in which each row points at its parent through parentid and 0 marks a
 * root. Every first request rebuilds the HTML rows in litlist and the three drop-downs by walking
 * the tree depth first. It then acts on the action query value: del removes the given row with all
 * its descendants, and mod shows plmodi filled from that row. The button handlers add root or
 * child rows, update a row's fields or move a row under a new parent, and each reports its result
 * through UImsg.PageRender.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TorneRen;
public partial class UI_fenlei : System.Web.UI.Page
{
    /// <summary>
    /// Collects the ids to delete. GetAllId fills it and DeleteFenleiID joins it into a single IN
    /// list.
    /// </summary>
    ArrayList ids = new ArrayList();
    string action = "";
    
    protected void Page_Load(object sender, EventArgs e)
    {
        TorneRen.basic.CheckAdmin(this);      
        action = TorneRen.basic.FilterSQL(Request["action"]);
        if (action.Length == 0)
        {
            // An empty action becomes "list", which matches no case, so the page only loads the
            // tree.
            action = "list";
        }
        if (!IsPostBack)
        {
            LoadList();
            switch (action)
            {
                case "del":
                    // The tree was already loaded above, and DeleteFenleiID reloads it after the
                    // delete, so the page shows the tree without the removed rows.
                    Delete();
                    break;
                case "mod":
                    modify();
                    break;
            }
        }
    }
    private void modify()
    {
        plmodi.Visible = true;
        int id;
        // Stops when id is not an integer or no lanmu row has it, which leaves plmodi visible but
        // empty.
        if (!int.TryParse(Request["id"], out id) || shujuku.GetDataSet("select id from lanmu where id=?", id).Tables[0].Rows.Count == 0)
        {
            return;
        }
        txbyname.Text = shujuku.GetDataTable("select * from lanmu where id=" + id).Rows[0]["context"].ToString();
        txbpx.Text = shujuku.GetDataTable("select * from lanmu where id=" + id).Rows[0]["paixu"].ToString();
        txblink.Text = shujuku.GetDataTable("select * from lanmu where id=" + id).Rows[0]["link"].ToString();
        // chkpl is only ever set here, never cleared, so it keeps whatever state it had when
        // pinglun is not "1".
        if (shujuku.GetDataTable("select * from lanmu where id=" + id).Rows[0]["pinglun"].ToString() == "1")
        {
            chkpl.Checked = true;
        }
        ddltg.SelectedValue = shujuku.GetDataTable("select * from lanmu where id=" + id).Rows[0]["tougao"].ToString();
    }
    private void Delete()
    {
        int cid;
        if (!int.TryParse(Request["id"], out cid)) { JS.Alert("不允许的操作！"); return; }
        string id = cid.ToString();
        // A depth of 0 makes GetAllId add the starting row itself before its descendants.
        GetAllId(id,0);
        DeleteFenleiID();
    }
    private void LoadList()
    {
        litlist.Text = "";
        ddllm.Items.Clear();
        ddlold.Items.Clear();
        ddlnew.Items.Clear();
        int count = 0;
        MakeTr("0",count);
    }
    private void MakeTr(string id,int count)
    {
        DataView dv = new DataView(shujuku.GetDataTable("select * from lanmu where parentid=" + id+" order by paixu desc,id desc"));
        foreach (DataRowView drv in dv)
        {
            string felgefu = MakeFelgefu(count);
            litlist.Text += "<tr><td>" + felgefu + drv["context"].ToString() + "</td><td>" + drv["paixu"].ToString() +","+ drv["pinglun"].ToString() +"," + drv["tougao"].ToString() + "</td><td>" + drv["link"].ToString() + "</td><td> <a href=del.aspx?T=lanmu&id=" + drv["id"].ToString() + "></a><a href='?action=mod&id=" + drv["id"]
                + "'  title='header=[说明] body=[对分类名称、排序序号、是否允许评论等进行修改]'>修改</a> <a href='?action=del&id=" + drv["id"] + "' title='header=[删除说明] body=[被删除项如果包含子项，那么所有的子项也将被删除]'>删除</a></td></tr>";
            // The same ListItem instance goes into all three drop-downs.
            ListItem item = new ListItem(MakeFelgefu(count) + drv["context"].ToString(), drv["id"].ToString());
            ddllm.Items.Add(item);
            ddlnew.Items.Add(item);
            ddlold.Items.Add(item);
            // Recursing right after each row places its children under it, which gives a pre-order
            // listing. At each level, rows are sorted by paixu and then id, both descending.
            MakeTr(drv["id"].ToString(), count + 1);

        }
    }
    private string MakeFelgefu(int count)
    {
        string felgefu=string.Empty;
        if (count == 0)
        {
            felgefu = "";
        }
        else
        {
            // PadLeft pads to a total width of count, so depth 1 gives "├" alone and depth 3 gives
            // two full-width spaces followed by "├".
            felgefu = "├".PadLeft(count, '　');
        }
        return felgefu;
    }
    private void GetAllId(string id,int count)
    {
        // The starting id is added once, at depth 0, and each child is added before its own
        // subtree. For example, root 5 with children 7 and 9, and 8 under 7, gives the order 5, 7,
        // 8, 9.
        if(count==0)
        {
            ids.Add(id);
        }
        DataView dv = new DataView(shujuku.GetDataTable("select * from lanmu where parentid=" + id+" order by id asc"));
        foreach (DataRowView drv in dv)
        {
            ids.Add(drv["id"].ToString());
            GetAllId(drv["id"].ToString(), count + 1);
        }
    }
    private string ArrayList2String(ArrayList list)
    {
        string str = "";
        foreach (string p in list)
        {
            str += p+",";
        }
        // Drops the trailing comma. The list is never empty when Delete reaches here, because
        // GetAllId always adds the starting id first.
        str = str.Substring(0, str.Length - 1);
        return str;
    }
    private void DeleteFenleiID()
    {
        string sql = "delete from lanmu where id in (" + ArrayList2String(ids)+")";
        shujuku.ExecuteSql(sql);
        LoadList();
    }
    protected void btnziok_Click(object sender, EventArgs e)
    {
        int parentidValue;
        if (!int.TryParse(ddllm.SelectedValue, out parentidValue))
        {
            UImsg.PageRender(false);
            return;
        }
        string parentid = parentidValue.ToString();
        string zifl = TorneRen.basic.FilterSQL(txbzifl.Text);
        // The parent comes from ddllm and must parse as an integer; the new child gets only
        // parentid and context.
        string sql = "insert into lanmu (parentid,context) values(" + parentid + ",'" + zifl + "') ";
        UImsg.PageRender(shujuku.ExecuteSql(sql)); 
    }
    protected void btnroot_Click(object sender, EventArgs e)
    {
        string rootname = TorneRen.basic.FilterSQL(txbroot.Text);
        // Root rows use parentid 0, the value that LoadList starts the tree walk from.
        string sql = "insert into lanmu (parentid,context) values('0','" + rootname + "') ";
        UImsg.PageRender(shujuku.ExecuteSql(sql));
    }
    protected void btnmodok_Click(object sender, EventArgs e)
    {
        string title = TorneRen.basic.FilterSQL(txbyname.Text);
        string cid = TorneRen.basic.FilterSQL(Request["id"]);
        string px = TorneRen.basic.FilterSQL(txbpx.Text);
        // The link goes through SafeRequest rather than FilterSQL, and quotes in the ddltg value
        // are doubled.
        string dzlj = TorneRen.basic.SafeRequest(txblink.Text);
        string jzmuban = ddltg.SelectedItem.Value.Replace("'", "''");
        string pinglun = chkpl.Checked ? "1" : "0";
        if (cid.Length == 0 || title .Length == 0)
        {
            JS.Alert("请输入完整！");
            return;
        }
        int idValue, pxValue;
        // Both the id and the paixu text must parse as integers before the update is built.
        if (!int.TryParse(cid, out idValue) || !int.TryParse(px, out pxValue))
        {
            UImsg.PageRender(false);
            return;
        }
        string sql = "update lanmu set tougao='"+ jzmuban + "' ,pinglun='" + pinglun + "',link='" + dzlj + "',paixu=" + pxValue + ",context='" + title + "' where id=" + idValue;
        UImsg.PageRender(TorneRen.shujuku.ExecuteSql(sql));
    }
    protected void btnmove_Click(object sender, EventArgs e)
    {
        int oldid, newid;
        if (!int.TryParse(ddlold.SelectedValue, out oldid) || !int.TryParse(ddlnew.SelectedValue, out newid))
        {
            UImsg.PageRender(false);
            return;
        }
        // Only oldid's parentid changes, but its children still point at it, so the whole subtree
        // moves under newid.
        string sql = "update lanmu set parentid=" + newid + " where id=" + oldid;
        UImsg.PageRender(TorneRen.shujuku.ExecuteSql(sql));
    }
}
