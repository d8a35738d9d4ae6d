public partial class UI_fenlei
{
    protected global::System.Web.UI.WebControls.Literal litlist;
    protected global::System.Web.UI.WebControls.TextBox txbzifl;
    protected global::System.Web.UI.WebControls.DropDownList ddllm;
    protected global::System.Web.UI.WebControls.TextBox txbroot;
    protected global::System.Web.UI.WebControls.Panel plmodi;
    protected global::System.Web.UI.WebControls.TextBox txbyname;
    protected global::System.Web.UI.WebControls.TextBox txbpx;
    protected global::System.Web.UI.WebControls.TextBox txblink;
    protected global::System.Web.UI.WebControls.CheckBox chkpl;
    protected global::System.Web.UI.WebControls.DropDownList ddltg;
    protected global::System.Web.UI.WebControls.DropDownList ddlold;
    protected global::System.Web.UI.WebControls.DropDownList ddlnew;
}
