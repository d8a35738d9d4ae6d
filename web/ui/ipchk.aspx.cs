/*
 * Lets an admin keep a list of IP ranges, each stored as a begin and end address in a row of
 * iptable. A click on the ok button inserts the typed range and then re-reads the whole table into
 * HTML rows, each with a link to del.aspx naming the table and the row id. An ip value in the
 * query string pre-fills both boxes on first load, so a single address becomes a one-address
 * range.
 */
namespace ASP
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class UI_ipchk : Page, IRequiresSessionState
    {
        protected Button btnok;
        protected HtmlForm form1;
        protected Literal litiplist;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected RegularExpressionValidator rxv;
        protected TextBox txbbip;
        protected TextBox txbeip;

        protected void btnok_Click(object sender, EventArgs e)
        {
            this.InsertIP();
            this.GetIpList();
        }

        protected void GetIpList()
        {
            string sql = "select * from iptable";
            DataTable dataTable = TorneRen.shujuku.GetDataTable(sql);
            string html = "";
            for(int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Column values are written into the markup exactly as stored; the delete link
                // passes the table name and the numeric id as query parameters.
                html = html + " <tr><td>"
                                + dataTable.Rows[i]["bip"]
                                + "</td><td>"
                                + dataTable.Rows[i]["eip"]
                                + "</td><td><a href=\'/ui/del.aspx?T=iptable&id="
                                + dataTable.Rows[i]["id"].ToString()
                                + "\' >删除</a></td></tr>";
            }
            this.litiplist.Text = html;
        }

        protected void InsertIP()
        {
            string bip = this.txbbip.Text;
            string eip = this.txbeip.Text;
            // Single quotes are doubled so each value stays inside its SQL string literal; for
            // example, a'b is sent as a''b.
            string sql = "insert into iptable (bip,eip) values (\'"
                        + bip.Replace("'", "''")
                        + "\',\'"
                        + eip.Replace("'", "''")
                        + "\')";
            if(TorneRen.shujuku.ExecuteSql(sql))
            {
                // Only a successful insert is logged, with the admin name taken from session. Both
                // boxes are cleared whether or not the insert succeeded.
                TorneRen.UImsg.PageRender(log.log2DB("用户:"
                                + base.Session["master_name"].ToString()
                                + "添加IP限制"
                                + bip
                                + "-" + eip));
            }
            this.txbeip.Text = "";
            this.txbbip.Text = "";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            TorneRen.basic.CheckAdmin(this);
            try
            {
                // When the request has no ip value, Request["ip"] is null and .Length throws; the
                // empty catch turns that into skipping the pre-fill.
                if(!base.IsPostBack && base.Request["ip"].Length > 0)
                {
                    this.txbbip.Text = base.Request["ip"];
                    this.txbeip.Text = base.Request["ip"];
                }
            }
            catch
            {
            }
            // On postbacks the list is only rebuilt by btnok_Click, after the insert.
            if(!base.IsPostBack)
            {
                this.GetIpList();
            }
        }

        protected void txbbip_TextChanged(object sender, EventArgs e)
        {
            // Copies the begin address into the end box, so typing one address yields a
            // one-address range unless the end box is edited afterwards.
            this.txbeip.Text = this.txbbip.Text;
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
