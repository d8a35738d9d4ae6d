public partial class UI_muban
{
    protected global::System.Web.UI.WebControls.Literal litlinkes;
    protected global::System.Web.UI.WebControls.DropDownList ddlxl;
    protected global::System.Web.UI.WebControls.Label lblleibie;
    protected global::System.Web.UI.WebControls.TextBox txbtitle;
    protected global::System.Web.UI.WebControls.TextBox txbcontent;
    protected global::System.Web.UI.WebControls.TextBox txbaddname;
}
