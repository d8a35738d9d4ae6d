/*
 * Starts the site for end-to-end tests and gives tests a way to drive it. The constructor copies a
 * site root into a new temp directory, leaving out .db3 files, and picks a loopback port whose
 * next port is also free. It then runs the repository's start script through sh with that port and
 * root, and blocks until both ports accept TCP connections. Tests send requests through Browser
 * objects bound to BaseUrl, and read or seed App_Data/sqlitecms.db3 under the copied root through
 * Sql and Scalar. Browser keeps the last page's URL and HTML, and PostBack rebuilds its form from
 * them, so a Get must come before the first PostBack.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace TorneRen.Tests
{
    /// <summary>
    /// The real host: the README's ./start on a free port, serving a copy of a site root (web/ as built, or
    /// another root such as the DragonWebControls example) with a database made from the shipped schema.
    /// </summary>
    public class SiteHost : IDisposable
    {
        /// <summary>
        /// Found once per AppDomain by walking up from the test binaries' directory until a
        /// directory holding a file named start is reached.
        /// </summary>
        public static readonly string Repo = FindRepo();
        public readonly string Root;
        public readonly string BaseUrl;
        private readonly Process process;

        public SiteHost() : this(Path.Combine(Repo, "web"))
        {
        }

        protected SiteHost(string siteRoot)
        {
            // A new GUID per host keeps hosts from sharing files, whether they run one after
            // another or side by side.
            Root = Path.Combine(Path.GetTempPath(), "torneren-site-" + Guid.NewGuid().ToString("N"));
            // Copy leaves out files ending in .db3, so no database file from the source root is
            // carried into the copy.
            Copy(siteRoot, Root);
            // FreePort checks that this port and port + 1 were both free; the wait loop below
            // needs both to answer.
            int port = FreePort();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            ProcessStartInfo psi = new ProcessStartInfo("sh", Path.Combine(Repo, "start") + " " + port + " " + Root);
            psi.UseShellExecute = false;
            process = Process.Start(psi);
            // Up to 600 rounds with a 100 ms sleep after each failure, so roughly a minute plus
            // connect time, before it throws.
            for (int i = 0; i < 600; i++)
            {
                try
                {
                    // Port + 1 is tried first and then the site port; either refusal throws
                    // SocketException and the whole pair is retried. Both connections close at
                    // once.
                    using (TcpClient c = new TcpClient("127.0.0.1", port + 1))
                    using (TcpClient d = new TcpClient("127.0.0.1", port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("the site did not start");
        }

        /// <summary>Runs SQL on the site's database file (test data and checks).</summary>
        public DataTable Sql(string sql)
        {
            // Each call opens its own connection to the copied root's database file; the adapter
            // opens and closes it around Fill.
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + Path.Combine(Root, "App_Data", "sqlitecms.db3")))
            using (SQLiteDataAdapter da = new SQLiteDataAdapter(sql, conn))
            {
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
        }

        public string Scalar(string sql)
        {
            DataTable dt = Sql(sql);
            // Returns the first column of the first row as text, or "" when there are no rows. A
            // NULL value also gives "" because DBNull.ToString() is empty.
            return dt.Rows.Count == 0 ? "" : dt.Rows[0][0].ToString();
        }

        public Browser NewBrowser()
        {
            return new Browser(BaseUrl);
        }

        public void Dispose()
        {
            try
            {
                // pkill -f matches full command lines: first the copied root path, then a pattern
                // built from the port. Any failure is swallowed so Dispose does not throw.
                Process.Start("pkill", "-f " + Root).WaitForExit();
                Process.Start("pkill", "-f torneren-" + new Uri(BaseUrl).Port + "/").WaitForExit();
            }
            catch
            {
            }
        }

        private static int FreePort()
        {
            for (int i = 0; i < 50; i++)
            {
                // Port 0 lets the OS choose a free port; the listener stops at once so the start
                // script can bind it.
                TcpListener l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
                int port = ((IPEndPoint)l.LocalEndpoint).Port;
                l.Stop();
                try
                {
                    // Binding port + 1 proves it free too. If the bind throws, the loop asks the
                    // OS for another port, up to 50 times.
                    TcpListener next = new TcpListener(IPAddress.Loopback, port + 1);
                    next.Start();
                    next.Stop();
                    return port;
                }
                catch (SocketException)
                {
                }
            }
            throw new InvalidOperationException("no free port");
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from))
            {
                if (!f.EndsWith(".db3"))
                    File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            }
            // Recursion rebuilds the full directory tree under the target, with the same .db3
            // filter at every level.
            foreach (string d in Directory.GetDirectories(from))
                Copy(d, Path.Combine(to, Path.GetFileName(d)));
        }

        private static string FindRepo()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Without TrimEnd, GetDirectoryName("/a/b/") would return "/a/b" and the walk would
            // not move up on the first step.
            while (!File.Exists(Path.Combine(dir, "start")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }
    }

    /// <summary>
    /// A browser with cookies that posts Web Forms back with their hidden fields (view state).
    /// </summary>
    public class Browser
    {
        /// <summary>
        /// The handler uses this container, so cookies the server sets and cookies added through
        /// SetCookie go with every later request.
        /// </summary>
        public readonly CookieContainer Cookies = new CookieContainer();
        private readonly HttpClient client;
        private readonly Uri baseUri;
        public string Html = "";
        public string Url = "";

        public Browser(string baseUrl)
        {
            baseUri = new Uri(baseUrl);
            HttpClientHandler handler = new HttpClientHandler();
            handler.CookieContainer = Cookies;
            // Redirects are followed, so Url and Html describe the final page.
            handler.AllowAutoRedirect = true;
            client = new HttpClient(handler);
            client.Timeout = TimeSpan.FromMinutes(3);
        }

        public void SetCookie(string name, string value)
        {
            Cookies.Add(baseUri, new Cookie(name, value));
        }

        public HttpResponseMessage Response;

        /// <summary>A file (field, file name, bytes) that the next PostBack sends, as multipart/form-data.</summary>
        public string[] Upload;
        /// <summary>
        /// Upload holds the form field name, then the file name; UploadData holds the bytes.
        /// PostBack clears only Upload after one send.
        /// </summary>
        public byte[] UploadData;

        public string Get(string path)
        {
            return Read(client.GetAsync(new Uri(baseUri, path)).Result);
        }

        /// <summary>Posts the form of the last page with its hidden fields and the given name/value pairs (fields, the button that was pressed).</summary>
        public string PostBack(params string[] pairs)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            // Only hidden inputs with type="hidden" in double quotes are collected. Values are
            // HTML-decoded, for example &amp; back to &.
            foreach (Match m in Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*>", RegexOptions.IgnoreCase))
            {
                string name = Attr(m.Value, "name");
                if (name != null)
                    form[name] = WebUtility.HtmlDecode(Attr(m.Value, "value") ?? "");
            }
            // Pairs alternate name and value and override hidden fields of the same name; an odd
            // count throws at pairs[i + 1].
            for (int i = 0; i < pairs.Length; i += 2)
                form[pairs[i]] = pairs[i + 1];
            Match action = Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            // The first form's action is decoded and resolved against the current Url. For
            // example, action="./page.aspx?id=3" on /site/a.aspx posts to /site/page.aspx?id=3.
            // With no action, the form posts back to Url.
            Uri target = action.Success ? new Uri(new Uri(Url), WebUtility.HtmlDecode(action.Groups[1].Value)) : new Uri(Url);
            HttpContent content = new FormUrlEncodedContent(form);
            if (Upload != null)
            {
                MultipartFormDataContent multipart = new MultipartFormDataContent();
                foreach (KeyValuePair<string, string> f in form)
                    multipart.Add(new StringContent(f.Value), f.Key);
                multipart.Add(new ByteArrayContent(UploadData), Upload[0], Upload[1]);
                content = multipart;
                // Clearing Upload makes the next PostBack URL-encoded again unless a new file is
                // set.
                Upload = null;
            }
            return Read(client.PostAsync(target, content).Result);
        }

        private string Read(HttpResponseMessage response)
        {
            Response = response;
            // After redirects, RequestMessage carries the final URI, which later PostBacks resolve
            // against.
            Url = response.RequestMessage.RequestUri.ToString();
            Html = response.Content.ReadAsStringAsync().Result;
            return Html;
        }

        public static string Attr(string tag, string name)
        {
            // The attribute needs whitespace before it and double-quoted content; an unquoted or
            // single-quoted attribute returns null.
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : null;
        }
    }
}
