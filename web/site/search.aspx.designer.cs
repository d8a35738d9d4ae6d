public partial class site_sousuo
{
    protected global::System.Web.UI.WebControls.TextBox txbkeys;
    protected global::System.Web.UI.WebControls.DataList dlNews;
}
