using Xunit;
namespace TorneRen.Tests
{
    [Collection("db")]
    public class SmokeTests
    {
        private readonly SiteHost site;
        public SmokeTests(SiteHost site) { this.site = site; }
        [Fact]
        public void Probe()
        {
            System.IO.File.WriteAllText(System.IO.Path.Combine(site.Root, "probe.aspx"), "<%@ Page Language=\"C#\" %>online=<%= Application[\"online\"] %>");
            Browser b = site.NewBrowser();
            Assert.Contains("online=1", b.Get("probe.aspx"));
            Assert.Equal("1", site.Scalar("select id from lanmu"));
        }
    }
}
