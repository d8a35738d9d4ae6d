/*
 * Signs an administrator in. The first request clears the session and runs the IP check. The
 * submit handler compares the typed code with the yzmcode cookie before Chkuser looks up the
 * master row by nicheng. A matching password hash on an account with state "1" fills the session
 * values that other pages read, such as master_name, and stores a fresh random number in the row's
 * cookiess column together with the time and IP.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TorneRen;
public partial class UI_login : System.Web.UI.Page
{
    string userip;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Session.Clear();
            Session.Abandon();
            userip = basic.GetUserIp(this);
            basic.CheckUserIP(this);  
            // A non-empty title query value becomes the page title; the redirects below pass their
            // messages this way.
            Title = basic.FilterSQL(Request["title"]) == "" ? "登录系统" : basic.FilterSQL(Request["title"]);
        }
    }
    /// <summary>
    /// Returns a value in [min, max) by reducing four random bytes, read as a uint, modulo the
    /// range width. For example, min 10000000 and max 99999999 give a width of 89999999, so results
    /// run from 10000000 to 99999998.
    /// </summary>
    private static int NextSecureNumber(int min, int max)
    {
        byte[] buffer = new byte[4];
        using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
        {
            rng.GetBytes(buffer);
        }
        uint value = BitConverter.ToUInt32(buffer, 0);
        return (int)(min + value % (uint)(max - min));
    }
    public void Chkuser()
    {
        string username = basic.FilterSQL(txbusername.Text);
        // Only the MD5MK hash of the filtered password is compared with master_password.
        string passwordHash =  MD5MK.MD5String(basic.FilterSQL(txbpassword.Text));
        string cookiess = NextSecureNumber(10000000, 99999999).ToString();
        string sql = "select * from [master] where nicheng='" + username + "'";
        DataTable dt = shujuku.GetDataTable(sql);
        if (dt.Rows.Count == 0)
        {
            log.log2DB(this,"用户:"+username+" 登陆失败");
            JS.AlertAndRedirect("用户名密码错误", "login.aspx?title=用户名密码错误");
            return;
        }
        // Any state other than "1" is treated as locked, even when the password is right.
        if (dt.Rows[0]["state"].ToString() == "1")
        {
            if (passwordHash == dt.Rows[0]["master_password"].ToString())
            {
                // The session holds the hash of the random number, while the row's cookiess column
                // gets the number itself.
                Session["master_id"] =  MD5MK.MD5String(cookiess);
                Session["master_name"] = dt.Rows[0]["Master_Name"].ToString();
                Session["nicheng"] = username;
                Session["power"] = dt.Rows[0]["power"].ToString();
                Session["pname"] = dt.Rows[0]["pname"].ToString();
                Session["luruid"] = dt.Rows[0]["id"].ToString();
                userip = basic.GetUserIp(this);
                string updates = "update [master] Set cookiess='" + cookiess + "',[lastime]='" + basic.GetSqliteDate() + "',[lastip]='" + userip + "' where id=" + dt.Rows[0]["id"];
                shujuku.ExecuteSql(updates);
                log.log2DB(this,"用户:"+username+"登陆成功");
                JS.AlertAndRedirect("登陆成功!", "../main.aspx");
            }
            else
            {
                log.log2DB(this,"用户:"+username+" 登陆失败");
                JS.AlertAndRedirect("用户名密码错误", "login.aspx?title=用户名密码错误");
            }
        }
        else
        {
            JS.AlertAndRedirect("您的帐户已被锁定，请与系统管理员联系！", "login.aspx?title=帐户锁定，禁止登录");
        }
    }
    protected void btnok_Click(object sender, EventArgs e)
    {
        if (txbusername.Text.Length == 0 || txbpassword.Text.Length == 0 || txbcode.Text.Length == 0)
        {
            JS.Alert("请输入用户名或密码或者验证码");
            return;
        }
        HttpCookie codeCookie = Request.Cookies["yzmcode"];
        // A missing cookie counts as a wrong code. Case is ignored twice over, through ToUpper and
        // through the ignoreCase flag.
        if (codeCookie == null || string.Compare(codeCookie.Value.ToUpper(), txbcode.Text.ToUpper(), true) != 0)
        {
            JS.Alert("验证码错误！");
            return;
        }
        // The text boxes are emptied after Chkuser, so the fields come back blank.
        Chkuser();
        txbpassword.Text = string.Empty;
        txbusername.Text = string.Empty;
    }
    protected void btnexit_Click(object sender, EventArgs e)
    {
        Session.Clear();
        Session.Abandon();
    }
}
