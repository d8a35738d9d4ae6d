/*
 * A WebControl that takes over paging, row colouring, a leading Select column, sorting and
 * client-side row navigation for a DataGrid, which it finds on the page by the ID in the DataGrid
 * property. It also renders its own pager bar of page-number links and a page drop-down. OnInit
 * calls PageLoad, which looks up the grid, turns paging on, hides the grid's pager, writes
 * settings onto the grid as HTML attributes, fixes up column 0 and hooks the grid's events. All
 * settings and the paging and sorting state live in this control's ViewState, so they carry across
 * postbacks. When the grid binds, Grid_DataBinding finds its DataTable, applies the stored sort
 * and clamps the page index. Pager links post back to RaisePostBackEvent, and the PageIndex setter
 * raises PageWillChange; header clicks go through Grid_SortCommand and then raise SortCommand.
 */
namespace DragonWebControls
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Drawing.Design;

    /// <summary>
    /// IPostBackEventHandler routes postbacks built with GetPostBackClientHyperlink(this, ...) to
    /// RaisePostBackEvent. INamingContainer places child IDs under this control's UniqueID.
    /// </summary>
    [
    ToolboxData("<{0}:GridPager runat=server></{0}:GridPager>"),
    DefaultProperty("DataGrid"),
    DefaultEvent("PageWillChange")
    ]
    public class GridPager : System.Web.UI.WebControls.WebControl, INamingContainer, IPostBackEventHandler
    {
        /// <summary>
        /// Constant text returned by the read-only Author property.
        /// </summary>
        private static readonly string _author = "王小明(XIAOMING) 2005年4月10日C#制作";
        /// <summary>
        /// The controlled grid. It is assigned only in PageLoad and stays null when the DataGrid ID
        /// is empty or not found. Several setters test it for null so they can run before PageLoad.
        /// </summary>
        private DataGrid _DataGrid;
        /// <summary>
        /// DataTable behind the grid's DataSource, resolved by GetDataSource during binding. It is
        /// used for the row count, for sorting through its DefaultView, and for clamping the page
        /// index.
        /// </summary>
        private DataTable _Table;

        public GridPager()
        {
            // By default the pager bar spans its container; Render writes this Width into the
            // table's style attribute.
            Width = new Unit("100%");
        }

        #region 属性

        /// <summary>
        /// True when there is no Page or no Page.Application, that is, when the control is not
        /// running inside a live application request. SetColor applies row colours and select
        /// images only in this case.
        /// </summary>
        private bool Design
        {
            get
            {
                if (Page != null && Page.Application != null)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
        }


        [
            Category("关于"),
            Description("关于作者"),
            Editor(typeof(MyEditor), typeof(UITypeEditor))
        ]
        public string Author
        {
            get { return _author; }

        }

        #region Design

        /// <summary>
        /// ID passed to Page.FindControl in PageLoad. When it is unset the getter returns an empty
        /// string, and PageLoad then leaves the grid untouched.
        /// </summary>
        [Category("设置"), Description("要控制分页的DataGrid的ID"), TypeConverter(typeof(DatagridConvert))]
        public string DataGrid
        {
            get
            {
                // Each property keeps its own ViewState key. A missing key means the property was
                // never set, and the getter returns its default without storing it.
                object datagrid = ViewState["_datagrid"];
                if (datagrid != null)
                {
                    return (string)datagrid;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                ViewState["_datagrid"] = value;

            }

        }

        /// <summary>
        /// Rows per page, default 20. It is copied to the grid in PageLoad and is also used in
        /// Grid_DataBinding to work out whether PageIndex is still in range.
        /// </summary>
        [Category("设置"), Description("每页的行数"), DefaultValue(20)]
        public int PageSize
        {
            get
            {
                object size = ViewState["_pagesize"];
                if (size != null)
                {
                    return (int)size;
                }
                else
                {
                    return 20;
                }
            }
            set
            {
                ViewState["_pagesize"] = value;
                // Setting it after PageLoad updates the attached grid at once; before PageLoad,
                // PageLoad copies the value later.
                if (_DataGrid != null) _DataGrid.PageSize = value;
            }
        }


        /// <summary>
        /// Number of page-number links per group in Render. It is the divisor for CurrentGroup and
        /// LastGroup.
        /// </summary>
        [Category("设置"), Description("导航按钮的个数"), DefaultValue(10)]
        public int ButtonCount
        {
            get
            {
                object size = ViewState["_buttoncount"];
                if (size != null)
                {
                    return (int)size;
                }
                else
                {
                    return 10;
                }
            }
            set
            {
                // Zero or negative values throw, so CurrentGroup and LastGroup never divide by
                // zero.
                if (value > 0)
                {
                    ViewState["_buttoncount"] = value;
                }
                else
                {
                    throw new Exception("导航按钮的个数必须大于零");
                }
            }
        }

        /// <summary>
        /// When false, Render leaves out the whole navigation cell: first, previous group, numbers,
        /// next group and last.
        /// </summary>
        [Category("设置"), Description("是否显示导航按钮"), DefaultValue(true)]
        public bool ShowButton
        {
            get
            {
                object show = ViewState["_showbutton"];
                if (show != null)
                {
                    return (bool)show;
                }
                else
                {
                    return true;
                }
            }
            set { ViewState["_showbutton"] = value; }
        }

        /// <summary>
        /// When false, Render leaves out the cell holding the page select box.
        /// </summary>
        [Category("设置"), Description("是否下拉列表导航按钮"), DefaultValue(true)]
        public bool ShowDropDownList
        {
            get
            {
                object ShowDropDownList = ViewState["_ShowDropDownList"];
                if (ShowDropDownList != null) return (bool)ShowDropDownList; else return true;
            }
            set { this.ViewState["_ShowDropDownList"] = value; }
        }

        /// <summary>
        /// Total row count shown in the pager summary. It reads 0 until Grid_DataBinding stores the
        /// table's row count.
        /// </summary>
        [Description("总行数"), Browsable(false)]
        public int ReportCount
        {
            get
            {
                object count = ViewState["_ReportCount"];
                if (count == null)
                {
                    return 0;
                }
                else
                {
                    return (int)count;
                }


            }
            set
            {
                ViewState["_ReportCount"] = _Table.Rows.Count;
            }

        }

        /// <summary>
        /// Read straight from the grid's PageCount, so it reflects the grid's last binding; it is 0
        /// when no grid is attached.
        /// </summary>
        [Description("总页数"), DefaultValue(0), Browsable(false)]
        public int PageCount
        {
            get
            {
                if (_DataGrid != null)
                {
                    return _DataGrid.PageCount;
                }
                else return 0;
            }
        }

        /// <summary>
        /// Zero-based current page, kept in ViewState. Grid_DataBinding copies it to the grid's
        /// CurrentPageIndex.
        /// </summary>
        [Description("当前页"), DefaultValue(0), Browsable(false)]
        public int PageIndex
        {

            get
            {
                object index = ViewState["_pageindex"];
                if (index != null)
                {
                    return (int)index;
                }
                else
                {
                    return 0;
                }
            }
            // Any assignment stores the value, clears the grid selection and raises PageWillChange
            // with the stored index, even when the value is unchanged. The grid's CurrentPageIndex
            // is only updated later, in Grid_DataBinding.
            set
            {
                ViewState["_pageindex"] = value;
                PageChangeEventHandle handler = (PageChangeEventHandle)Events[PageChangeEvent];
                // Clearing SelectedIndex keeps the highlighted row position from carrying over to
                // the rows of another page.
                _DataGrid.SelectedIndex = -1;
                if (handler != null) handler(this, new PageChangeEventArgs(PageIndex));
            }

        }

        /// <summary>
        /// Zero-based index of the last button group. Example: PageCount 23 with ButtonCount 10
        /// gives (23-1)/10 = 2, so groups run 0 to 2. With PageCount 0, (0-1)/10 truncates to 0 in
        /// C#.
        /// </summary>
        [Browsable(false), DefaultValue(0), Description("最后一组")]
        private int LastGroup
        {
            get
            {
                return (PageCount - 1) / ButtonCount;

            }

        }

        /// <summary>
        /// Group that holds the current page. Example: PageIndex 14 with ButtonCount 10 gives 14/10
        /// = 1, the group showing pages 11 to 20.
        /// </summary>
        [Description("当前组"), DefaultValue(0), Browsable(false)]
        private int CurrentGroup
        {
            get
            {
                return PageIndex / ButtonCount;

            }

        }

        /// <summary>
        /// Text colour of the current page's number in Render, default Red. That link is also drawn
        /// without an href.
        /// </summary>
        [Category("外观"), Description("当前页导航按钮的颜色"), DefaultValue("Red"), TypeConverter(typeof(WebColorConverter))]
        public Color CurrentColor
        {
            get
            {
                object color = ViewState["_currentcolor"];
                if (color != null)
                {
                    return (Color)color;
                }
                else
                {
                    return ColorTranslator.FromHtml("Red");
                }
            }
            set { ViewState["_currentcolor"] = value; }
        }

        /// <summary>
        /// URL of the script include, registered once per page in OnInit under the key
        /// "DragonControl".
        /// </summary>
        [Category("常规"), Description("客户端脚本位置"), DefaultValue("../Scripts/DragonControl.js"), Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(UITypeEditor))]
        public string ScriptSrc
        {
            get
            {
                object scriptsrc = ViewState["_script"];
                if (scriptsrc != null)
                {
                    return (string)scriptsrc;
                }
                else
                {
                    return "../Scripts/DragonControl.js";
                }
            }
            set { ViewState["_script"] = value; }
        }
        #endregion
        #region GuiseDesigner
        /// <summary>
        /// Master switch for grid styling. PageLoad writes the border, style and colour attributes
        /// only when it is on, the GridColor setter updates the border only when it is on, and
        /// SetColor colours rows only when it is on.
        /// </summary>
        [Category("DataGrid 设置"), Description("是否控制DataGrid的外观颜色"), DefaultValue(true)]
        public bool GuiseColor
        {
            get
            {
                object GuiseColor = ViewState["_GuiseColor"];
                if (GuiseColor != null)
                {
                    return (bool)GuiseColor;
                }
                else
                {
                    return true;
                }
            }
            set { ViewState["_GuiseColor"] = value; }
        }

        [Category("DataGrid 设置"), Description("当DataGrid边框的颜色"), DefaultValue("#6595D6"), TypeConverter(typeof(WebColorConverter))]
        public Color GridColor
        {
            get
            {
                object GridColor = ViewState["_GridColor"];
                if (GridColor != null)
                {
                    return (Color)GridColor;
                }
                else
                {
                    return ColorTranslator.FromHtml("#6595D6");
                }
            }
            // Pushed to an attached grid at once only while GuiseColor is true; otherwise it is
            // just stored for PageLoad.
            set
            {
                ViewState["_GridColor"] = value;
                if (_DataGrid != null)
                {
                    if (this.GuiseColor) _DataGrid.BorderColor = value;
                }
            }
        }

        /// <summary>
        /// When false, PageLoad leaves the HotColor attribute off the grid.
        /// </summary>
        [Category("DataGrid 设置"), Description("是否控制DataGrid鼠标悬停在行上时的颜色"), DefaultValue(true)]
        public bool GuiseHotColor
        {
            get
            {
                object GuiseHotColor = ViewState["_GuiseHotColor"];
                if (GuiseHotColor != null)
                {
                    return (bool)GuiseHotColor;
                }
                else
                {
                    return true;
                }
            }
            set { ViewState["_GuiseHotColor"] = value; }
        }

        /// <summary>
        /// Used only in PageLoad, written as the grid's HotColor attribute in HTML colour form.
        /// </summary>
        [Category("DataGrid 设置"), Description("当鼠标悬停在行上时的颜色"), DefaultValue("#C1D2EE"), TypeConverter(typeof(WebColorConverter))]
        public Color HotColor
        {
            get
            {
                object hotcolor = ViewState["_hotcolor"];
                if (hotcolor != null)
                {
                    return (Color)hotcolor;
                }
                else
                {
                    return ColorTranslator.FromHtml("#C1D2EE");
                }
            }
            set
            {
                ViewState["_hotcolor"] = value;
            }
        }



        /// <summary>
        /// Used twice: as the grid's AlternatingColor attribute, and by SetColor as the bgColor and
        /// onmouseout colour of alternating rows.
        /// </summary>
        [Category("DataGrid 设置"), Description("交替行的颜色"), DefaultValue("#E1F0FF"), TypeConverter(typeof(WebColorConverter))]
        public Color AlternatingRowColor
        {
            get
            {
                object color = ViewState["_AlternatingRowColor"];
                if (color != null)
                {
                    return (Color)color;
                }
                else
                {
                    return ColorTranslator.FromHtml("#E1F0FF");
                }
            }
            set
            {
                ViewState["_AlternatingRowColor"] = value;
            }
        }
        /// <summary>
        /// Used as the grid's RowColor attribute and by SetColor for ordinary rows.
        /// </summary>
        [Category("DataGrid 设置"), Description("行的颜色"), DefaultValue("White"), TypeConverter(typeof(WebColorConverter))]
        public Color RowColor
        {
            get
            {
                object color = ViewState["_rowcolor"];
                if (color != null)
                {
                    return (Color)color;
                }
                else
                {
                    return ColorTranslator.FromHtml("White");
                }
            }
            set
            {
                ViewState["_rowcolor"] = value;
            }
        }
        /// <summary>
        /// Background of the selected row in SetColor, and the grid's SelectRowColor attribute.
        /// </summary>
        [Category("DataGrid 设置"), Description("选定行的颜色"), DefaultValue("#FF9933"), TypeConverter(typeof(WebColorConverter))]
        public Color SelectRowColor
        {
            get
            {
                object selectrowcolor = ViewState["_selectrowcolor"];
                if (selectrowcolor != null)
                {
                    return (Color)selectrowcolor;
                }
                else
                {
                    return ColorTranslator.FromHtml("#FF9933");
                }
            }
            set
            {
                ViewState["_selectrowcolor"] = value;
            }
        }
        /// <summary>
        /// Copied to the grid's SelectedItemStyle.ForeColor in PageLoad when GuiseColor is on.
        /// </summary>
        [Category("DataGrid 设置"), Description("选定行的前景颜色"), DefaultValue("#FFFFFF"), TypeConverter(typeof(WebColorConverter))]
        public Color SelectRowForeColor
        {
            get
            {
                object selectrowforecolor = ViewState["_SelectRowForeColor"];
                if (selectrowforecolor != null)
                {
                    return (Color)selectrowforecolor;
                }
                else
                {
                    return ColorTranslator.FromHtml("#FFFFFF");
                }
            }
            set
            {
                ViewState["_SelectRowForeColor"] = value;
            }
        }
        #endregion
        #region Navigation
        /// <summary>
        /// When true, PageLoad writes the navigation settings as grid attributes.
        /// Grid_ItemDataBound then puts each row's DataKeys value into a Value attribute, which
        /// throws if DataKeys is not filled.
        /// </summary>
        [Category("DataGrid 设置"), Description("是否实现客户端点击转到相应的页面"), DefaultValue(false)]
        public bool ClientNavigation
        {
            get
            {
                object cn = this.ViewState["_ClientNavigation"];
                if (cn != null) return (bool)cn; else return false;
            }
            set { this.ViewState["_ClientNavigation"] = value; }
        }
        /// <summary>
        /// Written unchanged as the grid's NavigationURL attribute.
        /// </summary>
        [Category("DataGrid 设置"), Description("跳转页面的URL"), Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(UITypeEditor))]
        public string NavigationURL
        {
            get
            {
                object nu = this.ViewState["_NavigationURL"];
                if (nu != null) return (string)nu; else return string.Empty;
            }
            set { this.ViewState["_NavigationURL"] = value; }
        }
        /// <summary>
        /// Written as the grid's NavigationTarget attribute, default "_self".
        /// </summary>
        [Category("DataGrid 设置"), Description("跳转页面的Target"), DefaultValue("_self"), TypeConverter(typeof(TargetConverter))]
        public string NavigationTarget
        {
            get
            {
                object nt = this.ViewState["_NavigationTarget"];
                if (nt != null) return (string)nt; else return "_self";
            }
            set { this.ViewState["_NavigationTarget"] = value; }
        }
        /// <summary>
        /// Written as the grid's NavigationTerm attribute. The value paired with it on each row is
        /// that row's DataKeys entry.
        /// </summary>
        [Category("DataGrid 设置"), Description("跳转页面的URL参数名称,条件的值为DataKeys"), DefaultValue("ID")]
        public string NavigationTerm
        {
            get
            {
                object nt = this.ViewState["_NavigationTerm"];
                if (nt != null) return (string)nt; else return "ID";
            }
            set { this.ViewState["_NavigationTerm"] = value; }
        }
        /// <summary>
        /// URL参数是否进行加密，加密Key进入这里
        /// </summary>
        [Category("DataGrid 设置"), Description("跳转页面的URL参数是否使用Common类中的Encode加密所用的Key，如果不指定则不进行加密。如果指定了则在目标页面中必须使用Common中的Decode进行解密。"),
        DefaultValue("")]
        public string NavigationEncrypt
        {
            // A non-empty value makes Grid_ItemDataBound pass each row key through Common.Encode
            // with this string. An empty value leaves keys unchanged.
            get
            {
                object ne = this.ViewState["_NavigationEncrypt"];
                if (ne != null) return (string)ne; else return string.Empty;
            }
            set { this.ViewState["_NavigationEncrypt"] = value; }
        }
        /// <summary>
        /// Written through ToString, so the attribute holds the enum member's name; the default is
        /// 双击.
        /// </summary>
        [Category("DataGrid 设置"), Description("选择客户端何种动作跳转页面，如果指定了超级连接则必须指定超级连接列的数据字段名"),
        DefaultValue("双击")]
        public DragonWebControls.Enum.enumNavigationType NavigationAction
        {
            get
            {
                object NavigationAction = this.ViewState["_NavigationAction"];
                if (NavigationAction != null) return (DragonWebControls.Enum.enumNavigationType)NavigationAction;
                else return Enum.enumNavigationType.双击;
            }
            set { this.ViewState["_NavigationAction"] = value; }
        }

        /// <summary>
        /// Stored field names used for the hyperlink navigation mode; an empty array when never
        /// set.
        /// </summary>
        [DefaultValue("ID"), Description("如果NavigationAction选择为【超级连接】方式，则指定超级连接在哪一个或多个字段上显示"), Category("DataGrid 设置"), NotifyParentProperty(true)]
        private string[] NavigationField
        {
            get
            {
                object nt = ViewState["_NavigationField"];
                if (nt != null)
                    return (string[])nt;
                else
                    return new string[] { };
            }
            set
            {
                // The setter upper-cases every entry in place, so the caller's array is changed as
                // well as stored.
                string[] fields = value;
                int length = fields.Length;
                if (length > 0)
                {
                    for (int i = 0; i < length; i++)
                    {
                        fields[i] = fields[i].ToUpper();
                    }
                }
                ViewState["_NavigationField"] = fields;
            }
        }
        /// <summary>
        /// Decides whether PageLoad keeps or inserts a leading Select ButtonColumn, or removes one.
        /// It also gates the select images in SetColor.
        /// </summary>
        [DefaultValue(true), Category("DataGrid 设置"), Description("是否显示选择列。")]
        public bool ShowSelectColumn
        {
            get
            {
                object ssc = ViewState["_ShowSelectColumn"];
                if (ssc != null) return (bool)ssc; else return true;
            }
            set { ViewState["_ShowSelectColumn"] = value; }
        }
        /// <summary>
        /// With no SelectColumnImage, picks "#" instead of "选择" as the select button text. It also
        /// adds the ShowRowNum grid attribute.
        /// </summary>
        [DefaultValue(true), Category("DataGrid 设置"), Description("是否在选择列显示行号列。")]
        public bool ShowRowNum
        {
            get
            {
                object scn = ViewState["_ShowRowNum"];
                if (scn != null) return (bool)scn; else return true;
            }
            set { ViewState["_ShowRowNum"] = value; }
        }

        /// <summary>
        /// Applied as the HeaderStyle.Width of the select column, default 45px.
        /// </summary>
        [DefaultValue("45px"), Category("DataGrid 设置"), Description("选择列的宽度。")]
        public Unit SelectColumnWidth
        {
            get
            {
                object scn = ViewState["_SelectColumnWidth"];
                if (scn != null) return (Unit)scn; else return new Unit("45px");
            }
            set { ViewState["_SelectColumnWidth"] = value; }
        }
        /// <summary>
        /// Set as the select column's HeaderImageUrl when non-empty.
        /// </summary>
        [Category("DataGrid 设置"), Description("选择列表头图片。"), DefaultValue(""), Editor(typeof(System.Web.UI.Design.ImageUrlEditor), typeof(UITypeEditor))]
        public string SelectColumnHeadImage
        {

            get
            {

                object sci = ViewState["_SelectColumnHeadImage"];
                if (sci != null)
                {
                    return (string)sci;
                }
                else
                {
                    return string.Empty;
                }
            }
            set { ViewState["_SelectColumnHeadImage"] = value; }
        }

        /// <summary>
        /// When set, the select button text becomes "#" in PageLoad, and SetColor replaces it with
        /// an img of this URL on unselected rows.
        /// </summary>
        [Category("DataGrid 设置"), Description("选择列没有选中时的图片。"), DefaultValue(""), Editor(typeof(System.Web.UI.Design.ImageUrlEditor), typeof(UITypeEditor))]
        public string SelectColumnImage
        {

            get
            {

                object sci = ViewState["_SelectColumnImage"];
                if (sci != null)
                {
                    return (string)sci;
                }
                else
                {
                    return string.Empty;
                }
            }
            set { ViewState["_SelectColumnImage"] = value; }
        }


        /// <summary>
        /// Image for the selected row. SetColor also disables that row's button, so the selected
        /// row cannot post another select.
        /// </summary>
        [Category("DataGrid 设置"), Description("选择列选中时的图片。"), DefaultValue(""), Editor(typeof(System.Web.UI.Design.ImageUrlEditor), typeof(UITypeEditor))]
        public string SelectColumnSelectImage
        {

            get
            {

                object sci = ViewState["_SelectColumnSelectImage"];
                if (sci != null)
                {
                    return (string)sci;
                }
                else
                {
                    return string.Empty;
                }
            }
            set { ViewState["_SelectColumnSelectImage"] = value; }
        }
        #endregion
        #region AllowSorting
        /// <summary>
        /// Default true. Grid_DataBinding re-applies it on every bind, and PageLoad hooks
        /// Grid_SortCommand only when it is true.
        /// </summary>
        [Category("DataGrid 设置"), Description("是否允许排序。"), DefaultValue(true)]
        public bool AllowSorting
        {
            get
            {
                object AllowSorting = ViewState["_AllowSorting"];
                if (AllowSorting != null)
                {
                    return (bool)AllowSorting;
                }
                else
                {
                    return true;
                }
            }
            // With a grid attached, true sets each BoundColumn's SortExpression to its DataField
            // and false clears them. The exact type test skips classes derived from BoundColumn.
            set
            {
                ViewState["_AllowSorting"] = value;
                if (_DataGrid != null)
                {
                    _DataGrid.AllowSorting = value;
                    if (value == true)
                    {
                        for (int i = 0; i < _DataGrid.Columns.Count; i++)
                        {
                            if (_DataGrid.Columns[i].GetType() == typeof(BoundColumn))
                            {
                                _DataGrid.Columns[i].SortExpression = ((BoundColumn)_DataGrid.Columns[i]).DataField;
                            }
                        }
                    }
                    else
                    {

                        for (int i = 0; i < _DataGrid.Columns.Count; i++)
                        {
                            if (_DataGrid.Columns[i].GetType() == typeof(BoundColumn))
                            {
                                _DataGrid.Columns[i].SortExpression = string.Empty;
                            }
                        }
                    }

                }
            }
        }
        #endregion
        #region Allow3D
        /// <summary>
        /// When true, PageLoad adds the Allow3D attribute and, if set, the Head3DImage attribute.
        /// </summary>
        [Category("DataGrid 设置"), Description("是否显示立体风格的表头和选择列。"), DefaultValue(true)]
        public bool Allow3D
        {
            get
            {
                object Allow3D = ViewState["_Allow3D"];
                if (Allow3D != null)
                {
                    return (bool)Allow3D;
                }
                else
                {
                    return true;
                }
            }
            set { ViewState["_Allow3D"] = value; }
        }

        /// <summary>
        /// Sent to the browser as the grid's Head3DImage attribute.
        /// </summary>
        [Category("DataGrid 设置"), Description("立体风格的表头和选择列的背景图片。"), Editor(typeof(System.Web.UI.Design.ImageUrlEditor), typeof(UITypeEditor)), DefaultValue("../Images/DragonControl/Office2003BlueBG.png")]
        public string Head3DImage
        {

            get
            {

                object Head3DImage = ViewState["_Head3DImage"];
                if (Head3DImage != null)
                {
                    return (string)Head3DImage;
                }
                else
                {
                    return string.Empty;
                }
            }
            set { ViewState["_Head3DImage"] = value; }
        }

        /// <summary>
        /// Sent as the grid's Head3DColor attribute in HTML colour form.
        /// </summary>
        [Category("DataGrid 设置"), Description("立体风格表头背景色"), DefaultValue("#11459e"), TypeConverter(typeof(WebColorConverter))]
        public Color Head3DColor
        {
            get
            {
                object Head3DColor = ViewState["_Head3DColor"];
                if (Head3DColor != null)
                {
                    return (Color)Head3DColor;
                }
                else
                {
                    return ColorTranslator.FromHtml("#11459e");
                }
            }
            set { ViewState["_Head3DColor"] = value; }
        }
        #endregion




        #endregion
        #region 计算DataTable
        /// <summary>
        /// Finds the DataTable behind the grid's DataSource by the source's type name. A DataView
        /// gives its Table; a DataSet gives the table named by DataMember, or else table 0; a
        /// DataTable is used as is. A class derived directly from DataSet, such as a typed dataset,
        /// is treated as a DataSet. Any other source throws, and a null grid or DataSource leaves
        /// _Table unchanged.
        /// </summary>
        private void GetDataSource()
        {

            //需要重新计算
            if ((_DataGrid != null) && (_DataGrid.DataSource != null))
            {
                // Matching on the simple type Name means a subclass of DataView or DataTable falls
                // through to the default branch.
                switch (_DataGrid.DataSource.GetType().Name)
                {
                    case "DataView":
                        _Table = ((DataView)_DataGrid.DataSource).Table;
                        break;
                    case "DataSet":
                        if (_DataGrid.DataMember != string.Empty)
                            _Table = ((DataSet)_DataGrid.DataSource).Tables[_DataGrid.DataMember];
                        else
                            _Table = ((DataSet)_DataGrid.DataSource).Tables[0];
                        break;
                    case "DataTable":
                        _Table = (DataTable)_DataGrid.DataSource;
                        break;
                    default:
                        // Only the direct base type is checked, so a class two steps below DataSet
                        // reaches the throw.
                        switch (_DataGrid.DataSource.GetType().BaseType.Name)
                        {
                            case "DataSet":
                                if (_DataGrid.DataMember != string.Empty)
                                    _Table = ((DataSet)_DataGrid.DataSource).Tables[_DataGrid.DataMember];
                                else
                                    _Table = ((DataSet)_DataGrid.DataSource).Tables[0];
                                break;
                            default:
                                throw new Exception("错误的数据源或作者该控件暂不支持该类型的数据源，请与作者联系。" + _DataGrid.DataSource.GetType().Name);
                        }
                        break;
                }
            }
        }
        #endregion
        #region CancelSelectItem
        /// <summary>
        /// 取消选择选定行
        /// </summary>
        public void CancelSelectItem()
        {
            // Clears the grid's selection. When the old index pointed at a row on this page, that
            // row is passed to SetColor afterwards so it is repainted.
            if (_DataGrid != null)
            {
                // The range check keeps SelectedItem from being read for an index outside the
                // current page's rows.
                if (_DataGrid.SelectedIndex >= 0 & _DataGrid.SelectedIndex < _DataGrid.Items.Count)
                {
                    // Read before the index is cleared, because SelectedItem no longer returns
                    // this row afterwards.
                    DataGridItem selectitem = _DataGrid.SelectedItem;
                    _DataGrid.SelectedIndex = -1;
                    if (selectitem != null) SetColor(selectitem);
                }
                else
                {
                    _DataGrid.SelectedIndex = -1;
                }
            }

        }
        #endregion

        #region DataGrid Events
        /// <summary>
        /// Tags a row with an ItemType attribute. For data rows, with GuiseColor on and Design
        /// true, it sets bgColor, an onmouseout script that restores that colour, and the
        /// select-column image. In this class it is called from CancelSelectItem,
        /// Grid_ItemDataBound and Grid_SelectedIndexChanged.
        /// </summary>
        internal void SetColor(DataGridItem MyItem)
        {
            MyItem.Attributes.Add("ItemType", MyItem.ItemType.ToString());
            if (MyItem.ItemType == ListItemType.AlternatingItem || MyItem.ItemType == ListItemType.Item || MyItem.ItemType == ListItemType.SelectedItem)
            {
                if (this.GuiseColor)
                {
                    // The outer test admits only three item types, so the default branch handles
                    // SelectedItem.
                    switch (MyItem.ItemType)
                    {
                        case ListItemType.Item:
                            if (this.Design)
                            {
                                MyItem.Attributes["bgColor"] = ColorTranslator.ToHtml(this.RowColor);
                                MyItem.Attributes["onmouseout"] = "JavaScript:this.bgColor='" + ColorTranslator.ToHtml(this.RowColor) + "';";
                                // Expects cell 0 to hold the select column's LinkButton, the
                                // ButtonColumn that PageLoad places first when ShowSelectColumn is
                                // on.
                                if (this.ShowSelectColumn && this.SelectColumnImage != string.Empty)
                                {
                                    ((LinkButton)MyItem.Cells[0].Controls[0]).Text = "<Img src='" + this.SelectColumnImage + "' style='BORDER-STYLE:none'>";
                                    ((LinkButton)MyItem.Cells[0].Controls[0]).Enabled = true;
                                }
                            }
                            break;
                        case ListItemType.AlternatingItem:
                            if (this.Design)
                            {
                                MyItem.Attributes["bgColor"] = ColorTranslator.ToHtml(this.AlternatingRowColor);
                                MyItem.Attributes["onmouseout"] = "JavaScript:this.bgColor='" + ColorTranslator.ToHtml(this.AlternatingRowColor) + "';";
                                if (this.ShowSelectColumn && this.SelectColumnImage != string.Empty)
                                {
                                    ((LinkButton)MyItem.Cells[0].Controls[0]).Text = "<Img src='" + this.SelectColumnImage + "' style='BORDER-STYLE:none'>";
                                    ((LinkButton)MyItem.Cells[0].Controls[0]).Enabled = true;
                                }
                            }
                            break;
                        // Selected row: it gets the select colour and image, and its button is
                        // disabled.
                        default:
                            if (this.Design)
                            {
                                MyItem.Attributes["bgColor"] = ColorTranslator.ToHtml(this.SelectRowColor);
                                MyItem.Attributes["onmouseout"] = "JavaScript:this.bgColor='" + ColorTranslator.ToHtml(this.SelectRowColor) + "';";
                                if (this.ShowSelectColumn && this.SelectColumnSelectImage != string.Empty)
                                {
                                    ((LinkButton)MyItem.Cells[0].Controls[0]).Text = "<Img src='" + this.SelectColumnSelectImage + "' style='BORDER-STYLE:none'>";
                                    ((LinkButton)MyItem.Cells[0].Controls[0]).Enabled = false;
                                }
                            }
                            break;
                    }

                }
            }
        }
        /// <summary>
        /// Runs when the grid starts binding. It records the row count, pushes sort settings onto
        /// the grid, applies the stored sort to the table's DefaultView, and sets CurrentPageIndex
        /// from PageIndex. If PageIndex is past the last page for the new row count, it falls back
        /// to 0.
        /// </summary>
        private void Grid_DataBinding(object sender, EventArgs e)
        {
            // _Table must be resolved first, because the row count, the sort and the page check
            // below all read it.
            GetDataSource();
            if (_Table != null)
            {
                ReportCount = _Table.Rows.Count;
            }
            if (AllowSorting)
            {
                // Forces the grid's AllowSorting on whenever this control's AllowSorting is true,
                // whatever the grid itself declares.
                _DataGrid.AllowSorting = true;
                // Header text gets Black only when the grid declares no header fore colour.
                if (_DataGrid.HeaderStyle.ForeColor == Color.Empty)
                {
                    _DataGrid.HeaderStyle.ForeColor = ColorTranslator.FromHtml("Black");
                }
                //将排序属性强制付与
                for (int i = 0; i < _DataGrid.Columns.Count; i++)
                {
                    if (_DataGrid.Columns[i].GetType() == typeof(BoundColumn))
                    {

                        // Each plain BoundColumn gets its DataField as SortExpression. A header
                        // click then reports the field name, which Grid_SortCommand stores and
                        // this method puts into DefaultView.Sort.
                        _DataGrid.Columns[i].SortExpression = ((BoundColumn)_DataGrid.Columns[i]).DataField;
                    }
                }
                if (_Table != null)
                {
                    if (ViewState["SortExpression"] != null)
                    {
                        // Built from Grid_SortCommand's ViewState; for example "Name" and "DESC"
                        // give the Sort string "Name DESC". The grid's DataSource is then switched
                        // to this sorted view.
                        _Table.DefaultView.Sort = (string)ViewState["SortExpression"] + " " + (string)ViewState["SortOrder"];
                        _DataGrid.DataSource = _Table.DefaultView;

                    }
                }

            }


            // Page count as a ceiling of rows over PageSize. Example: 45 rows with PageSize 20
            // give (45+19)/20 = 3 pages, so PageIndex 2 is kept and PageIndex 3 resets to 0.
            if (((_Table.Rows.Count + PageSize - 1) / PageSize) > PageIndex)
            {
                _DataGrid.CurrentPageIndex = PageIndex;
            }
            else
            {
                _DataGrid.CurrentPageIndex = 0;
                // Writes ViewState directly instead of using the PageIndex setter, so no
                // PageWillChange event fires during binding.
                ViewState["_pageindex"] = 0;
            }


        }

        /// <summary>
        /// For data rows, applies SetColor. With ClientNavigation it also stores the row's DataKeys
        /// entry, optionally passed through Common.Encode, in a Value attribute.
        /// </summary>
        private void Grid_ItemDataBound(object sender, DataGridItemEventArgs e)
        {

            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.SelectedItem)
            {
                SetColor(e.Item);
                if (this.ClientNavigation)
                {
                    try
                    {
                        if (this.NavigationEncrypt.Length > 0)
                        {
                            // ItemIndex is the row's position on the current page, which matches
                            // how DataKeys is indexed for the bound page.
                            e.Item.Attributes.Add("Value", Common.Encode(_DataGrid.DataKeys[e.Item.ItemIndex].ToString(), this.NavigationEncrypt));
                        }
                        else
                        {
                            e.Item.Attributes.Add("Value", _DataGrid.DataKeys[e.Item.ItemIndex].ToString());
                        }
                    }
                    catch
                    {
                        // Any failure while reading or encoding the key is replaced by this
                        // message about DataKeys; the inner exception is not attached.
                        throw new Exception("没有正0确的设置DataGrid的DataKeys属性,如果要使用GridPager的ClientNavigation,请重新设置。");
                    }

                }


            }


        }
        private void DataGrid_ItemCreated(object sender, DataGridItemEventArgs e)
        {
            // Hooked in PageLoad for every item type, including header, footer and pager, so every
            // rendered row carries an ItemType attribute.
            e.Item.Attributes.Add("ItemType", e.Item.ItemType.ToString());
        }

        private void Grid_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Repaints every row after the selection changes, so both the newly selected row and
            // the others get their colours and images.
            foreach (DataGridItem MyItem in _DataGrid.Items) SetColor(MyItem);
        }

        private void Grid_SortCommand(object source, DataGridSortCommandEventArgs e)
        {

            // Index of the column whose SortExpression matches the click. If none matches, i ends
            // equal to Columns.Count.
            int i = 0;
            foreach (DataGridColumn dgc in _DataGrid.Columns)
            {
                if (dgc.SortExpression == e.SortExpression)
                {
                    break;
                }
                i++;
            }
            // A null _oldIndex means no column has been sorted yet in this ViewState. The first
            // click sorts ascending and adds the Webdings marker to that header.
            if (ViewState["_oldIndex"] == null)
            {

                ViewState["SortExpression"] = e.SortExpression;
                ViewState["SortOrder"] = "ASC";
                ViewState["_oldIndex"] = i;
                // With the grid's own view state off, the marked header text is also kept here so
                // a later repeat click can restore it before swapping the marker.
                if (!_DataGrid.EnableViewState)
                {
                    ViewState["_SortHead"] = _DataGrid.Columns[i].HeaderText + "<font face='webdings'>6</font>";
                }
                _DataGrid.Columns[i].HeaderText = _DataGrid.Columns[i].HeaderText + "<font face='webdings'>6</font>";
            }
            else if (i != (int)ViewState["_oldIndex"])
            {
                // Clicking a different column restarts at ASC. The old column's marker is removed
                // and the new column is marked.
                ViewState["SortExpression"] = e.SortExpression;
                ViewState["SortOrder"] = "ASC";
                if (!_DataGrid.EnableViewState)
                {
                    ViewState["_SortHead"] = _DataGrid.Columns[i].HeaderText + "<font face='webdings'>6</font>";
                }
                // The regex removes each <font ...>...</font> span from the previously sorted
                // column's header, which drops the marker added earlier.
                _DataGrid.Columns[(int)ViewState["_oldIndex"]].HeaderText = Regex.Replace(_DataGrid.Columns[(int)ViewState["_oldIndex"]].HeaderText, @"(<font)(.+?)(>)(.+?)(</font>)", "");
                _DataGrid.Columns[i].HeaderText = _DataGrid.Columns[i].HeaderText + "<font face='webdings'>6</font>";
                ViewState["_oldIndex"] = i;
            }
            else
            {

                // Repeat click on the same column. The stored header is restored first when grid
                // view state is off, then the direction flips.
                if (!_DataGrid.EnableViewState)
                {
                    _DataGrid.Columns[i].HeaderText = (string)ViewState["_SortHead"];
                }
                if ((string)ViewState["SortOrder"] == "ASC")
                {
                    ViewState["SortOrder"] = "DESC";
                    // Replaces the marker span with the descending glyph; _oldIndex equals i in
                    // this branch.
                    _DataGrid.Columns[i].HeaderText = Regex.Replace(_DataGrid.Columns[(int)ViewState["_oldIndex"]].HeaderText, "(<font)(.+?)(>)(.+?)(</font>)", "<font face='webdings'>5</font>");
                }
                else
                {
                    ViewState["SortOrder"] = "ASC";
                    // Back to ascending: the marker span is swapped for the ascending glyph again.
                    _DataGrid.Columns[i].HeaderText = Regex.Replace(_DataGrid.Columns[(int)ViewState["_oldIndex"]].HeaderText, "(<font)(.+?)(>)(.+?)(</font>)", "<font face='webdings'>6</font>");
                }
            }
            // Clears the selection so no row stays highlighted after the order of rows changes.
            _DataGrid.SelectedIndex = -1;

            // SortCommand handlers receive the grid's own source and arguments, after ViewState
            // already holds the new order. The new order takes effect when the grid next binds.
            DataGridSortCommandEventHandler handler = (DataGridSortCommandEventHandler)Events[SortEvent];
            if (handler != null) handler(source, e);

        }

        #endregion
        #region InitPage
        protected override void OnInit(EventArgs e)
        {

            // PageLoad runs here, during Init, so the grid is found, configured and hooked before
            // later page events and binding.
            this.PageLoad(null, new EventArgs());

            // The fixed key adds the include only once, however many pagers the page has. The
            // startup key contains the grid ID, so each grid gets its own Grid_CreateStyle call.
            if (!Page.IsClientScriptBlockRegistered("DragonControl")) this.Page.RegisterClientScriptBlock("DragonControl", "<script language=javascript src='" + ScriptSrc + "' charset='GB2312'></script>");
            Page.RegisterStartupScript("Control" + _DataGrid.ID, "<script language=javascript>Grid_CreateStyle(document.all('" + _DataGrid.ID + "'))</script>");


            // The base OnInit runs last, after the grid setup and script registration above.
            base.OnInit(e);
        }
        #endregion
        #region PageLoad
        /// <summary>
        /// Does nothing unless DataGrid names a control the page can find. It turns paging on,
        /// hides the grid's pager and hooks binding and item-creation events. When GuiseColor or
        /// ClientNavigation is on, it copies styling and navigation settings to the grid as
        /// attributes and hooks the row, selection and sort handlers. Finally it adds, reuses or
        /// removes a leading Select ButtonColumn according to ShowSelectColumn.
        /// </summary>
        protected void PageLoad(object sender, System.EventArgs e)
        {
            if (DataGrid != string.Empty && Page.FindControl(DataGrid) != null)
            {

                // The cast expects a DataGrid; a control of another type with that ID throws
                // InvalidCastException.
                _DataGrid = (DataGrid)Page.FindControl(DataGrid);
                //这里进行事件处理
                _DataGrid.AllowPaging = true;
                // PageSize is copied here and PagerStyle is hidden, so the grid's paging follows
                // this control and its own pager row is not shown.
                _DataGrid.PageSize = PageSize;
                _DataGrid.PagerStyle.Visible = false;
                // OnInit is the only caller in this class, so these handlers are attached once per
                // request.
                _DataGrid.DataBinding += new EventHandler(this.Grid_DataBinding);
                _DataGrid.ItemCreated += new DataGridItemEventHandler(this.DataGrid_ItemCreated);
                if (this.GuiseColor || this.ClientNavigation)
                {
                    if (this.GuiseColor)
                    {
                        _DataGrid.BorderColor = this.GridColor;
                        _DataGrid.BorderWidth = new Unit("1px");
                        _DataGrid.SelectedItemStyle.ForeColor = this.SelectRowForeColor;
                        _DataGrid.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
                        _DataGrid.HeaderStyle.VerticalAlign = VerticalAlign.Middle;
                        // The three item back colours are emptied so the grid writes none of its
                        // own. The row colours travel in the attributes below and in SetColor
                        // instead.
                        _DataGrid.AlternatingItemStyle.BackColor = Color.Empty;
                        _DataGrid.ItemStyle.BackColor = Color.Empty;
                        _DataGrid.SelectedItemStyle.BackColor = Color.Empty;

                        #region StyleGuise

                        // Each entry becomes an HTML attribute on the grid's rendered table.
                        // Colours are written in HTML form, such as #6595D6.
                        _DataGrid.Attributes.Add("GuiseColor", "yes");
                        _DataGrid.Attributes.Add("RowColor", ColorTranslator.ToHtml(this.RowColor));
                        _DataGrid.Attributes.Add("AlternatingColor", ColorTranslator.ToHtml(this.AlternatingRowColor));
                        if (this.GuiseHotColor) _DataGrid.Attributes.Add("HotColor", ColorTranslator.ToHtml(this.HotColor));
                        _DataGrid.Attributes.Add("SelectRowColor", ColorTranslator.ToHtml(this.SelectRowColor));
                        _DataGrid.Attributes.Add("Head3DImage", this.Head3DImage);
                        _DataGrid.Attributes.Add("Head3DColor", ColorTranslator.ToHtml(this.Head3DColor));
                        if (this.Allow3D)
                        {
                            _DataGrid.Attributes.Add("Allow3D", "yes");
                            if (this.Head3DImage != string.Empty)
                            {
                                _DataGrid.Attributes.Add("Head3DImage", this.Head3DImage);
                            }

                        }


                        #endregion
                    }
                    // Navigation settings reach the page only as attributes here, plus the per-row
                    // Value attribute set in Grid_ItemDataBound.
                    if (this.ClientNavigation)
                    {
                        _DataGrid.Attributes.Add("ClientNavigation", "yes");
                        _DataGrid.Attributes.Add("NavigationAction", this.NavigationAction.ToString());
                        _DataGrid.Attributes.Add("NavigationURL", this.NavigationURL);
                        _DataGrid.Attributes.Add("NavigationTerm", this.NavigationTerm);
                        _DataGrid.Attributes.Add("NavigationTarget", this.NavigationTarget);

                    }
                    if (this.ShowSelectColumn)
                    {
                        _DataGrid.Attributes.Add("ShowSelectColumn", "yes");
                        if (this.ShowRowNum)
                        {
                            _DataGrid.Attributes.Add("ShowRowNum", "yes");
                        }
                        if (this.SelectColumnImage != string.Empty)
                        {
                            _DataGrid.Attributes.Add("SelectColumnImage", this.SelectColumnImage);
                        }
                        if (this.SelectColumnSelectImage != string.Empty)
                        {
                            _DataGrid.Attributes.Add("SelectColumnSelectImage", this.SelectColumnSelectImage);
                        }

                    }
                    // These handlers are attached only inside the GuiseColor/ClientNavigation
                    // branch. With both off, rows get no colours or Value attribute, and header
                    // clicks are not tracked, although Grid_DataBinding still applies any stored
                    // sort.
                    _DataGrid.ItemDataBound += new DataGridItemEventHandler(this.Grid_ItemDataBound);
                    _DataGrid.SelectedIndexChanged += new EventHandler(this.Grid_SelectedIndexChanged);


                    if (this.AllowSorting)
                    {
                        _DataGrid.SortCommand += new DataGridSortCommandEventHandler(this.Grid_SortCommand);
                    }
                }
                // Three cases when the select column is wanted. If column 0 is a Select
                // ButtonColumn it is restyled and reused; if column 0 is another ButtonColumn, or
                // anything else, a new Select column is inserted in front.
                if (this.ShowSelectColumn)
                {
                    // The Count test keeps the index valid for a grid with no declared columns.
                    if (_DataGrid.Columns.Count > 0 && _DataGrid.Columns[0].GetType() == typeof(ButtonColumn))
                    {
                        if (((ButtonColumn)_DataGrid.Columns[0]).CommandName == "Select")
                        {

                            ButtonColumn bc = (ButtonColumn)_DataGrid.Columns[0];

                            if (this.SelectColumnHeadImage != string.Empty)
                            {
                                bc.HeaderImageUrl = this.SelectColumnHeadImage;
                            }
                            // Button text rule: with no SelectColumnImage, "#" if ShowRowNum is
                            // on, otherwise "选择". With an image, "#", which SetColor replaces with
                            // the img tag on data rows.
                            if (this.SelectColumnImage == string.Empty)
                            {
                                if (this.ShowRowNum)
                                {
                                    bc.Text = "#";
                                }
                                else
                                {
                                    bc.Text = "选择";
                                }
                            }
                            else
                            {
                                bc.Text = "#";
                            }
                            bc.HeaderStyle.Width = this.SelectColumnWidth;
                            bc.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
                        }
                        else
                        {
                            ButtonColumn bc = new ButtonColumn();
                            if (this.SelectColumnHeadImage != string.Empty)
                            {
                                bc.HeaderImageUrl = this.SelectColumnHeadImage;
                            }
                            if (this.SelectColumnImage == string.Empty)
                            {
                                if (this.ShowRowNum)
                                {
                                    bc.Text = "#";
                                }
                                else
                                {
                                    bc.Text = "选择";
                                }
                            }
                            else
                            {
                                bc.Text = "#";
                            }
                            if (this.ShowSelectColumn)
                            {
                                bc.CommandName = "Select";
                            }
                            bc.HeaderStyle.Width = this.SelectColumnWidth;

                            // Inserting at 0 shifts every declared column one place. Column
                            // indexes in Grid_SortCommand, and Cells[0] in SetColor, then count
                            // this column.
                            _DataGrid.Columns.AddAt(0, bc);
                        }
                    }
                    else
                    {
                        ButtonColumn bc = new ButtonColumn();
                        if (this.SelectColumnHeadImage != string.Empty)
                        {
                            bc.HeaderImageUrl = this.SelectColumnHeadImage;
                        }
                        if (this.SelectColumnImage == string.Empty)
                        {
                            if (this.ShowRowNum)
                            {
                                bc.Text = "#";
                            }
                            else
                            {
                                bc.Text = "选择";
                            }
                        }
                        else
                        {
                            bc.Text = "#";
                        }
                        if (this.ShowSelectColumn)
                        {
                            bc.CommandName = "Select";
                        }
                        bc.HeaderStyle.Width = this.SelectColumnWidth;
                        _DataGrid.Columns.AddAt(0, bc);
                    }
                }
                else
                {
                    // With the select column off, a leading ButtonColumn whose CommandName is
                    // "Select" is removed; any other first column stays.
                    if (_DataGrid.Columns.Count > 0 && _DataGrid.Columns[0].GetType() == typeof(ButtonColumn))
                    {
                        if (((ButtonColumn)_DataGrid.Columns[0]).CommandName == "Select")
                        {
                            _DataGrid.Columns.RemoveAt(0);
                        }
                    }
                }

            }

        }
        #endregion
        #region UI
        /// <summary>
        /// Writes the pager as one table row: a bold summary cell, then an optional navigation cell
        /// and an optional page select box. Each enabled link's href posts back to this control
        /// with an argument that RaisePostBackEvent turns into a new PageIndex.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            // Empty colours fall back to Transparent for background and border, and Black for
            // text.
            string BackColorHtml = (BackColor == Color.Empty ? "Transparent" : ColorTranslator.ToHtml(BackColor));
            string ForeColorHtml = (ForeColor == Color.Empty ? "Black" : ColorTranslator.ToHtml(ForeColor));
            string BorderColorHtml = (BorderColor == Color.Empty ? "Transparent" : ColorTranslator.ToHtml(BorderColor));
            string BorderStyleHtml = BorderStyle.ToString();
            string BorderWidthHtml = BorderWidth.ToString();
            // TOP, LEFT and POSITION are copied from the Style collection as given; an unset key
            // leaves an empty value after its colon.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "BACKGROUND-COLOR:" + BackColorHtml + ";BORDER-WIDTH: " + BorderWidthHtml + ";BORDER-STYLE:" + BorderStyleHtml + ";BORDER-COLOR:" + BorderColorHtml + ";WIDTH:" + Width.ToString() + ";HEIGHT:" + Height.ToString() + " ;TOP:" + Style["TOP"] + ";LEFT:" + Style["LEFT"] + ";POSITION:" + Style["POSITION"] + ";COLOR:" + ForeColorHtml + ";Cursor:Default;");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "5");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.Write("\r\n");
            writer.AddAttribute(HtmlTextWriterAttribute.Nowrap, "true");
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "font-weight:bold;FONT-SIZE: 9pt;");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // Example: PageIndex 0, PageCount 3, PageSize 20 and 45 rows give 页次:1/3 每页20条 共45条.
            writer.Write("页次:" + (this.PageIndex + 1).ToString() + "/" + this.PageCount.ToString() + " 每页" + this.PageSize.ToString() + "条 共" + this.ReportCount.ToString() + "条");
            writer.RenderEndTag();
            writer.Write("\r\n");
            // 导航按钮
            if (this.ShowButton)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "FONT-SIZE: 9pt;");
                writer.AddAttribute(HtmlTextWriterAttribute.Nowrap, "true");
                writer.AddAttribute(HtmlTextWriterAttribute.Align, "right");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.Write("\r\n");

                //第一页
                if (this.PageIndex == 0)
                {
                    // On the first page the link gets Disabled and no href; otherwise it posts
                    // back "Start".
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "font-family:Webdings;");
                    writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "Disabled");
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "font-family:Webdings;color:" + ForeColorHtml + "");
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, this.Page.GetPostBackClientHyperlink(this, "Start"));

                }
                writer.AddAttribute(HtmlTextWriterAttribute.Title, "第一页");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                // A single character drawn in the Webdings font set in the style attribute above.
                writer.Write("9");
                writer.RenderEndTag();
                writer.Write("\r\n");
                //上一组
                if (this.CurrentGroup == 0)
                {
                    // Group 0 has no earlier group, so the link is disabled; otherwise it posts
                    // back "PreGroup".
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "font-family:Webdings;");
                    writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "Disabled");
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "font-family:Webdings;color:" + ForeColorHtml + "");
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, this.Page.GetPostBackClientHyperlink(this, "PreGroup"));
                }
                writer.AddAttribute(HtmlTextWriterAttribute.Title, "上一组");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.Write("7");
                writer.RenderEndTag();
                writer.Write("\r\n");

                //按钮数字
                for (int i = 1; i <= this.ButtonCount; i++)
                {
                    // Shows only pages that exist within the current group. Example: PageCount 23,
                    // ButtonCount 10 and PageIndex 21 give group 2, so i=1..3 show pages 21 to 23
                    // and i=4..10 are skipped.
                    if ((this.CurrentGroup * this.ButtonCount) + i <= this.PageCount)
                    {
                        // The current page's number gets CurrentColor and no href, so clicking it
                        // does nothing.
                        if ((this.CurrentGroup * this.ButtonCount) + i == this.PageIndex + 1)
                        {
                            writer.AddAttribute(HtmlTextWriterAttribute.Style, "font-weight:bold;color:" + ColorTranslator.ToHtml(this.CurrentColor) + ";");

                        }
                        else
                        {
                            writer.AddAttribute(HtmlTextWriterAttribute.Style, "font-weight:bold;color:" + ForeColorHtml + ";");
                            // The postback argument is the zero-based index, one less than the
                            // number shown; RaisePostBackEvent parses it with Convert.ToInt32.
                            writer.AddAttribute(HtmlTextWriterAttribute.Href, this.Page.GetPostBackClientHyperlink(this, ((this.CurrentGroup * this.ButtonCount) + i - 1).ToString()));
                        }
                        writer.AddAttribute(HtmlTextWriterAttribute.Title, "第" + ((this.CurrentGroup * this.ButtonCount) + i).ToString() + "页");
                        writer.RenderBeginTag(HtmlTextWriterTag.A);
                        writer.Write((this.CurrentGroup * this.ButtonCount) + i);
                        writer.RenderEndTag();
                        writer.Write("\r\n");
                    }
                }

                //下一组
                if (this.CurrentGroup == this.LastGroup)
                {
                    // The last group has no next group. With PageCount 0, CurrentGroup and
                    // LastGroup are both 0, so this link is disabled too.
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "font-family:Webdings;");
                    writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "Disabled");
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "font-family:Webdings;color:" + ForeColorHtml + "");
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, this.Page.GetPostBackClientHyperlink(this, "NextGroup"));
                }
                writer.AddAttribute(HtmlTextWriterAttribute.Title, "下一组");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.Write("8");
                writer.RenderEndTag();
                writer.Write("\r\n");
                //最后一页
                if (this.PageIndex >= this.PageCount - 1)
                {
                    // Disabled on or past the last page. With PageCount 0, PageIndex 0 >= -1, so
                    // it is disabled as well.
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "font-family:Webdings;");
                    writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "Disabled");
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "font-family:Webdings;color:" + ForeColorHtml + "");
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, this.Page.GetPostBackClientHyperlink(this, "End"));

                }
                writer.AddAttribute(HtmlTextWriterAttribute.Title, "最后一页");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.Write(":");
                writer.RenderEndTag();
                writer.Write("\r\n");
                writer.RenderEndTag();
                writer.Write("\r\n");
            }

            //下拉列表
            if (this.ShowDropDownList)
            {

                writer.AddAttribute(HtmlTextWriterAttribute.Align, "right");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.Write("\r\n");
                writer.AddAttribute(HtmlTextWriterAttribute.Title, "选择页数");
                // The select's name is UniqueID + "_Page", the form key RaisePostBackEvent reads
                // when the postback argument is empty.
                writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID + "_Page");
                // onchange posts back with an empty argument, so the chosen page travels only as
                // the select's form value.
                writer.AddAttribute(HtmlTextWriterAttribute.Onchange, this.Page.GetPostBackClientHyperlink(this, string.Empty));
                writer.RenderBeginTag(HtmlTextWriterTag.Select);
                writer.Write("\r\n");
                // One option per page, with a zero-based value and a one-based label. The current
                // page is preselected, and with PageCount 0 the list is empty.
                for (int i = 1; i <= this.PageCount; i++)
                {
                    if (i == this.PageIndex + 1)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Selected, "Selected");
                    }

                    writer.AddAttribute(HtmlTextWriterAttribute.Value, (i - 1).ToString());
                    writer.RenderBeginTag(HtmlTextWriterTag.Option);
                    writer.Write(i);
                    writer.RenderEndTag();


                }
                writer.RenderEndTag();
                writer.Write("\r\n");
                writer.RenderEndTag();
            }
            // Closes the row and the table opened at the top of Render.
            writer.RenderEndTag();
            writer.RenderEndTag();


        }

        #region Events
        /// <summary>
        /// 点击导航按钮时激发
        /// </summary>
        [Description("改变页时激发的事件")]
        public event PageChangeEventHandle PageWillChange
        {
            add
            {

                // Handlers are kept in the control's Events list under PageChangeEvent, the key
                // the PageIndex setter uses to find them.
                Events.AddHandler(PageChangeEvent, value);
            }
            remove
            {
                Events.RemoveHandler(PageChangeEvent, value);
            }
        }

        /// <summary>
        /// Signature for PageWillChange. The arguments carry the PageIndex value just stored by the
        /// setter.
        /// </summary>
        public delegate void PageChangeEventHandle(object Sender, PageChangeEventArgs e);

        /// <summary>
        /// 当排序前激发该事件.
        /// </summary>
        [Description("当排序前激发的事件")]
        public event DataGridSortCommandEventHandler SortCommand
        {
            add
            {
                // Stored under SortEvent; Grid_SortCommand calls these handlers after it updates
                // the sort state.
                Events.AddHandler(SortEvent, value);
            }
            remove
            {
                Events.RemoveHandler(SortEvent, value);
            }
        }
        #endregion
        #region GetPostEvent
        /// <summary>
        /// 事件验证
        /// </summary>
        /// <param name="eventArgument"></param>
        public void RaisePostBackEvent(string eventArgument)
        {

            // Turns the argument from Render's links into a new PageIndex. Every case assigns
            // through the PageIndex setter, so each postback raises PageWillChange.
            switch (eventArgument)
            {
                case "Start":
                    PageIndex = 0;
                    break;

                case "End":
                    PageIndex = PageCount - 1;
                    break;
                case "PreGroup":
                    // Example: PageIndex 14 and ButtonCount 10 give CurrentGroup 1. PreGroup then
                    // moves to index 0 and NextGroup to index 20, the first page of the
                    // neighbouring group.
                    PageIndex = (CurrentGroup - 1) * ButtonCount;
                    break;
                case "NextGroup":
                    PageIndex = (CurrentGroup + 1) * ButtonCount;
                    break;

                default:
                    // An empty argument comes from the select's onchange, so the chosen option's
                    // value is read from the posted form field.
                    if (eventArgument == "" || eventArgument == null)
                    {
                        eventArgument = Page.Request[this.UniqueID + "_Page"];
                    }
                    // Convert.ToInt32 returns 0 for null and throws FormatException for text that
                    // is not a number.
                    PageIndex = Convert.ToInt32(eventArgument);
                    break;
            }
        }
        #endregion
        #endregion
        #region EmbedScript

        #region EndWrite
        /// <summary>
        /// Shared key objects that name the two handler lists in Events; only their identity
        /// matters.
        /// </summary>
        private static readonly object PageChangeEvent = new object();
        private static readonly object SortEvent = new object();
        #endregion
        #endregion
    }
}
