public partial class site_Templates_default_gglist
{
    protected global::System.Web.UI.WebControls.DataList dlNews;
}
