public partial class site_Templates_list
{
    protected global::System.Web.UI.WebControls.DataList dlNews;
    protected global::System.Web.UI.WebControls.Literal litpager;
}
