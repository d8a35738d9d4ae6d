/*
 * Admin page for creating or editing a news article that can span several pages, shown one at a
 * time in a single editor. Each page's body and title are kept in ViewState under its page number
 * as one string, body then title joined by a fixed separator. The current page and page count are
 * kept in Session. Switch saves the editor into ViewState before loading another page, and the
 * navigation, insert and delete handlers all go through it. On save, page 1 goes to the content
 * table through InsetData or Update, and pages 2 to N are rewritten into contentpage by Savefenye.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Reflection;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;

public partial class UI_news : System.Web.UI.Page
{
    private string artluruid = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, before any form setup.
        TorneRen.basic.CheckAdmin(this);
        if (!IsPostBack)
        {

            // DoPage resets paging to a single page; in edit mode ReadFenye later replaces the
            // page count with the stored one.
            DoPage();
            // The colour list must be bound before colorManipulation, which reads SelectedItem and
            // would fail on an empty list.
            populateDdltitleColor();
            colorManipulation();
            //禁止编辑应该在判断session["power"]之后进行
            MakeTr("1", 0);
            txbdata.Text = DateTime.Now.ToString();
            if (Request["action"] == "xiugai")
            {
                Getdata();
                ReadFenye();
            }
            // Session["power"] must be set, since ToString on a missing entry throws. Only power
            // "8" may tick chkIsEdit, which is saved as ispass; for anyone else it is cleared and
            // locked, so saves write 0.
            if (Session["power"].ToString() == "8")
            {
                chkIsEdit.Enabled = true;
            }
            else
            {
                chkIsEdit.Enabled = false;
                chkIsEdit.Checked = false;
            }
        }
    }
    #region 分页
    /// <summary>
    /// A missing session entry reads as 0, because Convert.ToInt32 returns 0 for null; the fallback
    /// of 1 applies only when the stored value cannot be converted.
    /// </summary>
    private int CurrentPage
    {
        //当前页数
        get
        {
            int i = 1;
            try
            {
                i = Convert.ToInt32(Session["current"]);
            }
            catch
            {
                i = 1;
            }
            return i;
        }
        set { Session["current"] = value; }
    }
    /// <summary>
    /// Same rules as CurrentPage. Session is shared by every request of the user, so the count
    /// carries over between postbacks.
    /// </summary>
    private int TotlePage
    {         //初始化
        get
        {
            int i = 1;
            try
            {
                i = Convert.ToInt32(Session["TotlePage"]);
            }
            catch
            {
                i = 1;
            }
            return i;
        }
        set { Session["TotlePage"] = value; }             //TotlePage返回总页数
    }

    private void DoPage()
    {
        Clear();
        Fillddlpage();
        EnableButtons(1, 1);
    }

    /// <summary>
    /// Only resets the dropdown and the paging counters; page texts already in ViewState stay.
    /// </summary>
    private void Clear()
    {

        ddlpage.Items.Clear();
        TotlePage = 1;
        CurrentPage = 1;
    }

    /// <summary>
    /// Rebuilds items "1" to TotlePage and selects CurrentPage, so CurrentPage must lie in that
    /// range or setting SelectedValue throws. The closing EnableButtons call sets the final button
    /// states.
    /// </summary>
    private void Fillddlpage()
    {
        ddlpage.Items.Clear();
        for (int i = 0; i < TotlePage; i++)
        {
            ddlpage.Items.Add((i + 1).ToString());
        }
        ddlpage.SelectedValue = CurrentPage.ToString();
        lblpagecurrent.Text = CurrentPage.ToString();
        btnsyy.Enabled = true;
        if (CurrentPage == TotlePage)
        {
            btnxyy.Enabled = false;
        }
        EnableButtons(CurrentPage, CurrentPage);

    }
    protected void btninsert_Click(object sender, EventArgs e)
    {
        // The count is raised before Switch so its button check sees the new total. Example: on
        // page 2 of 3, page 2 is saved, the count becomes 4 and an empty page 4 is shown.
        TotlePage++;
        Switch(CurrentPage, TotlePage);
        CurrentPage = TotlePage;
        lblpagecurrent.Text = CurrentPage.ToString();
        Fillddlpage();
    }
    protected void btndel_Click(object sender, EventArgs e)
    {
        // Deletes the page chosen in the dropdown, which navigation keeps equal to the page in the
        // editor.
        MoveNext(Convert.ToInt32(ddlpage.SelectedValue));
        lblpagecurrent.Text = CurrentPage.ToString();
    }
    protected void MoveNext(int delpage)
    {
        // Not the last page: the following page is loaded into the editor and later pages shift
        // down one key. Example: 5 pages, delete 2: the editor shows old page 3, keys 3→2, 4→3 and
        // 5→4 are copied, key "5" is removed and the count becomes 4.
        if (delpage != TotlePage)
        {
            //把delpage+1传入delpage。。。。
            //当点击的是最后一页的时候直接把把最后一页清空，当少于最后一页的时候执行下面的代码
            try
            {
                // A missing key falls back to the bare separator, which splits into two empty
                // strings.
                String[] mrArray = new Regex("TorneRenLoveYM", RegexOptions.IgnoreCase).Split((this.ViewState[(delpage + 1).ToString()] ?? "TorneRenLoveYM").ToString());
                txbcontent.Text = mrArray[0];
                txbpagetitle.Text = mrArray[1];
                for (int i = 0; i < TotlePage - delpage; i++)
                {
                    string info = (this.ViewState[(delpage + i + 1).ToString()] ?? "TorneRenLoveYM").ToString();
                    this.ViewState[(delpage + i).ToString()] = info;
                }
                this.ViewState.Remove(TotlePage.ToString());
            }
            catch { }

            TotlePage--;    //减之前TotlePage=5,减后=4
            Fillddlpage();
        }
        else
        {
            // Last page: the editor is blanked, then Switch stores that blank under the deleted
            // number and opens the previous page. The key is kept holding an empty page rather
            // than removed.
            CurrentPage--;
            TotlePage--;
            txbcontent.Text = "";
            txbpagetitle.Text = "";
            Switch(delpage, delpage - 1);
            Fillddlpage();
        }
    }


    protected void btnxyy_Click(object sender, EventArgs e)
    {
        // Next is disabled on the last page by EnableButtons, so the target never passes
        // TotlePage.
        Switch(CurrentPage, CurrentPage + 1);
        CurrentPage++;
        ddlpage.SelectedValue = CurrentPage.ToString();
        lblpagecurrent.Text = CurrentPage.ToString();
    }
    protected void btnsyy_Click(object sender, EventArgs e)
    {
        Switch(CurrentPage, CurrentPage - 1);
        CurrentPage--;
        ddlpage.SelectedValue = CurrentPage.ToString();
        lblpagecurrent.Text = CurrentPage.ToString();
    }
    protected void ddlpage_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Switch runs before CurrentPage changes because it stores the editor under the page being
        // left.
        Switch(CurrentPage, Convert.ToInt32(ddlpage.SelectedValue));
        CurrentPage = Convert.ToInt32(ddlpage.SelectedValue);
        lblpagecurrent.Text = CurrentPage.ToString();
    }

    protected void Switch(int oldpage, int newpage)
    {
        EnableButtons(oldpage, newpage);

        // Stored as body, separator, title; readers split on the separator and take part 0 as body
        // and part 1 as title.
        this.ViewState[oldpage.ToString()] = txbcontent.Text + "TorneRenLoveYM" + txbpagetitle.Text; // 表示从一个页切换到另一个页时,把值保存到ViewState中
        // A page number never stored yet opens as an empty editor.
        if (this.ViewState[newpage.ToString()] == null)
        {      //当编辑的页码处于新建状态时
            txbcontent.Text = "";
            txbpagetitle.Text = "";
            return;
        }
        Regex r = new Regex("TorneRenLoveYM", RegexOptions.IgnoreCase);
        String[] mrArray = r.Split(this.ViewState[newpage.ToString()].ToString());
        txbcontent.Text = mrArray[0];
        txbpagetitle.Text = mrArray[1];
    }
    protected void EnableButtons(int oldpage, int newpage)
    {
        // Previous is enabled only when newpage > 1, and next only when newpage < TotlePage.
        // Example: page 1 of 1 disables both, and the single dropdown item disables delete.
        if (newpage - 1 > 0)
        {
            btnsyy.Enabled = true;
        }
        else
        {
            btnsyy.Enabled = false;
        }
        if (newpage + 1 > TotlePage)
        {
            btnxyy.Enabled = false;
        }
        else
        {
            btnxyy.Enabled = true;
        }
        if (ddlpage.Items.Count == 1)
        {
            btndel.Enabled = false;
        }
        else
        {
            btndel.Enabled = true;
        }
    }
    protected void SaveToViewState()
    {
        // The editor is stored under the selected page if it has any text, or if that page has no
        // entry yet. An empty editor therefore never overwrites a stored page.
        if (txbpagetitle.Text.Length != 0 || txbcontent.Text.Length != 0 || this.ViewState[ddlpage.SelectedValue] == null)
        {
            this.ViewState[ddlpage.SelectedValue] = txbcontent.Text + "TorneRenLoveYM" + txbpagetitle.Text;
        }
    }
    #endregion
    //修改模式读取分页资料
    protected void ReadFenye()
    {
        // A missing or non-numeric id parses to 0. The page count is rows + 1 because page 1 lives
        // in the content table. Keys come from pageindex, which Savefenye writes as 2 to N.
        int idValue;
        int.TryParse(Request["id"], out idValue);
        string id = idValue.ToString();
        DataTable dt = TorneRen.shujuku.GetDataTable("select * from contentpage where artid='" + id + "' order by id asc");

        TotlePage = dt.Rows.Count + 1;
        Fillddlpage();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            this.ViewState[dt.Rows[i]["pageindex"].ToString()] = dt.Rows[i]["pagecontent"] + "TorneRenLoveYM" + dt.Rows[i]["pagetitle"];
        }
    }
    protected void ddltitleColor_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        // ListItem attributes are not kept across postbacks, so colorManipulation must restyle
        // every item after each change.
        ddltitleColor.BackColor = Color.FromName(ddltitleColor.SelectedItem.Text);
        colorManipulation();
        ddltitleColor.Items.FindByValue(ddltitleColor.SelectedValue).Selected = true;
    }
    /// <summary>
    /// This method is used to apply different color to Dropdown items
    /// </summary>
    private void colorManipulation()
    {
        // Each item's value is a colour name, used directly as its CSS background.
        for (int i = 0; i < ddltitleColor.Items.Count; i++)
        {
            ddltitleColor.Items[i].Attributes.Add("style", "background-color:" + ddltitleColor.Items[i].Value);
        }
        ddltitleColor.BackColor = Color.FromName(ddltitleColor.SelectedItem.Text);
    }
    /// <summary>
    /// Retrieves the final list of colors from the "ALL Known Colors" and     
    /// removes the System Colors from the list    
    /// </summary>
    /// <returns>List<string> finalList</returns>
    private List<string> finalColorList()
    {
        //Get list of all KnownColors    
        string[] allColors = Enum.GetNames(typeof(KnownColor));
        //Create a list to hold KnownColors index who are matching to    
        // "System Colors" properties    
        string[] systemColors =
          new string[typeof(SystemColors).GetProperties().Length];
        // Keeps the names of every KnownColor value that has no SystemColors property of the same
        // name. Because the list holds strings, each item's text and value are the same colour
        // name.
        int counter = 0;    //For indexing the elements in the "systemColors" List    
        //Loop to get the index of colors who are matching to    
        //"SystemColors" properties    
        foreach (MemberInfo item in typeof(SystemColors).GetProperties())
        {
            systemColors[counter++] = item.Name;
        }
        //This is for removing the colors those are similar to "SystemColors"    
        List<string> finalList = new List<string>();
        foreach (string item in allColors)
        {
            if (Array.IndexOf(systemColors, item) < 0)
                finalList.Add(item);
        }
        return finalList;
    }
    /// <summary>
    /// Populates the DropDownList    
    /// </summary>
    private void populateDdltitleColor()
    {
        // Binding replaces any existing items with the filtered colour names.
        ddltitleColor.DataSource = finalColorList();
        ddltitleColor.DataBind();
    }
    //保存到分页表
    protected void Savefenye(string artid)
    {
        // Deletes every contentpage row for the article, then inserts pages 2 to the dropdown's
        // item count. Every one of those keys must exist in ViewState, or ToString on null throws.
        // Single quotes are doubled so the text fits inside SQL string literals.
        string pagetitle = string.Empty;
        string pagecontent = string.Empty;
        TorneRen.shujuku.ExecuteSql("delete  from contentpage where artid=" + artid);

        for (int i = 2; i < ddlpage.Items.Count + 1; i++)
        {
            Regex r = new Regex("TorneRenLoveYM", RegexOptions.IgnoreCase);
            String[] mrArray = r.Split(this.ViewState[i.ToString()].ToString());
            pagecontent = mrArray[0].Replace("'", "''");
            pagetitle = mrArray[1].Replace("'", "''");
            string sql = "insert into contentpage (pagecontent,pagetitle,artid,pageindex) values ('" + pagecontent + "','" + pagetitle + "','" + artid + "','" + i.ToString() + "')";

            TorneRen.shujuku.ExecuteSql(sql);
        }
    }
    protected void InsetData()
    {
        string tcolor = TorneRen.basic.SafeRequest(ddltitleColor.SelectedValue);
        string title = TorneRen.basic.SafeRequest(txbTitle.Text);
        // Strips the full-width spaces and tree glyph that MakeFelgefu prepends, leaving the bare
        // category name.
        string lanmuname = ddllm.SelectedItem.Text.TrimStart('　', '├');
        string lanmuid = ddllm.SelectedValue;
        string img = TorneRen.basic.SafeRequest(txbImg.Text);
        // Requires Session["master_name"] and Session["luruid"] to be set; ToString on a missing
        // entry throws.
        string author = Session["master_name"].ToString();
        string url = TorneRen.basic.SafeRequest(txbUrl.Text);
        //session中存着的ID
        string luruid = Session["luruid"].ToString();
        string pass = string.Empty;

        if (chkIsEdit.Checked)
            pass = "1";
        else
            pass = "0";
        string isimg = string.Empty;
        if (ispicnews.Checked)
            isimg = "1";
        else
            isimg = "0";
        string tj = chktj.Checked ? "1" : "0";
        string istop = chktop.Checked ? "1" : "0";
        string hit = TorneRen.basic.FilterSQL(txbhit.Text);
        string keys = TorneRen.basic.FilterSQL(txbkeys.Text);
        string source = TorneRen.basic.FilterSQL(txbsource.Text);
        // Checks run in order (hit count, title, category), and the first failure alerts and
        // returns without writing anything.
        if (!TorneRen.PageValidate.IsNumber(hit))
        {
            TorneRen.JS.Alert("请输入数字点击量");
            return;
        }

        if (title == "")
        {
            TorneRen.JS.Alert("请输入标题！");
            return;
        }
        if (lanmuname == "")
        {
            TorneRen.JS.Alert("请选择栏目！");
            return;
        }
        // An unparseable date in the textbox makes Convert.ToDateTime throw.
        string data = TorneRen.basic.GetSqliteDate(Convert.ToDateTime(txbdata.Text));
        string jianjie = TorneRen.basic.FilterSQL(txbjianjie.Text);
        Regex r = new Regex("TorneRenLoveYM", RegexOptions.IgnoreCase);
        // Page 1 comes from ViewState["1"], filled by Switch when leaving page 1 or by
        // SaveToViewState when page 1 is selected.
        String[] mrArray = r.Split(this.ViewState["1"].ToString());

        string content = TorneRen.basic.SafeRequest(mrArray[0]);
        string pagetitle = TorneRen.basic.SafeRequest(mrArray[1]);
        string sql = "insert into [content] (pagetitle,ip,source,keys,jianjie,data,hit,istop,tj,tcolor,luruid,isimg,title,lanmuname,lanmuid,Img,Author,url,content,ispass) values ('" + pagetitle + "','" + TorneRen.basic.GetUserIp(this) + "','" + source + "','" + keys + "','" + jianjie + "','" + data + "','" + hit + "','" + istop + "','" + tj + "','" + tcolor + "','" + luruid + "','" + isimg + "','" + title + "','" + lanmuname + "','" + lanmuid + "','" + img + "','" + author + "','" + url + "','" + content + "','" + pass + "') ";
        if (TorneRen.shujuku.ExecuteSql(sql))
        {
            //获取目前插入的文章ID
            Savefenye(TorneRen.shujuku.GetDataSet("select id from content where luruid=? order by id desc limit 1", luruid).Tables[0].Rows[0][0].ToString());
            TorneRen.UImsg.PageRender(log.log2DB(this, "用户:" + author + "发布文章成功,标题是:" + title));
            // Clears only some form fields; stored pages and session paging are left as they are.
            resetinput();
        }
        else
        {
            log.log2DB(this, "用户:" + author + "发布文章失败,标题是:" + title);
            TorneRen.JS.Alert("操作失败");
        }

    }
    protected void Getdata()
    {
        int newsIdValue;
        int.TryParse(Request["id"], out newsIdValue);
        string news_id = newsIdValue.ToString();
        string sql = "select * from  content where id=" + news_id;
        // Expects exactly the article's row; if none matches, Rows[0] throws.
        DataTable dt = TorneRen.shujuku.GetDataTable(sql);
        txbTitle.Text = dt.Rows[0]["title"].ToString();
        // An unknown category id gives IndexOf -1, which clears the selection.
        ddllm.SelectedIndex = ddllm.Items.IndexOf(ddllm.Items.FindByValue(dt.Rows[0]["lanmuid"].ToString()));
        if (dt.Rows[0]["isimg"].ToString() == "1")
        {
            ispicnews.Checked = true;
        }
        txbImg.Text = dt.Rows[0]["img"].ToString();
        txbUrl.Text = dt.Rows[0]["url"].ToString();
        txbcontent.Text = dt.Rows[0]["content"].ToString();
        txbpagetitle.Text = dt.Rows[0]["pagetitle"].ToString();
        this.artluruid = dt.Rows[0]["luruid"].ToString();
        Session["artluruid"] = dt.Rows[0]["luruid"].ToString();
        // The original author is kept in Session so Update writes it back unchanged.
        Session["Author"] = dt.Rows[0]["Author"].ToString();
        ddltitleColor.Text = dt.Rows[0]["tcolor"].ToString();
        if (dt.Rows[0]["istop"].ToString() == "1")
        {
            chktop.Checked = true;
        }
        if (dt.Rows[0]["tj"].ToString() == "1")
        {
            chktj.Checked = true;
        }
        txbhit.Text = dt.Rows[0]["hit"].ToString();
        txbjianjie.Text = dt.Rows[0]["jianjie"].ToString();
        txbkeys.Text = dt.Rows[0]["keys"].ToString();
        txbsource.Text = dt.Rows[0]["source"].ToString();
        txbdata.Text = dt.Rows[0]["data"].ToString();
        // Seeds page 1 so saving works even when the user never leaves page 1.
        this.ViewState["1"] = txbcontent.Text + "TorneRenLoveYM" + txbpagetitle.Text;
    }
    protected void Update()
    {
        string tcolor = TorneRen.basic.SafeRequest(ddltitleColor.SelectedValue);
        string title = TorneRen.basic.SafeRequest(txbTitle.Text);
        string lanmuname = ddllm.SelectedItem.Text.TrimStart('　', '├');
        string lanmuid = ddllm.SelectedValue;
        string img = TorneRen.basic.SafeRequest(txbImg.Text);
        // Author comes from Session["Author"] set by Getdata, not from the editing user.
        string author = Session["Author"].ToString();
        string url = TorneRen.basic.SafeRequest(txbUrl.Text);
        Regex r = new Regex("TorneRenLoveYM", RegexOptions.IgnoreCase);
        String[] mrArray = r.Split(this.ViewState["1"].ToString());
        string content = TorneRen.basic.SafeRequest(mrArray[0]);
        string pagetitle = TorneRen.basic.SafeRequest(mrArray[1]);
        string pass = string.Empty;
        if (chkIsEdit.Checked)
            pass = "1";
        else
            pass = "0";
        string isimg = string.Empty;
        if (ispicnews.Checked)
            isimg = "1";
        else
            isimg = "0";
        if (title == "")
        {
            TorneRen.JS.Alert("请输入标题！");
            return;
        }
        if (lanmuname == "")
        {
            TorneRen.JS.Alert("请选择栏目！");
            return;
        }
        string tj = chktj.Checked ? "1" : "0";
        string istop = chktop.Checked ? "1" : "0";
        string hit = TorneRen.basic.FilterSQL(txbhit.Text);
        if (!TorneRen.PageValidate.IsNumber(hit))
        {
            TorneRen.JS.Alert("请输入数字点击量");
            return;
        }
        string jianjie = TorneRen.basic.FilterSQL(txbjianjie.Text);
        string keys = TorneRen.basic.FilterSQL(txbkeys.Text);
        string source = TorneRen.basic.FilterSQL(txbsource.Text);
        string data = TorneRen.basic.GetSqliteDate(Convert.ToDateTime(txbdata.Text));
        int idValue;
        int.TryParse(Request["id"], out idValue);
        // A non-numeric id becomes 0; the same value keys both the update and the page rewrite.
        string id = idValue.ToString();

        string sql = "update content set pagetitle='" + pagetitle + "',data='" + data + "',keys='" + keys + "',source='" + source + "',jianjie='" + jianjie + "',hit='" + hit + "',istop='" + istop + "',tj='" + tj + "',tcolor='" + tcolor + "',title='" + title + "', isimg='" + isimg + "',lanmuname='" + lanmuname + "',lanmuid='" + lanmuid + "',img='" + img + "',author='" + author + "',url='" + url + "',content='" + content + "',ispass='" + pass + "' where id=" + id;
        if (TorneRen.shujuku.ExecuteSql(sql))
        {
            Savefenye(id);
            TorneRen.UImsg.PageRender(log.log2DB(this, "用户:" + author + "修改文章成功,ID为:" + Request["id"] + ",标题是:" + title));
            resetinput();
        }
        else
        {
            TorneRen.UImsg.PageRender(log.log2DB(this, "用户:" + author + "修改文章失败,ID为:" + Request["id"] + ",标题是:" + title));
            TorneRen.JS.Alert("对不起，操作失败！");
        }
    }
    protected void btnSaveContent_Click(object sender, EventArgs e)
    {
        // Captures the page open in the editor before either save path reads ViewState.
        SaveToViewState();
        if (Request["action"] == "xiugai")
        {
            Update();
        }
        else
        {
            InsetData();

        }
    }
    protected void resetinput()
    {
        txbTitle.Text = string.Empty;
        txbUrl.Text = string.Empty;
        txbcontent.Text = string.Empty;
        txbjianjie.Text = string.Empty;
        txbImg.Text = string.Empty;
        txbhit.Text = string.Empty;
    }

    protected void btneditor_Click(object sender, EventArgs e)
    {
        // Shows the editor panel and hides the upload panel; btnupload_Click does the reverse.
        pleditor.Visible = true;
        plzjdy.Visible = false;
    }
    protected void btnupload_Click(object sender, EventArgs e)
    {
        pleditor.Visible = false;
        plzjdy.Visible = true;
    }
    protected void btnupok_Click(object sender, EventArgs e)
    {
        if (!fudoc.HasFile)
        {
            TorneRen.JS.Alert("请选择一个文档！");
            return;
        }
        //限制上传类型
        if (!(fudoc.FileName.ToUpper().EndsWith(".DOC") || fudoc.FileName.ToUpper().EndsWith(".XLS") || fudoc.FileName.ToUpper().EndsWith(".XLSX") || fudoc.FileName.ToUpper().EndsWith(".DOCX") || fudoc.FileName.ToUpper().EndsWith(".PPTX") || fudoc.FileName.ToUpper().EndsWith(".PPT") || fudoc.FileName.ToUpper().EndsWith(".RAR") || fudoc.FileName.ToUpper().EndsWith(".ZIP") || fudoc.FileName.ToUpper().EndsWith(".JPG") || fudoc.FileName.ToUpper().EndsWith(".BMP") || fudoc.FileName.ToUpper().EndsWith(".GIF")))
        {
            TorneRen.JS.Alert("请选择一个doc文档或者xls文档或者ppt文档！");
            return;
        }
        string leimu = ddllm.SelectedValue;
        // Files go into a folder per category, created when absent.
        string filePath = Server.MapPath("../uploads/" + leimu + "/");
        if (!System.IO.Directory.Exists(filePath))
        {
            System.IO.Directory.CreateDirectory(filePath);
        }
        // The name is a yyyyMMddHHmmss timestamp plus the uppercased extension. Two uploads into
        // one category in the same second hit the same name and the second is refused.
        string fileName = System.DateTime.Now.ToString("yyyyMMddHHmmss");
        int i = fudoc.FileName.LastIndexOf(".");
        string ext = fudoc.FileName.Substring(i, fudoc.FileName.Length - i).ToUpper();
        fileName = fileName + ext;
        if (System.IO.File.Exists(filePath + fileName))
        {
            TorneRen.JS.Alert("指定类别下已存在同名文件！请重命名您要上传的文件！以确保不会重名！");
        }
        else
        {
            try
            {
                fudoc.SaveAs(filePath + fileName);
                // On success the public URL is put into the link field, to be saved with the
                // article.
                txbUrl.Text = TorneRen.basic.GetSiteUrl() + "uploads/" + leimu + "/" + fileName;
                TorneRen.JS.Alert("上传成功！");
            }
            catch (Exception err)
            {
                TorneRen.JS.Alert("上传失败！管理员可能有用的信息：" + err.Message);
                return;
            }
        }
    }
    protected void btngetimg_Click(object sender, EventArgs e)
    {
        plpiclist.Visible = true;
        string strpiclist = "";

        // Each image URL becomes a table row with its index, a 300×200 preview and a link passing
        // the URL to the client function selectit; an empty first entry clears the list instead.
        if (txbcontent.GetImagesUrl[0].ToString() != "")
        {
            for (int i = 0; i < txbcontent.GetImagesUrl.Count; i++)
            {
                strpiclist = strpiclist + "<tr><td></td><td>" + i + ":<img width=300 height=200 src=" + txbcontent.GetImagesUrl[i].ToString() + "><a href='#' onclick=\"selectit('" + txbcontent.GetImagesUrl[i].ToString() + "')\" >选择</a></td></tr>";
            }
            litpiclist.Text = strpiclist;
        }
        else
            litpiclist.Text = "";

    }
    private void MakeTr(string id, int count)
    {

        //返回子栏目列表
        DataTable dt = TorneRen.shujuku.GetDataTable("select * from lanmu where parentid=" + id + " order by id asc");
        DataView dv = new DataView(dt);
        foreach (DataRowView drv in dv)
        {
            ListItem list = new ListItem(MakeFelgefu(count) + drv["context"].ToString(), drv["id"].ToString());
            ddllm.Items.Add(list);
            MakeTr(drv["id"].ToString(), count + 1);
        }
    }
    /// <summary>
    /// 构建分类菜单的Felge
    /// </summary>
    private string MakeFelgefu(int count)
    {
        // Depth 0 gets no prefix. PadLeft pads "├" to count characters with full-width spaces, so
        // depth 1 gives "├" and depth 3 gives two spaces then "├".
        string s = string.Empty;
        if (count == 0)
        {
            s = "";
        }

        else
        {
            s = "├".PadLeft(count, '　');
        }
        return s;
    }
}
