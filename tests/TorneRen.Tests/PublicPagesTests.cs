/*
 * Runs the public site through a real host and checks what visitors see: redirects, the home page,
 * column, picture and notice lists, articles with their pages and comments, search, maps and
 * feeds. It also covers the captcha-guarded guestbook, comments, submissions, the hit counters and
 * IP blocking. Each test seeds its own rows with the Column, Article and Pending helpers, which
 * write straight to the database through SiteHost.Sql and Scalar, then reads pages with a new
 * Browser. The constructor points siteurl at the host and sets cachesj to 0, saving the old
 * cachesj so Dispose can restore it. Assertions look for each test's own titles and ids rather
 * than totals.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using Xunit;

namespace TorneRen.Tests
{
    /// <summary>The public side (/, /site/ and its templates) through the real host.</summary>
    [Collection("db")]
    public class PublicPagesTests : IDisposable
    {
        private readonly SiteHost site;
        /// <summary>
        /// Holds the config value read before the test, which Dispose writes back.
        /// </summary>
        private readonly string cachesj;

        public PublicPagesTests(SiteHost site)
        {
            this.site = site;
            // Read before the update below overwrites it.
            cachesj = site.Scalar("select cachesj from config where id=1");
            // Absolute links are built from siteurl; cachesj 0 stops the Api caching the lists these tests change.
            site.Sql("update config set siteurl='" + site.BaseUrl + "', cachesj=0 where id=1");
        }

        public void Dispose()
        {
            // xUnit disposes each test's instance, so the cache period is restored after every
            // test.
            site.Sql("update config set cachesj='" + cachesj + "' where id=1");
        }

        [Fact]
        public void Root_pages_redirect_to_the_configured_index_page()
        {
            Browser b = site.NewBrowser();
            foreach (string page in new[] { "Default.aspx", "index.aspx" })
            {
                b.Get(page);
                // b.Url is the address after redirects, so both root pages must end on
                // site/default.aspx.
                Assert.Equal(site.BaseUrl + "site/default.aspx", b.Url);
                Assert.Contains("<title>" + site.Scalar("select sitename from config where id=1") + "</title>", b.Html);
            }
        }

        [Fact]
        public void Home_shows_site_name_columns_with_latest_approved_articles_notices_and_footer()
        {
            string cid = Column("首页栏目", 0, 0);
            string art = Article(cid, "首页已审文章");
            // Pending sets ispass to 0, so this article must not appear.
            Pending(Article(cid, "首页未审文章"));
            site.Sql("insert into tonggao (title,content,sj) values ('首页公告','内容',datetime('now','localtime'))");

            // Waits for both the new notice and the new column menu link, since these Api lists
            // may still be cached from an earlier test.
            string html = GetUntil(site.NewBrowser(), "site/default.aspx", "首页公告</a>", "<a href=\"list" + cid + ".aspx\"  onmouseover='menu.show(this,");
            Assert.Contains("<h1>" + site.Scalar("select sitename from config where id=1") + "</h1>", html);
            Assert.Contains("<div id=\"navbar\">", html);
            Assert.Contains("<a href=\"list" + cid + ".aspx\">首页栏目</a>", html);
            // Article links are absolute, built from siteurl, and the href is unquoted.
            Assert.Contains("href=" + site.BaseUrl + "site/s" + art + ".aspx >首页已审文章</a>", html);
            Assert.DoesNotContain("首页未审文章", html);
            // The footer prints the query count kept by CommonContext.
            Assert.Matches(@"\d+ queries</div>", html);
        }

        [Fact]
        public void Column_list_shows_approved_articles_ten_a_page_with_pager_and_rss_link()
        {
            string cid = Column("列表栏目", 0, 0);
            for (int i = 1; i <= 11; i++)
                Article(cid, "列表文章" + i + "号");
            Pending(Article(cid, "列表未审"));
            // Eleven approved articles remain visible; the pending one and the one with isdel=1
            // are hidden.
            site.Sql("update content set isdel=1 where id=" + Article(cid, "列表已删"));

            Browser b = site.NewBrowser();
            b.Get("site/list" + cid + ".aspx");
            // Article links match 's<id>.aspx', and ten of them fit on a page.
            Assert.Equal(10, Regex.Matches(b.Html, @"href='s\d+\.aspx'").Count);
            // The newest article comes first, so article 11 is on page 1 and article 1 falls to
            // page 2.
            Assert.Contains("列表文章11号", b.Html);
            Assert.DoesNotContain("列表未审", b.Html);
            Assert.DoesNotContain("列表已删", b.Html);
            Assert.Contains("href=\"list" + cid + ".aspx\" onmouseover='menu.show(this,", b.Html);
            Assert.Contains("<link rel=\"alternate\" type=\"application/rss+xml\" title=\"列表栏目\" href=\"rssFeed.aspx?cid=" + cid + "\"/>", b.Html);
            Assert.Contains("<a href=\"list.aspx?page=2&cid=" + cid + "\" >下一页</a>", b.Html);

            b.Get("site/list.aspx?page=2&cid=" + cid);
            Assert.Single(Regex.Matches(b.Html, @"href='s\d+\.aspx'"));
            Assert.Contains("列表文章1号", b.Html);

            // Ten articles fill one page: no link to an empty second page.
            site.Sql("update content set isdel=1 where title='列表文章1号' and lanmuid=" + cid);
            // With ten visible articles the pager shows 1/1 and offers no page 2.
            b.Get("site/list" + cid + ".aspx");
            Assert.Contains("<li class=\"p_total\">1/1</li>", b.Html);
            Assert.DoesNotContain("page=2&", b.Html);
        }

        [Fact]
        public void Picture_list_shows_picture_articles_five_a_page()
        {
            string cid = Column("图片栏目", 0, 0);
            for (int i = 1; i <= 6; i++)
                site.Sql("update content set isimg=1, img='pic/p" + i + ".gif' where id=" + Article(cid, "图片文章" + i + "号"));
            Article(cid, "文字文章");

            Browser b = site.NewBrowser();
            b.Get("site/imglist.aspx?cid=" + cid);
            Assert.Contains("<h3>图片栏目图片列表</h3>", b.Html);
            // Five pictures fit on a page, newest first, so p6 is on page 1 and p1 is alone on
            // page 2.
            Assert.Equal(5, Regex.Matches(b.Html, "<img src='pic/p").Count);
            Assert.Contains("<img src='pic/p6.gif'", b.Html);
            Assert.DoesNotContain("文字文章", b.Html);
            Assert.Contains("<a href=\"imglist.aspx?page=2&cid=" + cid + "\" >下一页</a>", b.Html);

            b.Get("site/imglist.aspx?page=2&cid=" + cid);
            Assert.Contains("<img src='pic/p1.gif'", b.Html);
            Assert.Single(Regex.Matches(b.Html, "<img src='pic/p"));
        }

        [Fact]
        public void Article_shows_its_fields_pages_links_comments_related_and_comment_form()
        {
            // pinglun=1 on the column turns on the comment form; the column made with 0 below
            // shows none.
            string cid = Column("文章栏目", 1, 0);
            // The earliest article exists so that "previous" has to pick the adjacent article, not
            // just any older one.
            Article(cid, "最早文章");
            string before = Article(cid, "前一篇文章");
            string id = Article(cid, "正文文章");
            string after = Article(cid, "后一篇文章");
            // A shared keys value makes the later article show as related to this one.
            site.Sql("update content set keys='同题' where id in (" + id + "," + after + ")");
            site.Sql("update content set author='张三', jianjie='一句简介', content='<p>第一页正文</p>', pagetitle='第一页' where id=" + id);
            // pageindex 2 is the second page; page 1 comes from content.content and pagetitle.
            site.Sql("insert into contentpage (artid,pageindex,pagetitle,pagecontent) values (" + id + ",2,'第二页','<p>第二页正文</p>')");
            site.Sql("insert into pinglun (artid,pinglun,ip,time,ispass) values (" + id + ",'已审评论','1.2.3.4',datetime('now'),'已审核')");
            site.Sql("insert into pinglun (artid,pinglun,ip,time) values (" + id + ",'未审评论','1.2.3.4',datetime('now'))");

            Browser b = site.NewBrowser();
            b.Get("site/s" + id + ".aspx");
            Assert.Contains("<title>正文文章-", b.Html);
            // The view raises hit before rendering, so the first visit shows 1 and the page-2
            // visit makes it 2.
            Assert.Contains("作者：张三 点击：1</div>", b.Html);
            Assert.Contains("核心提示：一句简介", b.Html);
            Assert.Contains("<p>第一页正文</p>", b.Html);
            Assert.DoesNotContain("第二页正文", b.Html);
            Assert.Contains("<a href=\"show.aspx?cid=" + cid + "&id=" + id + "&page=2\" >下一页</a>", b.Html);
            Assert.Contains("上一篇：<a href='" + site.BaseUrl + "site/s" + before + ".aspx'", b.Html);
            Assert.Contains("下一篇：<a href='" + site.BaseUrl + "site/s" + after + ".aspx'", b.Html);
            Assert.Contains("<a href=\"s" + after + ".aspx\"  target=\"_blank\" >后一篇文章</a>", b.Html);
            Assert.Contains("已审评论", b.Html);
            Assert.DoesNotContain("未审评论", b.Html);
            // The & inside the form action is written as &amp;.
            Assert.Contains("<form method=\"post\" action=\"pinglun.aspx?id=" + id + "&amp;cid=" + cid + "\">", b.Html);

            b.Get("site/s" + id + ".aspx?page=2");
            Assert.Contains("<p>第二页正文</p>", b.Html);
            Assert.Equal("2", site.Scalar("select hit from content where id=" + id));

            b.Get("site/s" + Article(Column("无评论栏目", 0, 0), "不可评论文章") + ".aspx");
            Assert.Contains("不可评论文章", b.Html);
            Assert.DoesNotContain("action=\"pinglun.aspx", b.Html);

            // Visitors opening two articles at the same time each get the article they asked for.
            string[] ids = { before, after };
            // Twenty requests run on the thread pool, alternating between two ids, and each page's
            // form must carry the id that request asked for.
            System.Threading.Tasks.Parallel.For(0, 20, i => Assert.Contains("action=\"pinglun.aspx?id=" + ids[i % 2] + "&amp;", site.NewBrowser().Get("site/s" + ids[i % 2] + ".aspx")));
        }

        [Fact]
        public void Notice_list_links_notices_and_show_displays_notices_and_static_pages()
        {
            // Scalar runs the insert and then last_insert_rowid() in one call, returning the new
            // id.
            string gg = site.Scalar("insert into tonggao (title,content,sj) values ('公告标题','公告正文',datetime('now','localtime')); select last_insert_rowid()");
            string jc = site.Scalar("insert into jcxm (title,content) values ('关于我们','静态页正文'); select last_insert_rowid()");

            Browser b = site.NewBrowser();
            b.Get("site/gglist.aspx");
            Assert.Contains("<a href='show.aspx?type=gonggao&amp;id=" + gg + "'>公告标题</a>", b.Html);

            b.Get("site/show.aspx?type=gonggao&id=" + gg);
            Assert.Contains("<h2 style=\"text-align:center\">公告标题</h2>", b.Html);
            Assert.Contains("公告正文", b.Html);
            b.Get("site/show.aspx?type=jcxm&id=" + jc);
            Assert.Contains("<h2 style=\"text-align:center\">关于我们</h2>", b.Html);
            Assert.Contains("静态页正文", b.Html);
            // Showing a jcxm page raises its hit from 0 to 1.
            Assert.Equal("1", site.Scalar("select hit from jcxm where id=" + jc));
        }

        [Fact]
        public void Search_finds_articles_by_title_or_content_from_the_link_and_the_form()
        {
            string cid = Column("搜索栏目", 0, 0);
            string hit = Article(cid, "含有甲乙丙的标题");
            string body = Article(cid, "另一篇");
            site.Sql("update content set content='正文里有甲乙丙' where id=" + body);
            Article(cid, "无关文章");
            // One article matches in its title, one in its content, one not at all, and one is
            // pending.
            Pending(Article(cid, "待审甲乙丙文章"));

            Browser b = site.NewBrowser();
            // The keyword is sent URL-escaped.
            b.Get("site/search.aspx?keys=" + Uri.EscapeDataString("甲乙丙"));
            Assert.Contains("href='s" + hit + ".aspx'", b.Html);
            Assert.Contains("href='s" + body + ".aspx'", b.Html);
            Assert.DoesNotContain("无关文章", b.Html);
            Assert.DoesNotContain("待审甲乙丙文章", b.Html);

            b.Get("site/search.aspx");
            // The form redirects to search.aspx?keys=. "含有甲乙丙" matches only the title, so the
            // content-only article drops out.
            b.PostBack("txbkeys", "含有甲乙丙", "btnok", "搜索");
            Assert.Contains("search.aspx?keys=", b.Url);
            Assert.Contains("href='s" + hit + ".aspx'", b.Html);
            Assert.DoesNotContain("href='s" + body + ".aspx'", b.Html);
        }

        [Fact]
        public void Site_map_lists_the_columns()
        {
            string cid = Column("地图栏目", 0, 0);
            // A new column has no articles, so its count shows (0).
            string link = "<a href=\"list" + cid + ".aspx\" class=\"sClose\" >地图栏目(0)</a>";
            // The sitemap's column list may be cached, so the page is retried until the link
            // appears.
            string html = GetUntil(site.NewBrowser(), "site/sitemap.aspx", link);
            Assert.Contains("<title>网站地图-", html);
            Assert.Contains(link, html);
        }

        [Fact]
        public void Friend_links_page_lists_the_links()
        {
            site.Sql("insert into links (fenlei,title,link,logo,paixu) values (0,'友站甲','http://friend.example/','',0)");
            string html = site.NewBrowser().Get("site/Friendlink.aspx");
            Assert.Contains("<a href='http://friend.example/' target='_blank'>友站甲</a>", html);
        }

        [Fact]
        public void Template_test_page_shows_headline_picture_and_link_blocks_with_their_files()
        {
            string cid = Column("图片栏目", 0, 0);
            // With no approved article, then with a picture article that has no picture, the blocks come out empty.
            site.Sql("update content set isdel=isdel+2");
            try
            {
                Browser e = site.NewBrowser();
                // With no visible article the headline block is an empty div.
                Assert.Contains("<div class=\"first\"><div id='firstHeadline'></div>", e.Get("site/templates/default/test.aspx"));
                Assert.Contains("<h3>焦点图片</h3></div>", e.Html);
                site.Sql("update content set isimg=1 where id=" + Article(cid, "无图文章"));
                // A picture article with no img gives an empty files list.
                Assert.Contains("var files='';", e.Get("site/templates/default/test.aspx"));
            }
            finally
            {
                // Subtracting 2 restores the shifted rows. 无图文章 was inserted with isdel 0 after
                // the shift, so it is set to 1 to keep it hidden.
                site.Sql("update content set isdel=isdel-2 where isdel>1; update content set isdel=1 where title='无图文章'");
            }
            string first = Article(cid, "图片文章一");
            string second = Article(cid, "图片文章二");
            // Each img path is built in SQL from the row's own id.
            site.Sql("update content set isimg=1, img='upload/p'||id||'.jpg' where id in (" + first + "," + second + ")");
            site.Sql("insert into links (fenlei,title,link,logo,paixu) values (0,'链接甲','http://a.example/','',99),(0,'链接乙','http://b.example/','',98)");

            Browser b = site.NewBrowser();
            string html = b.Get("site/templates/default/test.aspx");
            // The newer article comes first: it is the headline title, it leads the files list and
            // it is the 270x170 image.
            Assert.Contains("title=\"图片文章二\" >图片文章二</a></center>", html);
            Assert.Contains("var files='upload/p" + second + ".jpg|upload/p" + first + ".jpg';", html);
            Assert.Contains("<img src='upload/p" + second + ".jpg' border=0 width='270' height='170'>", html);
            Assert.Contains("<option value=\"http://a.example/\">链接甲</option>", html);
            Assert.Contains("<div id=oRollV class=\"oRollV\" ><a href='http://a.example/' target='_blank'>链接甲</a><br/>", html);
            // Both links sit in one table row, with 链接甲 first.
            Assert.Contains("<tr><td><a href='http://a.example/' target='_blank'>链接甲</a></td><td><a href='http://b.example/' target='_blank'>链接乙</a></td></tr>", html);

            // The blocks name their files relative to /site/, as the page's <base> resolves them.
            Uri baseUri = new Uri(new Uri(b.Url), Browser.Attr(Regex.Match(html, "<base [^>]*>").Value, "href"));
            foreach (string file in new[] { "js/scrollpic.js", "js/bcastr.swf", "pic/pic_bg.jpg" })
            {
                Assert.Equal(site.BaseUrl + "site/" + file, new Uri(baseUri, file).ToString());
                b.Get(new Uri(baseUri, file).ToString());
                Assert.Equal(HttpStatusCode.OK, b.Response.StatusCode);
            }
        }

        [Fact]
        public void Rss_feed_is_valid_rss_of_the_columns_articles()
        {
            string cid = Column("订阅栏目", 0, 0);
            // The & in the title must be escaped in the XML; InnerText reads it back as a plain &.
            string a = Article(cid, "订阅文章一 & 附录");
            Article(cid, "订阅文章二");
            Pending(Article(cid, "待审订阅文章"));
            Article(Column("别的栏目", 0, 0), "别的文章");

            Browser b = site.NewBrowser();
            b.Get("site/rssFeed.aspx?cid=" + cid);
            Assert.Equal("application/xml", b.Response.Content.Headers.ContentType.MediaType);
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(b.Html);
            Assert.Equal("2.0", xml.DocumentElement.GetAttribute("version"));
            XmlNodeList items = xml.SelectNodes("/rss/channel/item");
            // The pending article and the other column's article are left out, leaving 2 items.
            Assert.Equal(2, items.Count);
            Assert.Equal("订阅文章一 & 附录", items[0]["title"].InnerText);
            Assert.Equal(site.BaseUrl + "site/s" + a + ".aspx", items[0]["link"].InnerText);
            // ParseExact throws unless pubDate is in RFC 1123 form, which fails the test without
            // an Assert.
            DateTime.ParseExact(items[0]["pubDate"].InnerText, "r", System.Globalization.CultureInfo.InvariantCulture);

            // cid=0 gives a feed that includes articles from other columns.
            xml.LoadXml(b.Get("site/rssFeed.aspx?cid=0"));
            Assert.NotNull(xml.SelectSingleNode("/rss/channel/item[title='别的文章']"));
        }

        [Fact]
        public void Google_sitemap_lists_article_urls()
        {
            string a = Article(Column("收录栏目", 0, 0), "收录文章");
            site.Sql("update content set data='2024-05-06 10:20:30' where id=" + a);
            Browser b = site.NewBrowser();
            b.Get("site/google.aspx");
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(b.Html);
            XmlNamespaceManager ns = new XmlNamespaceManager(xml.NameTable);
            // The sitemap's namespace must be bound to a prefix before XPath can match its
            // elements.
            ns.AddNamespace("s", "http://www.google.com/schemas/sitemap/0.84");
            XmlNode url = xml.SelectSingleNode("/s:urlset/s:url[s:loc='" + site.BaseUrl + "site/s" + a + ".aspx']", ns);
            Assert.NotNull(url);
            // lastmod is the date part of content.data.
            Assert.Equal("2024-05-06", url["lastmod"].InnerText);
        }

        [Fact]
        public void Captcha_sets_the_code_cookie_that_the_guestbook_accepts_and_approved_messages_list_five_a_page()
        {
            Browser b = site.NewBrowser();
            Assert.Contains("<img src=\"yzm.aspx\"", b.Get("site/liuyan.aspx"));
            b.Get("site/yzm.aspx");
            Assert.Equal("image/gif", b.Response.Content.Headers.ContentType.MediaType);
            // Fetching yzm.aspx sets the yzmcode cookie for /site/. Its value is four digits or
            // uppercase letters.
            string code = b.Cookies.GetCookies(new Uri(site.BaseUrl + "site/"))["yzmcode"].Value;
            Assert.Matches("^[0-9A-Z]{4}$", code);

            b.Get("site/liuyan.aspx");
            b.PostBack("txbname", "留言人", "txbneirong", "错码留言", "txbcode", "0000", "btnok", "提交留言");
            Assert.Contains("alert('验证码错误！')", b.Html);
            // A wrong code is refused with an alert, and no row is stored.
            Assert.Equal("0", site.Scalar("select count(*) from liuyan where neirong='错码留言'"));

            // Without the code cookie (blocked or expired) the message is refused as a wrong code.
            Browser nocookie = site.NewBrowser();
            nocookie.Get("site/liuyan.aspx");
            nocookie.PostBack("txbname", "留言人", "txbneirong", "无码留言", "txbcode", code, "btnok", "提交留言");
            Assert.Contains("alert('验证码错误！')", nocookie.Html);

            // The lowercase code is accepted, so the comparison ignores case.
            b.PostBack("txbname", "留言人", "txbneirong", "对码留言", "txbcode", code.ToLower(), "btnok", "提交留言");
            Assert.Contains("感谢您的留言", b.Html);
            // Messages are stored pending.
            Assert.Equal("未审核", site.Scalar("select ispass from liuyan where neirong='对码留言' and uname='留言人'"));

            // Six approved messages, newest first at five a page: message 6 is on page 1 and
            // message 1 moves to page 2. The pending message is not listed.
            for (int i = 1; i <= 6; i++)
                site.Sql("insert into liuyan (uname,zhuti,neirong,time,ispass) values ('访客','主题','已审留言" + i + "号',datetime('now'),'已审核')");
            b.Get("site/liuyan.aspx");
            Assert.Equal(5, Regex.Matches(b.Html, "<div class=\"reBody\">").Count);
            Assert.Contains("已审留言6号", b.Html);
            Assert.DoesNotContain("已审留言1号", b.Html);
            Assert.DoesNotContain("对码留言", b.Html);
            // The guestbook's pager link carries cid=0.
            Assert.Contains("<a href=\"liuyan.aspx?page=2&cid=0\" >下一页</a>", b.Html);
            b.Get("site/liuyan.aspx?page=2");
            Assert.Contains("已审留言1号", b.Html);
        }

        [Fact]
        public void Comment_posted_from_an_article_is_pending_and_shown_once_approved()
        {
            string id = Article(Column("评论栏目", 1, 0), "可评论文章");
            Browser b = site.NewBrowser();
            // Fetching the image first sets the code cookie that the comment form checks.
            b.Get("site/yzm.aspx");
            string code = b.Cookies.GetCookies(new Uri(site.BaseUrl + "site/"))["yzmcode"].Value;
            b.Get("site/s" + id + ".aspx");
            b.PostBack("txbpl", "一条新评论", "txbcode", code, "btnplok", "发表评论");
            // The reply alerts and then sends the visitor back to the article.
            Assert.Contains("感谢您的评论！');location.href='s" + id + ".aspx'", b.Html);
            Assert.Equal("未审核", site.Scalar("select ispass from pinglun where artid=" + id + " and pinglun='一条新评论'"));
            Assert.DoesNotContain("一条新评论", b.Get("site/s" + id + ".aspx"));

            // Approving the comment is enough for it to show on the next view.
            site.Sql("update pinglun set ispass='已审核' where artid=" + id);
            Assert.Contains("<div class='reBody'>一条新评论</div>", b.Get("site/s" + id + ".aspx"));
        }

        [Fact]
        public void Submission_is_stored_as_a_pending_visitor_article()
        {
            // With no column open to submissions (as the seeded site) the post is not stored and does not fail.
            site.Sql("update lanmu set tougao=0");
            Browser b = site.NewBrowser();
            b.Get("site/yzm.aspx");
            string code = b.Cookies.GetCookies(new Uri(site.BaseUrl + "site/"))["yzmcode"].Value;
            b.Get("site/tougao.aspx");
            b.PostBack("txbtitle", "无栏目投稿", "txbcode", code, "btnplok", "提交");
            Assert.Equal(HttpStatusCode.OK, b.Response.StatusCode);
            Assert.Equal("0", site.Scalar("select count(*) from content where title='无栏目投稿'"));

            string cid = Column("投稿栏目", 0, 1);
            b.Get("site/tougao.aspx");
            // A column with tougao=1 appears in the column drop-down.
            Assert.Contains("<option value=\"" + cid + "\">投稿栏目</option>", b.Html);
            b.PostBack("ddllm", cid, "txbtitle", "访客投稿", "txbauthor", "投稿人", "txbsource", "来源", "txbjianjie", "简介", "txbcontent", "投稿正文", "txbcode", code, "btnplok", "提交");
            Assert.Contains("感谢您的信息推荐", b.Html);
            // The fields are joined in one query. They show the chosen column id, lanmuname copied
            // from the column, tougao 1, ispass 0, isdel 0 and the posted content.
            Assert.Equal(cid + "|投稿栏目|1|0|0|投稿正文", site.Scalar("select lanmuid||'|'||lanmuname||'|'||tougao||'|'||ispass||'|'||isdel||'|'||content from content where title='访客投稿' and author='投稿人'"));
        }

        [Fact]
        public void Redirect_link_counts_a_hit_and_goes_to_the_url_and_up_counts_and_goes_back()
        {
            string id = Article(Column("下载栏目", 0, 0), "外部链接文章");
            site.Sql("update content set url='" + site.BaseUrl + "site/templates/default/test.aspx' where id=" + id);
            Browser b = site.NewBrowser();
            // r<id>.aspx raises the hit count and redirects to the article's url.
            b.Get("site/r" + id + ".aspx");
            Assert.Equal(site.BaseUrl + "site/templates/default/test.aspx", b.Url);
            Assert.Equal("1", site.Scalar("select hit from content where id=" + id));

            // A contentold row is created for up.aspx to count.
            string old = site.Scalar("insert into contentold (hit) values (0); select last_insert_rowid()");
            HttpClientHandler handler = new HttpClientHandler();
            // Auto-redirect is off so the 302 status and its Location header can be read.
            handler.AllowAutoRedirect = false;
            using (HttpClient client = new HttpClient(handler))
            {
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, site.BaseUrl + "site/up.aspx?artid=" + old);
                // The Referer is where up.aspx sends the visitor back to.
                request.Headers.Referrer = new Uri(site.BaseUrl + "site/list1.aspx");
                HttpResponseMessage response = client.SendAsync(request).Result;
                Assert.Equal(HttpStatusCode.Found, response.StatusCode);
                Assert.Equal(site.BaseUrl + "site/list1.aspx", response.Headers.Location.ToString());
            }
            Assert.Equal("1", site.Scalar("select hit from contentold where id=" + old));
        }

        [Fact]
        public void Blocked_ip_gets_the_limit_page_instead_of_public_pages()
        {
            // A range beside the client's address blocks nothing; ranges compare as numbers, not text.
            site.Sql("insert into iptable (bip,eip) values ('127.0.0.2','127.0.0.9')");
            Assert.Contains("<h1>", site.NewBrowser().Get("site/default.aspx"));
            site.Sql("insert into iptable (bip,eip) values ('9.0.0.0','200.0.0.0')");
            try
            {
                Browser b = site.NewBrowser();
                // Each public page, feeds included, redirects to Limit.aspx.
                foreach (string page in new[] { "site/default.aspx", "site/s1.aspx", "site/list1.aspx", "site/liuyan.aspx", "site/search.aspx?keys=a", "site/rssFeed.aspx" })
                {
                    b.Get(page);
                    Assert.Equal(site.BaseUrl + "site/Limit.aspx", b.Url);
                    Assert.Contains("您的IP地址已被本站限制访问", b.Html);
                }
            }
            finally
            {
                // Removes every range, so blocking never carries into later tests.
                site.Sql("delete from iptable");
            }
        }

        /// <summary>
        /// Adds a column under parentid 1 with the given pinglun and tougao flags and returns its
        /// new id as text.
        /// </summary>
        private string Column(string name, int pinglun, int tougao)
        {
            return site.Scalar("insert into lanmu (parentid,context,paixu,link,pinglun,tougao) values (1,'" + name + "',0,''," + pinglun + "," + tougao + "); select last_insert_rowid()");
        }

        /// <summary>An approved article in the column, dated now.</summary>
        private string Article(string cid, string title)
        {
            // lanmuname is copied from the column by a subquery, and ispass 1 with isdel 0 makes
            // the article visible.
            return site.Scalar("insert into content (title,content,lanmuid,lanmuname,data,author,jianjie,ispass,isdel) values ('" + title + "','正文',"
                + cid + ",(select context from lanmu where id=" + cid + "),datetime('now','localtime'),'作者','',1,0); select last_insert_rowid()");
        }

        /// <summary>
        /// Hides an article by clearing ispass while leaving isdel alone.
        /// </summary>
        private void Pending(string id)
        {
            site.Sql("update content set ispass=0 where id=" + id);
        }

        /// <summary>Some Api lists stay cached for the cachesj seconds set when an earlier test drew them; waits that out.</summary>
        private static string GetUntil(Browser b, string path, params string[] texts)
        {
            string html = b.Get(path);
            // Tries up to 70 times, one second apart, until every text appears. It then returns
            // the last page either way, so the caller's asserts report a miss.
            for (int i = 0; i < 70 && !Array.TrueForAll(texts, html.Contains); i++)
            {
                Thread.Sleep(1000);
                html = b.Get(path);
            }
            return html;
        }
    }
}
