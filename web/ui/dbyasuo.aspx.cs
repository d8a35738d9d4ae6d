/*
 * Admin page for the site's SQLite database file in App_Data. One button runs VACUUM through the
 * shared SQL helper and reports the result, and the other copies the database file to a
 * timestamped file next to it, showing success or the exception message in MsgLabel.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public class UI_dbyasuo : System.Web.UI.Page
{
    protected Button btnok;
    protected Button btnbackup;
    protected Label MsgLabel;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        TorneRen.basic.CheckAdmin(this);
    }
    protected string GetFileSize(string filepath)
    {
        FileInfo fi = new FileInfo(filepath);
        // Integer division truncates toward zero: 2047 bytes gives "1KB" and anything under 1024
        // bytes gives "0KB".
        return (fi.Length / 1024).ToString()+"KB";
    }
    protected void btnok_Click(object sender, EventArgs e)
    {
        // VACUUM rebuilds the SQLite file to reclaim unused space, and its result is passed
        // straight to PageRender.
        TorneRen.UImsg.PageRender(TorneRen.shujuku.ExecuteSql("VACUUM"));
    }
    protected void btnbackup_Click(object sender, EventArgs e)
    {
        string filesource = null;
        string filetarget = null;
        // DateTime.Now.ToString() follows the current culture; replacing colons and slashes lets
        // the result be used in a file name.
        string timestamp = System.DateTime.Now.ToString().Replace(":",".").Replace("/","-");
        filesource = Server.MapPath("../App_Data/sqlitecms.db3");
        filetarget = Server.MapPath("../App_Data/" + timestamp + ".db3");
        try
        {
            // With overwrite set to true, a backup whose timestamp text equals an existing file
            // replaces that file.
            System.IO.File.Copy(filesource, filetarget, true);
            MsgLabel.Text = "数据库备份成功到" + timestamp + ".db3!";
        }
        catch (Exception ex)
        {
            MsgLabel.Text = "数据库备份失败，请重试!" + ex.Message;
        }
    }
}
