public partial class comm_pinglun
{
    protected global::System.Web.UI.WebControls.TextBox txbpl;
    protected global::System.Web.UI.WebControls.TextBox txbcode;
}
