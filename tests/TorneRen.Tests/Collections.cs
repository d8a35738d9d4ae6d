using TorneRen.DAL;
using Xunit;

namespace TorneRen.Tests
{
    /// <summary>
    /// Every test class is in this one collection. Under Mono, once a test makes an HttpContext or a Page,
    /// the configuration goes through System.Web and can no longer be read outside a host, so the
    /// connection string is read first. The site is started once for the web tests.
    /// </summary>
    [CollectionDefinition("db", DisableParallelization = true)]
    public class DbCollection : ICollectionFixture<ConnectionStringRead>, ICollectionFixture<SiteHost>
    {
    }

    public class ConnectionStringRead
    {
        public ConnectionStringRead()
        {
            Assert.NotNull(SQLiteHelper.ConnectionString);
        }
    }
}
