/*
 * Renders news content as HTML and script fragments: category lists, previous and next links,
 * related-article lists, image slideshows and a headline block. GetList covers a category together
 * with all its descendants. To do that, MLSqlPart resets the thread-static ids buffer, MLcc fills
 * it recursively from the lanmu table, and the result becomes a chain of lanmuid OR terms in the
 * WHERE clause. GetList and Getlink point an article to site/r{id}.aspx when its url column is
 * set, and to site/s{id}.aspx otherwise. The slideshow methods cache their output in TorneRenCache
 * under keys built from their arguments, and GetFirstHeadFrame wraps GetFirstHead and GetList in
 * one block.
 */
using System;
using System.Web;
using System.Drawing.Drawing2D;
using System.Data;
using System.Text.RegularExpressions;

namespace TorneRen.Api
{
    public static class NewsList
    {
        /// <summary>
        /// ThreadStatic gives each thread its own buffer, so requests on different threads don't
        /// mix their id lists. The field initializer runs only on the first thread; every other
        /// thread starts with null, which is why MLSqlPart assigns the field before MLcc appends to
        /// it.
        /// </summary>
        [ThreadStatic]
        private static string ids = String.Empty;

        /// <summary>
        /// Returns lanmuid terms that each end in or. For example, descendants 4 and 7 of id 2 give
        /// " lanmuid='4' or  lanmuid='7' or ". The caller must append one more term to close the
        /// expression. When the category has no children, the result is an empty string.
        /// </summary>
        private static string MLSqlPart(string id)
        {
            // The reset is needed because the buffer keeps its value on the thread from one call
            // to the next.
            ids = "";
            string sql = String.Empty;

            MLcc(id);
            if (ids.Length > 0)
            {
                // Drops the trailing comma that MLcc leaves after the last id.
                ids = ids.Substring(0, ids.Length - 1);

                string[] d = ids.Split(',');
                for (int i = 0; i < d.Length; i++)
                {
                    sql += " lanmuid='" + d[i] + "' or ";
                }
            }
            return sql;
        }

        /// <summary>
        /// Depth-first walk: each child id is appended with a comma, then that child's own children
        /// are appended before the next sibling. So a tree where 2 has children 4 and 7, and 4 has
        /// child 9, yields 4,9,7, for lmid 2. The lmid is placed into the query unquoted.
        /// </summary>
        private static void MLcc(string lmid)
        {
            DataView dv = new DataView(shujuku.GetDataTable("select * from lanmu where parentid=" + lmid + " order by id asc"));
            foreach (DataRowView d in dv)
            {
                // A row with an empty id is skipped, and its subtree is not searched.
                if (d["id"].ToString() != "")
                {
                    ids = ids + d["id"] + ",";
                    MLcc(d["id"].ToString());
                }
            }
        }

        /// <summary>
        /// 截断长度后加特殊符号
        /// </summary>
        /// <param name="ftitle">截断的内容</param>
        /// <param name="length">截断的长度</param>
        /// <returns></returns>
        private static string cuttitle(string ftitle, int length)
        {
            // A string no longer than length is returned unchanged. A longer one keeps its first
            // length characters plus an ellipsis, e.g. length 5 turns a 7-character title into 5
            // characters and ….
            if (ftitle.Length > length)
            {
                ftitle = ftitle.Substring(0, length) + "…";
            }
            return ftitle;
        }

