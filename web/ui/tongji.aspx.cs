/*
 * Admin statistics page that, on every load including postbacks, runs a series of count and sum
 * lookups through GetValueByKey. It appends the results as HTML table rows to the litfenlei
 * literal. Each lookup passes an aggregate, a table and a where condition, and "1=1" selects all
 * rows. A second part reads each lanmu row whose parentid is nonzero and adds that column's
 * article count and hit total, which costs two extra lookups per row.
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
public partial class UI_tongji : System.Web.UI.Page//Page
{
    /// <summary>
    /// These fields hold each lookup's result as text and are used only within Page_Load.
    /// </summary>
    private string UserCount = string.Empty;
    private string ArtCount = string.Empty;
    private string ArtNopassCount = string.Empty;
    private string ArtDelCount = string.Empty;
    private string HitCount = string.Empty;
    private string FlCount = string.Empty;
    private string JcxmCount = string.Empty;
    private string TgCount = string.Empty;
    private string LyCount = string.Empty;
    private string PlCount = string.Empty;
    private string PlOKCount = string.Empty;
    private string IPCount = string.Empty;
    private string CacheCount = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        basic.CheckAdmin(this);
        UserCount = TorneRen.shujuku.GetValueByKey("count(id)", "master", "1=1");
        ArtCount = TorneRen.shujuku.GetValueByKey("count(id)", "content", "1=1");
        ArtNopassCount = TorneRen.shujuku.GetValueByKey("count(id)", "content", "ispass=0");
        ArtDelCount = TorneRen.shujuku.GetValueByKey("count(id)", "content", "isdel=1");
        HitCount = TorneRen.shujuku.GetValueByKey("sum(hit)", "content", "1=1");
        FlCount = TorneRen.shujuku.GetValueByKey("count(id)", "lanmu", "parentid!=0");
        JcxmCount = TorneRen.shujuku.GetValueByKey("count(id)", "jcxm", "1=1");
        TgCount = TorneRen.shujuku.GetValueByKey("count(id)", "tonggao", "1=1");
        LyCount = TorneRen.shujuku.GetValueByKey("count(id)", "liuyan", "1=1");
        PlCount = TorneRen.shujuku.GetValueByKey("count(id)", "pinglun", "1=1");
        // Counts comments whose ispass is anything other than '已审核', the value the comment page
        // writes when it approves a comment.
        PlOKCount = TorneRen.shujuku.GetValueByKey("count(id)", "pinglun", "ispass!='已审核'");
        IPCount = TorneRen.shujuku.GetValueByKey("count(*)", "iptable", "1=1");
        // The number of entries currently in the application cache, not a database value.
        CacheCount = HttpContext.Current.Cache.Count.ToString();
        // Each line appends to the existing litfenlei.Text. If Application["online"] is null, its
        // ToString call throws.
        litfenlei.Text = litfenlei.Text + "<tr><td width='80px'>用户总数</td><td>" + UserCount + "名，在线" + Application["online"].ToString() + "人</td></tr>";
        litfenlei.Text = litfenlei.Text + "<tr><td>文章总数</td><td>" + ArtCount + "条，<span style='color:Red'>未审核" + ArtNopassCount + "条</span>，回收站" + ArtDelCount + "条，共访问" + HitCount + "次</td></tr>";
        litfenlei.Text = litfenlei.Text + "<tr><td>栏目数量</td><td>" + FlCount + "个</td></tr>";
        litfenlei.Text = litfenlei.Text + " <tr><td>基础项目</td><td>" + JcxmCount + "条</td></tr>";
        litfenlei.Text = litfenlei.Text + "<tr><td>通告数量</td><td>" + TgCount + "条</td></tr>";
        litfenlei.Text = litfenlei.Text + "<tr><td>留言数量</td><td>" + LyCount + "条</td></tr>";
        litfenlei.Text = litfenlei.Text + "<tr><td>评论数量</td><td>" + PlCount + "条，<span style='color:Red'>未审核" + PlOKCount + "条</span></td></tr>";          
        litfenlei.Text = litfenlei.Text + "<tr><td>IP安全规则</td><td>" + IPCount + "条</td></tr>";
        litfenlei.Text = litfenlei.Text + "<tr><td>缓存数目</td><td>" + CacheCount + "条</td></tr>";

        // An empty spacer row separates the site totals from the per-column list that follows.
        litfenlei.Text = litfenlei.Text + "<tr><td style='height:15px'></td><td></td></tr>";
        DataTable dt;
        dt = TorneRen.shujuku.GetDataTable("select * from lanmu where parentid!=0");//栏目统计数量
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // Articles are matched by lanmuid. For example, a lanmu row with id 5 leads to two
            // lookups on content with the condition lanmuid=5, one counting ids and one summing
            // hit.
            litfenlei.Text = litfenlei.Text + "<tr><td>" + dt.Rows[i]["context"] + "</td><td>" + TorneRen.shujuku.GetValueByKey("count(id)", "content", "lanmuid=" + dt.Rows[i]["id"]) + "条，共访问<span style='color:Green'>" + TorneRen.shujuku.GetValueByKey("sum(hit)", "content", "lanmuid=" + dt.Rows[i]["id"]) + "</span>次</td></tr>";
        }
    }
}
