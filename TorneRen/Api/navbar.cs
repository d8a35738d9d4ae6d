/*
 * Builds HTML navigation pieces from lanmu rows: a top bar, a JavaScript linkset array of child
 * menus, an indented tree list and a breadcrumb trail. NavBar, NavBarList and NavSub(cid) cache
 * their output in TorneRenCache under keys built from their inputs. The tree and the breadcrumb
 * are built by recursive helpers that append to the thread-static fields Templist and artlj, and
 * their callers reset these fields before the recursion starts. NavBar and GetMenuChild run the
 * same top-level query in the same order, so the index passed to menu.show lines up with the
 * matching linkset entry.
 */
using System.Data;
using System.Web;
using TorneRen.Caching;

namespace TorneRen.Api
{
    public class navbar
    {
        /// <summary>
        /// A ThreadStatic field gets its initializer only on the first thread that uses it.
        /// NavBarList assigns the field before MakeTr appends, so each thread builds its list in
        /// its own copy.
        /// </summary>
        [System.ThreadStatic]
        public static string Templist = string.Empty;
        public static string NavBar(string cid)
        {
            // An empty url prefix gives relative links of the form list{id}.aspx.
            return NavBar(cid, "");
        }

        public static string NavBar(string cid, string url)
        {
            // The cache key is "Nvbar" plus url plus cid. The same cid under a different prefix is
            // cached separately.
            if (TorneRen.Caching.TorneRenCache.IsExits("Nvbar" + url + cid))
            {
                return TorneRen.Caching.TorneRenCache.GetCache("Nvbar" + url + cid);
            }
            /**
             * 选择最大父栏目
             **/
            string sql = "select * from lanmu where parentid=" + state.RootColuID + " order by paixu desc,id desc";
            DataTable topColumns = shujuku.GetDataTable(sql);
            string nvbar = "<div id=\"navbar\"><div class=\"m\">";
            // User menu entries marked "before" and "after" wrap the column links.
            nvbar += basic.GetUserMenu("before");

            for (int i = 0; i < topColumns.Rows.Count; i++)
            {
                // Index i must match linkset[i] from GetMenuChild, which relies on both methods
                // using the same query and ordering.
                string onmouseover = "onmouseover='menu.show(this," + i.ToString() + ",1,false)'";
                // Only the column whose id equals cid gets the thisclass style.
                if (topColumns.Rows[i]["id"].ToString() == cid)
                {
                    nvbar += "<a href=\"" + url + "list" + topColumns.Rows[i]["id"].ToString() + ".aspx\" " + onmouseover + "  class=\"thisclass\">" + topColumns.Rows[i]["context"].ToString() + "</a> ";

                }
                else
                {
                    nvbar += "<a href=\"" + url + "list" + topColumns.Rows[i]["id"].ToString() + ".aspx\"  " + onmouseover + ">" + topColumns.Rows[i]["context"].ToString() + "</a> ";
                }
            }
            nvbar += basic.GetUserMenu("after");
            nvbar += "</div></div>";
            TorneRen.Caching.TorneRenCache.AddCache("Nvbar" + url + cid, nvbar);
            return nvbar;
        }
        #region  菜单数组
        /// 菜单数组
        public static string GetMenuChild()
        {
            // This output is not cached. The method runs one child query per top-level column.
            string menuarray = string.Empty;
            string sql = "select * from lanmu where parentid=" + state.RootColuID + " order by paixu desc,id desc";

            DataTable topColumns = shujuku.GetDataTable(sql);
            for (int menuIndex = 0; menuIndex < topColumns.Rows.Count; menuIndex++)
            {
                string childsql = "select * from lanmu where ParentID=" + topColumns.Rows[menuIndex]["id"] + " order by paixu desc,id desc";
                DataTable dt = shujuku.GetDataTable(childsql);
                if (dt.Rows.Count > 0)
                {
                    // Two children produce, for example,
                    // linkset[0]=[["A","list.aspx?cid=5",false],["B","list.aspx?cid=6",false]];
                    menuarray += "linkset[" + menuIndex.ToString() + "]=[";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        menuarray = menuarray + "[\"" + dt.Rows[i]["context"] + "\",\"list.aspx?cid=" + dt.Rows[i]["id"] + "\",false],";
                    }
                    // Drops the comma after the last entry. This is only reached when at least one
                    // entry was added.
                    menuarray = menuarray.Substring(0, menuarray.Length - 1);
                    menuarray += "];";

                }
                else
                {
                    // A column with no children still gets an empty array, so the linkset indexes
                    // stay in step with the NavBar indexes.
                    menuarray += "linkset[" + menuIndex.ToString() + "]=" + "[];";
                }





            }
            // The flag is set after every linkset entry has been assigned.
            menuarray += "menu.done=true;";
            return menuarray;

        }
        #endregion
        public static string NavBarList(string cid)
        {
            return NavBarList(cid, "");
        }

