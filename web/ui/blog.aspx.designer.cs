public partial class UI_blog
{
    protected global::System.Web.UI.WebControls.GridView gvList;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.Label Label3;
    protected global::System.Web.UI.WebControls.Label Label4;
    protected global::System.Web.UI.WebControls.Label Label5;
    protected global::System.Web.UI.WebControls.Label Label6;
    protected global::System.Web.UI.WebControls.Label LblCurrentIndex;
    protected global::System.Web.UI.WebControls.Label LblPageCount;
    protected global::System.Web.UI.WebControls.Label LblRecordCount;
    protected global::System.Web.UI.WebControls.LinkButton btnFirst;
    protected global::System.Web.UI.WebControls.LinkButton btnPrev;
    protected global::System.Web.UI.WebControls.LinkButton btnNext;
    protected global::System.Web.UI.WebControls.LinkButton btnLast;
    protected global::System.Web.UI.WebControls.Button btnall;
    protected global::System.Web.UI.WebControls.DropDownList ddlOper;
}
