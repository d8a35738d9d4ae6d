using System;
using System.IO;
using System.Web;

namespace TorneRen.Tests
{
    /// <summary>
    /// A fresh database from the shipped schema in a temporary App_Data, and a current HttpContext.
    /// </summary>
    public static class TestDb
    {
        public static void Fresh()
        {
            string dir = Path.Combine(Path.GetTempPath(), "torneren-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
            if (!shujuku.ExecuteSql(schema))
                throw new InvalidOperationException("schema.sql failed");
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(new StringWriter()));
        }
    }
}
