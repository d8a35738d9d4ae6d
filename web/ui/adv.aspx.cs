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
        string t1 = TorneRen.basic.FilterSQL(txbbeforelist.Text);
        string t2 = TorneRen.basic.FilterSQL(txbafterlist.Text);
        string t3 = TorneRen.basic.FilterSQL(txbsidelist.Text);
        string t4 = TorneRen.basic.FilterSQL(txbinnews.Text);
        string t5 = TorneRen.basic.FilterSQL(txbbeforenews.Text);
        string t6 = TorneRen.basic.FilterSQL(txbafternews.Text);
        string t7 = TorneRen.basic.FilterSQL(txbsidenews.Text);

        string strsql = "update adv set [beforelist]='" + t1 + "',[afterlist]='" + t2 + "',[beforenews]='" + t5 + "',[afternews]='" + t6 + "',[listside]='" + t3 + "',[newsside]='" + t7 + "',[innews]='" + t4 + "'";
        TorneRen.UImsg.PageRender(TorneRen.shujuku.ExecuteSql(strsql));
    }
}
