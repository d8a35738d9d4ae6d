public partial class UI_links
{
    protected global::System.Web.UI.WebControls.Literal litlist;
    protected global::System.Web.UI.WebControls.TextBox txbroot;
    protected global::System.Web.UI.WebControls.Button btnroot;
    protected global::System.Web.UI.WebControls.DropDownList ddllm;
    protected global::System.Web.UI.WebControls.Literal litlink;
    protected global::System.Web.UI.WebControls.DropDownList ddllinkfl;
    protected global::System.Web.UI.WebControls.TextBox txbtitle;
    protected global::System.Web.UI.WebControls.TextBox txbpaixu;
    protected global::System.Web.UI.WebControls.TextBox txblink;
    protected global::System.Web.UI.WebControls.TextBox txblogo;
    protected global::System.Web.UI.WebControls.Button btnlinkok;
}
