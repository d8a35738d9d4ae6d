namespace ASP
{
    using TorneRen;
    using System;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class UI_siteconfig : Page, IRequiresSessionState
    {
        protected Button btnok;
        protected HtmlForm form1;
        protected Label lblsiteurl;
        protected TextBox txbbanner;
        protected TextBox txbbottom;
        protected TextBox txbcachesj;
        protected TextBox txbhdh;
        protected TextBox txbindex;
        protected TextBox txblogo;
        protected TextBox txbmeta;
        protected TextBox txbqdh;
        protected TextBox txbsitename;
        protected TextBox txbsiteurl;

        protected void btnok_Click(object sender, EventArgs e)
        {
            string text1 = basic.FilterSQL(this.txbsiteurl.Text);
            string text2 = basic.FilterSQL(this.txbcachesj.Text);
            string text3 = basic.FilterSQL(this.txbindex.Text);
            string text4 = basic.FilterSQL(this.txbsitename.Text);
            string text5 = basic.SafeRequest(this.txbqdh.Text);
            string text6 = basic.SafeRequest(this.txbhdh.Text);
            string text7 = basic.SafeRequest(this.txbbanner.Text);
            string text8 = basic.SafeRequest(this.txblogo.Text);
            string text9 = basic.SafeRequest(this.txbmeta.Text);
            string text10 = basic.SafeRequest(this.txbbottom.Text);
            if(((text1.Length <= 0)
                            || ((text2.Length <= 0)
                            || ((text3.Length <= 0) || (text4.Length <= 0)))))
            {
                JS.Alert("请检查输入！不能有空值");
            }
            else
            {
                if(!PageValidate.IsNumber(text2))
                {
                    JS.Alert("请在缓存时间框输入数字");
                }
                else
                {
                    string text11 = ("update config set bottom=\'" + text10
                                    + "\',meta=\'"
                                    + text9
                                    + "\',logo=\'"
                                    + text8
                                    + "\',banner=\'"
                                    + text7
                                    + "\',houdaohang=\'"
                                    + text6
                                    + "\',qiandaohang=\'"
                                    + text5
                                    + "\',sitename=\'"
                                    + text4
                                    + "\',indexredict=\'"
                                    + text3
                                    + "\',cachesj=\'"
                                    + text2
                                    + "\',siteurl=\'"
                                    + text1
                                    + "\' where id=\'1\'");
                    UImsg.PageRender(shujuku.ExecuteSql(text11));
                }
            }
        }

        private void GetSiteUrl()
        {
            string text1 = base.Request.Url.AbsoluteUri;
            this.lblsiteurl.Text = ("建议参考值" + text1.Replace("ui/siteconfig.aspx", ""));
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            basic.CheckAdmin(this);
            if(!base.IsPostBack)
            {
                this.txbsiteurl.Text = basic.GetSiteUrl();
                this.txbcachesj.Text = basic.GetCacheSj().ToString();
                this.txbindex.Text = basic.GetIndexUrl();
                this.txbsitename.Text = basic.GetSiteName();
                this.txbqdh.Text = basic.GetUserMenu("before");
                this.txbhdh.Text = basic.GetUserMenu("after");
                this.txblogo.Text = basic.GetSiteLogo();
                this.txbbanner.Text = basic.GetSiteBanner();
                this.txbmeta.Text = basic.GetUserMeta();
                this.txbbottom.Text = basic.GetUserBottom();
                this.GetSiteUrl();
            }
        }

        protected DefaultProfile Profile
        {
            get
            {
                return ((DefaultProfile)(this.Context.Profile));
            }
        }

        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}
