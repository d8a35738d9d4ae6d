/*
 * Admin page that shows seven advertisement slot texts in text boxes and saves all seven back to
 * the adv table in one update. Page_Load checks admin access first. ShowAdv fills the boxes only
 * on the first request. btnok_Click passes each box through FilterSQL before building the
 * statement.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Data.SqlClient;
/// <summary>
/// 广告位添加类
/// </summary>
public partial class UI_adv : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        TorneRen.basic.CheckAdmin(this);
        if (!IsPostBack)
        {
            // Skipped on postback so that the text the user edited is still in the boxes when
            // btnok_Click reads them.
            ShowAdv();
        }
    }
    private void ShowAdv()
    {
        txbafterlist.Text = TorneRen.Api.Advertisement.Getafterlist();
        txbafternews.Text = TorneRen.Api.Advertisement.Getafternews();
        txbbeforelist.Text = TorneRen.Api.Advertisement.Getbeforelist();
        txbbeforenews.Text = TorneRen.Api.Advertisement.Getbeforenews();
        txbinnews.Text = TorneRen.Api.Advertisement.Getinnews();
        txbsidelist.Text = TorneRen.Api.Advertisement.Getlistside();
        txbsidenews.Text = TorneRen.Api.Advertisement.Getnewsside();

    }

    protected void btnok_Click(object sender, EventArgs e)
    {
        string beforelist = TorneRen.basic.FilterSQL(txbbeforelist.Text);
        string afterlist = TorneRen.basic.FilterSQL(txbafterlist.Text);
        string listside = TorneRen.basic.FilterSQL(txbsidelist.Text);
        string innews = TorneRen.basic.FilterSQL(txbinnews.Text);
        string beforenews = TorneRen.basic.FilterSQL(txbbeforenews.Text);
        string afternews = TorneRen.basic.FilterSQL(txbafternews.Text);
        string newsside = TorneRen.basic.FilterSQL(txbsidenews.Text);

        // The update has no where clause, so every row of adv receives the same seven values. The
        // boolean from ExecuteSql is handed straight to PageRender.
        string strsql = "update adv set [beforelist]='" + beforelist + "',[afterlist]='" + afterlist + "',[beforenews]='" + beforenews + "',[afternews]='" + afternews + "',[listside]='" + listside + "',[newsside]='" + newsside + "',[innews]='" + innews + "'";
        TorneRen.UImsg.PageRender(TorneRen.shujuku.ExecuteSql(strsql));
    }
}
