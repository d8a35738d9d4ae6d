public partial class UI_notes
{
    protected global::System.Web.UI.WebControls.GridView gvList;
}
