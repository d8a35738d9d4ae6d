/*
 * End-to-end tests of the admin pages against the running site. Each test logs a Browser in
 * through ui/login.aspx and posts forms back with Submit, which resends the page's current field
 * values plus the changes given. It then checks the rendered HTML, or checks the database directly
 * through site.Scalar and site.Sql. Because the database is shared through the db collection,
 * tests insert their own rows and delete them in finally blocks, and they restore the shared rows
 * they change (config, adv, grjj). Row finds a grid row's checkbox name, and Del follows delete
 * links with a Referer header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace TorneRen.Tests
{
    /// <summary>
    /// The admin area (root main/menu/chushihua and every page under ui/) through the real host: log in
    /// through the captcha cookie, post pages back with their view state, check the page or the database.
    /// </summary>
    [Collection("db")]
    public class AdminPagesTests
    {
        /// <summary>
        /// Master_Password value given to the accounts these tests insert. Those accounts then log
        /// in with the same password text as admin, admin888.
        /// </summary>
        private const string Admin888 = "7FEF6171469E80D32C0559F88B377245";
        /// <summary>
        /// The shared host from the db collection. It provides the base URL, the site root on disk,
        /// new browsers and direct SQL.
        /// </summary>
        private readonly SiteHost site;

        public AdminPagesTests(SiteHost site)
        {
            this.site = site;
        }

        [Fact]
        public void Chushihua_sets_the_site_url_and_goes_on_to_login()
        {
            // The current value is read first so that finally can restore it, whatever the test
            // does in between.
            string old = site.Scalar("select siteurl from config where id=1");
            try
            {
                // A visitor is sent to the login; the admin logs in first, with the seeded URL.
                site.Sql("update config set siteurl='http://127.0.0.1/' where id=1");
                Browser visitor = site.NewBrowser();
                visitor.Get("chushihua.aspx");
                // An anonymous visitor is redirected to the login page before chushihua does
                // anything.
                Assert.EndsWith("/ui/login.aspx", visitor.Url);
                Browser b = Login("admin", "admin888", "abcd");
                Assert.Contains("建议参考值" + site.BaseUrl, b.Get("chushihua.aspx"));
                // Saving stores the URL in config and sends the admin on to the login page.
                Submit(b, "txbsiteurl", site.BaseUrl, "btnok", "x");
                Assert.EndsWith("/ui/login.aspx", b.Url);
                Assert.Equal(site.BaseUrl, site.Scalar("select siteurl from config where id=1"));
            }
            finally
            {
                // Quotes are doubled so that an old value containing ' still forms one SQL
                // literal.
                site.Sql("update config set siteurl='" + old.Replace("'", "''") + "' where id=1");
            }
        }

        [Fact]
        public void Login_opens_the_frame_refuses_wrong_input_and_logout_ends_the_session()
        {
            // Two extra power-6 accounts: this one is active (state 1) and the next is locked
            // (state 0). last_insert_rowid returns their ids for the cleanup.
            string other = site.Scalar("insert into master (Master_Name,Master_Password,nicheng,power,pname,state) values ('adm_zhang','" + Admin888 + "','adm_xz',6,'管理员',1); select last_insert_rowid()");
            string locked = site.Scalar("insert into master (Master_Name,Master_Password,nicheng,power,pname,state) values ('adm_lock','" + Admin888 + "','adm_lock',6,'管理员',0); select last_insert_rowid()");
            try
            {
                // user, password, code, the message shown
                foreach (string[] r in new string[][] { new[] { "admin", "admin888", "WXYZ", "验证码错误" }, new[] { "admin", "", "abcd", "请输入用户名或密码或者验证码" }, new[] { "adm_lock", "admin888", "abcd", "帐户已被锁定" }, new[] { "admin", "wrong", "abcd", "用户名密码错误" } })
                {
                    // Each refused login shows its message and leaves the session without admin
                    // rights, so main.aspx then redirects to login. The cookie holds ABCD, so WXYZ
                    // is a wrong code while abcd is accepted.
                    Browser refused = Login(r[0], r[1], r[2]);
                    Assert.Contains(r[3], refused.Html);
                    refused.Get("main.aspx");
                    Assert.EndsWith("/ui/login.aspx", refused.Url);
                }
                // The last refused case, a wrong password, is the newest row in blog, logged as a
                // failed login for admin.
                Assert.Contains("用户:admin 登陆失败", site.Scalar("select content from blog order by id desc"));

                Browser b = Login("admin", "admin888", "abcd");
                b.Get("main.aspx");
                // A correct login reaches the frame page itself rather than being redirected.
                Assert.EndsWith("/main.aspx", b.Url);
                // admin has power 8, which main.aspx shows as 超级管理员. The frames then load
                // menu.aspx and ui/welcome.aspx.
                Assert.Contains("当前身份：超级管理员", b.Html);
                Assert.Contains("src=\"menu.aspx\"", b.Html);
                Assert.Contains("src=\"ui/welcome.aspx\"", b.Html);
                Assert.Contains("ui/news.aspx", b.Get("menu.aspx"));

                // Logged in by nicheng, which differs from Master_Name.
                Browser zhang = Login("adm_xz", "admin888", "abcd");
                Assert.Contains("当前身份：管理员", zhang.Get("main.aspx"));
                // A successful login is logged too, under the name the user typed.
                Assert.Contains("用户:adm_xz登陆成功", site.Scalar("select content from blog where content like '%adm_xz%' order by id desc"));
                // Logging out clears the session rights, so the next request for main.aspx goes
                // back to login.
                zhang.Get("ui/logout.aspx");
                zhang.Get("main.aspx");
                Assert.EndsWith("/ui/login.aspx", zhang.Url);
            }
            finally
            {
                // The two ids from Scalar are joined into an in-list, so both accounts go even
                // when an assertion failed earlier.
                site.Sql("delete from master where id in (" + other + "," + locked + ")");
            }
        }

        [Fact]
        public void Every_admin_page_sends_a_visitor_to_login()
        {
            // A single browser that has never logged in is used for every page. Each request must
            // end on the login page.
            Browser b = site.NewBrowser();
            foreach (string page in new string[] { "main.aspx", "menu.aspx", "ui/welcome.aspx", "ui/tongji.aspx", "ui/fenlei.aspx", "ui/del.aspx", "ui/news.aspx", "ui/list.aspx", "ui/tougao.aspx", "ui/pinglun.aspx", "ui/liuyan.aspx", "ui/fbtg.aspx", "ui/jcxm.aspx", "ui/grjj.aspx", "ui/links.aspx", "ui/adv.aspx", "ui/member.aspx", "ui/siteconfig.aspx", "ui/Cache.aspx", "ui/ipchk.aspx", "ui/blog.aspx", "ui/muban.aspx", "ui/dbyasuo.aspx", "ui/UploadSettingsPage.aspx" })
            {
                b.Get(page);
                // On failure, the message names the page and the URL it actually ended on.
                Assert.True(b.Url.EndsWith("/ui/login.aspx"), page + " → " + b.Url);
            }
        }

        [Fact]
        public void Welcome_and_tongji_show_the_counts_and_welcome_the_footer()
        {
            Browser b = Login("admin", "admin888", "abcd");
            string html = b.Get("ui/welcome.aspx");
            // Each figure is compared with the same count run directly on the database, so the
            // test holds whatever rows other tests have left.
            Assert.Contains("<td>文章总数</td><td>" + site.Scalar("select count(id) from content") + " 条</td>", html);
            Assert.Contains("<td>待审文章</td><td>" + site.Scalar("select count(id) from content where ispass=0") + " 条</td>", html);
            Assert.Contains("<td>图片文章</td><td>" + site.Scalar("select count(id) from content where isimg=1") + " 条</td>", html);
            Assert.Contains("<td>回收站</td><td>" + site.Scalar("select count(id) from content where isdel=1") + " 条</td>", html);
            Assert.Contains("<td>总点击</td><td>" + site.Scalar("select sum(hit) from content") + " 次</td>", html);
            Assert.Contains("<td>栏目数量</td><td>" + site.Scalar("select count(id) from lanmu where parentid!=0") + " 个</td>", html);
            Assert.Contains("<td>留言数量</td><td>" + site.Scalar("select count(id) from liuyan") + " 条</td>", html);
            Assert.Contains("<td>评论数量</td><td>" + site.Scalar("select count(id) from pinglun") + " 条</td>", html);
            // At least this browser's own session is online, so the count must be 1 or more.
            Assert.Matches("<td>在线人数</td><td>[1-9][0-9]* 人</td>", html);
            Assert.Matches("Copyright  &#169; " + DateTime.Now.Year + " Powered By.*页面执行:[0-9.]+秒 内存使用:[0-9.]+MB [1-9][0-9]*次数据库查询", html);

            html = b.Get("ui/tongji.aspx");
            // tongji shows the same counts in one line, with the unreviewed count in red.
            Assert.Contains("<td>文章总数</td><td>" + site.Scalar("select count(id) from content") + "条，<span style='color:Red'>未审核" + site.Scalar("select count(id) from content where ispass=0") + "条</span>，回收站" + site.Scalar("select count(id) from content where isdel=1") + "条", html);
            Assert.Contains("<td>栏目数量</td><td>" + site.Scalar("select count(id) from lanmu where parentid!=0") + "个", html);
            // As on the welcome page, the online figure must be at least one.
            Assert.Matches("名，在线[1-9][0-9]*人", html);
        }

        [Fact]
        public void Fenlei_adds_edits_and_deletes_columns()
        {
            Browser b = Login("admin", "admin888", "abcd");
            b.Get("ui/fenlei.aspx");
            // Adding a top-level column reports success through the UImsg alert.
            Assert.Contains("alert('操作成功！')", Submit(b, "txbroot", "测试顶级栏目", "btnroot", "x"));
            // The new column is found by its name, and finally removes it and any child even if an
            // assertion fails first.
            string top = site.Scalar("select id from lanmu where parentid=0 and context='测试顶级栏目'");
            try
            {
                b.Get("ui/fenlei.aspx");
                // Choosing top in ddllm puts the new sub-column under it.
                Submit(b, "ddllm", top, "txbzifl", "测试子栏目", "btnziok", "x");
                string child = site.Scalar("select id from lanmu where parentid=" + top + " and context='测试子栏目'");
                Assert.NotEqual("", child);

                b.Get("ui/fenlei.aspx?action=mod&id=" + child);
                Assert.Contains("value=\"测试子栏目\"", b.Html);
                // chkpl on and ddltg 1 set both the pinglun and tougao flags to 1. The row is read
                // back as context|paixu|link|pinglun|tougao.
                Submit(b, "txbyname", "改名子栏目", "txbpx", "7", "txblink", "http://example.com/", "chkpl", "on", "ddltg", "1", "btnmodok", "x");
                Assert.Equal("改名子栏目|7|http://example.com/|1|1", site.Scalar("select context||'|'||paixu||'|'||link||'|'||pinglun||'|'||tougao from lanmu where id=" + child));
                // The list shows a child with a ├ prefix, followed by its sort order and its
                // comment and submission flags, 7,1,1.
                Assert.Contains("├改名子栏目</td><td>7,1,1</td>", b.Get("ui/fenlei.aspx"));

                Assert.Contains("del.aspx?T=lanmu&id=" + child, b.Html);
                // Sub-columns are deleted through del.aspx, which needs the referring page, so the
                // test goes through Del.
                Del(b, "ui/del.aspx?T=lanmu&id=" + child);
                Assert.Equal("0", site.Scalar("select count(*) from lanmu where id=" + child));
                // Top-level columns are deleted by fenlei.aspx itself with action=del, and the
                // list that comes back no longer shows the column.
                b.Get("ui/fenlei.aspx?action=del&id=" + top);
                Assert.Equal("0", site.Scalar("select count(*) from lanmu where id=" + top));
                Assert.DoesNotContain("测试顶级栏目", b.Html);
            }
            finally
            {
                site.Sql("delete from lanmu where id=" + top + " or parentid=" + top);
            }
        }

        [Fact]
        public void News_writes_a_multi_page_article_edits_it_and_the_public_side_shows_it()
        {
            // A sub-column: the column list shows it as "├测试新闻栏目", the article keeps its name.
            string col = site.Scalar("insert into lanmu (parentid,context) values (1,'测试新闻父栏目'); insert into lanmu (parentid,context) values (last_insert_rowid(),'测试新闻栏目'); select last_insert_rowid()");
            try
            {
                Browser b = Login("admin", "admin888", "abcd");
                b.Get("ui/news.aspx");
                // The page uses event validation, so posted choices such as ddllm must be among
                // the options it rendered.
                Assert.Contains("name=\"__EVENTVALIDATION\"", b.Html);
                // The first btninsert saves the article with page 1 taken from the form, then
                // moves the editor to a new page 2.
                Submit(b, "txbTitle", "多页测试文章", "ddllm", col, "txbjianjie", "测试摘要", "txbkeys", "测试关键字", "ddltitleColor", "Red", "chktj", "on",
                    "txbpagetitle", "第一页", "txbcontent", "<p>第一页内容</p>", "btninsert", "x");
                Assert.Contains("id=\"lblpagecurrent\">2<", b.Html);
                Submit(b, "txbpagetitle", "第二页", "txbcontent", "<p>第二页内容</p>", "btninsert", "x");
                // Changing ddlpage saves what was typed for the current page 3 before showing page
                // 2, which is why page 3's text survives to the next step.
                Submit(b, "txbpagetitle", "第三页", "txbcontent", "<p>第三页内容</p>", "ddlpage", "2", "__EVENTTARGET", "ddlpage");
                Assert.Contains("&lt;p&gt;第二页内容&lt;/p&gt;", b.Html);
                // Deleting page 2 moves page 3 up into its place.
                Submit(b, "btndel", "x");
                Assert.Contains("&lt;p&gt;第三页内容&lt;/p&gt;</textarea>", b.Html);
                Assert.Contains("value=\"第三页\"", b.Html);
                // A page added from page 1 is a new, empty last page, and is saved empty.
                Submit(b, "ddlpage", "1", "__EVENTTARGET", "ddlpage");
                // The new page is numbered 3, because the page that was 3 moved up to 2.
                Assert.Contains("id=\"lblpagecurrent\">3<", Submit(b, "btninsert", "x"));
                Assert.DoesNotContain("第三页内容", b.Html);
                // A refused save keeps what was typed.
                Assert.Contains("alert('请输入数字点击量')", Submit(b, "txbhit", "abc", "btnSaveContent", "x"));
                Assert.Contains("value=\"多页测试文章\"", b.Html);
                Assert.Contains("alert('操作成功！')", Submit(b, "txbhit", "0", "btnSaveContent", "x"));

                string id = site.Scalar("select id from content where title='多页测试文章'");
                // The article row holds page 1 (content and pagetitle), the column's own name
                // rather than its ├ label, tj 1 from chktj, ispass 1 and isdel 0.
                Assert.Equal("<p>第一页内容</p>|第一页|" + col + "|测试新闻栏目|测试摘要|测试关键字|Red|1|1|0",
                    site.Scalar("select content||'|'||pagetitle||'|'||lanmuid||'|'||lanmuname||'|'||jianjie||'|'||keys||'|'||tcolor||'|'||tj||'|'||ispass||'|'||isdel from content where id=" + id));
                // Later pages live in contentpage by artid. After the delete, the old page 3 is
                // pageindex 2, and the empty page is index 3 with an empty title and content.
                Assert.Equal("2|第三页|<p>第三页内容</p>,3||", site.Scalar("select group_concat(pageindex||'|'||pagetitle||'|'||pagecontent) from contentpage where artid=" + id));

                b.Get("ui/news.aspx?action=xiugai&id=" + id);
                Assert.Contains("value=\"多页测试文章\"", b.Html);
                Assert.Contains("alert('操作成功！')", Submit(b, "txbTitle", "多页测试文章（改）", "btnSaveContent", "x"));
                // Editing through action=xiugai keeps ispass and tj.
                Assert.Equal("多页测试文章（改）|1|1", site.Scalar("select title||'|'||ispass||'|'||tj from content where id=" + id));
                // Editing adds no new contentpage rows.
                Assert.Equal("2", site.Scalar("select count(*) from contentpage where artid=" + id));

                Browser visitor = site.NewBrowser();
                // The public article page is site/s{id}.aspx and needs no login.
                visitor.Get("site/s" + id + ".aspx");
                Assert.Equal(HttpStatusCode.OK, visitor.Response.StatusCode);
                Assert.Contains("多页测试文章（改）", visitor.Html);

                // A title and no body is published.
                b.Get("ui/news.aspx");
                Assert.Contains("alert('操作成功！')", Submit(b, "txbTitle", "空正文测试文章", "ddllm", col, "btnSaveContent", "x"));

                // 上传附件: the file lands in uploads/{column}/ and its link in 转向链接.
                b.Get("ui/news.aspx");
                // btnupload switches the page to its upload form before the file is posted.
                Submit(b, "btnupload", "x");
                b.Upload = new string[] { "fudoc", "attach.gif" };
                b.UploadData = new byte[] { 0x47, 0x49, 0x46, 0x38, 0x39, 0x61 };
                // ddllm picks the column, which names the uploads subfolder.
                Assert.Contains("alert('上传成功！')", Submit(b, "ddllm", col, "btnupok", "x"));
                string url = Browser.Attr(Regex.Match(b.Html, "<input[^>]*name=\"txbUrl\"[^>]*>").Value, "value");
                // The saved file name is the year followed by ten more digits, with the extension
                // in upper case.
                Assert.Matches("uploads/" + col + "/" + DateTime.Now.Year + "[0-9]{10}\\.GIF$", url);
                // The link must point to a file that really exists under the site root.
                Assert.True(File.Exists(Path.Combine(site.Root, "uploads", col, Path.GetFileName(url))));
            }
            finally
            {
                // Pages are deleted first, then the articles in the column, then the column and
                // the parent column added with it.
                site.Sql("delete from contentpage where artid in (select id from content where lanmuid=" + col + "); delete from content where lanmuid=" + col + "; delete from lanmu where id=" + col + " or context='测试新闻父栏目'");
            }
        }

        [Fact]
        public void List_shows_pending_and_recycled_pages_through_and_acts_on_checked_rows()
        {
            // A fresh column keeps these twelve articles apart from other data. Twelve rows make
            // two pages, since a page shows ten.
            string col = site.Scalar("insert into lanmu (parentid,context) values (1,'测试列表栏目'); select last_insert_rowid()");
            for (int i = 1; i <= 12; i++)
                site.Sql("insert into content (title,content,lanmuid,lanmuname,data,ispass,isdel,luruid,author) values ('列表测试" + i + "','x'," + col + ",'测试列表栏目','2024-01-01 00:00:00',0,0,1,'admin')");
            // The last insert has the highest id, and the list is newest first, so 列表测试12 opens
            // page 1 and 列表测试1 ends page 2.
            string first = site.Scalar("select id from content where title='列表测试12'");
            try
            {
                Browser b = Login("admin", "admin888", "abcd");
                b.Get("ui/list.aspx?type=shenhe");
                // Posting with __EVENTTARGET set to ddllm acts like the list's own auto-postback
                // when the choice changes.
                Submit(b, "ddllm", col, "__EVENTTARGET", "ddllm");
                Assert.Contains("id=\"LblRecordCount\">12<", b.Html);
                Assert.Contains("id=\"LblPageCount\">2<", b.Html);
                // btnNext is raised through __EVENTTARGET, the way a link-style button posts.
                Submit(b, "__EVENTTARGET", "btnNext");
                Assert.Contains("id=\"LblCurrentIndex\">2<", b.Html);
                Assert.Contains(">列表测试1</a>", b.Html);
                Submit(b, "ddlpage", "1", "__EVENTTARGET", "ddlpage");
                Assert.Contains(">列表测试12</a>", b.Html);

                // Select-all checks only the ten rows on the current page. The regex accepts
                // checked before or after the box name.
                Submit(b, "btnall", "选择全部");
                Assert.Equal(10, Regex.Matches(b.Html, "chkContentId\" checked=\"checked\"|checked=\"checked\"[^>]*chkContentId").Count);
                // Passing the ten checked rows leaves two pending, so the pending list now counts
                // 2.
                Submit(b, "ddlOper", "pass", "btnExecute", "x");
                Assert.Equal("10", site.Scalar("select count(*) from content where ispass=1 and lanmuid=" + col));
                Assert.Contains("id=\"LblRecordCount\">2<", b.Html);

                b.Get("ui/list.aspx?type=zhengchang");
                Submit(b, "txtKeyWord", "列表测试12", "btnSearch", "x");
                Assert.Contains("id=\"LblRecordCount\">1<", b.Html);
                // huishou moves the checked article to the recycle bin, setting isdel to 1.
                Submit(b, Row(b, first), "on", "ddlOper", "huishou", "btnExecute", "x");
                Assert.Equal("1", site.Scalar("select isdel from content where id=" + first));

                b.Get("ui/list.aspx?type=huishou");
                // From the recycle-bin list, rpass restores the article, setting isdel back to 0.
                Submit(b, Row(b, first), "on", "ddlOper", "rpass", "btnExecute", "x");
                Assert.Equal("0", site.Scalar("select isdel from content where id=" + first));

                b.Get("ui/list.aspx?type=zhengchang");
                Submit(b, "ddllm", col, "__EVENTTARGET", "ddllm");
                // del removes the row itself, not just a flag.
                Submit(b, Row(b, first), "on", "ddlOper", "del", "btnExecute", "x");
                Assert.Equal("0", site.Scalar("select count(*) from content where id=" + first));
                Assert.DoesNotContain(">列表测试12</a>", b.Html);
            }
            finally
            {
                site.Sql("delete from content where lanmuid=" + col + "; delete from lanmu where id=" + col);
            }
        }

        [Fact]
        public void Tougao_approves_and_deletes_submissions()
        {
            // Two pending visitor submissions (tougao 1) in column 1. Their ids are used for the
            // cleanup.
            string a = site.Scalar("insert into content (title,content,lanmuid,lanmuname,data,ispass,tougao,author,ip) values ('投稿测试甲','x',1,'网站首页','2024-01-01',0,1,'游客','1.2.3.4'); select last_insert_rowid()");
            string c = site.Scalar("insert into content (title,content,lanmuid,lanmuname,data,ispass,tougao,author,ip) values ('投稿测试乙','x',1,'网站首页','2024-01-01',0,1,'游客','1.2.3.4'); select last_insert_rowid()");
            try
            {
                Browser b = Login("admin", "admin888", "abcd");
                Assert.Contains("投稿测试乙", b.Get("ui/tougao.aspx"));
                // Approving sets ispass to 1 on the checked submission only.
                Submit(b, Row(b, a), "on", "ddlOper", "pass", "btnExecute", "x");
                Assert.Equal("1", site.Scalar("select ispass from content where id=" + a));
                Submit(b, Row(b, c), "on", "ddlOper", "del", "btnExecute", "x");
                Assert.Equal("0", site.Scalar("select count(*) from content where id=" + c));
                // The list shown after the delete no longer has the deleted submission.
                Assert.DoesNotContain("投稿测试乙", b.Html);
            }
            finally
            {
                site.Sql("delete from content where id in (" + a + "," + c + ")");
            }
        }

        [Fact]
        public void Pinglun_and_liuyan_approve_reply_and_delete()
        {
            // Two comments and two guestbook messages, so one of each can be approved and the
            // other deleted.
            string p1 = site.Scalar("insert into pinglun (artid,pinglun,ip,time) values (1,'评论测试甲','1.1.1.1','2024-01-01'); select last_insert_rowid()");
            string p2 = site.Scalar("insert into pinglun (artid,pinglun,ip,time) values (1,'评论测试乙','1.1.1.1','2024-01-01'); select last_insert_rowid()");
            string l1 = site.Scalar("insert into liuyan (uname,zhuti,neirong,ip,time) values ('张三','留言测试甲','内容','2.2.2.2','2024-01-01'); select last_insert_rowid()");
            string l2 = site.Scalar("insert into liuyan (uname,zhuti,neirong,ip,time) values ('李四','留言测试乙','内容','2.2.2.2','2024-01-01'); select last_insert_rowid()");
            try
            {
                Browser b = Login("admin", "admin888", "abcd");
                b.Get("ui/pinglun.aspx");
                Submit(b, Row(b, p1), "on", "ddlOper", "pass", "btnExecute", "x");
                // In these tables ispass holds the text 已审核 once a row is approved, not a number.
                Assert.Equal("已审核", site.Scalar("select ispass from pinglun where id=" + p1));
                Submit(b, Row(b, p2), "on", "ddlOper", "del", "btnExecute", "x");
                Assert.Equal("0", site.Scalar("select count(*) from pinglun where id=" + p2));

                b.Get("ui/liuyan.aspx");
                Submit(b, Row(b, l1), "on", "ddlOper", "pass", "btnExecute", "x");
                Assert.Equal("已审核", site.Scalar("select ispass from liuyan where id=" + l1));
                Submit(b, Row(b, l2), "on", "ddlOper", "del", "btnExecute", "x");
                Assert.Equal("0", site.Scalar("select count(*) from liuyan where id=" + l2));
                // The reply link is HTML-encoded in the page, so & appears as &amp;.
                Assert.Contains("liuyan.aspx?action=huifu&amp;id=" + l1, b.Html);
                // The raw id is shown HTML-encoded, so an id of "1 & 2" displays as 第 1 &amp; 2
                // 号留言.
                Assert.Contains("第 1 &amp; 2 号留言", b.Get("ui/liuyan.aspx?action=huifu&id=1%20%26%202"));
                Assert.Contains("第 " + l1 + " 号留言", b.Get("ui/liuyan.aspx?action=huifu&id=" + l1));
                // The reply is saved to the message whose reply page was opened last, l1.
                Assert.Contains("alert('操作成功！')", Submit(b, "txbhuifu", "谢谢您的留言", "btnok", "x"));
                Assert.Equal("谢谢您的留言", site.Scalar("select huifu from liuyan where id=" + l1));
            }
            finally
            {
                site.Sql("delete from pinglun where id in (" + p1 + "," + p2 + "); delete from liuyan where id in (" + l1 + "," + l2 + ")");
            }
        }

        [Fact]
        public void Fbtg_publishes_a_notice_with_its_template_and_notes_lists_the_users_notes()
        {
            // A template to attach to the notice, plus a separate account with one note for the
            // notes page.
            string mb = site.Scalar("insert into muban (title) values ('通告测试模板'); select last_insert_rowid()");
            string user = site.Scalar("insert into master (Master_Name,Master_Password,nicheng,power,pname,state) values ('adm_note','" + Admin888 + "','adm_note',6,'管理员',1); select last_insert_rowid()");
            site.Sql("insert into notes (luruid,date) values (" + user + ",'2024-05-06')");
            try
            {
                Browser b = Login("admin", "admin888", "abcd");
                b.Get("ui/fbtg.aspx");
                // ddlmb posts the template's id, and that id is stored in the notice's muban
                // column.
                Assert.Contains("alert('操作成功！')", Submit(b, "txbtitle", "通告测试", "ddlmb", mb, "txbcontent", "<p>通告内容</p>", "btnok", "x"));
                string id = site.Scalar("select id from tonggao where title='通告测试'");
                Assert.Equal("<p>通告内容</p>|" + mb, site.Scalar("select content||'|'||muban from tonggao where id=" + id));
                Assert.Contains(">通告测试</a>", b.Get("ui/fbtg.aspx"));
                Submit(b, Row(b, id), "on", "ddlOper", "del", "btnExecute", "x");
                Assert.Equal("0", site.Scalar("select count(*) from tonggao where id=" + id));

                // notes.aspx lists the notes of the account that is logged in, here adm_note.
                Assert.Contains("<td>2024-05-06</td>", Login("adm_note", "admin888", "abcd").Get("ui/notes.aspx"));
            }
            finally
            {
                site.Sql("delete from tonggao where title='通告测试'; delete from muban where id=" + mb + "; delete from notes where luruid=" + user + "; delete from master where id=" + user);
            }
        }

        [Fact]
        public void Jcxm_and_grjj_save_the_editor_content()
        {
            // userid 1 may already have a profile, so finally deletes the row only when this test
            // created it.
            bool hadProfile = site.Scalar("select count(*) from grjj where userid=1") != "0";
            try
            {
                Browser b = Login("admin", "admin888", "abcd");
                b.Get("ui/jcxm.aspx");
                Assert.Contains("alert('操作成功！')", Submit(b, "txbtitle", "关于我们测试", "txbcontent", "<p>我们是谁</p>", "btnok", "x"));
                string id = site.Scalar("select id from jcxm where title='关于我们测试'");
                b.Get("ui/jcxm.aspx?action=xiugai&id=" + id);
                Assert.Contains("&lt;p&gt;我们是谁&lt;/p&gt;</textarea>", b.Html);
                // In edit mode the button reads 确定修改, and that text is posted as btnok's value, as
                // a browser sends it.
                Assert.Contains("value=\"确定修改\"", b.Html);
                Submit(b, "txbcontent", "<p>我们是一家网站</p>", "btnok", "确定修改");
                Assert.Equal("<p>我们是一家网站</p>", site.Scalar("select content from jcxm where id=" + id));
                b.Get("ui/jcxm.aspx");
                Submit(b, Row(b, id), "on", "ddlOper", "del", "btnExecute", "x");
                Assert.Equal("0", site.Scalar("select count(*) from jcxm where id=" + id));

                b.Get("ui/grjj.aspx");
                Assert.Contains("admin 简介</a>", b.Html);
                Assert.Contains("alert('操作成功！')", Submit(b, "txbcontent", "<p>我的简介</p>", "btnok", "x"));
                // The profile row records the admin's name alongside the content.
                Assert.Equal("<p>我的简介</p>|admin", site.Scalar("select grjj||'|'||username from grjj where userid=1"));
                Assert.Contains("&lt;p&gt;我的简介&lt;/p&gt;</textarea>", b.Get("ui/grjj.aspx"));
                // A later login ends this session's rights: its postback goes to login and writes nothing.
                Login("admin", "admin888", "abcd");
                Submit(b, "txbcontent", "<p>旧会话</p>", "btnok", "x");
                Assert.EndsWith("/ui/login.aspx", b.Url);
                Assert.Equal("<p>我的简介</p>", site.Scalar("select grjj from grjj where userid=1"));
            }
            finally
            {
                site.Sql("delete from jcxm where title='关于我们测试'");
                if (!hadProfile)
                    site.Sql("delete from grjj where userid=1");
            }
        }

        [Fact]
        public void Profile_saved_in_grjj_shows_at_its_link()
        {
            // As above, an existing profile is kept and only one created here is removed.
            bool hadProfile = site.Scalar("select count(*) from grjj where userid=1") != "0";
            try
            {
                Browser b = Login("admin", "admin888", "abcd");
                b.Get("ui/grjj.aspx");
                Submit(b, "txbcontent", "<p>公开的简介</p>", "btnok", "x");
                // The public link is read from the grjj page rather than built by the test.
                string link = Regex.Match(b.Get("ui/grjj.aspx"), "<a title='点击访问' target='_blank' href='([^']*)'>").Groups[1].Value;
                // Only the link's path and query are requested, so this host answers whatever host
                // the link names.
                b.Get(new Uri(link).PathAndQuery);
                Assert.Contains("<h3>admin 简介</h3>", b.Html);
                Assert.Contains("<p>公开的简介</p>", b.Html);
                // A non-numeric id and an id with no profile both show 暂无记录.
                foreach (string id in new string[] { "abc", "999999" })
                    Assert.Contains("暂无记录", b.Get("comm/teacher.aspx?id=" + id));
            }
            finally
            {
                if (!hadProfile)
                    site.Sql("delete from grjj where userid=1");
            }
        }

        [Fact]
        public void Links_manages_categories_and_links_and_the_public_side_shows_them()
        {
            Browser b = Login("admin", "admin888", "abcd");
            b.Get("ui/links.aspx");
            Submit(b, "txbroot", "链接测试分类", "btnroot", "x");
            // The category id is looked up by name and used by the cleanup.
            string fl = site.Scalar("select id from linkfl where context='链接测试分类'");
            try
            {
                b.Get("ui/links.aspx?action=mod&id=" + fl);
                // With action=mod, the same btnroot button renames the category, and its text 确定修改
                // is posted as its value.
                Submit(b, "txbroot", "合作单位测试", "btnroot", "确定修改");
                Assert.Equal("合作单位测试", site.Scalar("select context from linkfl where id=" + fl));

                b.Get("ui/links.aspx");
                // The new link goes into the chosen category with a sort order of 5.
                Assert.Contains("alert('操作成功！')", Submit(b, "ddllinkfl", fl, "txbtitle", "示例链接", "txblink", "http://example.com/", "txblogo", "http://example.com/logo.gif", "txbpaixu", "5", "btnlinkok", "x"));
                string link = site.Scalar("select id from links where fenlei=" + fl);
                // Choosing the category lists its links as sort order, title, link and logo image.
                Submit(b, "ddllm", fl, "__EVENTTARGET", "ddllm");
                Assert.Contains("<td >5</td><td>示例链接</td><td>http://example.com/</td><td><img src='http://example.com/logo.gif'></td>", b.Html);

                b.Get("ui/links.aspx?action=modlink&id=" + link);
                // Only the title changes; the link and sort order must keep their values.
                Submit(b, "txbtitle", "示例网站测试", "btnlinkok", "修改");
                Assert.Equal("示例网站测试|http://example.com/|5", site.Scalar("select title||'|'||link||'|'||paixu from links where id=" + link));

                Browser visitor = site.NewBrowser();
                // The public friend-link page shows the edited title without a login.
                visitor.Get("site/Friendlink.aspx");
                Assert.Equal(HttpStatusCode.OK, visitor.Response.StatusCode);
                Assert.Contains("示例网站测试", visitor.Html);

                b.Get("ui/links.aspx");
                // The link is deleted before its category, through del.aspx as the admin list
                // offers it.
                Del(b, "ui/del.aspx?T=links&id=" + link);
                Del(b, "ui/del.aspx?T=linkfl&id=" + fl);
                Assert.Equal("0", site.Scalar("select count(*) from links where id=" + link));
                Assert.Equal("0", site.Scalar("select count(*) from linkfl where id=" + fl));
            }
            finally
            {
                site.Sql("delete from links where fenlei=" + fl + "; delete from linkfl where id=" + fl);
            }
        }

        [Fact]
        public void Adv_saves_the_seven_slots_and_shows_them_back()
        {
            // The column names and text boxes are listed in matching order. Note that txbsidelist
            // fills listside and txbsidenews fills newsside.
            string[] slots = { "beforelist", "afterlist", "listside", "innews", "beforenews", "afternews", "newsside" };
            string[] boxes = { "txbbeforelist", "txbafterlist", "txbsidelist", "txbinnews", "txbbeforenews", "txbafternews", "txbsidenews" };
            // The old values are joined with char(1) so that finally can split them back into
            // seven parts.
            string old = site.Scalar("select " + string.Join("||char(1)||", slots) + " from adv where id=1");
            try
            {
                Browser b = Login("admin", "admin888", "abcd");
                b.Get("ui/adv.aspx");
                List<string> fields = new List<string>();
                for (int i = 0; i < 7; i++)
                {
                    fields.Add(boxes[i]);
                    fields.Add("<a href='http://ad.example/'>广告" + i + "</a>");
                }
                fields.Add("btnok");
                fields.Add("x");
                // All seven boxes are posted in one save.
                Assert.Contains("alert('操作成功！')", Submit(b, fields.ToArray()));
                string html = b.Get("ui/adv.aspx");
                for (int i = 0; i < 7; i++)
                {
                    Assert.Equal("<a href='http://ad.example/'>广告" + i + "</a>", site.Scalar("select " + slots[i] + " from adv where id=1"));
                    // The editors show the stored HTML encoded, with ' as &#39;.
                    Assert.Contains("&lt;a href=&#39;http://ad.example/&#39;&gt;广告" + i + "&lt;/a&gt;</textarea>", html);
                }
            }
            finally
            {
                // Each slot gets its old value back, with quotes doubled for the SQL literal.
                string[] values = old.Split('\u0001');
                for (int i = 0; i < 7; i++)
                    site.Sql("update adv set " + slots[i] + "='" + values[i].Replace("'", "''") + "' where id=1");
            }
        }

        [Fact]
        public void Member_adds_and_edits_admins_and_only_power_8_manages_others()
        {
            try
            {
                Browser b = Login("admin", "admin888", "abcd");
                b.Get("ui/member.aspx");
                // ddluquan 1 makes a power-1 account, which is stored with pname 录入员 and active
                // state 1.
                Assert.Contains("alert('操作成功！')", Submit(b, "txbuname", "adm_wang", "txbnicheng", "adm_ww", "ddluquan", "1", "txbupsw", "pw123", "txbupsw2", "pw123", "btnok", "确定提交"));
                string id = site.Scalar("select id from master where Master_Name='adm_wang'");
                Assert.Equal("adm_ww|1|录入员|1", site.Scalar("select nicheng||'|'||power||'|'||pname||'|'||state from master where id=" + id));
                Assert.Contains("member.aspx?id=" + id + "\">adm_wang</a>", b.Get("ui/member.aspx"));

                b.Get("ui/member.aspx?id=" + id);
                Assert.Contains("value=\"adm_ww\"", b.Html);
                // Switching ddluquan to 6 also changes pname to 管理员.
                Submit(b, "txbnicheng", "adm_ww2", "ddluquan", "6", "btnok", "确定修改");
                Assert.Equal("adm_ww2|6|管理员", site.Scalar("select nicheng||'|'||power||'|'||pname from master where id=" + id));

                // Power 6 sees only his own record, without the list or the power choice.
                Browser w = Login("adm_ww2", "pw123", "abcd");
                // Asking for id=1 still shows adm_wang's own record, not admin's.
                w.Get("ui/member.aspx?id=1");
                Assert.Contains("value=\"adm_wang\"", w.Html);
                Assert.DoesNotContain("id=\"gvList\"", w.Html);
                Assert.DoesNotContain("ddluquan", w.Html);
                Submit(w, "txbnicheng", "adm_ww3", "btnok", "确定修改");
                // The power-6 save changes the nickname but keeps the power.
                Assert.Equal("adm_ww3|6", site.Scalar("select nicheng||'|'||power from master where id=" + id));
                // admin's row is untouched by the other account's save.
                Assert.Equal("admin|8", site.Scalar("select nicheng||'|'||power from master where id=1"));
            }
            finally
            {
                site.Sql("delete from master where Master_Name='adm_wang'");
            }
        }

        [Fact]
        public void Siteconfig_saves_the_settings_refuses_a_non_number_and_the_public_side_uses_them()
        {
            string[] cols = { "siteurl", "cachesj", "indexredict", "sitename", "qiandaohang", "houdaohang", "banner", "logo", "meta", "bottom" };
            string old = site.Scalar("select " + string.Join("||char(1)||", cols) + " from config where id=1");
            try
            {
                Browser b = Login("admin", "admin888", "abcd");
                b.Get("ui/siteconfig.aspx");
                Assert.Contains("建议参考值" + site.BaseUrl, b.Html);
                // A non-numeric cache time is refused with an alert, and no other field in the
                // same post is saved either.
                Assert.Contains("alert('请在缓存时间框输入数字')", Submit(b, "txbcachesj", "abc", "txbsitename", "不该保存", "btnok", "x"));
                Assert.NotEqual("不该保存", site.Scalar("select sitename from config where id=1"));

                Submit(b, "txbsiteurl", site.BaseUrl, "txbcachesj", "30", "txbindex", "site/default.aspx", "txbsitename", "测试站点名称",
                    "txbqdh", "<a href='/'>前导航测试</a>", "txbhdh", "<a href='/'>后导航测试</a>", "txblogo", "<img src='logo.gif'>", "txbbanner", "<b>横幅测试</b>",
                    "txbmeta", "<meta name=\"keywords\" content=\"测试\" />", "txbbottom", "<p>底部版权测试</p>", "btnok", "x");
                // The values are read back in the order of cols, so logo and banner swap places
                // compared with the posted order.
                Assert.Equal(site.BaseUrl + "|30|site/default.aspx|测试站点名称|<a href='/'>前导航测试</a>|<a href='/'>后导航测试</a>|<b>横幅测试</b>|<img src='logo.gif'>|<meta name=\"keywords\" content=\"测试\" />|<p>底部版权测试</p>",
                    site.Scalar("select " + string.Join("||'|'||", cols) + " from config where id=1"));
                Assert.Contains("value=\"测试站点名称\"", b.Get("ui/siteconfig.aspx"));

                b.Get("ui/Cache.aspx");
                // Clearing the cache makes the home page read the new settings instead of cached
                // blocks.
                Submit(b, "btnClear", "x");
                Browser visitor = site.NewBrowser();
                visitor.Get("site/default.aspx");
                Assert.Equal(HttpStatusCode.OK, visitor.Response.StatusCode);
                Assert.Contains("测试站点名称", visitor.Html);
                // The footer HTML is placed on the public page as stored.
                Assert.Contains("<p>底部版权测试</p>", visitor.Html);
            }
            finally
            {
                // Every setting gets its old value back, so later tests see the seeded site.
                string[] values = old.Split('\u0001');
                for (int i = 0; i < cols.Length; i++)
                    site.Sql("update config set " + cols[i] + "='" + values[i].Replace("'", "''") + "' where id=1");
            }
        }

        [Fact]
        public void Cache_lists_and_clears_and_ipchk_adds_and_removes_a_range()
        {
            Browser b = Login("admin", "admin888", "abcd");
            b.Get("site/default.aspx"); // the home page caches its blocks, the notice list among them
            // The cache page lists cached entries by key. GettonggaoList is there after the home
            // page visit and gone after clearing.
            Assert.Contains("GettonggaoList", b.Get("ui/Cache.aspx"));
            Submit(b, "btnClear", "x");
            Assert.DoesNotContain("GettonggaoList", b.Html);

            try
            {
                // Typed values win over the page's ip parameter, which the postbacks keep.
                Assert.Contains("value=\"10.9.8.7\"", b.Get("ui/ipchk.aspx?ip=10.9.8.7"));
                // Posting txbbip through __EVENTTARGET fills txbeip with the same address as the
                // suggested end.
                Submit(b, "txbbip", "10.9.8.1", "__EVENTTARGET", "txbbip");
                Assert.Contains("value=\"10.9.8.1\" name=\"txbeip\"", b.Html);
                // The range is saved with the typed end, 10.9.8.20.
                Assert.Contains("alert('操作成功！')", Submit(b, "txbeip", "10.9.8.20", "btnok", "x"));
                string id = site.Scalar("select id from iptable where bip='10.9.8.1' and eip='10.9.8.20'");
                // The list shows the range with a root-relative delete link that carries the new
                // id.
                Assert.Contains("<td>10.9.8.1</td><td>10.9.8.20</td><td><a href='/ui/del.aspx?T=iptable&id=" + id + "' >", b.Html);
                // With a Referer from another site, del.aspx deletes nothing and redirects are not
                // followed.
                Del(b, "/ui/del.aspx?T=iptable&id=" + id, "http://example.com/");
                Assert.Equal("1", site.Scalar("select count(*) from iptable where id=" + id));
                // With the admin page as Referer the same link deletes the range.
                Del(b, "/ui/del.aspx?T=iptable&id=" + id);
                Assert.Equal("0", site.Scalar("select count(*) from iptable where id=" + id));
            }
            finally
            {
                site.Sql("delete from iptable where bip='10.9.8.1'");
            }
        }

        [Fact]
        public void Blog_shows_and_clears_the_log_and_muban_adds_edits_and_deletes_templates()
        {
            Browser b = Login("admin", "admin888", "abcd");
            b.Get("ui/muban.aspx");
            // The name contains markup on purpose, to check that the list encodes it.
            Submit(b, "txbaddname", "测试<b>模板</b>", "btnaddok", "x");
            string mb = site.Scalar("select id from muban where title='测试<b>模板</b>'");
            try
            {
                // The list shows the name HTML-encoded, not as markup.
                Assert.Contains("muban.aspx?id=" + mb + "' target=\"_self\" >测试&lt;b&gt;模板&lt;/b&gt;</a>", b.Get("ui/muban.aspx"));
                b.Get("ui/muban.aspx?id=" + mb);
                // Choosing show in ddlxl labels the field as 内容页模板.
                Submit(b, "ddlxl", "show", "__EVENTTARGET", "ddlxl");
                Assert.Contains("id=\"lblleibie\">内容页模板<", b.Html);
                // show.txt is refused as a template path.
                Assert.Contains("alert('请输入正确的模板路径！')", Submit(b, "txbcontent", "show.txt", "btnok", "x"));
                Assert.Contains("alert('操作成功！')", Submit(b, "txbtitle", "测试模板改", "txbcontent", "templates/default/show.htm", "btnok", "x"));
                // The path goes into the show column, and home stays empty.
                Assert.Equal("测试模板改|templates/default/show.htm|", site.Scalar("select title||'|'||show||'|'||home from muban where id=" + mb));
                Submit(b, "btndel", "x");
                Assert.Equal("0", site.Scalar("select count(*) from muban where id=" + mb));
            }
            finally
            {
                site.Sql("delete from muban where id=" + mb);
            }

            // The newest successful admin login, taken from the log that the logins above have
            // written.
            string login = site.Scalar("select id from blog where content like '用户:admin登陆成功%' order by id desc");
            Assert.Contains("<td>" + login + "</td>", b.Get("ui/blog.aspx"));
            // Deleting one log entry is itself logged as a new entry naming the deleted id.
            Submit(b, Row(b, login), "on", "ddlOper", "del", "btnExecute", "x");
            Assert.Equal("0", site.Scalar("select count(*) from blog where id=" + login));
            Assert.Contains("删除了编号为" + login + "的安全日志信息", site.Scalar("select content from blog order by id desc"));
            // Deleting all leaves exactly one row, the log of that delete.
            Assert.Contains("alert('操作成功！')", Submit(b, "btnDelAll", "x"));
            Assert.Equal("1", site.Scalar("select count(*) from blog"));
            Assert.Contains("删除了所有的安全日志信息", site.Scalar("select content from blog"));
        }

        [Fact]
        public void Dbyasuo_compacts_and_backs_up_and_upload_settings_are_read_and_saved()
        {
            Browser b = Login("admin", "admin888", "abcd");
            // The page reports the database size in KB.
            Assert.Matches("当前数据库大小：[0-9]+KB", b.Get("ui/dbyasuo.aspx"));
            Assert.Contains("alert('操作成功！')", Submit(b, "btnok", "x"));
            // The backup's file name is read from the success message, and the file must exist
            // under App_Data.
            Submit(b, "btnbackup", "x");
            Match backup = Regex.Match(b.Html, "数据库备份成功到([^<]+\\.db3)!");
            Assert.True(backup.Success, b.Html);
            string file = Path.Combine(site.Root, "App_Data", backup.Groups[1].Value);
            Assert.True(File.Exists(file));
            // The backup copy is removed so that repeated runs leave no files behind.
            File.Delete(file);

            // The upload settings file under the site root that UploadSettingsPage reads and
            // writes.
            string config = Path.Combine(site.Root, "system_dntb", "uploadconfig", "default.config");
            try
            {
                b.Get("ui/UploadSettingsPage.aspx");
                // The seeded defaults: a single-file limit of 1024 and automatic naming off.
                Assert.Contains("value=\"1024\" name=\"fileMaxSize\"", b.Html);
                Assert.Contains("value=\"autoNameUnallow\" checked=\"checked\"", b.Html);
                // The posted values go to the settings file as XML elements.
                Assert.Contains("alert('操作成功！')", Submit(b, "fileMaxSize", "2048", "autoName", "autoNameAllow", "thumbnailType", "Cut", "BtnSave", "x"));
                string xml = File.ReadAllText(config);
                Assert.Contains("<maxSingleUploadSize>2048</maxSingleUploadSize>", xml);
                Assert.Contains("<autoname>true</autoname>", xml);
                Assert.Contains("<smallImagesType>Cut</smallImagesType>", xml);
                // After the save, the total upload limit in the file is 20480.
                Assert.Contains("<maxAllUploadSize>20480</maxAllUploadSize>", xml);
                b.Get("ui/UploadSettingsPage.aspx");
                Assert.Contains("value=\"2048\" name=\"fileMaxSize\"", b.Html);
                Assert.Contains("selected=\"selected\" value=\"Cut\"", b.Html);
            }
            finally
            {
                // The repository's copy of the file is put back, so later runs start from the
                // defaults again.
                File.Copy(Path.Combine(SiteHost.Repo, "web", "system_dntb", "uploadconfig", "default.config"), config, true);
            }
        }

        /// <summary>Logs in through ui/login.aspx with the captcha cookie ABCD and the typed code.</summary>
        private Browser Login(string name, string password, string code)
        {
            Browser b = site.NewBrowser();
            // The login compares the typed code with the yzmcode cookie, so setting it to ABCD
            // fixes the code. abcd is accepted and WXYZ refused, as the login test shows.
            b.SetCookie("yzmcode", "ABCD");
            b.Get("ui/login.aspx");
            // The button's text is posted as btnok's value, as a browser does for the pressed
            // button.
            Submit(b, "txbusername", name, "txbpassword", password, "txbcode", code, "btnok", "登录");
            return b;
        }

        /// <summary>Posts the page back as a browser would: the form's current values, then the given name/value pairs.</summary>
        private static string Submit(Browser b, params string[] pairs)
        {
            // Collects what a browser would send. Text inputs keep their value, and checkboxes and
            // radios count only when checked, with on when they have no value. Hidden, submit and
            // file inputs are not collected here.
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(b.Html, "<input[^>]*>"))
            {
                string name = Browser.Attr(m.Value, "name");
                string type = Browser.Attr(m.Value, "type") ?? "text";
                bool box = type == "checkbox" || type == "radio";
                if (name != null && type != "hidden" && type != "submit" && type != "file" && (!box || m.Value.Contains("checked=")))
                    form[name] = WebUtility.HtmlDecode(Browser.Attr(m.Value, "value") ?? (box ? "on" : ""));
            }
            foreach (Match m in Regex.Matches(b.Html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                foreach (Match o in Regex.Matches(m.Groups[2].Value, "<option[^>]*>"))
                {
                    // The first option stands until an option marked selected replaces it, as a
                    // browser sends the first option of a list with none selected.
                    if (!form.ContainsKey(m.Groups[1].Value) || o.Value.Contains("selected="))
                        form[m.Groups[1].Value] = WebUtility.HtmlDecode(Browser.Attr(o.Value, "value"));
                }
            }
            foreach (Match m in Regex.Matches(b.Html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "^\r?\n", ""));
            List<string> all = new List<string>();
            foreach (KeyValuePair<string, string> f in form)
                all.AddRange(new string[] { f.Key, f.Value });
            // The given pairs come after the collected fields. A button name and value in them
            // marks the button that was pressed.
            all.AddRange(pairs);
            return b.PostBack(all.ToArray());
        }

        /// <summary>The name of the grid row checkbox of the record with this id.</summary>
        private static string Row(Browser b, string id)
        {
            // The checkbox cell must be followed directly by a cell holding exactly the id. \w+
            // matches the row's part of the checkbox name.
            Match m = Regex.Match(b.Html, "name=\"(gvList\\$\\w+\\$chkContentId)\"[^>]*></td><td>" + id + "</td>");
            Assert.True(m.Success, "no row " + id);
            return m.Groups[1].Value;
        }

        /// <summary>Follows a delete link (ui/del.aspx needs the referring page) and checks it goes back there (or, from another site's page, follows no redirect).</summary>
        private void Del(Browser b, string path, string from = null)
        {
            // A separate client shares the browser's cookie container, so the request runs in the
            // logged-in session.
            HttpClientHandler handler = new HttpClientHandler();
            handler.CookieContainer = b.Cookies;
            // Redirects are followed only for the default Referer. From a foreign page nothing is
            // followed.
            handler.AllowAutoRedirect = from == null;
            using (HttpClient client = new HttpClient(handler))
            {
                // del.aspx reads the Referer: by default the page the browser is on, otherwise the
                // given one.
                client.DefaultRequestHeaders.Referrer = new Uri(from ?? b.Url);
                HttpResponseMessage response = client.GetAsync(new Uri(new Uri(site.BaseUrl), path)).Result;
                if (from == null)
                    Assert.Equal(b.Url, response.RequestMessage.RequestUri.ToString());
            }
        }

    }
}
