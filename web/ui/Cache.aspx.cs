/*
 * Shows the ASP.NET application cache to an admin. On each load the page checks admin access, then
 * fills in the process memory figure, the entry count and one HTML row per cache entry. The clear
 * button empties the cache through TorneRenCache and rebuilds all three displays. The restart
 * button unloads the application domain.
 */
namespace ASP
{
    using TorneRen;
    using TorneRen.Caching;
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class UI_Cache : Page, IRequiresSessionState
    {
        protected Button btnClear;
        protected Button btnresetiis;
        protected HtmlForm form1;
        protected Literal litlist;
        protected Label lblcachecount;
        protected Label lblnc;

        protected void btnClear_Click(object sender, EventArgs e)
        {
            // Page_Load has already rendered the list before this handler runs, so the three
            // refresh calls below are what make the page show the emptied cache.
            TorneRenCache.RemoveAllCache();
            this.GetCacheCount();
            this.GetAllCache();
            this.getaspnetn();
        }

        protected void btnresetiis_Click(object sender, EventArgs e)
        {
            // Unloading the domain discards everything held in process, including the cache listed
            // here; the application starts again on the next request.
            HttpRuntime.UnloadAppDomain();
        }

        private void getaspnetn()
        {
            try
            {
                // WorkingSet is in bytes, so dividing by 1048576 gives megabytes; for example,
                // 157286400 bytes shows as 150.00.
                this.lblnc.Text = ((double)Process.GetCurrentProcess().WorkingSet / 1048576).ToString("N2");
            }
            catch
            {
                this.lblnc.Text = "未知";
            }
        }

        protected void GetAllCache()
        {
            this.litlist.Text = "";
            IDictionaryEnumerator enumerator = HttpContext.Current.Cache.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // Each entry becomes one table row holding the value's type in brackets, the key
                // cut to 20 characters, and the value text passed through ForTXT and then cut to
                // 50 characters with a suffix. The literal holds only rows.
                this.litlist.Text = this.litlist.Text + "    <tr><td><font color=blue>["
                                + enumerator.Value.GetType()
                                + "]</font><font color=green>"
                                + basic.GetSubString(enumerator.Key.ToString(), 20)
                                + "</font></td><td>"
                                + basic.GetSubString(basic.ForTXT(enumerator.Value.ToString()), 50, "……")
                                + "</td></tr>";
            }
        }

        private void GetCacheCount()
        {
            this.lblcachecount.Text = HttpContext.Current.Cache.Count.ToString();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            basic.CheckAdmin(this);
            this.getaspnetn();
            this.GetCacheCount();
            this.GetAllCache();
        }

        /// <summary>
        /// Typed view of Context.Profile; the cast throws if the profile object is of another type.
        /// </summary>
        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }

        /// <summary>
        /// Typed view of the application instance; the cast requires it to be global_asax.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return (global_asax)this.Context.ApplicationInstance;
            }
        }
    }
}
