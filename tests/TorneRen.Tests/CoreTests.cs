/*
 * Exercises the core helpers against a database that TestDb.Fresh rebuilds before every test. The
 * helpers covered are SQL quoting in basic.FilterSQL and basic.SafeRequest, digit checks,
 * substring cutting, MD5 hex, date formatting, and the shujuku calls ExecuteSql, GetValueByKey,
 * testread, ShowForPage and GetDataTable. The "db" collection keeps these tests from running
 * alongside other classes that share the database. Many checks read their result back through
 * GetValueByKey, so its rule of returning the first column of the first row, or "" when there is
 * none, underpins the rest.
 */
using System;
using System.Data;
using Copyright;
using Xunit;

namespace TorneRen.Tests
{
    [Collection("db")]
    public class CoreTests
    {
        public CoreTests()
        {
            // xUnit builds a new instance for every test, so this runs before each one. Later
            // checks rely on the tables starting empty: the single row read with "1=1", count(*)
            // equal to 2, and the u1..u12 order in ShowForPage.
            TestDb.Fresh();
        }

        [Fact]
        public void FilterSQL_and_SafeRequest_neutralise_quotes_and_keep_text()
        {
            // Null input gives "" rather than null or an exception, for both helpers.
            Assert.Equal("", basic.FilterSQL(null));
            Assert.Equal("", basic.SafeRequest(null));
            Assert.Equal("123", basic.FilterSQL("123"));
            // Leading and trailing spaces are trimmed, and non-ASCII text passes through
            // unchanged.
            Assert.Equal("网站留言", basic.FilterSQL(" 网站留言 "));
            // A single quote is doubled, which is SQL's escape inside a quoted literal, so the
            // value stays one literal.
            Assert.Equal("it''s", basic.FilterSQL("it's"));
            // SafeRequest doubles quotes in the same way but keeps markup and inner spaces.
            Assert.Equal("<p class=''a''> x</p>", basic.SafeRequest("<p class='a'> x</p>"));
            // A filtered value goes back in as the same text.
            shujuku.ExecuteSql("insert into linkfl (context) values ('" + basic.FilterSQL("O'Brien'--") + "')");
            // "1=1" matches every row, and the fresh table holds only this row.
            Assert.Equal("O'Brien'--", shujuku.GetValueByKey("context", "linkfl", "1=1"));
        }

        [Fact]
        public void IsNumber_accepts_only_digit_strings()
        {
            // Only unsigned runs of digits pass: a sign, a decimal point, spaces, empty and null
            // all fail.
            Assert.True(PageValidate.IsNumber("0"));
            Assert.True(PageValidate.IsNumber("42"));
            Assert.False(PageValidate.IsNumber(""));
            Assert.False(PageValidate.IsNumber(null));
            Assert.False(PageValidate.IsNumber("-1"));
            Assert.False(PageValidate.IsNumber("1.5"));
            // Text that would add a condition if placed unquoted into a where clause is rejected.
            Assert.False(PageValidate.IsNumber("1 or 1=1"));
        }

        [Fact]
        public void GetSubString_cuts_and_adds_tail_only_when_longer()
        {
            // Length counts characters, not bytes. "中文标题很长" has 6 characters, is cut to 4 giving
            // "中文标题", and the tail is added because 6 > 4.
            Assert.Equal("中文标题…", basic.GetSubString("中文标题很长", 4, "…"));
            // At 2 characters, which is not over 4, the text comes back with no tail.
            Assert.Equal("中文", basic.GetSubString("中文", 4, "…"));
            // Without a tail argument the text is cut and nothing is appended.
            Assert.Equal("abcd", basic.GetSubString("abcdef", 4));
        }

        [Fact]
        public void MD5String_is_uppercase_hex_of_utf8()
        {
            // The expected value is the uppercase hex of the digest.
            Assert.Equal("E10ADC3949BA59ABBE56E057F20F883E", MD5MK.MD5String("123456"));
            // MD5 is 16 bytes, so any input, Chinese included, gives 32 hex digits.
            Assert.Equal(32, MD5MK.MD5String("管理员").Length);
        }

        [Fact]
        public void ExecuteSql_returns_false_on_error_and_runs_several_statements()
        {
            // A failing statement returns false instead of throwing.
            Assert.False(shujuku.ExecuteSql("insert into nosuchtable values (1)"));
            // Both statements separated by ';' run, which the count of 2 below confirms.
            Assert.True(shujuku.ExecuteSql("insert into iptable (bip,eip) values ('1.1.1.1','1.1.1.1');insert into iptable (bip,eip) values ('2.2.2.2','2.2.2.2')"));
            Assert.Equal("2", shujuku.GetValueByKey("count(*)", "iptable", "1=1"));
            // VACUUM, which SQLite refuses inside an open transaction, still returns true here.
            Assert.True(shujuku.ExecuteSql("VACUUM"));
        }

