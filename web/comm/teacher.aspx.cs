/*
 * Loads one user's profile text by numeric id for the page markup, and fills the title and footer
 * strings.
 */
using System;
using System.Data;

    /// <summary>
    /// 管理员个人简介（后台“个人简介”的“点击访问”链接 comm/teacher.aspx?id=用户id）。
    /// </summary>
    public partial class comm_teacher : System.Web.UI.Page
    {
        public string HtmlTtile = string.Empty;
        public string HtmlBottom = string.Empty;
        public string UserName = string.Empty;
        public string Grjj = "暂无记录";

        protected void Page_Load(object sender, EventArgs e)
        {
            TorneRen.basic.CheckUserIP(this);
            string id = TorneRen.basic.FilterSQL(Request["id"]);
            // A missing or non-numeric id skips the query, leaving UserName empty and Grjj at its
            // default text.
            if (TorneRen.PageValidate.IsNumber(id))
            {
                // The id is bound to the ? parameter; with no row the defaults stay.
                DataTable dt = TorneRen.shujuku.GetDataSet("select username,grjj from grjj where userid=?", id).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    UserName = dt.Rows[0]["username"].ToString();
                    Grjj = dt.Rows[0]["grjj"].ToString();
                }
            }
            // Built even when no row was found, so the title then starts with " 简介-".
            HtmlTtile = UserName + " 简介-" + TorneRen.basic.GetSiteName();
            HtmlBottom = TorneRen.Api.Bottom.show();
        }
    }