        #region 生成栏目列表（菜单样式）
        /// <summary>
        /// 生成栏目列表（菜单样式）
        /// </summary>
        /// <param name="cid">选择的栏目ID</param>
        /// <returns></returns>
        public static string NavBarList(string cid, string url)
        {


            if (TorneRen.Caching.TorneRenCache.IsExits("NavBarList" + cid + url))
            {
                return TorneRen.Caching.TorneRenCache.GetCache("NavBarList" + cid + url);
            }
            Templist = "<ul class=\"sList\">";
            // Starts the recursion at rows whose parentid is "1", at depth 0.
            MakeTr("1", 0, cid, url);
            Templist += "</ul>";
            TorneRen.Caching.TorneRenCache.AddCache("NavBarList" + cid + url, Templist);
            return Templist;
        }

        #endregion
        #region 判断是否为父级栏目或是子栏目

        /// <summary>
        /// 获取父栏目ID
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        private static string GetParentMenuid(string cid)
        {
            // Returns the parentid field of the row with this id.
            return shujuku.GetValueByKey("parentid", "lanmu", "id=" + cid);
        }

        /// <summary>
        /// 查看该栏目是否有根栏目
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        private static bool ChkMenuParent(string cid)
        {
            // True when that parentid is anything other than "0".
            return shujuku.GetValueByKey("parentid", "lanmu", "id=" + cid) != "0" ? true : false;
        }
        /// <summary>
        /// 判断是否有子栏目
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        private static bool ChkMenuChild(string cid)
        {
            return shujuku.testread("select * from lanmu where parentid=" + cid);
        }
        #endregion
        #region 递归树形栏目
        /// <summary>
        /// 生成菜单
        /// </summary>
        /// <param name="id">父栏目</param>
        /// <param name="count">深化度</param>
        /// <param name="cid">选择的栏目ID</param>
        private static void MakeTr(string id, int count, string cid, string url)
        {
            DataView dv;
            // Walks the tree depth first and runs one query per node. Each row is appended before
            // its children, which follow at count+1, so the output is a pre-order list indented by
            // depth.
            dv = new DataView(shujuku.GetDataTable("select * from lanmu where parentid=" + id + " order by paixu desc,id desc"));
            foreach (DataRowView drv in dv)
            {
                if (drv["id"].ToString() == cid)
                {
                    // The selected column gets the sOpen style and all others get sClose. Each
                    // label is followed by state.GetCountContent in brackets.
                    Templist = Templist + "<li>" + MakeFengefu(count) + "<a href=\"" + url + "list" + drv["id"] + ".aspx\"  class=\"sOpen\">" + drv["context"] + "(" + state.GetCountContent(drv["id"].ToString()) + ")</a></li> ";
                }
                else
                {
                    Templist = Templist + "<li>" + MakeFengefu(count) + "<a href=\"" + url + "list" + drv["id"] + ".aspx\" class=\"sClose\" >" + drv["context"] + "(" + state.GetCountContent(drv["id"].ToString()) + ")</a></li> ";
                }
                MakeTr(drv["id"].ToString(), count + 1, cid, url);
            }
        }
        /// <summary>
        /// 生成分隔符用于显示目录树状结构
        /// </summary>
        /// <param name="count">递归深度</param>
        /// <returns></returns>
        private static string MakeFengefu(int count)
        {
            string fengefu = string.Empty;
            // PadLeft never shortens a string, so PadLeft(0) would still return one full-width
            // space. This branch is what makes depth 0 unindented.
            if (count == 0)
            {
                fengefu = "";
            }
            else
            {
                // The width is the total length, so count 2 gives exactly two full-width spaces.
                fengefu = "　".PadLeft(count, '　');
            }
            return fengefu;
        }
        #endregion
        #region 子页面次导航
        /// <summary>
        /// 子页面次导航
        /// </summary>
        /// <param name="pagename">页面静态名称</param>
        /// <param name="url">推出URL</param>
        /// <returns></returns>
        public static string NavSub(string pagename, string url)
        {
            // This overload is not cached. It links to site/url under basic.GetSiteUrl().
            string navsub = "<div id=\"navsub\"><div class=\"m\"><div style=\"float: left;\">";
            navsub += "  &nbsp; <a href=\"default.aspx\">首页</a> → ";
            navsub += "<a href='" + basic.GetSiteUrl() + "site/" + url + "'>" + pagename + "</a>";
            navsub += "</div></div></div>";
            return navsub;
        }
        public static string NavSub()
        {
            string navsub = "<div id=\"navsub\"><div class=\"m\"><div style=\"float: left;\">";
            navsub += "  &nbsp; </div></div></div>";
            return navsub;
        }
        #endregion
        #region 次导航
        /// <summary>
        /// 次导航
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public static string NavSub(string cid)
        {
            long parsedCid;
            // Any cid that fails long.TryParse becomes "0" before it is used in the cache key and
            // the queries.
            if (!long.TryParse(cid, out parsedCid))
            {
                cid = "0";
            }

            if (TorneRen.Caching.TorneRenCache.IsExits("Nvsub" + cid))
            {
                return TorneRen.Caching.TorneRenCache.GetCache("Nvsub" + cid);
            }
            // Must be cleared first, because MLcc only prepends to artlj.
            artlj = "";
            string navsub = "<div id=\"navsub\"><div class=\"m\"><div style=\"float: left;\">";
            // The trail from MLcc comes first, then the column's own context.
            navsub += "  &nbsp; <a href=\"default.aspx\">首页</a> " + MLcc(cid) + shujuku.GetValueByKey("context", "lanmu", "id=" + cid) + "</a>";
            navsub += "</div></div></div>";
            TorneRen.Caching.TorneRenCache.AddCache("Nvsub" + cid, navsub);
            return navsub;

        }
        #endregion
        #region 生成链接类型

