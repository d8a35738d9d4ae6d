public partial class site_Templates_default_imglist
{
    protected global::System.Web.UI.WebControls.DataList dlNews;
    protected global::System.Web.UI.WebControls.Literal litpager;
}
