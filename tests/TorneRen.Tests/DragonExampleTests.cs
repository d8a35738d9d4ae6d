/*
 * Drives the DragonWebControls example page through a real host, as a browser would. ExampleHost
 * points a SiteHost at the example folder, and xUnit shares one ExampleHost across the class. Each
 * test opens its own Browser, loads Default.aspx, posts back and checks the HTML and responses
 * each control produces. Event fills __EVENTTARGET and __EVENTARGUMENT the way a control's
 * postback script does, so the named control's server event runs. A few checks build controls
 * directly, namely XPButton, the Cal subclass of XPCalendar and MultiArrayList, to reach behaviour
 * the page does not show.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.UI;
using DragonWebControls;
using Xunit;

namespace TorneRen.Tests
{
	/// <summary>The DragonWebControls example site (DragonWebControls/example) on the real host.</summary>
	public class ExampleHost : SiteHost
	{
		/// <summary>
		/// The site root is the example folder under SiteHost.Repo.
		/// </summary>
		public ExampleHost() : base(Path.Combine(SiteHost.Repo, "DragonWebControls", "example"))
		{
		}
	}

	/// <summary>
	/// The example page uses each control once; these drive it as a browser would.
	/// </summary>
	[Collection("db")]
	public class DragonExampleTests : IClassFixture<ExampleHost>
	{
		private readonly ExampleHost host;

		public DragonExampleTests(ExampleHost host)
		{
			this.host = host;
		}

		/// <summary>
		/// Each call makes a new Browser, so tests share no cookies or session. The status check
		/// stops a test here if the page fails to load.
		/// </summary>
		private Browser Open()
		{
			Browser b = host.NewBrowser();
			b.Get("Default.aspx");
			Assert.Equal(HttpStatusCode.OK, b.Response.StatusCode);
			return b;
		}

		/// <summary>
		/// Event returns PostBack's result, the text the tests search for the event's output.
		/// </summary>
		private static string Event(Browser b, string target, string argument)
		{
			return b.PostBack("__EVENTTARGET", target, "__EVENTARGUMENT", argument);
		}

		/// <summary>
		/// Exposes the protected CreateChildControls. The first child is a LiteralControl holding
		/// the input markup.
		/// </summary>
		private class Cal : XPCalendar
		{
			public string Input() { CreateChildControls(); return ((LiteralControl)Controls[0]).Text; }
		}

		[Fact]
		public void PageHead_RendersTitleBarAndButtons_AndRaisesTheirEvents()
		{
			Browser b = Open();
			Assert.Contains(">DragonWebControls 示例</span>", b.Html);
			// The title bar uses five images, T1 to T5.
			for (int i = 1; i <= 5; i++)
				Assert.Contains("/images/DragonControl/T" + i + ".jpg", b.Html);
			Assert.Contains("value=\"添 加\"", b.Html);
			Assert.Contains("DragonPageHead__doPostBack(&#39;head&#39;,&#39;Save&#39;)", b.Html);

			Assert.Contains("添加 clicked", Event(b, "head", "Add"));
			Assert.Contains("Hello clicked", Event(b, "head", "Hello"));
			// After the Hello event the page renders a button labelled 问候.
			Assert.Contains("value=\"问候\"", b.Html);
		}

		[Fact]
		public void XPButton_ClickRuns_AndMessageShowPops()
		{
			Browser b = Open();
			// XPButton renders its gradient colours as SColor and EColor attributes.
			Assert.Contains("SColor=\"White\" EColor=\"CornflowerBlue\"", b.Html);
			// Posting a button's name with its value is how a submit button is clicked.
			b.PostBack("btn", "点我");
			Assert.Contains("XPButton clicked at", b.Html);
			Assert.Contains("showMessage(\"XPButton\",\"服务器上的 Click 已运行\")", b.Html);

			XPButton x = new XPButton();
			x.ButtonType = DragonWebControls.Enum.enumButtonType.删除;
			x.ButtonType = DragonWebControls.Enum.enumButtonType.默认;
			// Setting 默认 after 删除 leaves no onclick attribute behind.
			Assert.Null(x.Attributes["onclick"]);
		}

		[Fact]
		public void XPCalendar_FillsADate()
		{
			Browser b = Open();
			Assert.Contains("popCalendar(document.all('cal'),", b.Html);
			b.PostBack("cal", "2024-05-01");
			Assert.Contains("Date: 2024-05-01", b.Html);
			// The value is written in the server's short-date format, so the expected text uses
			// ToShortDateString rather than the posted string.
			Assert.Contains("value='" + new DateTime(2024, 5, 1).ToShortDateString() + "'", b.Html);
			// Cleared, then given the kept date again.
			b.PostBack("cal", "");
			b.PostBack("cal", "2024-05-01");
			Assert.Contains("value='" + new DateTime(2024, 5, 1).ToShortDateString() + "'", b.Html);

			Cal c = new Cal();
			c.ID = "c";
			c.Enabled = false;
			// A disabled calendar puts "disabled" right after the name attribute.
			Assert.StartsWith("<input name='c' disabled style=", c.Input());
		}

		[Fact]
		public void EditDropDownList_TakesATypedValue()
		{
			Browser b = Open();
			b.PostBack("edl", "广州");
			Assert.Contains("Value: 广州", b.Html);
			// The typed value comes back as the selected option.
			Assert.Contains("<option selected=\"selected\" value=\"广州\">广州</option>", b.Html);
		}

		[Fact]
		public void GridPager_PagesTheGrid_AndSortReachesThePage()
		{
			// 23 rows "名称99" (ID 1) down to "名称77" (ID 23), 5 a page, 3 page buttons a group.
			Browser b = Open();
			// 23 rows at 5 a page gives 5 pages, since 23/5 = 4.6 rounds up.
			Assert.Contains("页次:1/5 每页5条 共23条", b.Html);
			Assert.Contains("名称99", b.Html);
			// The argument "1" is a zero-based page index, so it opens page 2. That page holds IDs
			// 6 to 10, starting with 名称94.
			Assert.Contains("Page 2", Event(b, "pager", "1"));
			Assert.Contains("名称94", b.Html);
			Assert.DoesNotContain("名称99", b.Html);
			// From page 2, NextGroup jumps past pages 1 to 3 to page 4, which holds IDs 16 to 20
			// and starts with 名称84.
			Assert.Contains("页次:4/5", Event(b, "pager", "NextGroup"));
			Assert.Contains("名称84", b.Html);
			Assert.Contains("页次:1/5", Event(b, "pager", "PreGroup"));
			// Page 5 holds the last three rows, IDs 21 to 23, ending with 名称77.
			Assert.Contains("页次:5/5", Event(b, "pager", "End"));
			Assert.Contains("名称77", b.Html);
			Assert.DoesNotContain("名称84", b.Html);
			Assert.Contains("页次:1/5", Event(b, "pager", "Start"));
			Assert.Contains("名称99", b.Html);

			// The sort header's postback target is a generated id, so it is read from the rendered
			// link titled 名称.
			string sortLink = Regex.Match(b.Html, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\"[^>]*>名称</a>").Groups[1].Value;
			Assert.Contains("Sort: Name", Event(b, sortLink, ""));
			// Sorting by name puts 名称77 first, and 名称99 drops off the first five rows.
			Assert.Contains("名称77", b.Html);
			Assert.DoesNotContain("名称99", b.Html);

			// A list with unnamed items, a null and a second row of another type.
			MultiArrayList l = new MultiArrayList(2);
			l.Add(1, null);
			l.Add("2", "b");
			// Both Adds become rows despite the null and the mixed types.
			Assert.Equal(2, l.Rows.Count);
		}

		[Fact]
		public void ValidateCode_ServesItsImage_AndValidateChecksTheStoredCode()
		{
			// No page is opened first; vcode=GetCode answers with the image directly.
			Browser b = host.NewBrowser();
			b.Get("Default.aspx?vcode=GetCode");
			Assert.StartsWith("image/", b.Response.Content.Headers.ContentType.MediaType, StringComparison.OrdinalIgnoreCase);
			// Bytes 1 to 3 of every PNG signature spell "PNG".
			Assert.Equal("PNG", Encoding.ASCII.GetString(b.Response.Content.ReadAsByteArrayAsync().Result, 1, 3));

			b.Get("Default.aspx");
			b.PostBack("txtCode", "wrong!", "btnCode", "验证");
			// After a check the page prints the stored code, and the test scrapes it from there.
			Match m = Regex.Match(b.Html, "Validate: false \\(code (\\w{4})\\)");
			Assert.True(m.Success, b.Html);
			b.PostBack("txtCode", m.Groups[1].Value, "btnCode", "验证");
			Assert.Contains("Validate: true (code ", b.Html);
			// A checked code is replaced, so it cannot be posted again.
			Assert.DoesNotContain("(code " + m.Groups[1].Value + ")", b.Html);
			b.PostBack("txtCode", m.Groups[1].Value, "btnCode", "验证");
			Assert.Contains("Validate: false", b.Html);

			// The client check: a wrong guess replaces the code too.
			string code = Regex.Match(b.Html, "\\(code (\\w{4})\\)").Groups[1].Value;
			// Sharing the browser's cookie container keeps this client in the same session that
			// holds the code.
			using (HttpClient c = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies }))
			{
				// The guess is posted as the raw body, and the response body is "true" or "false".
				Func<string, string> check = guess => c.PostAsync(host.BaseUrl + "Default.aspx?vcode=Validate", new StringContent(guess)).Result.Content.ReadAsStringAsync().Result;
				Assert.Equal("true", check(code));
				Assert.Equal("false", check("wrong!"));
				// The earlier wrong guess replaced the code, so the old code now fails.
				Assert.Equal("false", check(code));
			}
		}

		[Fact]
		public void ViewSourceImage_ServesItsEmbeddedImage()
		{
			Browser b = Open();
			Assert.Contains("src=\"/Default.aspx?vimg=GetImage\"", b.Html);
			b.Get("Default.aspx?vimg=GetImage");
			Assert.Equal("image/png", b.Response.Content.Headers.ContentType.MediaType);
			// The served bytes equal the example's images/ViewSource.png byte for byte.
			Assert.Equal(File.ReadAllBytes(Path.Combine(host.Root, "images", "ViewSource.png")), b.Response.Content.ReadAsByteArrayAsync().Result);
		}

		[Fact]
		public void LunarCalendarPrintsToday_AndCommonRoundTripsThroughTheQueryString()
		{
			Browser b = Open();
			// The expected text is computed in the test process for the same day the page renders.
			Assert.Contains(LunarCalendar.GetLunarCalendar(false) + " " + LunarCalendar.GetConstellationName(), b.Html);

			string link = Regex.Match(b.Html, "id=\"lnkCommon\" href=\"([^\"]+)\"").Groups[1].Value;
			// The href holds &amp; entities, which are decoded before the link is followed.
			b.Get(WebUtility.HtmlDecode(link));
			Assert.Contains("Decode: 龙控件 Common.Encode", b.Html);
		}

		[Fact]
		public void ScriptsTheControlsName_AreServed()
		{
			Browser b = Open();
			string page = b.Html;
			Assert.Contains("GetDragonB();", page);
			Assert.Contains("Grid_CreateStyle(document.all('grid'))", page);
			Assert.Contains("validateDate()", page);

			// Each external script's src is resolved against the page URL and must load with
			// status 200.
			foreach (Match m in Regex.Matches(page, "<script language=javascript src='([^']+)'"))
			{
				b.Get(new Uri(new Uri(b.Url), m.Groups[1].Value).ToString());
				Assert.Equal(HttpStatusCode.OK, b.Response.StatusCode);
			}
		}
	}
}
