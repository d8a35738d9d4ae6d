public partial class comm_liuyan
{
    protected global::System.Web.UI.WebControls.DataList dlNews;
    protected global::System.Web.UI.WebControls.Literal litpager;
    protected global::System.Web.UI.WebControls.TextBox txbname;
    protected global::System.Web.UI.WebControls.TextBox txbzhuti;
    protected global::System.Web.UI.WebControls.TextBox txbzhuye;
    protected global::System.Web.UI.WebControls.TextBox txbmail;
    protected global::System.Web.UI.WebControls.TextBox txbneirong;
    protected global::System.Web.UI.WebControls.TextBox txbcode;
}
