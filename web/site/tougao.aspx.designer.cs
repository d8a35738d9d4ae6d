public partial class site_tougao
{
    protected global::System.Web.UI.WebControls.DropDownList ddllm;
    protected global::System.Web.UI.WebControls.TextBox txbtitle;
    protected global::System.Web.UI.WebControls.TextBox txbauthor;
    protected global::System.Web.UI.WebControls.TextBox txbsource;
    protected global::System.Web.UI.WebControls.TextBox txbjianjie;
    protected global::System.Web.UI.WebControls.TextBox txbcontent;
    protected global::System.Web.UI.WebControls.TextBox txbcode;
}