        [Fact]
        public void GetValueByKey_gives_first_column_or_empty()
        {
            Assert.Equal("", shujuku.GetValueByKey("context", "linkfl", "id=999"));
            // sum() over an empty table yields one row holding NULL, and this also comes back as
            // "".
            Assert.Equal("", shujuku.GetValueByKey("sum(hit)", "tonggao", "1=1", "any"));
            shujuku.ExecuteSql("insert into linkfl (context) values ('友情链接')");
            // With two columns selected, only the first one is returned.
            Assert.Equal("友情链接", shujuku.GetValueByKey("context,id", "linkfl", "1=1"));
            // testread is true only when the query yields at least one row.
            Assert.False(shujuku.testread("select * from linkfl where id=999"));
            Assert.True(shujuku.testread("select * from linkfl"));
        }

        [Fact]
        public void ShowForPage_gives_the_rows_of_one_page()
        {
            // Twelve rows u1..u12 pass the filter; the one row inserted after them is excluded by
            // the where clause.
            for (int i = 1; i <= 12; i++)
                shujuku.ExecuteSql("insert into liuyan (uname,zhuti,neirong,ispass) values ('u" + i + "','t','n','已审核')");
            shujuku.ExecuteSql("insert into liuyan (uname,zhuti,neirong,ispass) values ('x','t','n','未审核')");
            DataTable first = shujuku.ShowForPage("liuyan", "ispass='已审核'", 1, 5).Tables[0];
            DataTable last = shujuku.ShowForPage("liuyan", "ispass='已审核'", 3, 5).Tables[0];
            Assert.Equal(5, first.Rows.Count);
            // Page 1 starts with u12, so the newest row comes first. Page 3 holds rows 11 and 12
            // of that order, u2 then u1.
            Assert.Equal("u12", first.Rows[0]["uname"].ToString());
            Assert.Equal(2, last.Rows.Count);
            Assert.Equal("u1", last.Rows[1]["uname"].ToString());
            // A page past the end returns an empty table rather than failing.
            Assert.Equal(0, shujuku.ShowForPage("liuyan", "ispass='已审核'", 4, 5).Tables[0].Rows.Count);
        }

        [Fact]
        public void Every_query_counts_for_the_footer()
        {
            int before = CommonContext.Current.QueryExecutions;
            shujuku.GetDataTable("select * from lanmu");
            shujuku.ExecuteSql("update lanmu set paixu=paixu");
            shujuku.GetValueByKey("id", "lanmu", "1=1");
            // Each of the three calls adds exactly one to the counter shown in the site footer.
            Assert.Equal(before + 3, CommonContext.Current.QueryExecutions);
        }

        [Fact]
        public void Content_date_reads_back_as_DateTime()
        {
            // GetSqliteDate writes text that the data column reads back as a DateTime, seconds
            // included.
            shujuku.ExecuteSql("insert into content (title,lanmuid,data) values ('t',1,'" + basic.GetSqliteDate(new DateTime(2024, 3, 10, 14, 5, 6)) + "')");
            DataTable dt = shujuku.GetDataTable("select data from content");
            Assert.Equal(new DateTime(2024, 3, 10, 14, 5, 6), (DateTime)dt.Rows[0]["data"]);
        }

        [Fact]
        public void DataTimeFormat_formats_by_type_and_relative_to_today()
        {
            // Type "1" gives the full date and type "3" gives month, day and hour.
            Assert.Equal("2024年03月10日", DataTimeFormat.FormatTime("2024-03-10 14:05:06", "1"));
            Assert.Equal("03月10日14时", DataTimeFormat.FormatTime("2024-03-10 14:05:06", "3"));
            // The DateTime overload prints older dates as yyyy-MM-dd.
            Assert.Equal("2000-01-02", DataTimeFormat.FormatTime(new DateTime(2000, 1, 2)));
            // Yesterday at 08:30 prints as "昨" plus the time, and times today start with "今".
            Assert.Equal("昨 08:30", DataTimeFormat.FormatTime(DateTime.Today.AddDays(-1).AddHours(8.5)));
            Assert.StartsWith("今 ", DataTimeFormat.FormatTime(DateTime.Now));
        }
    }
}
