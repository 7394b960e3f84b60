/*
 * Sets up a site in a temp folder: copies Galsano/src into it, picks free loopback ports for HTTP,
 * the database and FastCGI, and runs start.sh with the ports and paths in its environment. Start
 * and AwaitSettings poll over HTTP through Until for up to two minutes. Query and Scalar read and
 * write the blog.db SQLite file in the data folder directly, so tests can seed rows and check
 * results without the pages. InstalledSite builds the one installed Site that the "site"
 * collection shares.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Microsoft.Data.Sqlite;

namespace Galsano.Tests;

// A copy of the built site started by start.sh on free ports; Installed() also runs the install wizard.
public class Site : IDisposable
{
    public static readonly string Repo = FindRepo();
    public readonly string Root, Data, Url;
    public readonly int DbPort;
    /// <summary>
    /// Kept so Restart can launch start.sh again with the same environment.
    /// </summary>
    readonly ProcessStartInfo psi;
    Process proc;

    public Site()
    {
        // Root and Data sit side by side in one temp folder, which Dispose removes as a whole
        // through Root's parent.
        var tmp = Directory.CreateTempSubdirectory("galsano-").FullName;
        Root = Path.Combine(tmp, "site");
        Data = Path.Combine(tmp, "data");
        Copy(Path.Combine(Repo, "Galsano", "src"), Root);
        int port = FreePort();
        DbPort = FreePort();
        Url = $"http://127.0.0.1:{port}/";
        psi = new ProcessStartInfo("bash", $"\"{Path.Combine(Repo, "start.sh")}\"") { RedirectStandardOutput = true };
        psi.Environment["PORT"] = port.ToString();
        psi.Environment["DB_PORT"] = DbPort.ToString();
        psi.Environment["FCGI_PORT"] = FreePort().ToString();
        psi.Environment["SITE"] = Root;
        psi.Environment["DATA"] = Data;
        Start();
    }

    void Start()
    {
        proc = Process.Start(psi);
        using var http = new HttpClient();
        // Start returns once Installs.aspx answers with a success status. Errors while the server
        // is still coming up are retried by Until.
        Until(() => http.GetAsync(Url + "Installs.aspx").Result.IsSuccessStatusCode);
    }

    // Stops start.sh and runs it again on the same site folder and data.
    public void Restart()
    {
        Stop();
        Start();
    }

    // Saving Web.config reloads the application; waits until it has the new connection string.
    public void AwaitSettings()
    {
        using var http = new HttpClient();
        // Polls index.aspx until the error about an uninitialised connection string no longer
        // appears.
        Until(() => !http.GetAsync(Url + "index.aspx").Result.Content.ReadAsStringAsync().Result.Contains("ConnectionString property has not been initialized"));
    }

    static void Until(Func<bool> done)
    {
        // Tries every 300 ms against a deadline fixed at two minutes from the first call.
        for (var until = DateTime.Now.AddMinutes(2); ; Thread.Sleep(300))
        {
            try { if (done()) return; }
            catch when (DateTime.Now < until) { }
            if (DateTime.Now > until) throw new TimeoutException("site not ready");
        }
    }

    public static Site Installed()
    {
        var site = new Site();
        var b = site.Browser();
        b.Get("Install.aspx");
        b.Submit("button");
        b.Submit("btnpz", ("txthost", $"127.0.0.1,{site.DbPort}"), ("txtdbname", "blog"), ("txtdbuser", "sa"), ("txtdbpass", "x"));
        site.AwaitSettings();
        b.Submit("btnanzhuang", ("txtUserName", "admin"), ("txtUserPass", "admin888"));
        // Includes the page HTML in the exception, so a failed install shows the wizard's reply.
        if (!b.Html.Contains("安装完成")) throw new Exception("install failed: " + b.Html);
        return site;
    }

    public Browser Browser() => new Browser(Url);

    // A short unique suffix for test data.
    public static string Uid() => Guid.NewGuid().ToString("N")[..8];

    // Logged in as the installed admin.
    public Browser Admin()
    {
        var b = Browser();
        b.Get("admin/index.aspx");
        b.Submit("btndl", ("txtname", "admin"), ("txtPass", "admin888"));
        return b;
    }

    // Rows of a query against the stand-in's SQLite file.
    public List<object[]> Query(string sql)
    {
        using var db = new SqliteConnection($"Data Source={Path.Combine(Data, "blog.db")}");
        db.Open();
        // Registers tsql_dt as a deterministic function that returns its argument unchanged.
        db.CreateFunction<object, object>("tsql_dt", v => v, true); // the stand-in's date triggers; tests write ISO dates
        using var cmd = db.CreateCommand();
        cmd.CommandText = sql;
        using var r = cmd.ExecuteReader();
        var rows = new List<object[]>();
        // GetValues fills one object per column. SQLite integers come back as long, which is why
        // the tests compare with 0L and 1L.
        while (r.Read()) { var row = new object[r.FieldCount]; r.GetValues(row); rows.Add(row); }
        return rows;
    }

    /// <summary>
    /// The first column of the first row, or null when the query returns no rows.
    /// </summary>
    public object Scalar(string sql) => Query(sql).FirstOrDefault()?[0];

    void Stop()
    {
        // Sends SIGTERM to the start.sh process through kill and waits up to ten seconds. Errors
        // are ignored, so Dispose still goes on to delete the folder.
        try { Process.Start("kill", "-TERM " + proc.Id).WaitForExit(); proc.WaitForExit(10000); } catch { }
    }

    public void Dispose()
    {
        Stop();
        try { Directory.Delete(Path.GetDirectoryName(Root), true); } catch { }
    }

    static int FreePort()
    {
        // Port 0 lets the OS choose a free port. The listener is stopped at once and only the
        // number is kept.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (var f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
        foreach (var d in Directory.GetDirectories(from)) Copy(d, Path.Combine(to, Path.GetFileName(d)));
    }

    static string FindRepo()
    {
        // Walks up from the test binaries' folder to the nearest folder that holds start.sh.
        var d = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(d.FullName, "start.sh"))) d = d.Parent;
        return d.FullName;
    }
}

// One site, installed once, for all tests that need an installed site.
public class InstalledSite : IDisposable
{
    /// <summary>
    /// The constructor runs the whole install, so the first test in the collection waits for it.
    /// </summary>
    public readonly Site Site = Site.Installed();
    public void Dispose() => Site.Dispose();
}

/// <summary>
/// Ties the "site" name used by the test classes to InstalledSite, so xUnit creates it once for all
/// of them and disposes it after the last.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<InstalledSite> { }
