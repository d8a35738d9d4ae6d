public partial class UI_tongji
{
    protected global::System.Web.UI.WebControls.Literal litfenlei;
}
