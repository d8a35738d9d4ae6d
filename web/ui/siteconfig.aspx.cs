/*
 * Edits the site settings held in row 1 of the config table. On first load every box is filled
 * from basic getters, and a suggested site URL is built from the current address. On submit, four
 * plain fields are checked for content and the cache time for digits, then all ten values are
 * written back in a single update. Short fields go through FilterSQL, and the fields that carry
 * markup (menus, logo, banner, meta, footer) go through SafeRequest.
 */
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
            string siteUrl = basic.FilterSQL(this.txbsiteurl.Text);
            string cacheSj = basic.FilterSQL(this.txbcachesj.Text);
            string indexUrl = basic.FilterSQL(this.txbindex.Text);
            string siteName = basic.FilterSQL(this.txbsitename.Text);
            string qiandaohang = basic.SafeRequest(this.txbqdh.Text);
            string houdaohang = basic.SafeRequest(this.txbhdh.Text);
            string banner = basic.SafeRequest(this.txbbanner.Text);
            string logo = basic.SafeRequest(this.txblogo.Text);
            string meta = basic.SafeRequest(this.txbmeta.Text);
            string bottom = basic.SafeRequest(this.txbbottom.Text);
            // Site URL, cache time, index URL and site name must be non-empty after filtering; the
            // menu, logo, banner, meta and footer fields may be left empty.
            if(siteUrl.Length <= 0 || cacheSj.Length <= 0 || indexUrl.Length <= 0 || siteName.Length <= 0)
            {
                JS.Alert("请检查输入！不能有空值");
            }
            else
            {
                // cachesj is written as quoted text, so this check holds it to what
                // PageValidate.IsNumber accepts.
                if(!PageValidate.IsNumber(cacheSj))
                {
                    JS.Alert("请在缓存时间框输入数字");
                }
                else
                {
                    string sql = "update config set bottom=\'" + bottom
                                    + "\',meta=\'"
                                    + meta
                                    + "\',logo=\'"
                                    + logo
                                    + "\',banner=\'"
                                    + banner
                                    + "\',houdaohang=\'"
                                    + houdaohang
                                    + "\',qiandaohang=\'"
                                    + qiandaohang
                                    + "\',sitename=\'"
                                    + siteName
                                    + "\',indexredict=\'"
                                    + indexUrl
                                    + "\',cachesj=\'"
                                    + cacheSj
                                    + "\',siteurl=\'"
                                    + siteUrl
                                    + "\' where id=\'1\'";
                    // PageRender receives the ExecuteSql result; the boxes keep the submitted
                    // values.
                    UImsg.PageRender(shujuku.ExecuteSql(sql));
                }
            }
        }

        private void GetSiteUrl()
        {
            // Removing the page's own path from the absolute URI leaves the site root; a request
            // for ui/siteconfig.aspx directly under the root yields the root address ending in a
            // slash.
            this.lblsiteurl.Text = "建议参考值" + base.Request.Url.AbsoluteUri.Replace("ui/siteconfig.aspx", "");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            basic.CheckAdmin(this);
            // Page_Load runs before btnok_Click, so refilling the boxes on postbacks would replace
            // the typed values with the stored ones before they are saved.
            if(!base.IsPostBack)
            {
                this.txbsiteurl.Text = basic.GetSiteUrl();
                this.txbcachesj.Text = basic.GetCacheSj().ToString();
                this.txbindex.Text = basic.GetIndexUrl();
                this.txbsitename.Text = basic.GetSiteName();
                // "before" fills txbqdh and "after" fills txbhdh; btnok_Click saves them to
                // qiandaohang and houdaohang respectively.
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