        /// <summary>
        /// 检查新闻是否更新(增加图标显示)
        /// </summary>
        /// <param name="time">数据库时间</param>
        /// <param name="days">显示时间在当地区间内</param>
        /// <returns></returns>
        private static string chkshownew(string time, int days)
        {
            // Convert.ToDateTime throws on text it cannot parse, so time must hold a readable
            // date.
            DateTime dd = Convert.ToDateTime(time);
            // Only whole elapsed days count. With days 3, an item 2 days and 23 hours old has Days
            // 2 and gets the icon; at exactly 3 days it gets none.
            if (DateTime.Now.Subtract(dd).Days < days)
            {
                return "<img src=" + basic.GetSiteUrl() + "images/icon/new.gif />";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 获取字符串格式单列新闻(列表 以<ul></ul>排列给Ajax)
        /// </summary>
        /// <param name="id">新闻分类id</param>
        /// <param name="list">列出的数目</param>
        /// <param name="timetype">时间上的类型 1.2010-01-2 2.01-2 3.01-02 4.2010-01-02</param>
        /// <param name="words">显示的汉字个数</param>
        /// <param name="open">样式 1.blank 2.self</param>
        /// <param name="news">指定时间类型内显示为最新 > 0点亮</param>
        /// <param name="lmname">栏目名称 1 显示 0 不显示</param>
        /// <param name="hit">点击量 1 显示 0 不显示</param>
        /// <param name="hot">0关闭置顶 1-开启</param>
        /// <param name="dtj">是否按照首页调用调用推荐图 0不调用 1-调用</param>
        /// <returns></returns>
        public static string GetList(int id, int list, int timetype, int words, string open, int news, int lmname, int hit, int hot, int dtj,int date)
        {
            // An empty open falls back to _self followed by a space. That space keeps the target
            // value apart from a style attribute appended right after it.
            if (open.Length == 0)
            {
                open = "_self ";
            }

            DataTable dt;
            string str = string.Empty;
            string newIcon = string.Empty;
            string hitText = string.Empty;
            string lanmuText = string.Empty;
            string img = string.Empty;
            string url = string.Empty;
            string marks = string.Empty;
            string r_istop = string.Empty;
            string r_tj = string.Empty;
            string r_date = string.Empty;
            string r_hot = string.Empty;
            // When hot is 1, the hit count sorts first, ahead of the istop, tj and id keys.
            if (hot == 1)
            {
                r_hot = " hit desc,";
            }
            string titleStyle = string.Empty;

            // The filter is the descendant chain from MLSqlPart closed by the category's own id,
            // e.g. ( lanmuid='4' or  lanmuid='7' or  lanmuid='2'). For a category without
            // children, it reduces to the single lanmuid term. Only rows with isdel 0 and ispass 1
            // are listed.
            string sql = "select * from content where isdel=0 and ispass=1 and ( " + MLSqlPart(id.ToString()) + " lanmuid='" + id + "') order by " + r_hot + " istop desc,tj desc,id desc limit " + list;
            dt = shujuku.GetDataTable(sql, "newslist"+id + list);

            if (dt.Rows.Count > 0)
            {
                // i is the smaller of list and the row count, so the loop never reads past the
                // fetched rows.
                int i = list;
                if (dt.Rows.Count < i)
                {
                    i = dt.Rows.Count;
                }
                str = " <ul class='nl'>";
                for (int k = 0; k < i; k++)
                {
                    // A non-empty url column routes to the r page, an empty one to the s page; for
                    // example, id 15 without a url gives the site URL plus site/s15.aspx.
                    if (dt.Rows[k]["url"].ToString() != "")
                    {
                        url = basic.GetSiteUrl() + "site/r" + dt.Rows[k]["id"].ToString() + ".aspx";
                    }
                    else
                    {
                        url = basic.GetSiteUrl() + "site/s" + dt.Rows[k]["id"].ToString() + ".aspx";
                    }

                    // Flag columns equal to 1 become the bracketed picture, top and recommended
                    // marks; they are shown only when dtj is 1.
                    img = dt.Rows[k]["isimg"].ToString() == "1" ? "[图]" : "";
                    r_istop = dt.Rows[k]["istop"].ToString() == "1" ? "[顶]" : "";
                    r_tj = dt.Rows[k]["tj"].ToString() == "1" ? "[荐]" : "";

                    // With date 1, the data column is formatted through DataTimeFormat.FormatTime
                    // using timetype as text; any other value omits the date.
                    r_date = date == 1 ? DataTimeFormat.FormatTime(dt.Rows[k]["data"].ToString(), timetype.ToString()) : "";
                    // hitText, newIcon and lanmuText are declared outside the loop and assigned
                    // only when their option is on; when the option is off they keep their initial
                    // empty value for every row.
                    if (hit == 1)
                    {
                        hitText = "<span style='color:Gray'>&nbsp;&nbsp;&nbsp;&nbsp;(" + dt.Rows[k]["hit"].ToString() + ")</span>";
                    }
                    // news is the day window passed to chkshownew; 0 turns the new icon off.
                    if (news != 0)
                    {
                        newIcon = chkshownew(dt.Rows[k]["data"].ToString(), news);
                    }
                    if (lmname == 1)
                    {
                        lanmuText = "[" + dt.Rows[k]["lanmuname"].ToString() + "]";
                    }
                    if (dtj == 1)
                    {
                        marks = r_istop + r_tj + img;
                    }

                    // A tcolor of Transparent or empty means no colour; any other value becomes an
                    // inline colour style on the anchor.
                    if (!(dt.Rows[k]["tcolor"].ToString() == "Transparent") && !(dt.Rows[k]["tcolor"].ToString() == ""))
                    {
                        titleStyle = "style='color:" + dt.Rows[k]["tcolor"].ToString() + "'";
                    }
                    else
                    {
                        titleStyle = string.Empty;
                    }
                    // Each item holds, in order: the category name, the marks, the anchor with its
                    // title cut to words characters, the hit count, the new icon, a line break in
                    // the source, then the date.
                    str = str + "<li>" + lanmuText + marks + " <a target=" + open + titleStyle + " href=" + url + " >" + cuttitle(dt.Rows[k]["title"].ToString(), words) + "</a>" + hitText + newIcon + "\r\n" + r_date + "</li>";
                }
                str = str + "</ul>";
                return str;
            }
            else
            {
                // With no rows, a single li is returned without a surrounding ul.
                return "<li>此分类暂无新闻，敬请期待</li>";
            }
        }

        /// <summary>
        /// 获取新闻相应连接
        /// </summary>
        /// <param name="id">新闻id</param>
        /// <param name="up">上下页</param>
        /// <returns>出错返回空</returns>
        public static string Getlink(string id, string up)
        {
            string rt;
            long idValue;
            // A non-numeric id returns the no-more text before any query is built.
            if (!long.TryParse(id, out idValue))
            {
                return "已经没有了";
            }
            string last = string.Empty;
            string next = string.Empty;
            // The neighbour search is limited to the article's own category, read from its
            // lanmuid.
            string lid = shujuku.GetValueByKey("lanmuid", "content", "id=" + id);

            DataTable dt;
            // Any non-empty up asks for the previous article, the largest smaller id. An empty up
            // asks for the next one, the smallest larger id.
            if (up.Length > 0)
            {
                //上页
                string sql = "select title,id,url from content where ispass=1 and isdel=0 and  lanmuid='" + lid + "' and id<" + id + " order by id desc limit 1";
                // Rows[0] is read only when shujuku.testread returns true for the same query;
                // otherwise the no-more text is returned.
                if (shujuku.testread(sql))
                {
                    dt = shujuku.GetDataTable(sql);
                    if (dt.Rows[0]["url"].ToString() != "")
                    {
                        last = "<a href='" + basic.GetSiteUrl() + "site/r" + dt.Rows[0]["id"].ToString() + ".aspx' target='_blank'>" + dt.Rows[0]["title"].ToString() + "</a>";
                    }
                    else
                    {
                        last = "<a href='" + basic.GetSiteUrl() + "site/s" + dt.Rows[0]["id"].ToString() + ".aspx' target='_blank'>" + dt.Rows[0]["title"].ToString() + "</a>";
                    }
                }
                else
                {
                    last = "已经没有了";
                }
                rt = last;
            }
            else
            {
                //下页
                string sql = "select title,id,url from content where ispass=1 and isdel=0 and  lanmuid='" + lid + "' and id>" + id + " order by id limit 1";
                if (shujuku.testread(sql))
                {
                    dt = shujuku.GetDataTable(sql);
                    if (dt.Rows[0]["url"].ToString() != "")
                    {
                        next = "<a href='" + basic.GetSiteUrl() + "site/r" + dt.Rows[0]["id"].ToString() + ".aspx' target='_blank'>" + dt.Rows[0]["title"].ToString() + "</a>";
                    }
                    else
                    {
                        next = "<a href='" + basic.GetSiteUrl() + "site/s" + dt.Rows[0]["id"].ToString() + ".aspx' target='_blank'>" + dt.Rows[0]["title"].ToString() + "</a>";
                    }

                }
                else
                {
                    next = "已经没有了";
                }
                rt = next;
            }

            return rt;
        }

        /// <summary>
        /// 相关文章列表
        /// </summary>
        /// <param name="artid">文章ID</param>
        /// <param name="limit">列表数目</param>
        /// <param name="words">列表文字</param>
        /// <returns></returns>
        public static string GetReleaseList(string artid, int limit, int words)
        {
            string rt = string.Empty;
            long artidValue;
            // A non-numeric artid returns an empty list without querying.
            if (!long.TryParse(artid, out artidValue))
            {
                return "<ul class='nl'></ul>";
            }
            // The current article's keys value is read, and the query below uses it as one LIKE
            // substring, with single quotes doubled.
            string artkeys = shujuku.GetValueByKey("keys", "content", "id=" + artid, "artkeys");
            DataTable dt;
            // Rows count as related when their keys contain the whole keys text of this article,
            // and the article itself is excluded. For example, keys net matches keys asp.net,web.
            // A null or empty keys gives the pattern %%, which matches every row with non-null
            // keys.
            string sql = "select * from content where  isdel=0 and ispass=1 and keys like '%" + (artkeys ?? string.Empty).Replace("'", "''") + "%' and id<>" + artid + " limit " + limit;
            dt = shujuku.GetDataTable(sql,"GetReleaseList");

            rt = rt + "<ul class='nl'>";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Links are relative (s{id}.aspx) and always use the s form. The data column is
                // cast straight to DateTime, so it must hold a DateTime value.
                rt = rt + "<li><a href=\"s" + dt.Rows[i]["id"] + ".aspx\"  target=\"_blank\" >" + basic.GetSubString(dt.Rows[i]["title"].ToString(), words, "…") + "</a>&nbsp; <span class=\"gray\">(" + DataTimeFormat.FormatTime((DateTime)dt.Rows[i]["data"]) + ")</span></li>";
            }
            rt = rt + "</ul>";
            return rt;
        }
        /// <summary>
        /// 输出首页flash动画(客户端终端)
        /// </summary>
        /// <param name="width">width</param>
        /// <param name="height">height</param>
        /// <param name="list">调用图片数量</param>
        /// <param name="lanmuid">调用id 0-为全部 </param>
        /// <returns></returns>
        public static string GetFalshlist(int width, int height, int list, int lanmuid)
        {
            // The cache key joins all four arguments, e.g. width 400, height 300, list 5 and
            // category 0 give flash400_300_5_0.
            if (TorneRen.Caching.TorneRenCache.IsExits("flash" + width + "_" + height + "_" + list + "_" + lanmuid))
            {
                return TorneRen.Caching.TorneRenCache.GetCache("flash" + width + "_" + height + "_" + list + "_" + lanmuid);
            }
            else
            {
                // lanmuid 0 uses an always-true condition, so every category is read; unlike
                // GetList, child categories of a given id are not included.
                string lanmus = lanmuid == 0 ? " 1=1 " : "lanmuid=" + lanmuid;
                string sql = "SELECT * FROM content where isdel=0 and ispass=1 and isimg=1 and " + lanmus + " ORDER BY id DESC limit " + list;
                DataTable dt = shujuku.GetDataTable(sql);
                string pictr = null;
                string texttr = null;
                string linktr = null;
                string lifiletr = null;
                string lilinktr = null;
                string litexttr = null;
                string litexts = null;
                // j is the smaller of list and the row count, so at most list slides are built.
                for (int j = (list > dt.Rows.Count ? dt.Rows.Count : list), i = 0; i < j; i++)
                {
                    string jpg = dt.Rows[i]["img"].ToString();
                    // When img is empty, the first src of an IMG tag in the content HTML is used,
                    // in double or single quotes, with case ignored. If none is found, the slide
                    // keeps an empty path.
                    if (jpg.Length == 0)
                    {
                        Regex reg = new Regex("IMG[^>]*?src\\s*=\\s*(?:\"(?<1>[^\"]*)\"|'(?<1>[^']*)')", RegexOptions.IgnoreCase);
                        MatchCollection mcs = reg.Matches(dt.Rows[i]["content"].ToString());
                        if (mcs.Count > 0)
                        {
                            jpg = mcs[0].Groups[1].Value;
                        }
                    }
                    // Each value is prefixed with a bar, building |a.jpg|b.jpg; the leading bar is
                    // cut off after the loop.
                    pictr = pictr + "|" + jpg;

                    string ftitle = dt.Rows[i]["title"].ToString();

                    texttr = texttr + "|" + ftitle;

                    string furl = basic.GetSiteUrl() + "site/s" + dt.Rows[i]["id"].ToString() + ".aspx";
                    linktr = linktr + "|" + furl;

                    litexttr = litexttr + "<li><a href=" + basic.GetSiteUrl() + "'site/s" + dt.Rows[i]["id"].ToString() + ".aspx'><img border='0' src='" + jpg + "'></a></li>";
                }
                // pictr stays null only when the loop read no rows; then an empty string is
                // returned and nothing is cached.
                if (pictr == null)
                {
                    return string.Empty;
                }
                // Substring from index 1 drops the leading bar, e.g. |a.jpg|b.jpg becomes
                // a.jpg|b.jpg.
                lifiletr = pictr.Substring(1, pictr.Length - 1);
                litexts = texttr.Substring(1, texttr.Length - 1);
                lilinktr = linktr.Substring(1, linktr.Length - 1);

                // The emitted script writes an object and embed pair for js/bcastr.swf and passes
                // the three bar-joined lists as FlashVars. File, link and title entries line up by
                // position.
                string str = "<script>\r\n";
                str = str + "var swf_width=" + width + ";\r\n";
                str = str + "var swf_height=" + height + ";\r\n";
                str = str + "var files='" + lifiletr + "';\r\n";
                str = str + "var links='" + lilinktr + "';\r\n";
                str = str + "var texts='" + litexts + "';\r\n";
                str = str + "document.write('<object classid=\"clsid:d27cdb6e-ae6d-11cf-96b8-444553540000\" codebase=\"http://fpdownload.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=6,0,0,0\" width=\"'+ swf_width +'\" height=\"'+ swf_height +'\">');\r\n";
                str = str + "document.write('<param name=\"movie\" value=\"js/bcastr.swf\"><param name=\"quality\" value=\"high\">');\r\n";
                str = str + "document.write('<param name=\"menu\" value=\"false\"><param name=wmode value=\"opaque\">');\r\n";
                str = str + "document.write('<param name=\"FlashVars\" value=\"bcastr_file='+files+'&bcastr_link='+links+'&bcastr_title='+texts+'\">');\r\n";
                str = str + "document.write('<embed src=\"js/bcastr.swf\" wmode=\"opaque\" FlashVars=\"bcastr_file='+files+'&bcastr_link='+links+'&bcastr_title='+texts+'\" menu=\"false\" quality=\"high\" width=\"'+ swf_width +'\" height=\"'+ swf_height +'\" type=\"application/x-shockwave-flash\" pluginspage=\"http://www.macromedia.com/go/getflashplayer\" />');\r\n";
                str = str + "document.write('</object>')\r\n";
                str = str + "</script>\r\n";


                // The script is cached only when the configured cache time is positive.
                TorneRen.Caching.TorneRenCache.AddCache("flash" + width + "_" + height + "_" + list + "_" + lanmuid, str);
                return str;

            }

        }
        /// <summary>
        /// 输出flash动画(客户端终端)
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static string GetFalshlist(int width, int height, int list)
        {
            // Category 0 means all categories.
            return GetFalshlist(width, height, list, 0);
        }

        /// <summary>
        /// 输出图片滚动新闻(客户端终端)
        /// </summary>
        /// <param name="list">调用信息条数</param>
        /// <returns></returns>
        public static string GetLeftRightPics(int list)
        {
            // Category 0 means all categories.
            return GetLeftRightPics(list, 0);
        }

        /// <summary>
        /// 输出图片滚动新闻
        /// </summary>
        /// <param name="list">调用信息条数</param>
        /// <param name="lanmuid">调用信息所在栏目id 0-全部 </param>
        /// <returns></returns>
        public static string GetLeftRightPics(int list,int lanmuid)
        {
            // The cache key joins list and category, e.g. list 4 and category 0 give
            // GetLeftRightPics4_0.
            if (TorneRen.Caching.TorneRenCache.IsExits("GetLeftRightPics" + list + "_" + lanmuid))
            {
                return TorneRen.Caching.TorneRenCache.GetCache("GetLeftRightPics" + list + "_" + lanmuid);
            }
            else
            {
                string lanmus = lanmuid == 0 ? " 1=1 " : "lanmuid=" + lanmuid;
                string sql = "select * from content where  isdel=0 and ispass=1 and isimg=1 and " + lanmus + " ORDER BY id DESC limit " + list;
                DataTable dt = shujuku.GetDataTable(sql);

                string str = "  <div id='demo' style='overflow: hidden; width: 100%; color: #ffffff'><table cellspacing='0' cellpadding='0' align='left' border='0' cellspace='0'><tbody><tr><td id='demo1' valign='top'>";
                // The inner table width is 295 per row, e.g. 4 rows give 1180, matching the
                // 295-wide cells written below.
                str = str + "<table width='" + 295 * dt.Rows.Count + "' height='205' border='0' cellpadding='0' cellspacing='0'><tr>";
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    str = str + "<td width='295' background='pic/pic_bg.jpg' align='center'><a href='" + basic.GetSiteUrl() + "site/s" + dt.Rows[i]["id"] + ".aspx'><img src='" + dt.Rows[i]["img"] + "' border=0 width='270' height='170'></a></td>";
                }
                str = str + "</tr></table>";

                // The element ids demo, demo1 and demo2 are fixed, so a page holding two of these
                // blocks would repeat the same ids.
                str = str + "</td><td id='demo2' valign='top'>&nbsp;</td></tr></tbody></table></div><script language='JavaScript' src='js/scrollpic.js'></script>";
                TorneRen.Caching.TorneRenCache.AddCache("GetLeftRightPics" + list + "_" + lanmuid, str);
                return str;
            }
        }
        /// <summary>
        /// 首页焦点标题,简介(异步调用)
        /// </summary>
        /// <param name="id">0=全部</param>
        /// <param name="headtitlewords">标题显示字数</param>
        /// <param name="jianjiewords">简介显示字数</param>
        /// <returns></returns>
        public static string GetFirstHead(int id, int headtitlewords, int jianjiewords)
        {
            // id 0 takes the newest approved, undeleted article from any category; otherwise only
            // that lanmuid is read, without child categories.
            string condition = id == 0 ? "  isdel=0 and ispass=1  " : "  isdel=0 and ispass=1 and lanmuid=" + id;
            DataTable dt = shujuku.GetDataTable("select * from content where " + condition + " order by id desc limit 1", "headnews");
            string str = "<div id='firstHeadline'>";
            if (dt.Rows.Count > 0)
            {
                // The title is cut to headtitlewords and used both as tooltip and link text. The
                // jianjie summary, cut to jianjiewords, follows after the centred title. With no
                // row, the div stays empty.
                str = str + "<center><a href='s" + dt.Rows[0]["id"] + ".aspx'  target=\"_blank\" class=\"title\" title=\"" + basic.GetSubString(dt.Rows[0]["title"].ToString(), headtitlewords, "…") + "\" >" + basic.GetSubString(dt.Rows[0]["title"].ToString(), headtitlewords, "…") + "</a></center>" + basic.GetSubString(dt.Rows[0]["jianjie"].ToString(), jianjiewords, "…");
            }
            str = str + "</div>";
            return str;
        }
        /// <summary>
        /// 获取首页焦点图片内容(异步调用)
        /// </summary>
        /// <param name="id"></param>
        /// <param name="headtitlewords"></param>
        /// <param name="jianjiewords"></param>
        /// <param name="list"></param>
        /// <param name="timetype"></param>
        /// <param name="words"></param>
        /// <param name="open"></param>
        /// <param name="news"></param>
        /// <param name="lmname"></param>
        /// <param name="hit"></param>
        /// <param name="hot"></param>
        /// <param name="dtj"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string GetFirstHeadFrame(int id, int headtitlewords, int jianjiewords, int list, int timetype, int words, string open, int news, int lmname, int hit, int hot, int dtj,int date)
        {
            // Both calls receive the same id, so the headline article can also show up in the list
            // below it.
            string str = "<div class=\"first\">";
            str = str + GetFirstHead(id, headtitlewords, jianjiewords);
            str = str + GetList(id, list, timetype, words, open, news, lmname, hit, hot, dtj, date);
            str = str + "</div>";
            return str;
        }
    }
}
