public partial class UI_adv
{
    protected global::System.Web.UI.WebControls.TextBox txbbeforelist;
    protected global::System.Web.UI.WebControls.TextBox txbafterlist;
    protected global::System.Web.UI.WebControls.TextBox txbsidelist;
    protected global::System.Web.UI.WebControls.TextBox txbinnews;
    protected global::System.Web.UI.WebControls.TextBox txbbeforenews;
    protected global::System.Web.UI.WebControls.TextBox txbafternews;
    protected global::System.Web.UI.WebControls.TextBox txbsidenews;
}
