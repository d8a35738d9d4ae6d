public partial class UI_login
{
    protected global::System.Web.UI.WebControls.TextBox txbusername;
    protected global::System.Web.UI.WebControls.TextBox txbpassword;
    protected global::System.Web.UI.WebControls.TextBox txbcode;
}
