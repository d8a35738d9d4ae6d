public partial class site_Templates_default_show
{
    protected global::System.Web.UI.WebControls.DataList dlPages;
    protected global::System.Web.UI.WebControls.Literal litpager;
    protected global::System.Web.UI.WebControls.Literal PreviousLink;
    protected global::System.Web.UI.WebControls.Literal NextLink;
}
