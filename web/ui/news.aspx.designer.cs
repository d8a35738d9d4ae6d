public partial class UI_news
{
    protected global::System.Web.UI.WebControls.DropDownList ddllm;
    protected global::System.Web.UI.WebControls.TextBox txbTitle;
    protected global::System.Web.UI.WebControls.DropDownList ddltitleColor;
    protected global::System.Web.UI.WebControls.TextBox txbImg;
    protected global::System.Web.UI.WebControls.TextBox txbUrl;
    protected global::System.Web.UI.WebControls.TextBox txbhit;
    protected global::System.Web.UI.WebControls.TextBox txbkeys;
    protected global::System.Web.UI.WebControls.TextBox txbsource;
    protected global::System.Web.UI.WebControls.TextBox txbjianjie;
    protected global::System.Web.UI.WebControls.TextBox txbdata;
    protected global::System.Web.UI.WebControls.CheckBox chkIsEdit;
    protected global::System.Web.UI.WebControls.CheckBox ispicnews;
    protected global::System.Web.UI.WebControls.CheckBox chktj;
    protected global::System.Web.UI.WebControls.CheckBox chktop;
    protected global::System.Web.UI.WebControls.Panel pleditor;
    protected global::System.Web.UI.WebControls.TextBox txbpagetitle;
    protected global::DotNetTextBox.WebEditor txbcontent;
    protected global::System.Web.UI.WebControls.DropDownList ddlpage;
    protected global::System.Web.UI.WebControls.Label lblpagecurrent;
    protected global::System.Web.UI.WebControls.Button btnsyy;
    protected global::System.Web.UI.WebControls.Button btnxyy;
    protected global::System.Web.UI.WebControls.Button btndel;
    protected global::System.Web.UI.WebControls.Panel plzjdy;
    protected global::System.Web.UI.WebControls.FileUpload fudoc;
    protected global::System.Web.UI.WebControls.Panel plpiclist;
    protected global::System.Web.UI.WebControls.Literal litpiclist;
}
