public partial class Templates_default_Default
{
    protected global::System.Web.UI.WebControls.DataList dlAll;
}