        /// <summary>
        /// 生成链接类型
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private static string LinkType(string id)
        {
            string reallinks = shujuku.GetValueByKey("link,id", "lanmu", "id=" + id, "reallinks");
            // Returns only an opening anchor tag, and the caller adds the text and "</a>". An
            // empty reallinks value falls back to site/list{id}.aspx.
            return reallinks == "" ? "<a href='" + basic.GetSiteUrl() + "site/list" + id + ".aspx'>" : "<a href='" + reallinks + "'>";


        }



        #endregion
        #region 生成面包导航
        [System.ThreadStatic]
        private static string artlj = string.Empty;//文章路径
        private static string MLcc(string lmid)//目录树计算 
        {
            // Matches only when lmid has a nonzero parent. Each level prepends its parent's link,
            // so the farthest ancestor ends up first. For example, with 12 under 7 and 7 under 3,
            // MLcc(12) prepends the link for 7, then MLcc(7) puts the link for 3 before it.
            string sql = "select id,ParentID,ConText from lanmu where id=" + lmid + " and parentid<>0 limit 1";
            if (shujuku.testread(sql))
            {
                DataTable dt = shujuku.GetDataTable(sql);
                string str = shujuku.GetValueByKey("context", "lanmu", " parentid<>0 and id=" + dt.Rows[0]["ParentID"]);
                if (dt.Rows[0]["ParentID"].ToString() != "0")
                {
                    artlj = LinkType(dt.Rows[0]["ParentID"].ToString()) + str + "</a>  →" + artlj;
                    MLcc(dt.Rows[0]["ParentID"].ToString());
                }
            }
            // The result comes from the shared field, so the return values of the recursive calls
            // are not needed.
            return artlj;
        }
        #endregion
    }
}
